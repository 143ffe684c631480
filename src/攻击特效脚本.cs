/*
 * Runs a pooled attack effect such as a projectile or skill effect. 初始化 binds the owner, direction
 * and side, and restarts the given animation. Each Update then moves the effect base by a set
 * distance budget and can hold it inside the map. Subclasses respond to animation frame events in
 * B动画事件 and to hits in 命中回调 or 抓取回调. They spawn hit boxes, grab boxes and visual-only effects
 * through thin wrappers that forward to 战斗通用事件.Instance. 特效转阶段 jumps the Animator to a given frame
 * of a clip, and 对象池销毁 stops movement and hands the object back to ObjectPool.
 */
using System.Collections.Generic;
using UnityEngine;

//带攻击判定的特效（飞行物、技能特效），挂在对象池特效的根物体上，由Character.生成攻击特效绑定
public class 攻击特效脚本 : MonoBehaviour
{
    [Header("绑定信息")]
    public Character 绑定角色;
    /// <summary>
    /// Used as a sign: Update multiplies each step by it, so 1 moves right and -1 moves left.
    /// </summary>
    public int 攻击方向;
    public string 归属;
    public string 特殊标记;
    public int 特殊序号;

    [Header("特效部分")]
    public GameObject 特效底座;
    public Animator 特效动画;
    public string 当前动画名;
    public GameObject[] 通用特效预制体;
    public AudioClip[] 音效列表;

    [Header("状态")]
    public bool 是否飞行物;
    /// <summary>
    /// When true, Update clamps the base into the map every frame, with 特效限位裕度 as the horizontal
    /// margin. 初始化 clears both, so each use from the pool must set them again.
    /// </summary>
    public bool 特效限位;
    public float 特效限位裕度;
    public bool 是否停止移动 = true;
    public bool 是否落地;

    //水平移动
    private float 剩余移动距离;
    private float 水平移动速度;

    //绑定角色并从头播放动画（对象池取出时每次都要重置）
    public void 初始化(Character 绑定角色, int 攻击方向, string 归属, string 特殊标记, int 特殊序号, string 动画)
    {
        this.绑定角色 = 绑定角色;
        this.攻击方向 = 攻击方向;
        this.归属 = 归属;
        this.特殊标记 = 特殊标记;
        this.特殊序号 = 特殊序号;
        是否飞行物 = false;
        特效限位 = false;
        特效限位裕度 = 0;
        停止移动();
        // Fallbacks for prefabs that leave these references empty: the base becomes this object,
        // and the Animator is looked for on it, then in its children.
        if (特效底座 == null)
        {
            特效底座 = gameObject;
        }
        if (特效动画 == null)
        {
            特效动画 = GetComponent<Animator>();
            if (特效动画 == null)
            {
                特效动画 = GetComponentInChildren<Animator>();
            }
        }
        当前动画名 = 动画;
        // Layer -1 and normalized time 0 restart the state from its first frame, even if that
        // state is already playing.
        特效动画.Play(动画, -1, 0);
    }

    protected virtual void Update()
    {
        //水平移动
        if (!是否停止移动)
        {
            // Min keeps the last step from overshooting. At speed 30 and deltaTime 0.02 the step
            // is 0.6, but with only 0.4 left just 0.4 is moved, and then movement stops.
            float 位移 = Mathf.Min(水平移动速度 * Time.deltaTime, 剩余移动距离);
            特效底座.transform.position += new Vector3(位移 * 攻击方向, 0, 0);
            剩余移动距离 -= 位移;
            if (剩余移动距离 <= 0)
            {
                是否停止移动 = true;
            }
        }
        //限制在地图内
        if (特效限位)
        {
            特效单次限位(特效限位裕度);
        }
    }

    //动画帧事件，子类按动画名处理
    protected virtual void B动画事件(int 触发帧) { }
    //本特效的攻击框命中时回调
    public virtual void 命中回调(string 回调效果, Character 特效绑定角色, Character 命中目标) { }
    public virtual void 抓取回调(string 回调效果, Character 特效绑定角色, Character 命中目标) { }

