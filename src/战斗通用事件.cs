/*
 * Runs one battle scene and is reached through the static Instance. Start clears the object pool
 * and resets the time scale. It then branches on 全局管理脚本's 玩法模式 and 玩法模式细分 to load a map prefab
 * from Resources, set the map bounds, camera and UI panels, and spawn or initialise the fighters;
 * at the end it starts the map's music. Update acts only while 是否战斗状态 is true and handles test
 * keys, input, the countdown, time-stop, slow motion and camera zoom. FixedUpdate runs
 * mode-specific timers: endless-trial events, 忍界大战 spawning, revivals and blessings, and the 强者挑战
 * enrage.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public partial class 战斗通用事件 : MonoBehaviour
{
    [Header("展示和修改用")] public GameObject 伤害跳字预制体;
    [Header("展示和修改用")] public GameObject 调试文字预制体;
    public GameObject 忍战模式面板;
    public GameObject 无尽层数面板;
    public GameObject 忍战宝箱面板;

    public GameObject 奥义图;

    public GameObject 白绝预制体;
    public GameObject 红绝预制体;
    public GameObject 武士预制体;
    public GameObject 魔像预制体;
    public GameObject 小十尾预制体;
    public GameObject 鼬大须佐预制体;

    public GameObject 玩法展示面板;
    public GameObject 状态UI层;
    public GameObject 操作UI层;
    public GameObject 暂停UI;
    public GameObject 切换UI;

    /// <summary>
    /// The 佩恩入侵 revivals in FixedUpdate read indices 0 and 1, so that level needs at least two
    /// entries.
    /// </summary>
    public List<GameObject> 忍战佩恩入侵角色预制体;
    public TextMeshProUGUI 战斗倒计时文本;

    public int 击败白绝数量 = 0;    
    public int 击败强化白绝数量 = 0;
    public int 当前层数 = 0;        
    public int 己方死亡次数 = 0;    
    public int 忍战佩恩复活数量 = 0; 
    
    /// <summary>
    /// Once combat stops, a value of "胜利", "失败" or "平局" makes Update snap the camera back to its
    /// original size.
    /// </summary>
    public string 战斗结果;    
    public Vector2 己方移动按键输入;
    public Vector2 敌方移动按键输入;

    /// <summary>
    /// Stays null if no map branch matched, and in that case Start skips the music.
    /// </summary>
    public GameObject 场景地图实例 = null;

    [Header("战斗全局变量")] public bool 是否战斗状态 = false;
    [Header("战斗全局变量")] public bool 是否正在奥义图 = false;
    /// <summary>
    /// 999 means no time limit: Update only counts down values strictly between 0 and 999.
    /// </summary>
    public float 战斗倒计时 = 999f;    
    /// <summary>
    /// Counts down in FixedUpdate while the mode is 忍界大战 and time is not stopped. Reaching zero
    /// calls 忍界大战刷怪 once, and the timer then stays at 0 until something sets it again.
    /// </summary>
    public float 忍界大战刷怪倒计时 = 0f;    
    //特殊
    public float 忍战佩恩复活计时 = 0f;    
    /// <summary>
    /// Counts up in fixed steps. Each time it reaches 25 seconds, a blessing effect spawns and the
    /// timer restarts at 0.
    /// </summary>
    public float 忍战祝福计时 = 0f;  
    //时停
    public bool 战斗时停 = false;
    public float 时停计时 = 0f;
    //时间缓速
    public bool 时间缓速 = false;
    public float 时缓计时 = 0f;
    //视角缩放
    public bool 是否正在抖动 = false;
    /// <summary>
    /// While 视角缩放计时 runs, Update steers orthographicSize toward 8 times 视角缩放倍数. Afterwards, unless
    /// 是否正在抖动 is set, the size eases back to 原始镜头大小.
    /// </summary>
    public bool 是否视角缩放 = false;
    public float 视角缩放计时 = 0f;

    [Header("赋值部分")] public GameObject 攻击框预制体;
    [Header("赋值部分")] public GameObject 抓取框预制体;
    [Header("赋值部分")] public GameObject 墙体框预制体;

    //计时相关事件，无限试炼不是使用的状态事件（攻击改变状态，用来播放什么动作）
    [Header("无尽试炼部分")] private float 无尽己方回血计时 = 0f;
    [Header("无尽试炼部分")] private float 无尽己方回豆计时 = 0f;
    [Header("无尽试炼部分")] private float 无尽己方霸体计时 = 0f;
    [Header("无尽试炼部分")] private float 无尽敌方霸体白绝计时 = 0f;
    [Header("无尽试炼部分")] private float 无尽敌方回血计时 = 0f;
    [Header("无尽试炼部分")] private float 无尽敌方陷阱计时 = 0f;
    [Header("无尽试炼部分")] private float 无尽反甲计时 = 0f;
    private int 无尽反甲血量记录;
    private bool 无尽试炼是否替身落雷;
    private bool 无尽试炼是否青春;
    private bool 无尽试炼是否毅力闪光;
    private bool 无尽试炼是否死门;
    private bool 无尽敌方是否回豆;
    /// <summary>
    /// The 强者挑战 enrage latches this to true, so the enrage is granted at most once per battle.
    /// </summary>
    private bool 强者敌方是否回豆;
    private string 无尽技能状态记录;
    public List<GameObject> 无尽小队角色;

    [Header("调试相关")] private bool 单帧步进标记 = false;

    /// <summary>
    /// Assigned in Awake, which runs before any Start, so Start and other scripts can use it from
    /// the first frame.
    /// </summary>
    public static 战斗通用事件 Instance
    {
        get; private set;
    }

    //单人模式启动流程
    void Start()
    {
        //首先启动对象池
        ObjectPool.Instance.对象池初始化();

        // Every battle starts at normal speed, whatever time scale the previous scene left.
        Time.timeScale = 1;
        //战斗初始化

        #region 原来
        if (全局管理脚本.Instance.玩法模式 == "测试模式" || 全局管理脚本.Instance.玩法模式 == "演练模式")
        {
            // Practice mode fixes the x bounds at -18 to 18 and shows the assist panel; test mode
            // instead hides the mode showcase panel.
            if (全局管理脚本.Instance.玩法模式 == "演练模式")
            {
                地图x轴边缘 = new float[] { -18f, 18f };
                战斗UI管理脚本.Instance.辅助功能面板.SetActive(true);
            }

            if (全局管理脚本.Instance.玩法模式 == "测试模式")
            {
                玩法展示面板.SetActive(false);
            }

            显示UI脚本.Instance.敌方UI面板.SetActive(true);
            // A map prefab chosen before the battle takes priority; only without one does 演练模式地图序号
            // pick a map from Resources.
            if (全局管理脚本.Instance.地图场景 != null)
            {
                场景地图实例 = Instantiate(全局管理脚本.Instance.地图场景, 全局管理脚本.Instance.地图场景.transform.position, Quaternion.identity);
            }
            else
            {
                if (全局管理脚本.Instance.演练模式地图序号 == 1)
                {
                    Instance.场景地图实例 = Instantiate(
                    (GameObject)
                        Resources.Load("地图（决斗场）"),
                    new Vector3(0, 0, 0), Quaternion.identity);
                }
                else if (全局管理脚本.Instance.演练模式地图序号 == 2)
                {
                    Instance.场景地图实例 = Instantiate(
                    (GameObject)
                        Resources.Load("地图（月球）"),
                    new Vector3(0, 0, 0), Quaternion.identity);
                }
                else if (全局管理脚本.Instance.演练模式地图序号 == 3)
                {
                    Instance.场景地图实例 = Instantiate(
                    (GameObject)
                        Resources.Load("地图（木叶毁灭雨）"),
                    new Vector3(0, 0, 0), Quaternion.identity);                    
                }
                else if (全局管理脚本.Instance.演练模式地图序号 == 4)
                {                    
                    Instance.场景地图实例 = Instantiate(
                    (GameObject)
                        Resources.Load("地图（雪地）"),
                    new Vector3(0, 0, 0), Quaternion.identity);                    
                }
                else if (全局管理脚本.Instance.演练模式地图序号 == 5)
                {
                    Instance.场景地图实例 = Instantiate(
                    (GameObject)
                        Resources.Load("地图（警卫所）"),
                    new Vector3(0, 0, 0), Quaternion.identity);
                }
                else if (全局管理脚本.Instance.演练模式地图序号 == 6)
                {
                    Instance.场景地图实例 = Instantiate(
                    (GameObject)
                        Resources.Load("地图（宇智波）"),
                    new Vector3(0, 0, 0), Quaternion.identity);
                }
                else if (全局管理脚本.Instance.演练模式地图序号 == 7)
                {
                    Instance.场景地图实例 = Instantiate(
                    (GameObject)
                        Resources.Load("地图（雨隐村）"),
                    new Vector3(0, 0, 0), Quaternion.identity);                    
                }
                else if (全局管理脚本.Instance.演练模式地图序号 == 0 || 全局管理脚本.Instance.演练模式地图序号 == 8)
                {
                    // Index 8 is stored back as 0, so 0 and 8 load the same map and both leave the
                    // index at 0.
                    全局管理脚本.Instance.演练模式地图序号 = 0;
                    Instance.场景地图实例 = Instantiate(
                    (GameObject)
                        Resources.Load("地图（五影会谈）"),
                    new Vector3(0, 0, 0), Quaternion.identity);
                }
            }          
            // Only 测试模式 with 无尽小队 spawns a 己方 squad. Every other case here spawns a single 己方
            // fighter, and the enemy is always spawned singly.
            if (全局管理脚本.Instance.玩法模式 == "测试模式" && 全局管理脚本.Instance.玩法模式细分 == "无尽小队")
            {
                角色生成小队();
            }
            else
            {
                角色生成("己方");
            }                               
            角色生成("敌方");
            // These two modes start the fight at once, and the 999 sentinel means there is no
            // countdown.
            战斗倒计时 = 999.0f;
            是否战斗状态 = true;
        }
        else if (全局管理脚本.Instance.玩法模式 == "忍术对战")
        {
            // Player-versus-player sub-modes use one fixed arena, set the camera size to 10.5 and
            // show the enemy panel. The AI sub-modes below pick a random map and hide that panel.
            if (全局管理脚本.Instance.玩法模式细分 == "玩家单人" || 全局管理脚本.Instance.玩法模式细分 == "玩家小队")
            {                
                场景地图实例 = Instantiate(
                (GameObject)
                    Resources.Load("地图（擂台）"),
                new Vector3(0, 0, 0), Quaternion.identity);
                地图x轴边缘 = new float[] { -18f, 18f };
                Camera.main.gameObject.GetComponent<镜头跟随脚本>().重设镜头范围(10.5f, 18f, 5f, 5f);
                Camera.main.orthographicSize = 10.5f;

                战斗UI管理脚本.Instance.辅助功能面板.SetActive(false);
                显示UI脚本.Instance.敌方UI面板.SetActive(true);
            }
            else if (全局管理脚本.Instance.玩法模式细分 == "人机单人" || 全局管理脚本.Instance.玩法模式细分 == "人机小队")
            {
                战斗UI管理脚本.Instance.辅助功能面板.SetActive(false);
                显示UI脚本.Instance.敌方UI面板.SetActive(false);

                // Random.Range with ints excludes the maximum, so the roll is 0 to 10. Rolls 0 and
                // 1 both give 决斗场 (2 chances in 11), and rolls 2 to 10 give one map each (1 in
                // 11).
                int 地图随机数 = UnityEngine.Random.Range(0, 11);

                if (地图随机数 <= 1)
                {
                    场景地图实例 = Instantiate(
                        (GameObject)
                            Resources.Load("地图（决斗场）"),
                        new Vector3(0, 0, 0), Quaternion.identity);
                }
                else if (地图随机数 == 2)
                {
                    场景地图实例 = Instantiate(
                    (GameObject)
                        Resources.Load("地图（草地）"),
                    new Vector3(0, 0, 0), Quaternion.identity);
                }
                else if (地图随机数 == 3)
                {
                    场景地图实例 = Instantiate(
                    (GameObject)
                        Resources.Load("地图（大桥）"),
                    new Vector3(0, 0, 0), Quaternion.identity);
                }
                else if (地图随机数 == 4)
                {
                    场景地图实例 = Instantiate(
                    (GameObject)
                        Resources.Load("地图（雪地）"),
                    new Vector3(0, 0, 0), Quaternion.identity);
                }
                else if (地图随机数 == 5)
                {
                    场景地图实例 = Instantiate(
                    (GameObject)
                        Resources.Load("地图（木叶毁灭雨）"),
                    new Vector3(0, 0, 0), Quaternion.identity);
                }
                else if (地图随机数 == 6)
                {
                    场景地图实例 = Instantiate(
                    (GameObject)
                        Resources.Load("地图（月球）"),
                    new Vector3(0, 0, 0), Quaternion.identity);
                }
                else if (地图随机数 == 7)
                {
                    场景地图实例 = Instantiate(
                    (GameObject)
                        Resources.Load("地图（宇智波）"),
                    new Vector3(0, 0, 0), Quaternion.identity);
                }
                else if (地图随机数 == 8)
                {
                    场景地图实例 = Instantiate(
                    (GameObject)
                        Resources.Load("地图（警卫所）"),
                    new Vector3(0, 0, 0), Quaternion.identity);
                }
                else if (地图随机数 == 9)
                {
                    场景地图实例 = Instantiate(
                    (GameObject)
                        Resources.Load("地图（雨隐村）"),
                    new Vector3(0, 0, 0), Quaternion.identity);
                }
                else if (地图随机数 == 10)
                {
                    场景地图实例 = Instantiate(
                    (GameObject)
                        Resources.Load("地图（五影会谈）"),
                    new Vector3(0, 0, 0), Quaternion.identity);
                }
                地图x轴边缘 = new float[] { -18f, 18f };
            }                   
            else if (全局管理脚本.Instance.玩法模式细分 == "玩家强者")
            {
                // Both 强者 sub-modes share the 强者 map; only the player variant resets the camera
                // range and shows the enemy panel.
                场景地图实例 = Instantiate(
                (GameObject)
                    Resources.Load("地图（强者）"),
                new Vector3(0, 0, 0), Quaternion.identity);
                地图x轴边缘 = new float[] { -18f, 18f };
                Camera.main.gameObject.GetComponent<镜头跟随脚本>().重设镜头范围(10.5f, 18f, 5f, 5f);
                
                战斗UI管理脚本.Instance.辅助功能面板.SetActive(false);
                显示UI脚本.Instance.敌方UI面板.SetActive(true);
            }
            else if (全局管理脚本.Instance.玩法模式细分 == "人机强者")
            {
                战斗UI管理脚本.Instance.辅助功能面板.SetActive(false);
                显示UI脚本.Instance.敌方UI面板.SetActive(false);
                场景地图实例 = Instantiate(
                (GameObject)
                    Resources.Load("地图（强者）"),
                new Vector3(0, 0, 0), Quaternion.identity);
                地图x轴边缘 = new float[] { -18f, 18f };
            }
            // Called for every 忍术对战 sub-mode value, including one that matched none of the
            // branches above.
            战斗初始化in对战();
        }
        else if (全局管理脚本.Instance.玩法模式 == "忍界大战")
        {        
            战斗UI管理脚本.Instance.辅助功能面板.SetActive(false);
            // Only 白绝战场 and 佩恩入侵 load a map, and both use wider x bounds of -20 to 20.
            if (全局管理脚本.Instance.忍战关卡选择 == "白绝战场")
            {
                场景地图实例 = Instantiate(
                (GameObject)Resources.Load("地图（森林）"),
                new Vector3(0, 0, 0), Quaternion.identity);
                地图x轴边缘 = new float[] { -20f, 20f };
            }
            else if (全局管理脚本.Instance.忍战关卡选择 == "佩恩入侵")
            {
                场景地图实例 = Instantiate(
                (GameObject)
                    Resources.Load("地图（佩恩入侵）"),
                new Vector3(0, 0, 0), Quaternion.identity);
                地图x轴边缘 = new float[] { -20f, 20f };
            }
            // A two-player challenge spawns both sides, shows both enemy panels and resets the
            // camera range; solo play spawns only 己方 and hides those panels.
            if (全局管理脚本.Instance.忍战是否双人挑战)
            {
                角色生成in忍战("己方");
                角色生成in忍战("敌方");

                显示UI脚本.Instance.敌方UI面板.SetActive(true);
                显示UI脚本.Instance.敌方状态面板.SetActive(true);

                Camera.main.gameObject.GetComponent<镜头跟随脚本>().重设镜头范围(11f, 20f, 5f, 5f);
            }
            else
            {
                角色生成in忍战("己方");

                显示UI脚本.Instance.敌方UI面板.SetActive(false);
                显示UI脚本.Instance.敌方状态面板.SetActive(false);
            }
            忍战模式面板.SetActive(true);
            战斗初始化in忍界大战();
        }
        else if (全局管理脚本.Instance.玩法模式 == "无尽试炼")
        {                  
            战斗UI管理脚本.Instance.辅助功能面板.SetActive(false);
            显示UI脚本.Instance.敌方UI面板.SetActive(false);
            无尽层数面板.SetActive(true);
            // Shows the floor from 存档实例玩法, which 全局管理脚本's Awake loads through 存档读档脚本.
            无尽层数面板.GetComponentInChildren<TextMeshProUGUI>().text = "当前层数：" + 存档读档脚本.存档实例玩法.无尽试炼当前层.ToString();

            // The same 0 to 10 roll as the AI battles, so 决斗场 is twice as likely as any other
            // single map.
            int 地图随机数 = UnityEngine.Random.Range(0, 11);

            if (地图随机数 <= 1)
            {
                场景地图实例 = Instantiate(
                    (GameObject)
                        Resources.Load("地图（决斗场）"),
                    new Vector3(0, 0, 0), Quaternion.identity);
            }
            else if (地图随机数 == 2)
            {
                场景地图实例 = Instantiate(
                (GameObject)
                    Resources.Load("地图（草地）"),
                new Vector3(0, 0, 0), Quaternion.identity);
            }
            else if (地图随机数 == 3)
            {
                场景地图实例 = Instantiate(
                (GameObject)
                    Resources.Load("地图（大桥）"),
                new Vector3(0, 0, 0), Quaternion.identity);
            }
            else if (地图随机数 == 4)
            {                
                场景地图实例 = Instantiate(
                (GameObject)
                    Resources.Load("地图（雪地）"),
                new Vector3(0, 0, 0), Quaternion.identity);
            }
            else if (地图随机数 == 5)
            {
                场景地图实例 = Instantiate(
                (GameObject)
                    Resources.Load("地图（木叶毁灭雨）"),
                new Vector3(0, 0, 0), Quaternion.identity);
            }
            else if (地图随机数 == 6)
            {
                场景地图实例 = Instantiate(
                (GameObject)
                    Resources.Load("地图（月球）"),
                new Vector3(0, 0, 0), Quaternion.identity);
            }
            else if (地图随机数 == 7)
            {
                场景地图实例 = Instantiate(
                (GameObject)
                    Resources.Load("地图（宇智波）"),
                new Vector3(0, 0, 0), Quaternion.identity);
            }
            else if (地图随机数 == 8)
            {
                场景地图实例 = Instantiate(
                (GameObject)
                    Resources.Load("地图（警卫所）"),
                new Vector3(0, 0, 0), Quaternion.identity);
            }
            else if (地图随机数 == 9)
            {
                场景地图实例 = Instantiate(
                (GameObject)
                    Resources.Load("地图（雨隐村）"),
                new Vector3(0, 0, 0), Quaternion.identity);
            }
            else if (地图随机数 == 10)
            {
                场景地图实例 = Instantiate(
                (GameObject)
                    Resources.Load("地图（五影会谈）"),
                new Vector3(0, 0, 0), Quaternion.identity);
            }
            地图x轴边缘 = new float[] { -18f, 18f };

            战斗初始化in无尽试炼();
        }
        else if (全局管理脚本.Instance.玩法模式 == "强者挑战")
        {
            战斗UI管理脚本.Instance.辅助功能面板.SetActive(false);
            显示UI脚本.Instance.敌方UI面板.SetActive(false);
            场景地图实例 = Instantiate(
            (GameObject)
                Resources.Load("地图（终结谷）"),
            new Vector3(0, 0, 0), Quaternion.identity);
            // 强者挑战 always uses the 终结谷 map with bounds of -20 to 20.
            地图x轴边缘 = new float[] { -20f, 20f };
            战斗初始化in强者挑战();
        }
        else if (全局管理脚本.Instance.玩法模式 == "忍术擂台")
        {            
            场景地图实例 = Instantiate(
            (GameObject)
                Resources.Load("地图（忍术擂台）"),
            new Vector3(0, 0, 0), Quaternion.identity);
            地图x轴边缘 = new float[] { -18f, 18f };

            // 忍术擂台 is the only mode here that also sets y bounds, to -6.6 and 2, and it hides both
            // sides' UI panels.
            地图y轴边缘 = new float[] { -6.6f, 2f };
            Camera.main.orthographicSize = 11.5f;
            Camera.main.gameObject.GetComponent<镜头跟随脚本>().重设镜头范围(11.5f, 18f, 5.5f, 5.5f);

            战斗UI管理脚本.Instance.辅助功能面板.SetActive(false);
            显示UI脚本.Instance.己方UI面板.SetActive(false);
            显示UI脚本.Instance.敌方UI面板.SetActive(false);

            战斗初始化in忍术擂台();
        }
        #endregion
        // Runs after every branch. Music starts only when a map exists and 背景音量 is not 0. The
        // AudioSource found by GetComponentInChildren is scaled first, so a source at 0.8 with
        // 背景音量 0.5 plays at 0.4.
        if (场景地图实例 != null && 全局管理脚本.Instance.背景音量 != 0)
        {
            场景地图实例.GetComponentInChildren<AudioSource>().volume *= 全局管理脚本.Instance.背景音量;
            场景地图实例.GetComponentInChildren<AudioSource>().Play();
        }
    }

    //任意模式的通用
    void Awake()
    {
        // The first instance keeps the role; a later one destroys its whole GameObject before
        // setting anything.
        if (null != Instance)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
    }

    //任意模式的通用
    void Update()
    {
        if (是否战斗状态)
        {
            // GetKey fires every frame while a key is held. In 测试模式, holding T keeps calling 显示奥义图
            // and holding Y keeps forcing the 己方 victory stage.
            if (Input.GetKey(KeyCode.T) && 全局管理脚本.Instance.玩法模式 == "测试模式")
            {
                显示奥义图(全局管理脚本.Instance.己方角色实例, 全局管理脚本.Instance.敌方角色实例);
            }
            if (Input.GetKey(KeyCode.Y) && 全局管理脚本.Instance.玩法模式 == "测试模式")
            {
                全局管理脚本.Instance.己方角色实例.攻击转阶段("胜利", "胜利", 0);
            }

            按键检测();

            //战斗倒计时
            if (战斗倒计时 < 999f && 战斗倒计时 > 0 && (!战斗时停) && !是否正在奥义图)
            {
                // The countdown freezes during time-stop and the ultimate splash. Example: at 3.2
                // seconds the text shows 4 through Mathf.Ceil. When the value reaches 0 or below
                // it is clamped to 0, 战斗结束 runs once, and the > 0 guard stops further ticks.
                战斗倒计时 -= Time.deltaTime;
                if (战斗倒计时 <= 0)
                {
                    战斗倒计时 = 0;
                    战斗结束();
                }
                战斗倒计时文本.text = Mathf.Ceil(战斗倒计时).ToString();
            }

            //时停部分
            if (战斗时停 && 时停计时 > 0)
            {
                // Uses scaled deltaTime, so slow motion stretches a time-stop in real seconds.
                时停计时 -= Time.deltaTime;
                if (时停计时 <= 0)
                {
                    时停计时 = 0;
                    战斗时停 = false;
                }
            }

            //时缓部分
            if (时间缓速 && 时缓计时 > 0)
            {
                // This is also scaled time: at Time.timeScale 0.5, a 1-second 时缓计时 lasts 2 real
                // seconds.
                时缓计时 -= Time.deltaTime;
                if (时缓计时 <= 0)
                {
                    时缓计时 = 0;
                    时间缓速 = false;
                    时缓尺度 = 1;
                    Time.timeScale = 1;
                }
            }

            //视角缩放
            if (是否视角缩放 && 视角缩放计时 > 0)
            {
                // The target size is 8 times 视角缩放倍数. With 倍数 2, the size grows toward 16 at 视角缩放速度
                // per second. At 1 or below, only the shrink step applies, so 0.8 shrinks toward
                // 6.4.
                if (视角缩放倍数 > 1)
                {
                    if (Camera.main.orthographicSize < 8f * 视角缩放倍数)
                    {
                        Camera.main.orthographicSize += Time.deltaTime * 视角缩放速度;
                    }
                }
                
                if (Camera.main.orthographicSize > 8f * 视角缩放倍数)
                {
                    Camera.main.orthographicSize -= Time.deltaTime * 视角缩放速度;
                }                                                
                视角缩放计时 -= Time.deltaTime;
                //一般只有强化角色使用，强化角色破防行为下进行视角还原
                if (视角缩放计时 <= 0)
                {
                    视角缩放计时 = 0;
                    是否视角缩放 = false;
                    // Resetting 倍数 to 1 keeps a finished zoom's factor from carrying into the next
                    // zoom.
                    视角缩放倍数 = 1f;
                }
            }
            //视角缩放的复原
            if (!是否视角缩放 && !是否正在抖动 && Camera.main.orthographicSize != 原始镜头大小)
            {
                // The size eases back at 100 units per second and is clamped on arrival, so it
                // cannot overshoot 原始镜头大小.
                if (Camera.main.orthographicSize > 原始镜头大小)
                {
                    Camera.main.orthographicSize -= Time.deltaTime * 100;
                    if (Camera.main.orthographicSize < 原始镜头大小)
                    {
                        Camera.main.orthographicSize = 原始镜头大小;
                    }
                }
                else if(Camera.main.orthographicSize < 原始镜头大小)
                {
                    Camera.main.orthographicSize += Time.deltaTime * 100;
                    if (Camera.main.orthographicSize > 原始镜头大小)
                    {
                        Camera.main.orthographicSize = 原始镜头大小;
                    }
                }
                
            }

        }
        else if (战斗结果 == "胜利" || 战斗结果 == "失败" || 战斗结果 == "平局")
        {
            // After a result is set, the camera snaps straight back instead of easing.
            Camera.main.orthographicSize = 原始镜头大小;
        }
    }

    //重置时停归1（其他地方不会暂停）
    void OnDestroy()
    {
        Time.timeScale = 1;
    }

    //任意模式的通用
    void FixedUpdate()
    {
        //指定游戏模式的事件
        if (全局管理脚本.Instance.玩法模式 == "无尽试炼" && 是否战斗状态)
        {           
            // Endless trial owns the fixed step while fighting; the return skips every other
            // mode's events.
            无尽试炼事件();
            return;
        }

        // Unlike the other branches, this one checks time-stop rather than 是否战斗状态.
        if (全局管理脚本.Instance.玩法模式 == "忍界大战" && (!战斗时停))
        {
            if (忍界大战刷怪倒计时 > 0)
            {
                忍界大战刷怪倒计时 -= Time.fixedDeltaTime;

                if (忍界大战刷怪倒计时 <= 0)
                {
                    忍界大战刷怪倒计时 = 0;
                    忍界大战刷怪();
                }
            }

            // From floor 4 on, the timer accumulates and the counter stages the revivals so each
            // one happens once. Prefab 0 revives at 20 seconds at x = 10, then prefab 1 at 45
            // seconds at x = -10.
            if (全局管理脚本.Instance.忍战关卡选择 == "佩恩入侵" && 当前层数 >= 4 && 忍战佩恩复活数量 < 4)
            {
                忍战佩恩复活计时 += Time.fixedDeltaTime;

                if (忍战佩恩复活计时 >= 20f && 忍战佩恩复活数量 == 0)
                {
                    显示UI脚本.Instance.字幕显示("饿鬼道复活！", 2f);
                    生成首领in忍战(忍战佩恩入侵角色预制体[0], new Vector3(10f, -2f, 0), 9000);
                    忍战佩恩复活数量 = 1;
                }
                else if (忍战佩恩复活计时 >= 45f && 忍战佩恩复活数量 == 1)
                {
                    显示UI脚本.Instance.字幕显示("畜生道复活！", 2f);
                    生成首领in忍战(忍战佩恩入侵角色预制体[1], new Vector3(-10f, -2f, 0), 9000);
                    忍战佩恩复活数量 = 2;
                }
            }

            if (忍战祝福计时 < 25)
            {
                忍战祝福计时 += Time.fixedDeltaTime;
                if (忍战祝福计时 >= 25) {                    
                    忍战祝福计时 = 0;
                    // The blessing is spawned through the 己方 character at (0, -2), so 己方角色实例 must
                    // be set in this mode.
                    全局管理脚本.Instance.己方角色实例.生成攻击特效(
                    (GameObject)Resources.Load("忍界大战祝福"),                                                                          
                    new Vector2(0,-2f),
                    new Vector2(1f, 1f), 1, "忍界大战祝福", 全局管理脚本.Instance.己方角色实例, "己方", "暂无", 0);
                }
            }
        }
        else if (全局管理脚本.Instance.玩法模式 == "强者挑战" && 是否战斗状态 && (!强者敌方是否回豆))
        {
            // Fires when enemy health drops under 30% of total, so with a total of 10000 it
            // triggers at 2999 but not at 3000. 普通 difficulty grants 1 ultimate point, and any
            // other difficulty grants 2.
            if (全局管理脚本.Instance.敌方角色实例.当前血量 < 0.3f * 全局管理脚本.Instance.敌方角色实例.总血量)
            {
                强者敌方是否回豆 = true;

                显示UI脚本.Instance.字幕显示("敌人开始暴怒！！", 2f);

                if (全局管理脚本.Instance.强者挑战难度 == "普通")
                {
                    全局管理脚本.Instance.敌方角色实例.奥义点变动(1);
                }
                else
                {
                    全局管理脚本.Instance.敌方角色实例.奥义点变动(2);
                }                
                音频管理脚本.Instance.播放音频(Resources.Load<AudioClip>("查克拉"), 1f);
                // The effect appears 1.5 units above the enemy and faces its 攻击方向.x, truncated to
                // int.
                全局管理脚本.Instance.敌方角色实例.生成纯特效(
                    Resources.Load<GameObject>("查克拉"),
                    new Vector2(全局管理脚本.Instance.敌方角色实例.角色位置.position.x, 全局管理脚本.Instance.敌方角色实例.角色位置.position.y + 1.5f),
                    new Vector2(1, 1), (int)全局管理脚本.Instance.敌方角色实例.攻击方向.x, "查克拉", "不跟随",
                    全局管理脚本.Instance.敌方角色实例);
            }
        }
    }
}
