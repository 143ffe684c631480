/*
 * Base fighter behaviour. Each Update either stays frozen for time stop or hitstop, or ticks
 * timers and then, unless dead, updates super armor, input, horizontal and vertical motion, map
 * clamping and cooldown UI in that order. Position is split between the ground anchor 底座位置 and the
 * body 角色位置, whose height above the anchor is 浮空高度. Dashes, jumps and knockback all run through
 * 强制位移, and hit reactions move 受击状态 through string states that timers return to "无". Instances
 * register in 战斗对象缓存.当前角色列表 while enabled; time stop, grab release and target search iterate that
 * list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 所有忍者的基类：状态与资源、技能接口、位移、受击与死亡。
/// 底座位置是地面锚点（x 为水平，y 为纵深），角色位置是身体（localPosition.y 即浮空高度，旋转即朝向）。
/// </summary>
public class Character : MonoBehaviour
{
    [Header("身份")]
    public string 角色名称;
    /// <summary>
    /// Compared with other characters and hit-boxes to tell friend from foe in Attack.判定 and
    /// 追踪最近敌方.
    /// </summary>
    public string 角色归属 = "己方";
    /// <summary>
    /// Selects the keyboard source in 输入更新: "己方" or "敌方"; any other value leaves 输入方向 untouched.
    /// </summary>
    public string 角色控制方 = "";
    public string 强化形态 = "暂无";
    public string 特殊形态 = "暂无";
    public string 绑定秘卷 = "禁用";
    public string 绑定通灵 = "禁用";
    public string 抓取标志 = "";
    public bool 是否主控;
    public bool 是否副控;
    public bool 是否脱战;
    public List<string> 特殊标志位表 = new List<string>();

    [Header("场景引用")]
    public Transform 底座位置;
    public Transform 角色位置;
    public SpriteRenderer 角色贴图;
    public Animator 角色动画;
    public Sprite 角色头像;
    public Sprite[] 技能图标;
    public GameObject[] 技能预制体;
    public GameObject[] 通用特效预制体;
    public AudioClip[] 音效列表;
    public List<奥义图信息类> 奥义图信息 = new List<奥义图信息类>();
    public List<奥义图信息类> 彩蛋图信息 = new List<奥义图信息类>();
    /// <summary>
    /// Index 1 is the body height used for hit height checks, number popups and hit-effect
    /// placement.
    /// </summary>
    public float[] 角色体型 = new float[] { 2f, 5f };

    [Header("动作状态")]
    public string 攻击状态 = "无";
    public string 当前动画名 = "待机";
    /// <summary>
    /// Takes "无", "僵直", "躺地", "抓取", "浮空" or "死亡"; most logic branches on exact string matches.
    /// </summary>
    public string 受击状态 = "无";
    public Vector2 攻击方向 = new Vector2(1, 0);
    public Vector2 输入方向;
    public bool 是否时停;
    /// <summary>
    /// Hit reactions and knockback are skipped when the attack's strength is lower than this value.
    /// </summary>
    public int 霸体等级;
    public bool 是否霸体;
    public bool 是否无敌;
    /// <summary>
    /// Any positive count keeps 是否无敌 true; 使用替身 sets it to 1 and the end of the 替身 timer zeroes it.
    /// </summary>
    public int 无敌层数;
    /// <summary>
    /// Starts at -1 so the character is not invincible at spawn.
    /// </summary>
    public float 无敌持续计时 = -1f;
    public float 替身无敌计时;
    public float 起身无敌时间 = 1f;
    public bool 是否护盾;

    [Header("生命与属性")]
    public int 总血量 = 10000;
    public int 当前血量 = 10000;
    public float 伤害加成;
    public float 叠加防御力;
    public float 暴击率;
    /// <summary>
    /// A crit multiplies damage by 1 + this value, so 0.5 means +50%.
    /// </summary>
    public float 暴击倍率 = 0.5f;
    public float 移动速度 = 8f;

    [Header("资源")]
    public float 当前能量;
    public int 总能量 = 100;
    public int 当前奥义点数;
    public int 总奥义点数 = 4;
    /// <summary>
    /// 使用奥义 needs at least this many points and then sets the points to zero.
    /// </summary>
    public int 奥义解锁点数 = 4;
    public int 当前秘卷充能点;
    public int 总秘卷充能点;
    public float 秘卷充能计时;
    public float 秘卷充能总时间;
    public bool 开启秘卷充能;

    [Header("冷却与可接")]
    public float 一技能冷却计时;
    public float 二技能冷却计时;
    public float 奥义冷却计时;
    public float 秘卷冷却计时;
    public float 通灵冷却计时;
    public float 替身冷却计时;
    public float 替身冷却 = 15f;
    public float 一技能2段可接计时;
    public float 一技能3段可接计时;
    public float 二技能2段可接计时;
    public float 二技能3段可接计时;
    public float 三技能2段可接计时;
    public float 三技能3段可接计时;
    public bool 普攻可接;
    public bool 一技能可接;
    public bool 二技能可接;
    public bool 奥义可接;
    public bool 秘卷通灵可接;
    public bool 组合技可接;
    public bool 子技能一可接;
    public bool 子技能二可接;
    public bool 一技能禁用;
    public bool 二技能禁用;
    public bool 一技能命中;
    public bool 二技能命中;
    public bool 主动替身可用;
    public float 普攻黄条值;
    public float 一技能黄条值;
    public float 二技能黄条值;
    public float 奥义黄条值;

    [Header("人机参数")]
    public float 奥义斩杀时间 = 8f;
    public float 奥义斩杀血量 = 1500f;

    //被击中时记录，死亡时交给战斗通用事件
    [System.NonSerialized] public Character 最后攻击者;
    [System.NonSerialized] public string 最后攻击类型 = "";

    //位移：先以速度走完距离，再按阻力衰减
    private float 水平速度, 水平剩余距离, 水平阻力;
    private bool 水平运动中;
    private float 竖直速度, 竖直剩余距离, 竖直阻力;
    private bool 竖直运动中;
    private float 下落速度;
    /// <summary>
    /// Downward acceleration in world units per second squared, used for free fall in 竖直更新.
    /// </summary>
    private const float 重力 = 55f;
    private bool 是否滞空;
    private float 滞空计时;
    private Vector2 变速速度;
    private bool 是否变速;
    private readonly List<Vector2> 移速加成 = new List<Vector2>();//x 比例，y 剩余时间
    /// <summary>
    /// Pull target and settings for 吸附; a positive 吸附计时 overrides horizontal forced motion.
    /// </summary>
    private Vector3 吸附目标;
    private float 吸附计时, 吸附速度;
    private bool 吸附含纵深;

    //受击与状态计时
    private float 僵直计时, 躺地计时, 抓取计时, 霸体计时, 卡肉计时, 消失计时, 时停计时, 滤镜计时;
    private Character 抓取者;
    private Transform 抓取锚点;
    private string 抓取效果;
    private float 抓取水平偏移;
    /// <summary>
    /// Knockback stored by 被抓取 and replayed by 抓取释放; empty until the first grab.
    /// </summary>
    private string[] 抓取击退 = new string[0];
    private float[] 抓取击退参数 = new float[0];
    private bool 是否消失, 是否动画停止, 是否后摇, 已死亡;
    /// <summary>
    /// Counts damaged hits since the last recovery and is shown on the bound UI panel.
    /// </summary>
    private int 保护值;
    /// <summary>
    /// Fraction of the way to the next 奥义 point, filled by 命中给豆.
    /// </summary>
    private float 豆充能;

    /// <summary>
    /// World-space distance between body and anchor; 0 when either reference is missing.
    /// </summary>
    public float 浮空高度 => 角色位置 == null || 底座位置 == null ? 0f : 角色位置.position.y - 底座位置.position.y;

    protected virtual void Awake()
    {
        if (角色动画 == null) 角色动画 = GetComponent<Animator>();
    }

    protected virtual void Start()
    {
        // 切换上场 reads 技能图标[0..2], so the array needs at least three entries.
        切换上场();
        if (秘卷通灵功能.Instance != null)
        {
            秘卷通灵功能.Instance.充能秘卷初始化(绑定秘卷, this, 角色名称);
        }
    }

    void OnEnable()
    {
        // The check prevents duplicate entries when the object is enabled more than once.
        if (!战斗对象缓存.当前角色列表.Contains(this)) 战斗对象缓存.当前角色列表.Add(this);
    }

    void OnDisable()
    {
        战斗对象缓存.当前角色列表.Remove(this);
    }

    protected virtual void Update()
    {
        float 时间 = Time.deltaTime;
        // Returning early here also freezes cooldowns and every other timer during time stop.
        if (是否时停)
        {
            时停计时 -= 时间;
            if (时停计时 <= 0) 时停解除();
            return;
        }
        // Hitstop freezes all logic as well; the animator speed is restored on the frame it
        // expires.
        if (卡肉计时 > 0)
        {
            卡肉计时 -= 时间;
            if (卡肉计时 <= 0) 更新动画速度();
            return;
        }
        计时更新(时间);
        // A dead character only keeps falling, so an airborne death lands and plays 死亡 through 着地.
        if (已死亡)
        {
            竖直更新(时间);
            return;
        }
        霸体更新();
        输入更新();
        // Runs before movement, so a move's recovery is cancelled on the same frame the input
        // starts walking.
        if (受击状态 == "无") 移动取消后摇();
        水平更新(时间);
        竖直更新(时间);
        限位();
        界面更新();
    }

    void 计时更新(float 时间)
    {
        一技能冷却计时 = Mathf.Max(0, 一技能冷却计时 - 时间);
        二技能冷却计时 = Mathf.Max(0, 二技能冷却计时 - 时间);
        奥义冷却计时 = Mathf.Max(0, 奥义冷却计时 - 时间);
        秘卷冷却计时 = Mathf.Max(0, 秘卷冷却计时 - 时间);
        通灵冷却计时 = Mathf.Max(0, 通灵冷却计时 - 时间);
        替身冷却计时 = Mathf.Max(0, 替身冷却计时 - 时间);
        一技能2段可接计时 = Mathf.Max(0, 一技能2段可接计时 - 时间);
        一技能3段可接计时 = Mathf.Max(0, 一技能3段可接计时 - 时间);
        二技能2段可接计时 = Mathf.Max(0, 二技能2段可接计时 - 时间);
        二技能3段可接计时 = Mathf.Max(0, 二技能3段可接计时 - 时间);
        三技能2段可接计时 = Mathf.Max(0, 三技能2段可接计时 - 时间);
        三技能3段可接计时 = Mathf.Max(0, 三技能3段可接计时 - 时间);

        //无敌计时：定时无敌的计时在不无敌时继续走成负数
        无敌持续计时 -= 时间;
        // When the 替身 window ends it also clears 无敌层数 and restores full opacity.
        if (替身无敌计时 > 0)
        {
            替身无敌计时 -= 时间;
            if (替身无敌计时 <= 0)
            {
                替身无敌计时 = 0;
                无敌层数 = 0;
                角色透明(1f);
            }
        }
        // Recomputed every frame, so setting 是否无敌 directly lasts only until the next tick unless a
        // timer or layer backs it.
        是否无敌 = 无敌持续计时 > 0 || 替身无敌计时 > 0 || 无敌层数 > 0;

        // A zero timer never counts down, so 霸体(0) lasts until 霸体解除.
        if (是否霸体 && 霸体计时 > 0)
        {
            霸体计时 -= 时间;
            if (霸体计时 <= 0) 是否霸体 = false;
        }
        // 消失 without a timer likewise persists until 消失解除 is called.
        if (是否消失 && 消失计时 > 0)
        {
            消失计时 -= 时间;
            if (消失计时 <= 0) 消失解除();
        }
        if (滤镜计时 > 0)
        {
            滤镜计时 -= 时间;
            if (滤镜计时 <= 0 && 角色贴图 && 角色贴图.material) 角色贴图.material.SetFloat("_FlashAmount", 0);
        }
        if (滞空计时 > 0)
        {
            滞空计时 -= 时间;
            if (滞空计时 <= 0) 是否滞空 = false;
        }
        // Iterating backwards keeps RemoveAt from skipping the following entry.
        for (int i = 移速加成.Count - 1; i >= 0; i--)
        {
            移速加成[i] = new Vector2(移速加成[i].x, 移速加成[i].y - 时间);
            if (移速加成[i].y <= 0) 移速加成.RemoveAt(i);
        }

        //秘卷充能：计时向上累积，满一次加一点；没有充能点时，秘卷冷却就是到下一点的时间
        if (开启秘卷充能 && 当前秘卷充能点 < 总秘卷充能点)
        {
            // With 总时间 10, 计时 3 and no points, 秘卷冷却计时 is raised to at least 7; any overshoot past
            // the total is discarded when the counter resets to 0.
            秘卷充能计时 += 时间;
            if (秘卷充能计时 >= 秘卷充能总时间)
            {
                秘卷充能计时 = 0;
                当前秘卷充能点++;
            }
            if (当前秘卷充能点 <= 0) 秘卷冷却计时 = Mathf.Max(秘卷冷却计时, 秘卷充能总时间 - 秘卷充能计时);
        }

        //受击状态计时
        if (受击状态 == "僵直")
        {
            僵直计时 -= 时间;
            if (僵直计时 <= 0) 受击恢复();
        }
        else if (受击状态 == "躺地")
        {
            躺地计时 -= 时间;
            if (躺地计时 <= 0)
            {
                受击恢复();
                // Getting up from 躺地 grants 起身无敌时间 seconds of invincibility, 1 by default.
                定时无敌(起身无敌时间);
            }
        }
        else if (受击状态 == "抓取")
        {
            抓取计时 -= 时间;
            // Follow grabs re-snap the anchor to the grab point every frame, keeping the
            // horizontal offset.
            if (抓取效果 == "跟随抓取" && 抓取锚点)
            {
                底座位置.position = new Vector3(抓取锚点.position.x + 抓取水平偏移, 抓取锚点.position.y, 底座位置.position.z);
            }
            // Released on timeout, when the grabber is destroyed, or when the grabber itself is
            // hit.
            if (抓取计时 <= 0 || !抓取者 || 抓取者.受击状态 != "无") 抓取释放();
        }
    }

    /// <summary>
    /// Armor forces level 3; otherwise the level is zeroed only when idle or hit, so a level set
    /// during a move, such as by 使用奥义, holds until that move ends.
    /// </summary>
    protected virtual void 霸体更新()
    {
        if (是否霸体)
        {
            霸体等级 = 3;
        }
        else if (攻击状态 == "无" || 受击状态 != "无")
        {
            霸体等级 = 0;
        }
    }

    //玩家输入：键盘按控制方取，手机取摇杆；人机启用时由人机写入
    void 输入更新()
    {
        // Mobile buttons are polled before the AI and disengage checks, so they fire whenever
        // combat is active.
        手机按键检测();
        人机控制脚本 人机 = GetComponent<人机控制脚本>();
        if ((人机 && 人机.是否启用人机) || 是否脱战 || 战斗通用事件.Instance == null) return;
        if (角色控制方 == "己方")
        {
            输入方向 = 战斗通用事件.Instance.己方移动按键输入;
            // The virtual stick is read only when the keyboard gives zero input on a phone layout.
            if (输入方向 == Vector2.zero && 全局管理脚本.Instance.设备显示类型 == "手机" && 显示UI脚本.Instance && 显示UI脚本.Instance.虚拟摇杆)
            {
                Stick 摇杆 = 显示UI脚本.Instance.虚拟摇杆.GetComponentInChildren<Stick>();
                if (摇杆) 输入方向 = 摇杆.摇杆方向;
            }
        }
        else if (角色控制方 == "敌方")
        {
            输入方向 = 战斗通用事件.Instance.敌方移动按键输入;
        }
    }

    //手机按键：按住本面板的图标，同按键检测里对应按键一样每帧调用
    void 手机按键检测()
    {
        显示UI脚本 界面 = 显示UI脚本.Instance;
        // Only active in combat and only for the two instances bound as the player or enemy
        // character.
        if (!界面 || 战斗通用事件.Instance == null || !战斗通用事件.Instance.是否战斗状态) return;
        bool 己方 = 全局管理脚本.Instance.己方角色实例 == this;
        if (!己方 && 全局管理脚本.Instance.敌方角色实例 != this) return;
        //小队模式里己方的秘卷通灵键是切人
        bool 小队切人 = 己方 && ((全局管理脚本.Instance.玩法模式 == "无尽试炼" && 全局管理脚本.Instance.玩法模式细分 == "无尽小队") ||
            (全局管理脚本.Instance.玩法模式 == "强者挑战" && 全局管理脚本.Instance.玩法模式细分 == "强者小队"));
        if (按下(己方 ? 界面.己方普攻.transform : 界面.敌方普攻图标)) 使用普攻();
        if (按下(己方 ? 界面.己方一技能图标 : 界面.敌方一技能图标)) 使用一技能();
        if (按下(己方 ? 界面.己方二技能图标 : 界面.敌方二技能图标)) 使用二技能();
        if (按下(己方 ? 界面.己方奥义图标 : 界面.敌方奥义图标)) 使用奥义();
        if (按下(己方 ? 界面.己方秘卷图标 : 界面.敌方秘卷图标))
        {
            if (小队切人) 秘卷通灵功能.Instance.小队秘卷切人(this);
            else 使用秘卷();
        }
        if (按下(己方 ? 界面.己方通灵图标 : 界面.敌方通灵图标))
        {
            if (小队切人) 秘卷通灵功能.Instance.小队通灵切人(this);
            else 使用通灵();
        }
        if (按下(己方 ? 界面.己方子技能一图标 : 界面.敌方子技能一图标)) 使用子技能一();
        if (按下(己方 ? 界面.己方子技能二图标 : 界面.敌方子技能二图标)) 使用子技能二();
        if (按下(己方 ? 界面.己方替身图标 : 界面.敌方替身图标)) 使用替身();
    }

    static bool 按下(Component 图标)
    {
        // A missing icon or missing button component counts as not pressed.
        手机按键脚本 按键 = 图标 ? 图标.GetComponent<手机按键脚本>() : null;
        return 按键 && 按键.是否按下;
    }

    void 水平更新(float 时间)
    {
        Vector3 位置 = 底座位置.position;
        // A pull takes priority over dash or knockback; walking input is added on top of either.
        if (吸附计时 > 0)
        {
            吸附计时 -= 时间;
            Vector3 目标 = new Vector3(吸附目标.x, 吸附含纵深 ? 吸附目标.y : 位置.y, 位置.z);
            位置 = Vector3.MoveTowards(位置, 目标, 吸附速度 * 时间);
        }
        else if (水平运动中)
        {
            位置.x += 强制位移(ref 水平速度, ref 水平剩余距离, 水平阻力, ref 水平运动中, 时间);
        }
        if (受击状态 == "无" && !是否动画停止)
        {
            float 速度 = 当前移动速度();
            if (攻击状态 == "无")
            {
                // Depth moves at 60% speed: at speed 8, vertical input covers 4.8 units per
                // second.
                位置 += new Vector3(输入方向.x * 速度, 输入方向.y * 速度 * 0.6f, 0) * 时间;
                if (输入方向.x != 0) 朝向(输入方向.x);
                string 动画 = 输入方向 != Vector2.zero ? "移动" : "待机";
                // Walk and idle animations switch only on the ground, so an airborne pose is not
                // overwritten.
                if (当前动画名 != 动画 && 浮空高度 <= 0)
                {
                    当前动画名 = 动画;
                    if (角色动画) 角色动画.Play(动画);
                }
            }
            else if (是否变速)
            {
                // During a move with 变速 on, input uses the per-axis 变速速度 instead, without the 0.6
                // depth factor.
                位置 += new Vector3(输入方向.x * 变速速度.x, 输入方向.y * 变速速度.y, 0) * 时间;
            }
        }
        底座位置.position = 位置;
    }

    void 竖直更新(float 时间)
    {
        // While grabbed or animation-stopped, height is left exactly as set by the grab or the
        // move.
        if (受击状态 == "抓取" || 是否动画停止) return;
        float 高度 = 浮空高度;
        if (竖直运动中)
        {
            高度 += 强制位移(ref 竖直速度, ref 竖直剩余距离, 竖直阻力, ref 竖直运动中, 时间);
            // Forced vertical motion resets fall speed, so falling starts from rest when the
            // motion ends.
            下落速度 = 0;
        }
        else if (高度 > 0 && !是否滞空 && (攻击状态 == "无" || 受击状态 != "无"))
        {
            //自己的招式控制高度，只有空闲或受击时才下落
            下落速度 -= 重力 * 时间;
            高度 += 下落速度 * 时间;
        }
        if (高度 <= 0)
        {
            // Tests the pre-update height, so 着地 fires only on the frame the body crosses to the
            // ground.
            if (浮空高度 > 0) 着地();
            高度 = 0;
            竖直运动中 = false;
            下落速度 = 0;
        }
        设置高度(高度);
    }

    //水平冲刺、起跳和击退共用：先以速度走完距离，再按阻力衰减到停
    static float 强制位移(ref float 速度, ref float 剩余距离, float 阻力, ref bool 运动中, float 时间)
    {
        float 位移 = 速度 * 时间;
        if (剩余距离 > 0)
        {
            if (Mathf.Abs(位移) >= 剩余距离)
            {
                位移 = Mathf.Sign(位移) * 剩余距离;
                剩余距离 = 0;
                if (阻力 <= 0) 运动中 = false;
            }
            else
            {
                剩余距离 -= Mathf.Abs(位移);
            }
        }
        else
        {
            速度 *= Mathf.Max(0, 1 - 阻力 * 时间);
            if (Mathf.Abs(速度) < 0.3f || 阻力 <= 0) 运动中 = false;
        }
        return 位移;
    }

    void 设置高度(float 高度)
    {
        // Converts the world-unit height into the body's local units using the anchor's vertical
        // scale, floored to avoid dividing by zero.
        角色位置.localPosition = new Vector3(角色位置.localPosition.x, 高度 / Mathf.Max(0.0001f, 底座位置.lossyScale.y), 角色位置.localPosition.z);
    }

    void 着地()
    {
        if (受击状态 == "浮空")
        {
            // A launched body lands into 躺地 for 1 second before recovery.
            受击状态 = "躺地";
            躺地计时 = 1f;
            播放动画("躺地");
        }
        else if (已死亡)
        {
            //空中被打死的落地才倒下
            播放动画("死亡");
        }
    }

    void 限位()
    {
        if (战斗通用事件.Instance == null) return;
        float[] x轴 = 战斗通用事件.Instance.地图x轴边缘;
        float[] y轴 = 战斗通用事件.Instance.地图y轴边缘;
        Vector3 位置 = 底座位置.position;
        // Map edges are [min, max] arrays for x and depth y.
        底座位置.position = new Vector3(Mathf.Clamp(位置.x, x轴[0], x轴[1]), Mathf.Clamp(位置.y, y轴[0], y轴[1]), 位置.z);
    }

    void 界面更新()
    {
        if (显示UI脚本.Instance == null) return;
        string 面板 = 绑定面板();
        if (面板 != "") 显示UI脚本.Instance.冷却UI更新(面板);
    }

    string 绑定面板()
    {
        if (显示UI脚本.Instance == null) return "";
        if (显示UI脚本.Instance.己方角色 == this) return "己方";
        if (显示UI脚本.Instance.敌方角色 == this) return "敌方";
        return "";
    }

    float 当前移动速度()
    {
        // Bonuses add up: 0.2 and 0.3 on base speed 8 give 8 × 1.5 = 12.
        float 比例 = 1;
        foreach (Vector2 加成 in 移速加成) 比例 += 加成.x;
        return 移动速度 * 比例;
    }

    void 朝向(float 方向)
    {
        // Facing is stored as ±1, and any value not above 0 counts as left.
        攻击方向 = new Vector2(方向 > 0 ? 1 : -1, 0);
        角色位置.rotation = 方向 > 0 ? new Quaternion(0, 0, 0, 0) : new Quaternion(0, 180, 0, 0);
    }

    void 播放动画(string 动画)
    {
        当前动画名 = 动画;
        if (角色动画) 角色动画.Play(动画, -1, 0);
    }

    void 更新动画速度()
    {
        // The animator stops while any of time stop, hitstop or explicit stop is active.
        if (角色动画) 角色动画.speed = 是否时停 || 卡肉计时 > 0 || 是否动画停止 ? 0 : 1;
    }

    #region 动作接口
    //起始帧按动画的帧数计，重置为 false 时是同一招的接续，不关可接窗口，也不放开这一招抓住的目标
    public void 攻击转阶段(string 攻击状态, string 动画名, int 起始帧 = 0, bool 重置 = true)
    {
        this.攻击状态 = 攻击状态;
        当前动画名 = 动画名;
        if (重置)
        {
            // Only a reset closes cancel windows, ends 变速 and 滞空, and releases grabs; a
            // continuation keeps all of these.
            关闭可接();
            变速解除();
            是否滞空 = false;
            //换招时放开自己亲手抓住的目标（特效抓住的不算）
            foreach (Character 角色 in 战斗对象缓存.当前角色列表.ToArray())
            {
                // Comparing the anchor with this base separates hand grabs from grabs anchored to
                // an effect.
                if (角色 && 角色.抓取者 == this && 角色.抓取锚点 == 底座位置) 角色.抓取释放();
            }
        }
        if (角色动画)
        {
            float 归一时间 = 0;
            if (起始帧 > 0 && 角色动画.runtimeAnimatorController)
            {
                foreach (AnimationClip 片段 in 角色动画.runtimeAnimatorController.animationClips)
                {
                    // Frame 6 of a 0.5-second clip at 30 fps gives 6 / 15 = 0.4; if several clips
                    // share the name, the last one wins.
                    if (片段.name == 动画名 && 片段.length > 0) 归一时间 = 起始帧 / (片段.frameRate * 片段.length);
                }
            }
            角色动画.Play(动画名, -1, 归一时间);
        }
    }

    //动画事件：招式收招，取消窗口打开
    public void 开启可接()
    {
        普攻可接 = 一技能可接 = 二技能可接 = 奥义可接 = 秘卷通灵可接 = 组合技可接 = true;
        // 是否后摇 lets movement input cancel the move through 移动取消后摇.
        是否后摇 = true;
    }

    void 关闭可接()
    {
        普攻可接 = 一技能可接 = 二技能可接 = 奥义可接 = 秘卷通灵可接 = 组合技可接 = false;
        是否后摇 = false;
    }

    //动画事件：招式结束
    public void 攻击结束()
    {
        // Ignored while hit or dead, so a late animation event cannot override a hit or death
        // animation.
        if (受击状态 != "无" || 已死亡) return;
        关闭可接();
        变速解除();
        是否滞空 = false;
        攻击状态 = "无";
        播放动画("待机");
    }

    public void 移动取消后摇()
    {
        if (是否后摇 && 受击状态 == "无" && 输入方向 != Vector2.zero) 攻击结束();
    }

    //技能名为空时记在正在使用的那个技能格上
    public void 技能冷却(string 技能, float 冷却时间)
    {
        if (技能 == "") 技能 = 当前使用技能();
        switch (技能)
        {
            case "一技能": 一技能冷却计时 = 冷却时间; break;
            case "二技能": 二技能冷却计时 = 冷却时间; break;
            case "奥义": 奥义冷却计时 = 冷却时间; break;
            // The switch keys "切人1" and "切人2" share the 秘卷 and 通灵 timers.
            case "秘卷": case "切人1": 秘卷冷却计时 = 冷却时间; break;
            case "通灵": case "切人2": 通灵冷却计时 = 冷却时间; break;
            case "替身": 替身冷却计时 = 冷却时间; break;
        }
    }

    /// <summary>
    /// Walks the call stack from the innermost frame and returns the first enclosing method named
    /// like a skill entry; any other caller gets "", which sets no cooldown.
    /// </summary>
    static string 当前使用技能()
    {
        foreach (System.Diagnostics.StackFrame 帧 in new System.Diagnostics.StackTrace().GetFrames())
        {
            switch (帧.GetMethod()?.Name)
            {
                case "使用一技能": return "一技能";
                case "使用二技能": return "二技能";
                case "使用奥义": return "奥义";
                case "使用秘卷": return "秘卷";
                case "使用通灵": return "通灵";
            }
        }
        return "";
    }

    public virtual void 冷却重置()
    {
        一技能冷却计时 = 二技能冷却计时 = 奥义冷却计时 = 秘卷冷却计时 = 通灵冷却计时 = 替身冷却计时 = 0;
        // Resetting cooldowns also refills 奥义 points to the maximum.
        当前奥义点数 = 总奥义点数;
        显示UI脚本.Instance.状态UI更新();
    }

    public void 奥义点变动(int 变动值)
    {
        当前奥义点数 = Mathf.Clamp(当前奥义点数 + 变动值, 0, 总奥义点数);
        显示UI脚本.Instance.状态UI更新();
    }

    //命中后按给豆类型攒豆，满一格加一个奥义点
    public void 命中给豆(string 给豆类型)
    {
        // A 0.15 type reaches 1.05 after seven hits, grants one point and carries about 0.05
        // forward; unlisted types add nothing.
        if (给豆类型 == "普攻") 豆充能 += 0.1f;
        else if (给豆类型 == "一技能" || 给豆类型 == "二技能" || 给豆类型 == "子技能" || 给豆类型 == "组合技") 豆充能 += 0.15f;
        if (豆充能 >= 1)
        {
            豆充能 -= 1;
            奥义点变动(1);
        }
    }

    public void 血量回复(int 回复值)
    {
        if (已死亡) return;
        // Healing is capped at 总血量, but the popup shows the requested amount.
        当前血量 = Mathf.Min(总血量, 当前血量 + 回复值);
        战斗通用事件.Instance.生成恢复跳字(回复值, new Vector2(角色位置.position.x, 角色位置.position.y + 角色体型[1]));
    }
    #endregion

    #region 生成
    public GameObject 生成攻击框(Vector2 生成位置, string 跟随类型, Vector2 攻击框大小, string 说明, Character 绑定角色,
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
        // Thin forwarder; the box is built and configured by 战斗通用事件.
        return 战斗通用事件.Instance.生成攻击框(生成位置, 跟随类型, 攻击框大小, 说明, 绑定角色, 对空范围, 持续时间, 攻击伤害, 攻击强度, 给豆类型,
            对浮空效果, 对浮空参数, 对浮空受击动作, 对站立效果, 对站立参数, 对站立受击动作, 对躺地效果, 对躺地参数, 对躺地受击动作,
            对抓取效果, 对抓取参数, 对抓取受击动作, 破抓标志, 击退效果, 击退强度, 击退方向, 击退速度, 击退阻力,
            吸附效果, 吸附水平位置, 吸附距离, 吸附速度, 卡肉时间, 自身卡肉时间, 抖动类型, 抖动参数,
            命中音效索引, 命中特效类型, 命中特效参数, 命中滤镜, 命中回调);
    }

    public void 生成抓取框(Vector2 生成位置, string 跟随类型, Vector2 攻击框大小, string 说明, Character 绑定角色,
      float[] 对空范围, float 持续时间, int 攻击伤害, int 攻击强度, string 给豆类型,
      bool 抓取是否对地, string 抓取标志, string 对抓取效果, float 抓取高度, string 对抓取受击动作,
      float 抓取时间, string 破抓标志, float 抓取水平偏移,
      string 击退效果, int 击退强度, int 击退方向, float 击退速度, float 击退阻力,
      float 卡肉时间, float 自身卡肉时间, string 抖动类型, int 抖动参数,
      int 命中音效索引, string 命中特效类型, int 命中特效参数, string 命中滤镜, string 命中回调, string 抓取回调 = "")
    {
        战斗通用事件.Instance.生成抓取框(生成位置, 跟随类型, 攻击框大小, 说明, 绑定角色, 对空范围, 持续时间, 攻击伤害, 攻击强度, 给豆类型,
            抓取是否对地, 抓取标志, 对抓取效果, 抓取高度, 对抓取受击动作, 抓取时间, 破抓标志, 抓取水平偏移,
            击退效果, 击退强度, 击退方向, 击退速度, 击退阻力, 卡肉时间, 自身卡肉时间, 抖动类型, 抖动参数,
            命中音效索引, 命中特效类型, 命中特效参数, 命中滤镜, 命中回调, 抓取回调);
    }

    public GameObject 生成纯特效(GameObject 特效, Vector2 生成位置, Vector2 生成大小, int 水平方向, string 动画, string 跟随类型, Character 绑定角色)
    {
        return 战斗通用事件.Instance.生成纯特效(特效, 生成位置, 生成大小, 水平方向, 动画, 跟随类型, 绑定角色);
    }

    public GameObject 生成纯特效(GameObject 特效, Vector2 生成位置, Vector2 生成大小, int 水平方向, string 动画, string 跟随类型, Character 绑定角色, float 消失时间)
    {
        return 战斗通用事件.Instance.生成纯特效(特效, 生成位置, 生成大小, 水平方向, 动画, 跟随类型, 绑定角色, 消失时间);
    }

    //攻击特效从对象池取出，绑定到角色身上
    public GameObject 生成攻击特效(GameObject 特效, Vector2 生成位置, Vector2 生成大小, int 水平方向, string 动画, Character 绑定角色, string 归属, string 特殊标记, int 特殊序号)
    {
        // Taken from the pool; rotation is only set for directions ±1, and any other value keeps
        // whatever rotation the pooled object has.
        GameObject 攻击特效 = ObjectPool.Instance.GetObject(特效);
        攻击特效.transform.position = new Vector3(生成位置.x, 生成位置.y, 0);
        // Size scales the prefab's own scale rather than replacing it.
        攻击特效.transform.localScale = new Vector3(特效.transform.localScale.x * 生成大小.x, 特效.transform.localScale.y * 生成大小.y, 1);
        if (水平方向 == -1)
        {
            攻击特效.transform.rotation = new Quaternion(0, 180, 0, 0);
        }
        else if (水平方向 == 1)
        {
            攻击特效.transform.rotation = new Quaternion(0, 0, 0, 0);
        }
        攻击特效.GetComponentInChildren<攻击特效脚本>().初始化(绑定角色, 水平方向, 归属, 特殊标记, 特殊序号, 动画);
        return 攻击特效;
    }

    //同时给了几个序号时随机播其中一个（语音变体）
    public void 播放音效(params int[] 序号)
    {
        if (序号.Length == 0 || 音效列表 == null) return;
        // One of the given indices is picked at random; an out-of-range or empty slot plays
        // nothing.
        int 选中 = 序号[Random.Range(0, 序号.Length)];
        if (选中 >= 0 && 选中 < 音效列表.Length && 音效列表[选中] != null)
        {
            音频管理脚本.Instance.播放音频(音效列表[选中], 1f);
        }
    }
    #endregion

    #region 位移
    public void 水平冲刺(float 距离, float 速度, float 阻力)
    {
        // Speed is signed by facing, so the dash always goes forward.
        水平速度 = 速度 * 攻击方向.x;
        水平剩余距离 = 距离;
        水平阻力 = 阻力;
        水平运动中 = true;
    }

    public void 起跳(float 距离, float 速度, float 阻力)
    {
        竖直速度 = 速度;
        竖直剩余距离 = 距离;
        竖直阻力 = 阻力;
        竖直运动中 = true;
        是否滞空 = false;
    }

    /// <summary>
    /// With the default 0 the timer branch never runs, so hovering lasts until 起跳, 落地, a reset
    /// 攻击转阶段, 攻击结束 or 被打断.
    /// </summary>
    public void 滞空(float 时间 = 0)
    {
        竖直运动中 = false;
        下落速度 = 0;
        是否滞空 = true;
        滞空计时 = 时间;
    }

    public void 急停()
    {
        水平运动中 = false;
        竖直运动中 = false;
        吸附计时 = 0;
    }

    public void 落地()
    {
        竖直运动中 = false;
        下落速度 = 0;
        是否滞空 = false;
        设置高度(0);
    }

    public void 水平瞬移(float 距离)
    {
        底座位置.position += new Vector3(距离 * 攻击方向.x, 0, 0);
        限位();
    }

    public void 四面瞬移(float 水平距离, float 纵深距离)
    {
        // The depth shift follows 输入方向.y, so without vertical input there is none.
        底座位置.position += new Vector3(水平距离 * 攻击方向.x, 纵深距离 * 输入方向.y, 0);
        限位();
    }

    public void 变速启动(float 水平速度, float 纵深速度 = 0)
    {
        变速速度 = new Vector2(水平速度, 纵深速度);
        是否变速 = true;
    }

    public void 变速解除()
    {
        是否变速 = false;
    }

    public void 移速增加(float 比例, float 时间)
    {
        移速加成.Add(new Vector2(比例, 时间));
    }

    //招式开始时转向输入的方向
    public void 角色翻转()
    {
        if (输入方向.x != 0) 朝向(输入方向.x);
    }

    public void 自身翻转()
    {
        朝向(-攻击方向.x);
    }

    public Character 追踪最近敌方()
    {
        Character 最近 = null;
        float 最近距离 = float.MaxValue;
        foreach (Character 角色 in 战斗对象缓存.当前角色列表)
        {
            // Skips allies, dead or disengaged characters; distance is measured between ground
            // anchors, and null is returned if none qualify.
            if (角色 == null || 角色.角色归属 == 角色归属 || 角色.受击状态 == "死亡" || 角色.是否脱战) continue;
            float 距离 = Vector2.Distance(角色.底座位置.position, 底座位置.position);
            if (距离 < 最近距离)
            {
                最近距离 = 距离;
                最近 = 角色;
            }
        }
        return 最近;
    }
    #endregion

    #region 无敌、霸体、显隐与时间
    public void 定时无敌(float 时间)
    {
        // Keeps the longer of the remaining and new durations.
        无敌持续计时 = Mathf.Max(无敌持续计时, 时间);
        是否无敌 = true;
    }

    public void 霸体(float 时间)
    {
        是否霸体 = true;
        霸体计时 = 时间;
        霸体等级 = 3;
    }

    public void 霸体解除()
    {
        是否霸体 = false;
        霸体计时 = 0;
    }

    public void 护盾(float 减伤比例)
    {
        是否护盾 = true;
        // 0.3 lets 70% of damage through, applied after defense in 伤害结算.
        护盾减伤 = 减伤比例;
    }
    private float 护盾减伤;

    public void 护盾解除()
    {
        是否护盾 = false;
    }

    public void 定时消失(float 时间)
    {
        消失();
        消失计时 = 时间;
    }

    public void 消失()
    {
        是否消失 = true;
        if (角色贴图) 角色贴图.enabled = false;
    }

    public void 消失解除()
    {
        是否消失 = false;
        消失计时 = 0;
        if (角色贴图) 角色贴图.enabled = true;
    }

    /// <summary>
    /// Also reflects 是否无敌, which 计时更新 recomputes every frame.
    /// </summary>
    public bool 可被命中 => !是否无敌 && !是否消失 && !已死亡 && !是否脱战;

    public void 角色透明(float 透明度)
    {
        if (!角色贴图) return;
        Color 颜色 = 角色贴图.color;
        颜色.a = 透明度;
        角色贴图.color = 颜色;
    }

    //调用方先设好材质的闪光颜色和强度，到时间后清掉
    public void 命中滤镜(float 时间)
    {
        滤镜计时 = 时间;
    }

    public void 动画停止()
    {
        是否动画停止 = true;
        更新动画速度();
    }

    public void 动画停止解除()
    {
        是否动画停止 = false;
        更新动画速度();
    }

    public void 卡肉(float 卡肉时间)
    {
        // Overlapping hitstops keep the longer one.
        卡肉计时 = Mathf.Max(卡肉计时, 卡肉时间);
        更新动画速度();
    }

    public void 自身卡肉(float 时间)
    {
        卡肉(时间);
    }

    //除自己以外全部定住
    public void 时停(float 时间)
    {
        foreach (Character 角色 in 战斗对象缓存.当前角色列表.ToArray())
        {
            if (角色 != this && 角色)
            {
                角色.是否时停 = true;
                // Each other character keeps the longer of its remaining and new stop time; the
                // caller keeps acting.
                角色.时停计时 = Mathf.Max(角色.时停计时, 时间);
                角色.更新动画速度();
            }
        }
        战斗通用事件.Instance.战斗时停 = true;
        战斗通用事件.Instance.时停计时 = 时间;
    }

    void 时停解除()
    {
        是否时停 = false;
        时停计时 = 0;
        更新动画速度();
    }

    public void 时缓(float 时缓尺度, float 时间)
    {
        战斗通用事件.Instance.时间缓速 = true;
        战斗通用事件.Instance.时缓计时 = 时间;
        战斗通用事件.Instance.时缓尺度 = 时缓尺度;
        // Scaling Time.timeScale also slows every timer here, since they all use Time.deltaTime.
        Time.timeScale = 时缓尺度;
    }
    #endregion

    #region 受击
    public void 伤害结算(int 攻击伤害, float 暴击率, float 暴击倍率, int 伤害倍数, bool 是否无视防御)
    {
        if (已死亡) return;
        // With 1000 damage, crit rate 20 (a percentage), 暴击倍率 0.5, defense 0.2 and shield 0.3, a
        // crit gives 1500 × 0.8 × 0.7 = 840.
        float 伤害 = 攻击伤害 * 伤害倍数;
        bool 是否暴击 = Random.Range(0f, 100f) < 暴击率;
        if (是否暴击) 伤害 *= 1 + 暴击倍率;
        if (!是否无视防御) 伤害 *= Mathf.Max(0, 1 - 叠加防御力);
        if (是否护盾) 伤害 *= 1 - 护盾减伤;
        // Truncated to int; defense of 1 or more brings damage to 0.
        扣血((int)伤害, 是否暴击);
        // Only this path raises 保护值; 直接伤害结算 does not.
        保护值++;
        string 面板 = 绑定面板();
        if (面板 != "") 显示UI脚本.Instance.保护值UI更新(this, 面板, 保护值);
    }

    public void 直接伤害结算(int 伤害)
    {
        if (已死亡) return;
        扣血(伤害, false);
    }

    void 扣血(int 伤害, bool 是否暴击)
    {
        // The popup shows the full damage even when it exceeds the remaining health.
        当前血量 -= 伤害;
        战斗通用事件.Instance.生成伤害跳字(伤害, new Vector2(角色位置.position.x, 角色位置.position.y + 角色体型[1]), 角色归属, 是否暴击);
        if (当前血量 <= 0)
        {
            当前血量 = 0;
            死亡();
        }
    }

    void 死亡()
    {
        已死亡 = true;
        受击状态 = "死亡";
        攻击状态 = "无";
        关闭可接();
        急停();
        吸附计时 = 0;
        抓取者 = null;
        // On the ground the death animation plays at once; in the air only the name is set and 着地
        // plays it on landing.
        if (浮空高度 <= 0) 播放动画("死亡");
        else 当前动画名 = "死亡";
        战斗通用事件.Instance.角色死亡(this, 最后攻击者, 最后攻击类型 == "奥义");
    }

    //按效果名施加受击反应，攻击强度低于霸体等级时不反应
    public void 受击反应(string 效果, float 参数, string 受击动作, int 攻击强度)
    {
        // Unknown effect names do nothing.
        if (已死亡 || 攻击强度 < 霸体等级) return;
        switch (效果)
        {
            case "击飞":
                击飞(攻击强度, 参数, 受击动作);
                break;
            case "浮空":
                被打断();
                受击状态 = "浮空";
                // Taking the maximum means a repeated launch never lowers upward speed; 参数 3 gives
                // 12.
                下落速度 = Mathf.Max(下落速度, 参数 * 4f);
                // The small lift makes 竖直更新 treat the body as airborne, so it rises and falls
                // instead of landing immediately.
                if (浮空高度 <= 0) 设置高度(0.05f);
                播放动画(受击动作);
                break;
            case "击落":
                被打断();
                受击状态 = "浮空";
                下落速度 = -30f;
                播放动画(受击动作);
                break;
            case "僵直":
                // Flinch is ignored while airborne or knocked down, so a juggle is not reset to
                // standing.
                if (浮空高度 > 0.1f || 受击状态 == "浮空" || 受击状态 == "躺地")
                {
                    break;
                }
                被打断();
                受击状态 = "僵直";
                僵直计时 = 参数;
                播放动画(受击动作);
                break;
        }
    }

    //击飞力度是起跳速度：18 的击飞最高约 7.5，接招的对空范围（0–9）够得着
    public void 击飞(int 攻击强度, float 击飞力度, string 受击动作)
    {
        if (已死亡 || 攻击强度 < 霸体等级) return;
        被打断();
        受击状态 = "浮空";
        // 18 × 1.6 = 28.8 upward, and 28.8² / (2 × 55) ≈ 7.5 peak height.
        下落速度 = 击飞力度 * 1.6f;
        if (浮空高度 <= 0) 设置高度(0.05f);
        播放动画(受击动作);
    }

    //击退方向是世界方向的正负
    public void 击退(string 击退效果, int 击退强度, int 击退方向, float 击退速度, float 击退阻力)
    {
        // Grabbed targets ignore knockback; 抓取释放 replays it after leaving the grab state.
        if (已死亡 || 击退强度 < 霸体等级 || 受击状态 == "抓取") return;
        if (击退效果 == "水平击退")
        {
            水平速度 = 击退速度 * 击退方向;
            // Zero distance sends 强制位移 straight into its decay phase; direction 0 starts no
            // motion.
            水平剩余距离 = 0;
            水平阻力 = 击退阻力;
            水平运动中 = 击退方向 != 0;
        }
        else if (击退效果 == "急停" || 击退效果 == "停止")
        {
            水平运动中 = false;
        }
    }

    //以吸附速度拉向目标位置，离目标还剩吸附距离时停下；拉动取代这一击的击退
    public void 吸附(Vector3 目标位置, float 距离, float 速度, bool 含纵深)
    {
        if (已死亡 || 受击状态 == "抓取") return;
        Vector3 位置 = 底座位置.position;
        float 路程 = 含纵深 ? Vector2.Distance(位置, 目标位置) : Mathf.Abs(目标位置.x - 位置.x);
        吸附目标 = 目标位置;
        // Distance 10, stop distance 2 and speed 16 give (10 − 2) / 16 = 0.5 seconds; speed 0
        // gives no pull.
        吸附计时 = 速度 > 0 ? Mathf.Max(0, 路程 - 距离) / 速度 : 0;
        if (吸附计时 > 0) 水平运动中 = false;
        吸附速度 = 速度;
        吸附含纵深 = 含纵深;
    }

    public void 被抓取(Character 抓取者, Transform 抓取锚点, string 抓取标志, string 抓取效果, float 抓取高度, string 受击动作, float 抓取时间, float 水平偏移,
        string 击退效果, int 击退强度, int 击退方向, float 击退速度, float 击退阻力)
    {
        // Grabs are not checked against 霸体等级 here.
        被打断();
        受击状态 = "抓取";
        this.抓取者 = 抓取者;
        this.抓取锚点 = 抓取锚点;
        this.抓取标志 = 抓取标志;
        this.抓取效果 = 抓取效果;
        抓取水平偏移 = 水平偏移;
        抓取计时 = 抓取时间;
        抓取击退 = new[] { 击退效果 };
        抓取击退参数 = new float[] { 击退强度, 击退方向, 击退速度, 击退阻力 };
        底座位置.position = new Vector3(抓取锚点.position.x + 水平偏移, 抓取锚点.position.y, 底座位置.position.z);
        设置高度(抓取高度);
        播放动画(受击动作);
    }

    //抓取结束：放开后按抓取框给的击退推出，在空中就落下
    public void 抓取释放()
    {
        if (受击状态 != "抓取") return;
        抓取者 = null;
        抓取标志 = "";
        // An airborne release falls as 浮空; a grounded release flinches for 0.3 seconds.
        受击状态 = 浮空高度 > 0 ? "浮空" : "僵直";
        僵直计时 = 0.3f;
        if (抓取击退.Length > 0)
        {
            // Runs after 受击状态 has left "抓取", so 击退's grab check lets the stored knockback apply.
            击退(抓取击退[0], (int)抓取击退参数[0], (int)抓取击退参数[1], 抓取击退参数[2], 抓取击退参数[3]);
        }
    }

    //被击中时打断自己的招式
    void 被打断()
    {
        if (受击状态 == "抓取")
        {
            // Being hit out of a grab drops the link to the grabber.
            抓取者 = null;
            抓取标志 = "";
        }
        攻击状态 = "无";
        关闭可接();
        变速解除();
        水平运动中 = false;
        竖直运动中 = false;
        吸附计时 = 0;
        是否滞空 = false;
        if (是否动画停止) 动画停止解除();
    }

    void 受击恢复()
    {
        受击状态 = "无";
        攻击状态 = "无";
        // Recovery clears 保护值 and the UI counter.
        保护值 = 0;
        string 面板 = 绑定面板();
        if (面板 != "") 显示UI脚本.Instance.保护值UI更新(this, 面板, 0);
        播放动画("待机");
    }
    #endregion

    #region 技能（子类覆写）
    public virtual void A动画事件(int 触发帧) { }
    public virtual void 使用普攻() { }
    public virtual void 使用一技能() { }
    public virtual void 使用二技能() { }
    public virtual void 使用子技能一() { }
    public virtual void 使用子技能二() { }
    public virtual void 受击事件() { }
    public virtual void 命中回调(string 回调效果, Character 绑定角色, Character 命中目标) { }
    public virtual void 抓取回调(string 回调效果, Character 绑定角色, Character 命中目标) { }
    public virtual void 困难人机自定义(人机控制脚本 人机) { }

    public virtual void 切换上场()
    {
        显示UI脚本.Instance.技能图标更新(this, 角色控制方, 技能图标[0], 技能图标[1], 技能图标[2]);
    }

    public virtual void 使用奥义()
    {
        // Needs enough points and no hit state, then spends all points rather than only the unlock
        // cost.
        if (当前奥义点数 >= 奥义解锁点数 && 受击状态 == "无")
        {
            if ((攻击状态 == "无" || 奥义可接) && !是否时停)
            {
                攻击转阶段("奥义", "奥义", 0);
                当前奥义点数 = 0;
                落地();
                显示UI脚本.Instance.状态UI更新();
                霸体等级 = 3;
            }
        }
    }

    public virtual void 使用秘卷()
    {
        秘卷通灵(true);
    }

    public virtual void 使用通灵()
    {
        秘卷通灵(false);
    }

    //秘卷和通灵同一套：空闲或可接时施放，受击中（被抓取除外）用受击版本
    void 秘卷通灵(bool 是否秘卷)
    {
        // Each kind checks its own timer; while time-stopped or dead nothing happens.
        if ((是否秘卷 ? 秘卷冷却计时 : 通灵冷却计时) > 0 || 是否时停 || 已死亡) return;
        if (受击状态 == "无")
        {
            if (攻击状态 == "无" || 秘卷通灵可接)
            {
                // Both kinds share the "秘卷通灵" animation and force armor level 3 for the move.
                攻击转阶段(是否秘卷 ? "秘卷" : "通灵", "秘卷通灵", 0);
                霸体等级 = 3;
                落地();
                急停();
                if (是否秘卷) 秘卷通灵功能.Instance.秘卷(绑定秘卷, this, 角色名称);
                else 秘卷通灵功能.Instance.通灵(绑定通灵, this, 角色名称);
            }
        }
        else if (受击状态 != "抓取")
        {
            if (是否秘卷) 秘卷通灵功能.Instance.受击秘卷(绑定秘卷, this, 角色名称);
            else 秘卷通灵功能.Instance.受击通灵(绑定通灵, this, 角色名称);
        }
    }

    //替身：受击中（被抓取除外）消耗一个奥义点脱身，短暂无敌半透明
    public virtual void 使用替身()
    {
        // Allowed while hit (except grabbed) or whenever 主动替身可用 is set, which also waives the
        // point cost.
        bool 可替身 = (受击状态 != "无" && 受击状态 != "抓取") || 主动替身可用;
        if (!可替身 || 已死亡 || 替身冷却计时 > 0 || 是否时停) return;
        if (当前奥义点数 <= 0 && !主动替身可用) return;
        if (!主动替身可用) 奥义点变动(-1);
        被打断();
        受击状态 = "无";
        保护值 = 0;
        落地();
        // Jumps 3 units backward relative to facing, clamped to the map.
        水平瞬移(-3f);
        攻击转阶段("替身", "替身", 0);
        无敌层数 = 1;
        是否无敌 = true;
        // One second of invincibility at half opacity; 计时更新 clears it.
        替身无敌计时 = 1f;
        角色透明(0.5f);
        技能冷却("替身", 替身冷却);
    }
    #endregion
}