    //沿攻击方向移动一段距离（0,0为停止）
    public void 水平移动(float 距离, float 速度)
    {
        剩余移动距离 = 距离;
        水平移动速度 = 速度;
        // A non-positive distance or speed leaves the effect stopped; 停止移动 relies on this by
        // passing (0, 0).
        是否停止移动 = 距离 <= 0 || 速度 <= 0;
    }
    public void 停止移动()
    {
        水平移动(0, 0);
    }

    //把特效底座限制在地图范围内一次，水平方向可超出裕度
    public void 特效单次限位(float 裕度)
    {
        float[] x轴 = 战斗通用事件.Instance.地图x轴边缘;
        float[] y轴 = 战斗通用事件.Instance.地图y轴边缘;
        Vector3 位置 = 特效底座.transform.position;
        // x may go past each map edge by 裕度, while y is held strictly between the edges; z is
        // kept.
        特效底座.transform.position = new Vector3(Mathf.Clamp(位置.x, x轴[0] - 裕度, x轴[1] + 裕度), Mathf.Clamp(位置.y, y轴[0], y轴[1]), 位置.z);
    }

    //转到某动画的某一帧，动画名为空时为当前动画
    public void 特效转阶段(string 动画, int 帧)
    {
        // The clip playing on layer 0; the method assumes one is playing there.
        AnimationClip 当前片段 = 特效动画.GetCurrentAnimatorClipInfo(0)[0].clip;
        string 状态名 = 动画;
        AnimationClip 片段 = 当前片段;
        // With an empty name, the state name comes from the clip name, so the Animator state must
        // share its clip's name.
        if (动画 == "")
        {
            状态名 = 当前片段.name;
        }
        else
        {
            当前动画名 = 动画;
            片段 = null;
            // Linear search over the controller's clips. If several share the name the last one
            // wins; if none matches, the 1 s / 60 fps defaults below apply.
            foreach (AnimationClip 某片段 in 特效动画.runtimeAnimatorController.animationClips)
            {
                if (某片段.name == 动画)
                {
                    片段 = 某片段;
                }
            }
        }
        float 时长 = 片段 != null ? 片段.length : 1f;
        float 帧率 = 片段 != null ? 片段.frameRate : 60f;
        // Frame to normalized time: frame 12 of a 2 s clip at 30 fps gives 12 / 30 / 2 = 0.2.
        特效动画.Play(状态名, -1, 帧 / 帧率 / 时长);
    }

    //回到对象池（也是动画结束的帧事件）
    public void 对象池销毁()
    {
        // Clearing movement first means the object holds no pending slide when the pool hands it
        // out again.
        停止移动();
        ObjectPool.Instance.PushObject(gameObject);
    }

    public void 播放音效(int 音效序号)
    {
        // 音效序号 must be a valid index into 音效列表.
        音频管理脚本.Instance.播放音频(音效列表[音效序号], 1f);
    }

    public void 生成攻击框(Vector2 生成位置, string 跟随类型, Vector2 攻击框大小, string 说明, Character 绑定角色, 攻击特效脚本 绑定特效,
    float[] 对空范围, float 持续时间, int 攻击伤害, int 攻击强度, string 给豆类型,
    string 对浮空效果, float 对浮空参数, string 对浮空受击动作,
    string 对站立效果, float 对站立参数, string 对站立受击动作,
    string 对躺地效果, float 对躺地参数, string 对躺地受击动作,
    string 对抓取效果, float 对抓取参数, string 对抓取受击动作, string 破抓标志,
    string 击退效果, int 击退强度, int 击退方向, float 击退速度, float 击退阻力,
    string 吸附效果, float 吸附水平位置, float 吸附距离, float 吸附速度,
    float 卡肉时间, float 自身卡肉时间, string 抖动类型, int 抖动参数,
    int 命中音效索引, string 命中特效类型, int 命中特效参数, string 命中滤镜, string 命中回调)
    {
        // Forwarded unchanged to the battle director, which creates the box.
        战斗通用事件.Instance.生成攻击框(生成位置, 跟随类型, 攻击框大小, 说明, 绑定角色, 绑定特效,
        对空范围, 持续时间, 攻击伤害, 攻击强度, 给豆类型,
        对浮空效果, 对浮空参数, 对浮空受击动作,
        对站立效果, 对站立参数, 对站立受击动作,
        对躺地效果, 对躺地参数, 对躺地受击动作,
        对抓取效果, 对抓取参数, 对抓取受击动作, 破抓标志,
        击退效果, 击退强度, 击退方向, 击退速度, 击退阻力,
        吸附效果, 吸附水平位置, 吸附距离, 吸附速度,
        卡肉时间, 自身卡肉时间, 抖动类型, 抖动参数,
        命中音效索引, 命中特效类型, 命中特效参数, 命中滤镜, 命中回调);
    }

