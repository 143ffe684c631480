/*
 * Carries menu choices, settings, unlocks and key bindings from the menus into character select
 * and battle. Awake keeps a single instance alive across scene loads and destroys any later copy.
 * On startup the instance loads the 基本 and 玩法 saves and then the key bindings. 存档读档脚本 copies the
 * 基本 fields to and from this object by field name, so those fields must keep the names used in
 * 存档类基本. Battle code reads these public fields, including the spawned 己方角色实例 and 敌方角色实例.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 全局管理：把主界面的选择（模式、阵容、按键、设置）带进选人界面和战斗，跨场景保留。
/// 启动时读取存档：键位（SaveSystem）、基本和玩法（存档读档脚本）。
/// </summary>
public class 全局管理脚本 : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; SaveSystem checks it for null before asking for a key reload.
    /// </summary>
    public static 全局管理脚本 Instance;

    [Header("玩法模式")]
    public string 玩法模式 = "忍术对战";
    public string 玩法模式细分 = "人机单人";
    public bool 是否小队模式;
    public bool 是否有2p选人;
    public bool 是否计算积分;
    public bool 是否无尽匹配乱入;
    public E_人机难度 对战玩法人机难度 = E_人机难度.一般;
    public float 对战玩法血量倍率 = 1;
    public string 忍战关卡选择 = "白绝战场";
    public bool 忍战是否双人挑战;
    public float 忍战敌人血量倍率 = 1;
    public string 强者挑战难度 = "普通";
    public int 强者挑战目标序号;
    public bool 是否设置强者;
    //忍术擂台：0、1己方，2、3敌方（忍者池序号）
    public int[] 忍术擂台阵容信息 = { 0, 1, 2, 11 };
    public int 忍术擂台难度;
    public int 忍术擂台助威方;
    public int 忍术擂台金币奖励;
    public int 演练模式地图序号;
    public GameObject 地图场景;

    [Header("阵容")]
    //0-2忍者，3-5秘卷，6-8通灵，-1为空位
    public int[] 己方阵容 = { -1, -1, -1, -1, -1, -1, -1, -1, -1 };
    public int[] 敌方阵容 = { -1, -1, -1, -1, -1, -1, -1, -1, -1 };
    public List<int> 双方当前登场位 = new List<int>() { 0, 0 };
    public GameObject 己方登场角色;
    public GameObject 敌方登场角色;
    public Character 己方角色实例;
    public Character 敌方角色实例;
    public 对战继承信息类 己方对战继承信息 = new 对战继承信息类();
    public 对战继承信息类 敌方对战继承信息 = new 对战继承信息类();

    /// <summary>
    /// Example: the 敌方 一技能 is index 1 + 14 = 15, which defaults to Keypad4.
    /// </summary>
    [Header("按键")]
    //每方14个：0普攻 1一技能 2二技能 3奥义 4秘卷 5通灵 6子技能一 7子技能二 8替身 9表情 10上 11下 12左 13右，敌方+14
    public List<KeyCode> 电脑按键 = new List<KeyCode>()
    {
        KeyCode.J, KeyCode.U, KeyCode.I, KeyCode.O, KeyCode.K, KeyCode.L, KeyCode.Q, KeyCode.E, KeyCode.Space, KeyCode.R,
        KeyCode.W, KeyCode.S, KeyCode.A, KeyCode.D,
        KeyCode.Keypad1, KeyCode.Keypad4, KeyCode.Keypad5, KeyCode.Keypad6, KeyCode.Keypad2, KeyCode.Keypad3, KeyCode.Keypad7, KeyCode.Keypad8, KeyCode.Keypad0, KeyCode.Keypad9,
        KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow,
    };
    //按键修改保存过手机键位后为true，战斗UI按保存的位置摆放
    public bool 是否按键修改;
    /// <summary>
    /// Ten slots that match 手机按键缩放; both lists are replaced together, and only when a save holds at
    /// least ten of each.
    /// </summary>
    public List<Vector2> 手机按键位置 = new List<Vector2>()
    {
        Vector2.zero, Vector2.zero, Vector2.zero, Vector2.zero, Vector2.zero,
        Vector2.zero, Vector2.zero, Vector2.zero, Vector2.zero, Vector2.zero,
    };
    public List<float> 手机按键缩放 = new List<float>() { 0.9f, 0.9f, 1f, 0.9f, 0.8f, 0.8f, 0.8f, 0.8f, 1f, 1f };
    //1为八方向，其他为360度
    public int 摇杆模式;

    [Header("设置")]
    public float 背景音量 = 1;
    public float 音效音量 = 1;
    public string 设备显示类型 = "电脑";
    public bool 是否屏幕抖动 = true;
    public bool 是否动态模糊 = true;
    public bool 是否关闭奥义图;
    public bool 是否显示角色状态;
    public bool 是否tab时停;

    [Header("金币积分")]
    public int 金币数量;
    public int 当前积分;
    public int 获胜积分奖励 = 30;
    public int 失败积分惩罚 = 30;

    [Header("解锁")]
    public bool 是否解锁sans;
    public bool 是否解锁一式;
    public bool 是否解锁五条;
    public bool 是否解锁亚古兽;
    public bool 是否解锁仙自;
    public bool 是否解锁假斑;
    public bool 是否解锁六道集结;
    public bool 是否解锁创立斑;
    public bool 是否解锁创立柱间;
    public bool 是否解锁剑风包;
    public bool 是否解锁千手柱间;
    public bool 是否解锁卡提;
    public bool 是否解锁叉子;
    public bool 是否解锁双刀一护;
    public bool 是否解锁夜神月;
    public bool 是否解锁奶蛙;
    public bool 是否解锁小南;
    public bool 是否解锁带土;
    public bool 是否解锁幻影剑;
    public bool 是否解锁忍战李;
    public bool 是否解锁我爱罗;
    public bool 是否解锁承太郎迪奥;
    public bool 是否解锁新春木龙;
    public bool 是否解锁新春熊猫;
    public bool 是否解锁有马金木;
    public bool 是否解锁波奇;
    public bool 是否解锁玛修呆毛;
    public bool 是否解锁皮卡丘;
    public bool 是否解锁紫狗;
    public bool 是否解锁织姬;
    public bool 是否解锁绯流琥;
    public bool 是否解锁舍人;
    public bool 是否解锁艾斯龙炮;
    public bool 是否解锁花火;
    public bool 是否解锁虚白;
    public bool 是否解锁解斑;
    public bool 是否解锁谱尼;
    public bool 是否解锁贝利亚;
    public bool 是否解锁赛迦;
    public bool 是否解锁赤瞳;
    public bool 是否解锁迪达拉;
    public bool 是否解锁通哥;
    public bool 是否解锁队长;
    public bool 是否解锁青水;
    public bool 是否解锁骨王黑山羊;
    public bool 是否解锁黑呆;
    public bool 是否解锁黑有马;
    public bool 是否解锁龙卷饿狼;
    public bool 解锁巅峰九鸣;
    public bool 解锁巅峰骨架;

    void Awake()
    {
        //单例，跨场景保留；回到主界面时新建的那个自毁
        if (Instance != null && Instance != this)
        {
            // This destroys the whole GameObject, so every other component on a duplicate goes
            // with it.
            Destroy(gameObject);
            return;
        }
        // Must come before the loads below, because 读取存档("基本") copies saved values into
        // 全局管理脚本.Instance through reflection.
        Instance = this;
        DontDestroyOnLoad(gameObject);

        //读档
        存档读档脚本.读取存档("基本");
        存档读档脚本.读取存档("玩法");
        读取键位();
    }

    /// <summary>
    /// A saved list replaces the default by reference only when it is long enough. With no save,
    /// SaveSystem returns empty lists, so the defaults above stay in use.
    /// </summary>
    public void 读取键位()
    {
        存档类键位 键位 = SaveSystem.读取键位存档();
        //电脑按键双方各14个，不满28个的存档不用
        if (键位.电脑按键.Count >= 28)
        {
            电脑按键 = 键位.电脑按键;
        }
        //手机按键10个
        if (键位.手机键位.Count >= 10 && 键位.手机按键缩放.Count >= 10)
        {
            手机按键位置 = 键位.手机键位;
            手机按键缩放 = 键位.手机按键缩放;
            // Set only by a successful mobile-layout load; nothing here clears it.
            是否按键修改 = true;
        }
    }
}
