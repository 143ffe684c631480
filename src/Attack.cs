/*
 * Shared base for attack and grab hit-boxes. 基础初始化 fills every hit parameter, scales damage and
 * schedules the object's destruction after 持续时间, so it should run before the box can hit. On every
 * trigger enter and stay frame, 判定 drops a target that is missing, on the same side, already hit
 * or out of height range. It hands unhittable targets to the 九鸣 check instead, and passes the rest
 * to the virtual 命中. Derived boxes then call 造成伤害, 命中表现, 世界方向 and 回调 to apply damage, feedback,
 * knockback direction and callbacks to the owning effect or character.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 攻击框和抓取框的共同部分：归属、对空范围、命中判定与命中表现（抖动、音效、命中特效、滤镜、卡肉、击退、回调）。
/// </summary>
public class Attack : MonoBehaviour
{
    [Header("绑定")]
    public Character 绑定角色;
    public 攻击特效脚本 绑定特效;
    public string 归属;
    public string 说明;
    public bool 是否随身框;

    [Header("攻击参数")]
    public float[] 对空范围 = new float[2];
    public float 持续时间;
    public int 攻击伤害;
    public int 攻击强度;
    public string 给豆类型;
    public string 击退效果;
    public int 击退强度;
    public int 击退方向;
    public float 击退速度;
    public float 击退阻力;
    public float 卡肉时间;
    public float 自身卡肉时间;
    public string 抖动类型;
    public int 抖动参数;
    public int 命中音效索引;
    public string 命中特效类型;
    public int 命中特效参数;
    public string 命中滤镜;
    public string 命中回调;

    [Header("命中表现")]
    public AudioClip[] 命中音效;
    public GameObject 命中特效预制体;

    /// <summary>
    /// Guards against hitting the same target twice, since 判定 runs every trigger-stay frame; this
    /// class only clears it, so whatever overrides 命中 decides when a target is added.
    /// </summary>
    protected readonly List<Character> 已命中 = new List<Character>();

    //伤害在生成时乘上攻击者的伤害加成
    protected void 基础初始化(string 说明, Character 绑定角色, 攻击特效脚本 绑定特效, float[] 对空范围, float 持续时间, int 攻击伤害, int 攻击强度, string 给豆类型,
        string 击退效果, int 击退强度, int 击退方向, float 击退速度, float 击退阻力, float 卡肉时间, float 自身卡肉时间, string 抖动类型, int 抖动参数,
        int 命中音效索引, string 命中特效类型, int 命中特效参数, string 命中滤镜, string 命中回调)
    {
        this.说明 = 说明;
        this.绑定角色 = 绑定角色;
        this.绑定特效 = 绑定特效;
        // A box spawned by an effect takes the effect's side; otherwise it takes the character's,
        // so 绑定角色 must not be null here.
        归属 = 绑定特效 ? 绑定特效.归属 : 绑定角色.角色归属;
        this.对空范围 = 对空范围;
        this.持续时间 = 持续时间;
        // Truncated after scaling: 100 with 伤害加成 0.33 gives (int)133.0 = 133; a negative bonus can
        // lower it.
        this.攻击伤害 = (int)(攻击伤害 * (1 + 绑定角色.伤害加成));
        this.攻击强度 = 攻击强度;
        this.给豆类型 = 给豆类型;
        this.击退效果 = 击退效果;
        this.击退强度 = 击退强度;
        this.击退方向 = 击退方向;
        this.击退速度 = 击退速度;
        this.击退阻力 = 击退阻力;
        this.卡肉时间 = 卡肉时间;
        this.自身卡肉时间 = 自身卡肉时间;
        this.抖动类型 = 抖动类型;
        this.抖动参数 = 抖动参数;
        this.命中音效索引 = 命中音效索引;
        this.命中特效类型 = 命中特效类型;
        this.命中特效参数 = 命中特效参数;
        this.命中滤镜 = 命中滤镜;
        this.命中回调 = 命中回调;
        已命中.Clear();
        // The object removes itself after 持续时间 seconds, so reusing the box means calling 基础初始化
        // again.
        Destroy(gameObject, 持续时间);
    }

    //攻击来源的底座：特效的框以特效底座为准
    protected Transform 来源底座 => 绑定特效 ? 绑定特效.特效底座.transform : 绑定角色.底座位置;

    //对空范围与目标的 [浮空高度, 浮空高度 + 身高] 有交叠才算命中
    protected bool 高度命中(Character 目标)
    {
        // Target 浮空高度 2 and height 5 span [2, 7]; 对空范围 [0, 1] fails because 1 < 2, while [0, 9]
        // hits.
        float 底 = 目标.浮空高度, 顶 = 底 + 目标.角色体型[1];
        return 对空范围[0] <= 顶 && 对空范围[1] >= 底;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        判定(other);
    }

    void OnTriggerStay2D(Collider2D other)
    {
        判定(other);
    }

    void 判定(Collider2D other)
    {
        Character 目标 = other.GetComponentInChildren<Character>();
        // Stay events repeat every physics step, so these cheap checks run first; a missing 绑定角色
        // also stops 造成伤害 from dereferencing it.
        if (!目标 || !绑定角色 || 目标.角色归属 == 归属 || 已命中.Contains(目标) || !高度命中(目标)) return;
        if (!目标.可被命中)
        {
            //九鸣的反弹架势在无敌中被打到时反击
            九鸣 九鸣 = 目标 as 九鸣;
            if (九鸣 && 九鸣.反弹可触发计时 > 0) 九鸣.九鸣触发反弹();
            return;
        }
        命中(目标);
    }

    protected virtual void 命中(Character 目标) { }

    //击退方向：1 沿攻击来源的朝向，-1 反向，2 远离来源的位置，0 不推
    protected int 世界方向(Character 目标, int 方向)
    {
        int 朝向 = 绑定特效 ? 绑定特效.攻击方向 : (int)绑定角色.攻击方向.x;
        // Mode 2 ignores facing: a target at x 3 and a source at x 5 give -1, and equal x gives 1.
        if (方向 == 2) return 目标.底座位置.position.x >= 来源底座.position.x ? 1 : -1;
        return 方向 == 1 ? 朝向 : 方向 == -1 ? -朝向 : 0;
    }

    protected void 造成伤害(Character 目标)
    {
        目标.最后攻击者 = 绑定角色;
        目标.最后攻击类型 = 给豆类型;
        // Damage multiplier 1 with defense applied; the attacker's crit stats are read at hit
        // time, not at spawn.
        目标.伤害结算(攻击伤害, 绑定角色.暴击率, 绑定角色.暴击倍率, 1, false);
        显示UI脚本.Instance.连击统计更新(目标.角色归属);
        绑定角色.命中给豆(给豆类型);
    }

    protected void 命中表现(Character 目标)
    {
        战斗通用事件.Instance.屏幕抖动(抖动类型, 抖动参数);
        if (命中音效 != null && 命中音效索引 >= 0 && 命中音效索引 < 命中音效.Length)
        {
            音频管理脚本.Instance.播放音频(命中音效[命中音效索引], 1f);
        }
        if (命中特效预制体 && 命中特效类型 != "暂无" && 命中特效类型 != "")
        {
            // The effect appears at mid-body height and faces the attack's forward direction; its
            // animation name is the type string with the number appended.
            战斗通用事件.Instance.生成纯特效(命中特效预制体, new Vector2(目标.角色位置.position.x, 目标.角色位置.position.y + 目标.角色体型[1] * 0.5f),
                new Vector2(1, 1), 世界方向(目标, 1), 命中特效类型 + 命中特效参数, "不跟随", 绑定角色);
        }
        Color 颜色;
        if (滤镜颜色(命中滤镜, out 颜色) && 目标.角色贴图 && 目标.角色贴图.material)
        {
            目标.角色贴图.material.SetColor("_FlashColor", 颜色);
            目标.角色贴图.material.SetFloat("_FlashAmount", 1);
            // The character clears _FlashAmount after 0.1 seconds through its own 滤镜计时.
            目标.命中滤镜(0.1f);
        }
        if (卡肉时间 > 0) 目标.卡肉(卡肉时间);
        if (自身卡肉时间 > 0) 绑定角色.自身卡肉(自身卡肉时间);
    }

    static bool 滤镜颜色(string 滤镜, out Color 颜色)
    {
        switch (滤镜)
        {
            case "闪白": 颜色 = Color.white; return true;
            case "闪黄": 颜色 = Color.yellow; return true;
            case "闪黑": 颜色 = Color.black; return true;
            case "闪紫": 颜色 = new Color(0.6f, 0f, 1f, 1f); return true;
            case "闪蓝": 颜色 = new Color(0f, 0.4f, 1f, 1f); return true;
            case "闪红": 颜色 = Color.red; return true;
        }
        // Unknown or empty filter names report false, so no flash is applied.
        颜色 = Color.white;
        return false;
    }

    //回调给打出这个框的特效，没有特效时给角色
    protected void 回调(string 回调效果, Character 目标, bool 是否抓取)
    {
        if (回调效果 == "暂无" || 回调效果 == "" || 回调效果 == null) return;
        if (绑定特效)
        {
            if (是否抓取) 绑定特效.抓取回调(回调效果, 绑定角色, 目标);
            else 绑定特效.命中回调(回调效果, 绑定角色, 目标);
        }
        else
        {
            if (是否抓取) 绑定角色.抓取回调(回调效果, 绑定角色, 目标);
            else 绑定角色.命中回调(回调效果, 绑定角色, 目标);
        }
    }
}
