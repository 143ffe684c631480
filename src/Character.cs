using System.Collections.Generic;
using UnityEngine;

public class Character : MonoBehaviour
{
    public float 一技能2段可接计时;
    public float 一技能3段可接计时;
    public float 一技能冷却计时;
    public bool 一技能可接;
    public bool 一技能命中;
    public bool 一技能禁用;
    public float 一技能黄条值;
    public float 三技能2段可接计时;
    public float 三技能3段可接计时;
    public bool 主动替身可用;
    public float 二技能2段可接计时;
    public float 二技能3段可接计时;
    public float 二技能冷却计时;
    public bool 二技能可接;
    public bool 二技能命中;
    public bool 二技能禁用;
    public float 二技能黄条值;
    public float 伤害加成;
    public string 受击状态;
    public float 叠加防御力;
    public float 奥义冷却计时;
    public bool 奥义可接;
    public List<奥义图信息类> 奥义图信息 = new List<奥义图信息类>();
    public float 奥义斩杀时间;
    public float 奥义斩杀血量;
    public int 奥义解锁点数;
    public float 奥义黄条值;
    public bool 子技能一可接;
    public bool 子技能二可接;
    public Transform 底座位置;
    public bool 开启秘卷充能;
    public string 强化形态;
    public string 当前动画名;
    public int 当前奥义点数;
    public int 当前秘卷充能点;
    public float 当前能量;
    public int 当前血量;
    public List<奥义图信息类> 彩蛋图信息 = new List<奥义图信息类>();
    public int 总奥义点数;
    public int 总秘卷充能点;
    public int 总能量;
    public int 总血量;
    public Sprite[] 技能图标;
    public GameObject[] 技能预制体;
    public string 抓取标志;
    public Vector2 攻击方向;
    public string 攻击状态;
    public int 无敌层数;
    public float 无敌持续计时;
    public bool 是否主控;
    public bool 是否副控;
    public bool 是否护盾;
    public bool 是否无敌;
    public bool 是否时停;
    public bool 是否脱战;
    public bool 是否霸体;
    public bool 普攻可接;
    public float 普攻黄条值;
    public float 暴击倍率;
    public float 暴击率;
    public float 替身冷却;
    public float 替身冷却计时;
    public float 替身无敌计时;
    public float 浮空高度;
    public string 特殊形态;
    public List<string> 特殊标志位表 = new List<string>();
    public float 秘卷充能总时间;
    public float 秘卷充能计时;
    public float 秘卷冷却计时;
    public bool 秘卷通灵可接;
    public float 移动速度;
    public bool 组合技可接;
    public string 绑定秘卷;
    public string 绑定通灵;
    public Transform 角色位置;
    public float[] 角色体型;
    public Animator 角色动画;
    public string 角色名称;
    public Sprite 角色头像;
    public string 角色归属;
    public string 角色控制方;
    public SpriteRenderer 角色贴图;
    public float 起身无敌时间;
    public Vector2 输入方向;
    public float 通灵冷却计时;
    public GameObject[] 通用特效预制体;
    public int 霸体等级;
    protected virtual void Awake() { }
    public virtual void A动画事件(int 触发帧) { }
    protected virtual void Start() { }
    protected virtual void Update() { }
    public virtual void 使用一技能() { }
    public virtual void 使用二技能() { }
    public virtual void 使用奥义() { }
    public virtual void 使用子技能一() { }
    public virtual void 使用子技能二() { }
    public virtual void 使用普攻() { }
    public virtual void 使用替身() { }
    public virtual void 使用秘卷() { }
    public virtual void 使用通灵() { }
    public virtual void 冷却重置() { }
    public virtual void 切换上场() { }
    public virtual void 受击事件() { }
    public virtual void 命中回调(string 回调效果, Character 绑定角色, Character 命中目标) { }
    public virtual void 困难人机自定义(人机控制脚本 人机) { }
    public virtual void 抓取回调(string 回调效果, Character 绑定角色, Character 命中目标) { }
    protected virtual void 霸体更新() { }
    public void 伤害结算(int 攻击伤害, float 暴击率, float 暴击倍率, int p4, bool p5) { }
    public void 击退(string 击退效果, int 击退强度, int 击退方向, float 击退速度, float 击退阻力) { }
    public void 击飞(int 攻击强度, float 击飞力度, string 受击动作) { }
    public void 动画停止() { }
    public void 动画停止解除() { }
    public void 卡肉(float 卡肉时间) { }
    public void 变速启动(float p1, float p2 = 0) { }
    public void 变速解除() { }
    public void 命中滤镜(float 时间) { }
    public void 四面瞬移(float p1, float p2) { }
    public void 奥义点变动(int 变动值) { }
    public void 定时无敌(float 时间) { }
    public void 定时消失(float 时间) { }
    public void 急停() { }
    public void 技能冷却(string 技能, float 冷却时间) { }
    public void 护盾(float p1) { }
    public void 护盾解除() { }
    public void 播放音效(int 音效1, int 音效2 = -1, int 音效3 = -1, int 音效4 = -1) { }
    public void 攻击结束() { }
    public void 攻击转阶段(string 攻击状态, string 动画名, int p3 = 0, bool p4 = false) { }
    public void 时停(float 时间) { }
    public void 时缓(float p1, float p2) { }
    public void 水平冲刺(float p1, float p2, float p3) { }
    public void 水平瞬移(float 距离) { }
    public void 消失() { }
    public void 消失解除() { }
    public void 滞空(float 时间 = 0) { }
    public void 生成抓取框(Vector2 生成位置, string 跟随类型, Vector2 攻击框大小, string 说明, Character 绑定角色, float[] 对空范围, float 持续时间, int 攻击伤害, int 攻击强度, string 给豆类型, bool 是否治疗, string 抓取标志, string 对抓取效果, float 抓取高度, string 对抓取受击动作, float 抓取时间, string 破抓标志, float 抓取水平偏移, string 击退效果, int 击退强度, int 击退方向, float 击退速度, float 击退阻力, float 卡肉时间, float 自身卡肉时间, string 抖动类型, int 抖动参数, int 命中音效索引, string 命中特效类型, int 命中特效参数, string 命中滤镜, string 命中回调, string 抓取回调 = "") { }
    public void 生成攻击框(Vector2 生成位置, string 跟随类型, Vector2 攻击框大小, string 说明, Character 绑定角色, float[] 对空范围, float 持续时间, int 攻击伤害, int 攻击强度, string 给豆类型, string 对浮空效果, float 对浮空参数, string 对浮空受击动作, string 对站立效果, float 对站立参数, string 对站立受击动作, string 对躺地效果, float 对躺地参数, string 对躺地受击动作, string 对抓取效果, float 对抓取参数, string 对抓取受击动作, string 破抓标志, string 击退效果, int 击退强度, int 击退方向, float 击退速度, float 击退阻力, string 吸附效果, float 吸附水平位置, float 吸附距离, float 吸附速度, float 卡肉时间, float 自身卡肉时间, string 抖动类型, int 抖动参数, int 命中音效索引, string 命中特效类型, int 命中特效参数, string 命中滤镜, string 命中回调) { }
    public GameObject 生成攻击特效(GameObject 特效, Vector2 生成位置, Vector2 生成大小, int 水平方向, string 动画, Character 绑定角色, string 归属, string p8, int p9) { return default; }
    public GameObject 生成纯特效(GameObject 特效, Vector2 生成位置, Vector2 生成大小, int 水平方向, string 动画, string 跟随类型, Character 绑定角色) { return default; }
    public GameObject 生成纯特效(GameObject 特效, Vector2 生成位置, Vector2 生成大小, int 水平方向, string 动画, string 跟随类型, Character 绑定角色, float 消失时间) { return default; }
    public void 直接伤害结算(int 伤害) { }
    public void 移动取消后摇() { }
    public void 移速增加(float 比例, float 时间) { }
    public void 自身卡肉(float 时间) { }
    public void 自身翻转() { }
    public void 落地() { }
    public void 血量回复(int 回复值) { }
    public void 角色翻转() { }
    public void 角色透明(float 透明度) { }
    public void 起跳(float p1, float p2, float p3) { }
    public Character 追踪最近敌方() { return default; }
    public void 霸体(float 时间) { }
    public void 霸体解除() { }
}