    //通灵兽和攻击秘卷的一击：150 伤害、击飞 10、水平击退；说明和给豆类型按来源（"通灵"/"秘卷"）
    protected void 普通一击(Vector2 位置, Vector2 大小, string 来源, string 命中回调)
    {
        // Passing this effect as 绑定特效, together with the 命中回调 key, lets overrides such as
        // 秘卷特效脚本.命中回调 react to the hit. 来源 fills both 说明 and 给豆类型.
        生成攻击框(位置, "跟随底座", 大小, 来源, 绑定角色, this,
            new float[] { 0f, 10f }, 0.2f, 150, 1, 来源, "击飞", 10f, "空中受击1", "击飞", 10f, "空中受击1", "击飞", 10f, "空中受击1", "暂无", 0f, "受击动作", "",
            "水平击退", 1, 1, 15f, 8f, "暂无", 0f, 0f, 0f, 0.1f, 0f, "单次", 2, 1, "打击", 1, "暂无", 命中回调);
    }

    //死亡笔记（秘卷和夜神月）：写下最近的敌人，之后动画事件在他身上生效；没有笔记时返回 false
    protected bool 写下死亡笔记()
    {
        // The note component must sit on this same object. 秘卷特效脚本 skips its own hit when a note is
        // written; 通灵特效脚本 still strikes first.
        死亡笔记攻击脚本 笔记 = GetComponent<死亡笔记攻击脚本>();
        if (!笔记) return false;
        笔记.绑定角色 = 绑定角色;
        笔记.命中目标 = 绑定角色.追踪最近敌方();
        return true;
    }

    public void 生成抓取框(Vector2 生成位置, string 跟随类型, Vector2 攻击框大小, string 说明, Character 绑定角色, 攻击特效脚本 绑定特效,
    float[] 对空范围, float 持续时间, int 攻击伤害, int 攻击强度, string 给豆类型,
    bool 抓取是否对地, string 抓取标志, string 对抓取效果, float 抓取高度, string 对抓取受击动作,
    float 抓取时间, string 破抓标志, float 抓取水平偏移,
    string 击退效果, int 击退强度, int 击退方向, float 击退速度, float 击退阻力,
    float 卡肉时间, float 自身卡肉时间, string 抖动类型, int 抖动参数,
    int 命中音效索引, string 命中特效类型, int 命中特效参数, string 命中滤镜, string 命中回调, string 抓取回调)
    {
        // Forwarded unchanged to the battle director, like 生成攻击框.
        战斗通用事件.Instance.生成抓取框(生成位置, 跟随类型, 攻击框大小, 说明, 绑定角色, 绑定特效,
        对空范围, 持续时间, 攻击伤害, 攻击强度, 给豆类型,
        抓取是否对地, 抓取标志, 对抓取效果, 抓取高度, 对抓取受击动作,
        抓取时间, 破抓标志, 抓取水平偏移,
        击退效果, 击退强度, 击退方向, 击退速度, 击退阻力,
        卡肉时间, 自身卡肉时间, 抖动类型, 抖动参数,
        命中音效索引, 命中特效类型, 命中特效参数, 命中滤镜, 命中回调, 抓取回调);
    }

    public GameObject 生成纯特效(GameObject 特效, Vector2 生成位置, Vector2 生成大小, int 水平方向, string 动画, string 跟随类型, 攻击特效脚本 绑定特效)
    {
        return 战斗通用事件.Instance.生成纯特效(特效, 生成位置, 生成大小, 水平方向, 动画, 跟随类型, 绑定特效);
    }
}
