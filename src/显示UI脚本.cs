/*
 * Drives a two-sided battle HUD from a single scene instance reachable through Instance: other
 * code binds one Character per side with UI绑定 and then pushes icons, sub-skill buttons, protection
 * frames, combo hits and captions into it. Each frame Update counts down the caption and combo
 * timers, lets each lag bar slide down toward its health bar, and redraws health, energy, 奥义点 and
 * the fill bars through 状态UI更新. Cooldown overlays change only when 冷却UI更新 is called for a side.
 * Most side-specific methods act only when the side string and the passed Character both match the
 * currently bound character. Start must cache the panels' starting positions before 图标显示模式 and
 * 敌方控制台开关 reuse them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Every side-specific member comes in a 己方 and a 敌方 copy; a change to one branch of a method
/// usually has to be repeated in the other.
/// </summary>
public class 显示UI脚本 : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; when a second copy wakes, its whole GameObject is destroyed and the first copy
    /// stays as Instance.
    /// </summary>
    public static 显示UI脚本 Instance { get; private set; }

    /// <summary>
    /// Fill units per second that a lag bar loses, so at 1 a drop from full to empty takes one
    /// second to catch up.
    /// </summary>
    [SerializeField] private float 白条减少速度 = 1f;

    //字幕
    public Text 字幕显示文本;

    //己方角色
    public Character 己方角色;
    /// <summary>
    /// Portrait of the bound own character; the 2 and 3 portraits show the other two lineup members
    /// in 小队头像显示.
    /// </summary>
    public Image 己方角色头像;
    public Image 己方角色头像2;
    public Image 己方角色头像3;
    public Image 己方超影标;
    public Image 己方角色血条;
    /// <summary>
    /// Crosses drawn over reserve portraits: entries 0 and 1 belong to the own side, 2 and 3 to the
    /// enemy side, so at least four are needed.
    /// </summary>
    public List<Image> 战败红叉;
    /// <summary>
    /// Lag bar that trails 己方角色血条 in Update, leaving a visible strip of the health just lost.
    /// </summary>
    public Image 己方角色白条;
    public Image 己方角色能量条;
    /// <summary>
    /// Its Animator needs a state for every "奥义点{current}_{total}" name that 状态UI更新 can build.
    /// </summary>
    public Animator 己方奥义点;
    /// <summary>
    /// Plays the states "红保护", "黄保护" or "无保护" chosen in 保护值UI更新.
    /// </summary>
    public Animator 己方保护值显示框;
    public GameObject 己方摸头;
    public GameObject 敌方摸头;

    //敌方角色
    public Character 敌方角色;
    public Image 敌方角色头像;
    public Image 敌方角色头像2;
    public Image 敌方角色头像3;
    public Image 敌方角色血条;
    public Image 敌方角色白条;
    public Image 敌方角色能量条;
    public Animator 敌方奥义点;
    public Animator 敌方保护值显示框;
    /// <summary>
    /// The enemy branch of 冷却UI更新 runs only while 敌方UI面板 is active.
    /// </summary>
    public GameObject 敌方状态面板;
    public GameObject 己方UI面板;
    public GameObject 敌方UI面板;
    public GameObject 己方普攻;
    public GameObject 虚拟摇杆;
    /// <summary>
    /// These four starting local positions are read once in Start and reused whenever 图标显示模式 or
    /// 敌方控制台开关 move the panels back or mirror them.
    /// </summary>
    private float 初始己方UI水平位置;
    private float 初始己方UI竖直位置;
    private float 初始敌方UI水平位置;
    private float 初始敌方UI竖直位置;

    //技能图标更新
    public Image 己方一技能图标;
    public Image 己方一技能冷却图层;
    public Image 己方一技能黄条;
    public Image 己方二技能图标;
    public Image 己方二技能冷却图层;
    public Image 己方二技能黄条;
    public Image 己方奥义图标;
    public Image 己方奥义冷却图层;
    public Image 己方奥义黄条;
    public Image 己方普攻黄条;
    public Image 己方普攻图标;
    public Image 己方替身图标;
    public Image 己方替身冷却图层;
    public Image 己方秘卷图标;
    public Image 己方秘卷冷却图层;
    public Image 己方秘卷黄条;
    public Image 己方通灵图标;
    public Image 己方通灵冷却图层;
    public Image 己方子技能一图标;
    public Image 己方子技能一冷却图层;
    public Image 己方子技能二图标;
    public Image 己方子技能二冷却图层;
    public TextMeshProUGUI 己方一技能冷却文本;
    public TextMeshProUGUI 己方二技能冷却文本;
    public TextMeshProUGUI 己方奥义冷却文本;
    public TextMeshProUGUI 己方替身冷却文本;
    public TextMeshProUGUI 己方秘卷冷却文本;
    public TextMeshProUGUI 己方通灵冷却文本;
    public TextMeshProUGUI 己方子技能一冷却文本;
    public TextMeshProUGUI 己方子技能二冷却文本;
    /// <summary>
    /// Charge-point markers; 充能点开启 indexes up to 总秘卷充能点 - 1 and 冷却UI更新 colours indices 0 to 2, so
    /// the list must be long enough for both.
    /// </summary>
    public List<Image> 己方秘卷充能点;

    public List<Image> 敌方秘卷充能点;

    public Image 敌方一技能图标;
    public Image 敌方一技能冷却图层;
    public Image 敌方一技能黄条;
    public Image 敌方二技能图标;
    public Image 敌方二技能冷却图层;
    public Image 敌方二技能黄条;
    public Image 敌方奥义图标;
    public Image 敌方奥义冷却图层;
    public Image 敌方奥义黄条;
    public Image 敌方普攻黄条;
    public Image 敌方普攻图标;
    public Image 敌方替身图标;
    public Image 敌方替身冷却图层;
    public Image 敌方秘卷图标;
    public Image 敌方秘卷冷却图层;
    public Image 敌方秘卷黄条;
    public Image 敌方通灵图标;
    public Image 敌方通灵冷却图层;
    public Image 敌方子技能一图标;
    public Image 敌方子技能一冷却图层;
    public Image 敌方子技能二图标;
    public Image 敌方子技能二冷却图层;
    public TextMeshProUGUI 敌方一技能冷却文本;
    public TextMeshProUGUI 敌方二技能冷却文本;
    public TextMeshProUGUI 敌方奥义冷却文本;
    public TextMeshProUGUI 敌方替身冷却文本;
    public TextMeshProUGUI 敌方秘卷冷却文本;
    public TextMeshProUGUI 敌方通灵冷却文本;
    public TextMeshProUGUI 敌方子技能一冷却文本;
    public TextMeshProUGUI 敌方子技能二冷却文本;

    public Transform 血条层;
    /// <summary>
    /// Instantiated once per call to 生成小怪血条 and parented under 血条层.
    /// </summary>
    public GameObject 小怪血条预制体;

    //无尽小队相关
    [Header("无尽小队相关")]
    public Image 秘卷位头像, 通灵位头像;

    //连击相关
    [Header("连击相关")]
    public int 己方连击数, 敌方连击数, 单次伤害统计, 总伤害统计;
    /// <summary>
    /// Seconds left before the own combo ends; 连击统计更新 sets it to 2 on each hit and Update counts it
    /// down.
    /// </summary>
    public float 己方连击计时;
    public float 敌方连击计时;
    public TextMeshProUGUI 己方连击文本;
    public TextMeshProUGUI 敌方连击文本;

    /// <summary>
    /// Seconds until the caption clears; a value at or below zero means no countdown is running.
    /// </summary>
    private float 字幕显示倒计时;

    private void Awake()
    {
        // Keeps only the first copy as Instance, so every caller of Instance talks to the same
        // HUD.
        if (Instance != null)
        {
            Destroy(this.gameObject);
        }
        else
        {
            Instance = this;
        }
    }

    void Update()
    {
        //字幕显示时间更新
        if (字幕显示倒计时 > 0)
        {
            // The caption is cleared once, in the frame this countdown crosses zero, and is then
            // left alone until 字幕显示 starts a new countdown.
            字幕显示倒计时 = 字幕显示倒计时 - Time.deltaTime;
            if (字幕显示倒计时 <= 0)
            {
                字幕显示文本.text = "";
            }
        }

        //己方白条更新
        if (己方角色) 
        {
            // The lag bar slides down at a fixed rate and snaps up at once; e.g. health falling
            // from 0.8 to 0.5 at speed 1 takes the bar about 0.3 s to follow, and a final step
            // that overshoots below the health bar is corrected by the snap in the next frame.
            if (己方角色白条.fillAmount > 己方角色血条.fillAmount)
            {
                己方角色白条.fillAmount = 己方角色白条.fillAmount - 白条减少速度 * Time.deltaTime;
            }
            else if (己方角色白条.fillAmount < 己方角色血条.fillAmount)
            {
                己方角色白条.fillAmount = 己方角色血条.fillAmount;
            }
        }

        //敌方白条更新
        if (敌方角色)
        {
            if (敌方角色白条.fillAmount > 敌方角色血条.fillAmount)
            {
                敌方角色白条.fillAmount = 敌方角色白条.fillAmount - 白条减少速度 * Time.deltaTime;
            }
            else if (敌方角色白条.fillAmount < 敌方角色血条.fillAmount)
            {
                敌方角色白条.fillAmount = 敌方角色血条.fillAmount;
            }
        }

        //连击计时清空
        if (己方连击计时 > 0)
        {
            // Once the timer reaches zero the else branch runs every frame, keeping the count at 0
            // and the text empty until the next hit.
            己方连击计时 = 己方连击计时 - Time.deltaTime;
        }
        else
        {
            己方连击数 = 0;
            己方连击文本.text = "";
        }
        if (敌方连击计时 > 0)
        {
            敌方连击计时 = 敌方连击计时 - Time.deltaTime;
        }
        else
        {
            敌方连击数 = 0;
            敌方连击文本.text = "";
        }

        // In these two modes the 己方超影标 overlay follows 是否设置强者 every frame, so a toggle through
        // 己方表情 appears on the next frame.
        if (全局管理脚本.Instance.玩法模式 == "测试模式" || 全局管理脚本.Instance.玩法模式 == "演练模式")
        {
            if (全局管理脚本.Instance.是否设置强者)
            {
                己方超影标.enabled = true;
            }
            else
            {
                己方超影标.enabled = false;
            }            
        }

        // Running the status refresh every frame means health, energy and 奥义点 need no explicit
        // push from the characters.
        状态UI更新();
    }

    void Start()
    {
        // These positions must be captured before 图标显示模式 runs below, because that method places
        // the panels relative to them.
        初始己方UI水平位置 = 己方UI面板.transform.localPosition.x;
        初始己方UI竖直位置 = 己方UI面板.transform.localPosition.y;
        初始敌方UI水平位置 = 敌方UI面板.transform.localPosition.x;
        初始敌方UI竖直位置 = 敌方UI面板.transform.localPosition.y;
        // Any value of 设备显示类型 other than "手机" gets the "电脑" layout.
        if (全局管理脚本.Instance.设备显示类型 == "手机")
        {
            图标显示模式("手机");
        }
        else
        {
            图标显示模式("电脑");
        }
    }

    /// <summary>
    /// Assigns the character before the refreshes so that 保护值UI更新, which checks the passed
    /// Character against the bound one, is not skipped; level 0 always resets the frame to "无保护". A
    /// 归属 that is neither "己方" nor "敌方" changes nothing.
    /// </summary>
    public void UI绑定(Character 绑定角色, string 归属)
    {
        if (归属 == "己方")
        {
            己方角色 = 绑定角色;
            状态UI更新();
            保护值UI更新(绑定角色, 归属, 0);
            己方角色头像.sprite = 绑定角色.角色头像;
        }
        else if (归属 == "敌方")
        {
            敌方角色 = 绑定角色;
            状态UI更新();
            保护值UI更新(绑定角色, 归属, 0);
            敌方角色头像.sprite = 绑定角色.角色头像;
        }
    }

    /// <summary>
    /// Turns markers on for the first 总秘卷充能点 entries but never turns any off, so a later character
    /// with fewer points keeps the extra markers already lit; acts only for the bound character of
    /// the matching side.
    /// </summary>
    public void 充能点开启(Character 绑定角色)
    {
        if (绑定角色.角色归属 == "己方" && 绑定角色 == 己方角色)
        {
            for(int i = 0; i < 绑定角色.总秘卷充能点; i++)
            {
                己方秘卷充能点[i].enabled = true;
            }
        }
        else if (绑定角色.角色归属 == "敌方" && 绑定角色 == 敌方角色)
        {
            for (int i = 0; i < 绑定角色.总秘卷充能点; i++)
            {
                敌方秘卷充能点[i].enabled = true;
            }
        }
    }

    /// <summary>
    /// For each side the two reserve portraits show the lineup members other than the one in the
    /// current slot, and a cross is drawn for each slot earlier than the current one; e.g. own slot
    /// 1 shows lineup entries 0 and 2 and marks entry 0. Any slot other than 0 or 1 is treated as
    /// slot 2. Crosses are only switched on here, never off.
    /// </summary>
    public void 小队头像显示()
    {
        //双方激活未登场角色头像
        己方角色头像2.gameObject.SetActive(true);
        己方角色头像3.gameObject.SetActive(true);
        敌方角色头像2.gameObject.SetActive(true);
        敌方角色头像3.gameObject.SetActive(true);

        // 双方当前登场位[0] is the own slot index and [1] the enemy one, used as positions into 己方阵容 and
        // 敌方阵容.
        if(全局管理脚本.Instance.双方当前登场位[0] == 0)
        {
            己方角色头像2.sprite = 预制体池.Instance.忍者池.角色信息[全局管理脚本.Instance.己方阵容[1]].图标贴图;
            己方角色头像3.sprite = 预制体池.Instance.忍者池.角色信息[全局管理脚本.Instance.己方阵容[2]].图标贴图;
        }
        else if(全局管理脚本.Instance.双方当前登场位[0] == 1)
        {
            己方角色头像2.sprite = 预制体池.Instance.忍者池.角色信息[全局管理脚本.Instance.己方阵容[0]].图标贴图;
            战败红叉[0].gameObject.SetActive(true);
            己方角色头像3.sprite = 预制体池.Instance.忍者池.角色信息[全局管理脚本.Instance.己方阵容[2]].图标贴图;
        }
        else
        {
            己方角色头像2.sprite = 预制体池.Instance.忍者池.角色信息[全局管理脚本.Instance.己方阵容[0]].图标贴图;
            战败红叉[0].gameObject.SetActive(true);
            己方角色头像3.sprite = 预制体池.Instance.忍者池.角色信息[全局管理脚本.Instance.己方阵容[1]].图标贴图;
            战败红叉[1].gameObject.SetActive(true);
        }

        if (全局管理脚本.Instance.双方当前登场位[1] == 0)
        {
            敌方角色头像2.sprite = 预制体池.Instance.忍者池.角色信息[全局管理脚本.Instance.敌方阵容[1]].图标贴图;
            敌方角色头像3.sprite = 预制体池.Instance.忍者池.角色信息[全局管理脚本.Instance.敌方阵容[2]].图标贴图;
        }
        else if (全局管理脚本.Instance.双方当前登场位[1] == 1)
        {
            敌方角色头像2.sprite = 预制体池.Instance.忍者池.角色信息[全局管理脚本.Instance.敌方阵容[0]].图标贴图;
            敌方角色头像3.sprite = 预制体池.Instance.忍者池.角色信息[全局管理脚本.Instance.敌方阵容[2]].图标贴图;
            // On the enemy side cross 2 sits over 敌方角色头像3 here while its sprite is 敌方阵容[2],
            // whereas the own side marks the portrait showing the earlier slot.
            战败红叉[2].gameObject.SetActive(true);
        }
        else
        {
            敌方角色头像2.sprite = 预制体池.Instance.忍者池.角色信息[全局管理脚本.Instance.敌方阵容[0]].图标贴图;
            敌方角色头像3.sprite = 预制体池.Instance.忍者池.角色信息[全局管理脚本.Instance.敌方阵容[1]].图标贴图;
            战败红叉[2].gameObject.SetActive(true);
            战败红叉[3].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Mirrors the enemy panel to the negated starting x and shows it, which also lets the enemy
    /// branch of 冷却UI更新 run, since that branch requires the panel to be active.
    /// </summary>
    public void 敌方控制台开关() 
    {
        敌方UI面板.transform.localPosition = new Vector3(- 初始敌方UI水平位置, 初始敌方UI竖直位置, 0);
        敌方UI面板.SetActive(true);
    }

    /// <summary>
    /// 是否按键修改 selects saved button positions and scales for the phone layout, otherwise fixed
    /// defaults; both "电脑" branches are the same. A 设备类型 other than "手机" or "电脑" leaves everything
    /// unchanged.
    /// </summary>
    public void  图标显示模式(string 设备类型)
    {
        if (全局管理脚本.Instance.是否按键修改)
        {
            if(设备类型 == "手机")
            {
                // Both saved lists need at least ten entries: 0 to 7 are the skill icons in the
                // order below, 8 the basic attack and 9 the joystick.
                List<Vector2> 按键位置 = 全局管理脚本.Instance.手机按键位置;
                List<float> 按键缩放 = 全局管理脚本.Instance.手机按键缩放;
                己方一技能图标.gameObject.transform.localPosition = 按键位置[0];
                己方二技能图标.gameObject.transform.localPosition = 按键位置[1];
                己方奥义图标.gameObject.transform.localPosition = 按键位置[2];
                己方替身图标.gameObject.transform.localPosition = 按键位置[3];
                己方子技能一图标.gameObject.transform.localPosition = 按键位置[4];
                己方子技能二图标.gameObject.transform.localPosition = 按键位置[5];
                己方秘卷图标.gameObject.transform.localPosition = 按键位置[6];
                己方通灵图标.gameObject.transform.localPosition = 按键位置[7];
                己方一技能图标.gameObject.transform.localScale = new Vector3(按键缩放[0], 按键缩放[0], 1);
                己方二技能图标.gameObject.transform.localScale = new Vector3(按键缩放[1], 按键缩放[1], 1);
                己方奥义图标.gameObject.transform.localScale = new Vector3(按键缩放[2], 按键缩放[2], 1);
                己方替身图标.gameObject.transform.localScale = new Vector3(按键缩放[3], 按键缩放[3], 1);
                己方子技能一图标.gameObject.transform.localScale = new Vector3(按键缩放[4], 按键缩放[4], 1);
                己方子技能二图标.gameObject.transform.localScale = new Vector3(按键缩放[5], 按键缩放[5], 1);
                己方秘卷图标.gameObject.transform.localScale = new Vector3(按键缩放[6], 按键缩放[6], 1);
                己方通灵图标.gameObject.transform.localScale = new Vector3(按键缩放[7], 按键缩放[7], 1);
                己方普攻.transform.localPosition = 按键位置[8];
                己方普攻.transform.localScale = new Vector3(按键缩放[8], 按键缩放[8], 1);
                虚拟摇杆.transform.localPosition = 按键位置[9];
                虚拟摇杆.transform.localScale = new Vector3(按键缩放[9], 按键缩放[9], 1);
                // The joystick size follows its scale from a 250 base, e.g. scale 1.2 gives 300 by
                // 300.
                虚拟摇杆.GetComponentInChildren<RectTransform>().sizeDelta = new Vector2(250 * 按键缩放[9], 250 * 按键缩放[9]);

                // Anchoring at (1, 0) pins the own panel to the bottom-right corner before it is
                // moved back to its starting position at full scale.
                己方UI面板.GetComponent<RectTransform>().anchorMin = new Vector2(1, 0);
                己方UI面板.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0);
                己方UI面板.transform.localPosition = new Vector3(初始己方UI水平位置, 初始己方UI竖直位置, 0);
                己方UI面板.transform.localScale = new Vector3(1, 1, 1);
                己方普攻.SetActive(true);
                虚拟摇杆.SetActive(true);

                // On phones the enemy panel sits at the negated starting x, the same place 敌方控制台开关
                // uses.
                敌方UI面板.transform.localPosition = new Vector3(- 初始敌方UI水平位置, 初始敌方UI竖直位置, 0);
            }
            else if(设备类型 == "电脑")
            {
                // The PC layout shrinks the own panel to 0.45, lines the icons up in 100-unit
                // steps from -250 to 250 with the two sub-skills in a second row at y -100, and
                // hides the touch controls.
                己方UI面板.transform.localScale = new Vector3(0.45f, 0.45f, 1);
                己方通灵图标.gameObject.transform.localPosition = new Vector3(-250, 0, 0);
                己方秘卷图标.gameObject.transform.localPosition = new Vector3(-150, 0, 0);
                己方替身图标.gameObject.transform.localPosition = new Vector3(-50, 0, 0);
                己方一技能图标.gameObject.transform.localPosition = new Vector3(50, 0, 0);
                己方二技能图标.gameObject.transform.localPosition = new Vector3(150, 0, 0);
                己方子技能一图标.gameObject.transform.localPosition = new Vector3(50, -100, 0);
                己方子技能二图标.gameObject.transform.localPosition = new Vector3(150, -100, 0);
                己方奥义图标.gameObject.transform.localPosition = new Vector3(250, 0, 0);
                己方一技能图标.gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1);
                己方二技能图标.gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1);
                己方奥义图标.gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1);
                己方替身图标.gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1);
                己方子技能一图标.gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1);
                己方子技能二图标.gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1);
                己方秘卷图标.gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1);
                己方通灵图标.gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1);

                // Anchoring at (0, 1) pins the own panel to the top-left corner, where it takes
                // the negated starting x of the enemy panel while the enemy panel moves back to
                // its own starting x.
                己方UI面板.GetComponent<RectTransform>().anchorMin = new Vector2(0, 1);
                己方UI面板.GetComponent<RectTransform>().anchorMax = new Vector2(0, 1);
                己方UI面板.transform.localPosition = new Vector3(- 初始敌方UI水平位置, 初始敌方UI竖直位置, 0);
                己方普攻.SetActive(false);
                虚拟摇杆.SetActive(false);

                敌方UI面板.transform.localPosition = new Vector3(初始敌方UI水平位置, 初始敌方UI竖直位置, 0);
            }
        }
        else
        {                    
            if (设备类型 == "手机")
            {
                // Default phone layout: fixed offsets inside the own panel, main skills at 0.9
                // scale and the sub-skill, 秘卷 and 通灵 icons smaller at 0.8.
                己方通灵图标.gameObject.transform.localPosition = new Vector3(- 34, 297, 0);
                己方秘卷图标.gameObject.transform.localPosition = new Vector3(-34, 215, 0);
                己方替身图标.gameObject.transform.localPosition = new Vector3(-253, -7, 0);
                己方一技能图标.gameObject.transform.localPosition = new Vector3(-149, -7, 0);
                己方二技能图标.gameObject.transform.localPosition = new Vector3(-139, 100, 0);
                己方子技能一图标.gameObject.transform.localPosition = new Vector3(-224, 110, 0);
                己方子技能二图标.gameObject.transform.localPosition = new Vector3(-140, 186, 0);
                己方奥义图标.gameObject.transform.localPosition = new Vector3(-34, 123, 0);
                己方一技能图标.gameObject.transform.localScale = new Vector3(0.9f, 0.9f, 1);
                己方二技能图标.gameObject.transform.localScale = new Vector3(0.9f, 0.9f, 1);
                己方奥义图标.gameObject.transform.localScale = new Vector3(0.9f, 0.9f, 1);
                己方替身图标.gameObject.transform.localScale = new Vector3(0.9f, 0.9f, 1);
                己方子技能一图标.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                己方子技能二图标.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                己方秘卷图标.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                己方通灵图标.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                己方普攻.SetActive(true);
                虚拟摇杆.SetActive(true);

                己方UI面板.GetComponent<RectTransform>().anchorMin = new Vector2(1, 0);
                己方UI面板.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0);
                己方UI面板.transform.localPosition = new Vector3(初始己方UI水平位置, 初始己方UI竖直位置, 0);
                己方UI面板.transform.localScale = new Vector3(1, 1, 1);

                敌方UI面板.transform.localPosition = new Vector3(-初始敌方UI水平位置, 初始敌方UI竖直位置, 0);
            }
            else if (设备类型 == "电脑")
            {
                己方UI面板.transform.localScale = new Vector3(0.45f, 0.45f, 1);
                己方通灵图标.gameObject.transform.localPosition = new Vector3(-250, 0, 0);
                己方秘卷图标.gameObject.transform.localPosition = new Vector3(-150, 0, 0);
                己方替身图标.gameObject.transform.localPosition = new Vector3(-50, 0, 0);
                己方一技能图标.gameObject.transform.localPosition = new Vector3(50, 0, 0);
                己方二技能图标.gameObject.transform.localPosition = new Vector3(150, 0, 0);
                己方子技能一图标.gameObject.transform.localPosition = new Vector3(50, -100, 0);
                己方子技能二图标.gameObject.transform.localPosition = new Vector3(150, -100, 0);
                己方奥义图标.gameObject.transform.localPosition = new Vector3(250, 0, 0);
                己方一技能图标.gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1);
                己方二技能图标.gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1);
                己方奥义图标.gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1);
                己方替身图标.gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1);
                己方子技能一图标.gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1);
                己方子技能二图标.gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1);
                己方秘卷图标.gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1);
                己方通灵图标.gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1);

                己方UI面板.GetComponent<RectTransform>().anchorMin = new Vector2(0, 1);
                己方UI面板.GetComponent<RectTransform>().anchorMax = new Vector2(0, 1);
                己方UI面板.transform.localPosition = new Vector3(- 初始敌方UI水平位置, 初始敌方UI竖直位置, 0);
                己方普攻.SetActive(false);
                虚拟摇杆.SetActive(false);

                敌方UI面板.transform.localPosition = new Vector3(初始敌方UI水平位置, 初始敌方UI竖直位置, 0);
            }
        }
    }

    /// <summary>
    /// Called every frame from Update and right after binding; a side with no bound character is
    /// skipped, so its bars keep their last values.
    /// </summary>
    public void 状态UI更新()
    {
        if (己方角色)
        {
            //己方血条能量条UI更新
            己方角色血条.fillAmount = Mathf.Clamp((float)己方角色.当前血量 / 己方角色.总血量, 0, 1);
            己方角色能量条.fillAmount = Mathf.Clamp(己方角色.当前能量/己方角色.总能量, 0, 1);
            //己方奥义点动画更新
            己方奥义点.Play("奥义点" + Mathf.Clamp(己方角色.当前奥义点数, 0, 己方角色.总奥义点数).ToString() + "_" + 己方角色.总奥义点数.ToString());
            //己方连击条更新
            己方一技能黄条.fillAmount = 己方角色.一技能黄条值;
            己方二技能黄条.fillAmount = 己方角色.二技能黄条值;
            己方奥义黄条.fillAmount = 己方角色.奥义黄条值;
            己方普攻黄条.fillAmount = 己方角色.普攻黄条值;
        }

        if (敌方角色)
        {
            //敌方血条能量条UI更新
            敌方角色血条.fillAmount = Mathf.Clamp((float)敌方角色.当前血量 / 敌方角色.总血量, 0, 1);
            敌方角色能量条.fillAmount = Mathf.Clamp(敌方角色.当前能量/敌方角色.总能量, 0, 1);            
            //敌方奥义点动画更新
            敌方奥义点.Play("奥义点" + Mathf.Clamp(敌方角色.当前奥义点数, 0, 敌方角色.总奥义点数).ToString() + "_" + 敌方角色.总奥义点数.ToString());
            //敌方连击条更新
            敌方一技能黄条.fillAmount = 敌方角色.一技能黄条值;
            敌方二技能黄条.fillAmount = 敌方角色.二技能黄条值;
            敌方奥义黄条.fillAmount = 敌方角色.奥义黄条值;
            敌方普攻黄条.fillAmount = 敌方角色.普攻黄条值;
        }
    }

    /// <summary>
    /// Turns both sub-skill buttons of the matching bound character on; a null sprite keeps the
    /// icon already shown rather than blanking it. 子技能一启用 and 子技能二启用 below do the same for one
    /// button each.
    /// </summary>
    public void 子技能启用(Character 绑定角色, string 控制方, Sprite 子技能一图标, Sprite 子技能二图标)
    {
        if (控制方 == "己方" && 绑定角色 == 己方角色)
        {
            if (子技能一图标 != null)
            {
                己方子技能一图标.sprite = 子技能一图标;
            }
            if (子技能二图标 != null)
            {
                己方子技能二图标.sprite = 子技能二图标;
            }
            己方子技能一图标.gameObject.SetActive(true);
            己方子技能二图标.gameObject.SetActive(true);
        }
        else if (控制方 == "敌方" && 绑定角色 == 敌方角色)
        {
            if (子技能一图标 != null)
            {
                敌方子技能一图标.sprite = 子技能一图标;
            }
            if (子技能二图标 != null)
            {
                敌方子技能二图标.sprite = 子技能二图标;
            }
            敌方子技能一图标.gameObject.SetActive(true);
            敌方子技能二图标.gameObject.SetActive(true);
        }
    }

    public void 子技能一启用(Character 绑定角色, string 控制方, Sprite 子技能一图标)
    {
        if (控制方 == "己方" && 绑定角色 == 己方角色)
        {
            if (子技能一图标 != null)
            {
                己方子技能一图标.sprite = 子技能一图标;
            }
            己方子技能一图标.gameObject.SetActive(true);
        }
        else if (控制方 == "敌方" && 绑定角色 == 敌方角色)
        {
            if (子技能一图标 != null)
            {
                敌方子技能一图标.sprite = 子技能一图标;
            }
            敌方子技能一图标.gameObject.SetActive(true);
        }
    }

    public void 子技能二启用(Character 绑定角色, string 控制方, Sprite 子技能二图标)
    {
        if (控制方 == "己方" && 绑定角色 == 己方角色)
        {
            if (子技能二图标 != null)
            {
                己方子技能二图标.sprite = 子技能二图标;
            }
            己方子技能二图标.gameObject.SetActive(true);
        }
        else if (控制方 == "敌方" && 绑定角色 == 敌方角色)
        {
            if (子技能二图标 != null)
            {
                敌方子技能二图标.sprite = 子技能二图标;
            }
            敌方子技能二图标.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 序号 1 or 2 hides that button; any other number hides both. Each hidden button also has 是否按下
    /// cleared on its 手机按键脚本, found even when inactive thanks to the true argument, so a button
    /// hidden mid-press does not keep reporting a press; the script must exist under each icon or
    /// this throws.
    /// </summary>
    public void 子技能关闭(Character 绑定角色, string 控制方, int 序号)
    {
        if (控制方 == "己方" && 绑定角色 == 己方角色)
        {
            if(序号 == 1) 
            {
                己方子技能一图标.gameObject.SetActive(false);
                己方子技能一图标.gameObject.GetComponentInChildren<手机按键脚本>(true).是否按下 = false;
            }
            else if(序号 == 2)
            {
                己方子技能二图标.gameObject.SetActive(false);
                己方子技能二图标.gameObject.GetComponentInChildren<手机按键脚本>(true).是否按下 = false;
            }
            else
            {
                己方子技能一图标.gameObject.SetActive(false);
                己方子技能一图标.gameObject.GetComponentInChildren<手机按键脚本>(true).是否按下 = false;
                己方子技能二图标.gameObject.SetActive(false);
                己方子技能二图标.gameObject.GetComponentInChildren<手机按键脚本>(true).是否按下 = false;
            }
        }
        else if (控制方 == "敌方" && 绑定角色 == 敌方角色)
        {
            if (序号 == 1)
            {
                敌方子技能一图标.gameObject.SetActive(false);
                敌方子技能一图标.gameObject.GetComponentInChildren<手机按键脚本>(true).是否按下 = false;
            }
            else if (序号 == 2)
            {
                敌方子技能二图标.gameObject.SetActive(false);
                敌方子技能二图标.gameObject.GetComponentInChildren<手机按键脚本>(true).是否按下 = false;
            }
            else
            {
                敌方子技能一图标.gameObject.SetActive(false);
                敌方子技能一图标.gameObject.GetComponentInChildren<手机按键脚本>(true).是否按下 = false;
                敌方子技能二图标.gameObject.SetActive(false);
                敌方子技能二图标.gameObject.GetComponentInChildren<手机按键脚本>(true).是否按下 = false;
            }
        }
    }

    /// <summary>
    /// Replaces only the sprites that are passed non-null, so a caller can update one skill icon
    /// and pass null for the others.
    /// </summary>
    public void 技能图标更新(Character 绑定角色, string 控制方, Sprite 一技能图标, Sprite 二技能图标, Sprite 奥义图标)
    {
        if(控制方 == "己方" && 绑定角色 == 己方角色)
        {
            if(一技能图标 != null)
            {
                己方一技能图标.sprite = 一技能图标;
            }
            if (二技能图标 != null)
            {
                己方二技能图标.sprite = 二技能图标;
            }
            if (奥义图标 != null)
            {
                己方奥义图标.sprite = 奥义图标;
            }

        }
        else if (控制方 == "敌方" && 绑定角色 == 敌方角色)
        {
            if (一技能图标 != null)
            {
                敌方一技能图标.sprite = 一技能图标;
            }
            if (二技能图标 != null)
            {
                敌方二技能图标.sprite = 二技能图标;
            }
            if (奥义图标 != null)
            {
                敌方奥义图标.sprite = 奥义图标;
            }
        }
    }

    /// <summary>
    /// A null sprite or a character that is not the one bound to that side leaves the icon
    /// unchanged; the 秘卷/通灵, energy-bar and 替身 updaters below follow the same rule.
    /// </summary>
    public void 普攻图标更新(Character 绑定角色, string 控制方, Sprite 普攻图标)
    {
        if (控制方 == "己方" && 绑定角色 == 己方角色)
        {
            if (普攻图标 != null)
            {
                己方普攻图标.sprite = 普攻图标;
            }
        }
        else if(控制方 == "敌方" && 绑定角色 == 敌方角色)
        {
            if (普攻图标 != null)
            {
                敌方普攻图标.sprite = 普攻图标;
            }
        }
    }

    public void 秘卷通灵图标更新(Character 绑定角色, string 归属, Sprite 秘卷图标, Sprite 通灵图标)
    {
        if(归属 == "己方" && 绑定角色 == 己方角色)
        {
            if (秘卷图标 != null)
            {
                己方秘卷图标.sprite = 秘卷图标;
            }
            if (通灵图标 != null)
            {
                己方通灵图标.sprite = 通灵图标;
            }
        }
        else if(归属 == "敌方" && 绑定角色 == 敌方角色)
        {
            if (秘卷图标 != null)
            {
                敌方秘卷图标.sprite = 秘卷图标;
            }
            if (通灵图标 != null)
            {
                敌方通灵图标.sprite = 通灵图标;
            }
        }
    }

    /// <summary>
    /// Both slot portraits are enabled on first use, then given the icons of the own lineup entries
    /// that 无尽小队登场顺序[1] and [2] point to, so the order list needs at least three entries.
    /// </summary>
    public void 无尽小队秘卷通灵更新()
    {
        if (!秘卷位头像.enabled)
        {
            秘卷位头像.enabled = true;
        }
        if (!通灵位头像.enabled)
        {
            通灵位头像.enabled = true;
        }

        秘卷位头像.sprite = 预制体池.Instance.忍者池.角色信息[全局管理脚本.Instance.己方阵容[战斗通用事件.Instance.无尽小队登场顺序[1]]].图标贴图;
        通灵位头像.sprite = 预制体池.Instance.忍者池.角色信息[全局管理脚本.Instance.己方阵容[战斗通用事件.Instance.无尽小队登场顺序[2]]].图标贴图;
    }

    public void 能量条图标更新(Character 绑定角色, string 控制方, Sprite 能量条图标)
    {
        if (控制方 == "己方" && 绑定角色 == 己方角色)
        {
            if (能量条图标 != null)
            {
                己方角色能量条.sprite = 能量条图标;
            }
        }
        else if (控制方 == "敌方" && 绑定角色 == 敌方角色)
        {
            if (能量条图标 != null)
            {
                敌方角色能量条.sprite = 能量条图标;
            }
        }
    }

    public void 替身图标更新(Character 绑定角色, string 控制方, Sprite 替身图标)
    {
        if (控制方 == "己方" && 绑定角色 == 己方角色)
        {
            if (替身图标 != null)
            {
                己方替身图标.sprite = 替身图标;
            }
        }
        else if (控制方 == "敌方" && 绑定角色 == 敌方角色)
        {
            if (替身图标 != null)
            {
                敌方替身图标.sprite = 替身图标;
            }
        }
    }

    /// <summary>
    /// Redraws overlays and countdown numbers only for the side named, and only when that side is
    /// bound; the enemy side also needs its panel active. Numbers are rounded up, so 2.3 seconds
    /// left shows "3" and the number disappears only when the timer reaches 0.
    /// </summary>
    public void 冷却UI更新(string 归属)
    {
        if(归属 == "己方" && 己方角色)
        {
            //一技能冷却图层、冷却文本更新
            if (己方角色.一技能冷却计时 > 0)
            {
                // While a follow-up window for the skill is open the overlay is hidden even though
                // the cooldown runs, so the next stage of the skill looks ready to press.
                if(己方角色.一技能2段可接计时 > 0 || 己方角色.一技能3段可接计时 > 0)
                {
                    己方一技能冷却图层.enabled = false;
                    己方一技能冷却文本.text = "";
                }
                else
                {
                    己方一技能冷却图层.enabled = true;
                    己方一技能冷却文本.text = Mathf.Ceil(己方角色.一技能冷却计时).ToString();
                }                
            }
            else if (己方角色.一技能禁用)
            {
                己方一技能冷却图层.enabled = true;
                己方一技能冷却文本.text = "";
            }
            else
            {
                己方一技能冷却图层.enabled = false;
                己方一技能冷却文本.text = "";
            }

            //二技能冷却图层、冷却文本更新
            if (己方角色.二技能冷却计时 > 0)
            {
                if (己方角色.二技能2段可接计时 > 0 || 己方角色.二技能3段可接计时 > 0)
                {
                    己方二技能冷却图层.enabled = false;
                    己方二技能冷却文本.text = "";
                }
                else
                {
                    己方二技能冷却图层.enabled = true;
                    己方二技能冷却文本.text = Mathf.Ceil(己方角色.二技能冷却计时).ToString();
                }
            }
            else if (己方角色.二技能禁用)
            {
                己方二技能冷却图层.enabled = true;
                己方二技能冷却文本.text = "";
            }
            else
            {
                己方二技能冷却图层.enabled = false;
                己方二技能冷却文本.text = "";
            }

            //奥义冷却图层、冷却文本更新
            if (己方角色.奥义冷却计时 > 0 || 己方角色.当前奥义点数 < 己方角色.奥义解锁点数)
            {
                if(己方角色.三技能2段可接计时 > 0 || 己方角色.三技能3段可接计时 > 0)
                {
                    己方奥义冷却图层.enabled = false;
                    己方奥义冷却文本.text = "";
                }
                else
                {
                    己方奥义冷却图层.enabled = true;

                    if (己方角色.奥义冷却计时 > 0)
                    {
                        己方奥义冷却文本.text = Mathf.Ceil(己方角色.奥义冷却计时).ToString();
                    }
                    else
                    {
                        己方奥义冷却文本.text = "";
                    }
                }                
            }
            else
            {
                己方奥义冷却图层.enabled = false;
                己方奥义冷却文本.text = "";
            }

            if (己方角色.替身冷却计时 > 0)
            {
                己方替身冷却文本.text = Mathf.Ceil(己方角色.替身冷却计时).ToString();
            }
            else
            {
                己方替身冷却文本.text = "";
            }

            // The 替身 overlay appears during its cooldown or at zero points, except while 主动替身可用 is
            // set, which keeps the icon uncovered even then.
            if (己方角色.替身冷却计时 > 0 || 己方角色.当前奥义点数 == 0)
            {
                if (己方角色.主动替身可用)
                {
                    己方替身冷却图层.enabled = false;
                }
                else
                {
                    己方替身冷却图层.enabled = true;
                }
            }
            else
            {
                己方替身冷却图层.enabled = false;
            }
            
            //秘卷冷却条、充能点更新
            if (己方角色.秘卷冷却计时 > 0)
            {
                己方秘卷冷却图层.enabled = true;
                己方秘卷冷却文本.text = Mathf.Ceil(己方角色.秘卷冷却计时).ToString();
            }
            else
            {
                // The overlay and text are cleared once, when the cooldown ends, instead of being
                // rewritten on every call.
                if (己方秘卷冷却图层.enabled)
                {
                    己方秘卷冷却图层.enabled = false;
                    己方秘卷冷却文本.text = "";
                }
            }                                            
            // Lights one marker per charge point, capped at three; e.g. 2 points gives white,
            // white, gray and any count above 2 lights all three.
            if(己方角色.当前秘卷充能点 > 2)
            {
                己方秘卷充能点[0].color = Color.white;
                己方秘卷充能点[1].color = Color.white;
                己方秘卷充能点[2].color = Color.white;
            }
            else if (己方角色.当前秘卷充能点 >= 2)
            {
                己方秘卷充能点[0].color = Color.white;
                己方秘卷充能点[1].color = Color.white;
                己方秘卷充能点[2].color = Color.gray;
            }
            else if(己方角色.当前秘卷充能点 >= 1)
            {
                己方秘卷充能点[0].color = Color.white;
                己方秘卷充能点[1].color = Color.gray;
                己方秘卷充能点[2].color = Color.gray;
            }
            else
            {
                己方秘卷充能点[0].color = Color.gray;
                己方秘卷充能点[1].color = Color.gray;
                己方秘卷充能点[2].color = Color.gray;
            }
            // The charge bar is redrawn only while charging is on, so after charging stops it
            // keeps its last fill.
            if (己方角色.开启秘卷充能)
            {
                己方秘卷黄条.fillAmount = 己方角色.秘卷充能计时 / 己方角色.秘卷充能总时间;
            }                    
                        
            //通灵冷却图层、冷却文本更新
            if (己方角色.通灵冷却计时 > 0)
            {
                己方通灵冷却图层.enabled = true;
                己方通灵冷却文本.text = Mathf.Ceil(己方角色.通灵冷却计时).ToString();
            }
            else
            {
                if (己方通灵冷却图层.enabled)
                {
                    己方通灵冷却图层.enabled = false;
                    己方通灵冷却文本.text = "";
                }
            }                        
        }
        else if(归属 == "敌方" && 敌方角色 && 敌方UI面板.activeSelf)
        {
            //一技能冷却图层、冷却文本更新
            if (敌方角色.一技能冷却计时 > 0)
            {
                if (敌方角色.一技能2段可接计时 > 0 || 敌方角色.一技能3段可接计时 > 0)
                {
                    敌方一技能冷却图层.enabled = false;
                    敌方一技能冷却文本.text = "";
                }
                else
                {
                    敌方一技能冷却图层.enabled = true;
                    敌方一技能冷却文本.text = Mathf.Ceil(敌方角色.一技能冷却计时).ToString();
                }                
            }
            else if (敌方角色.一技能禁用)
            {
                敌方一技能冷却图层.enabled = true;
                敌方一技能冷却文本.text = "";
            }
            else
            {
                敌方一技能冷却图层.enabled = false;
                敌方一技能冷却文本.text = "";
            }

            //二技能冷却图层、冷却文本更新
            if (敌方角色.二技能冷却计时 > 0)
            {
                if (敌方角色.二技能2段可接计时 > 0 || 敌方角色.二技能3段可接计时 > 0)
                {
                    敌方二技能冷却图层.enabled = false;
                    敌方二技能冷却文本.text = "";
                }
                else
                {
                    敌方二技能冷却图层.enabled = true;
                    敌方二技能冷却文本.text = Mathf.Ceil(敌方角色.二技能冷却计时).ToString();
                }
            }
            else if (敌方角色.二技能禁用)
            {
                敌方二技能冷却图层.enabled = true;
                敌方二技能冷却文本.text = "";
            }
            else
            {
                敌方二技能冷却图层.enabled = false;
                敌方二技能冷却文本.text = "";
            }

            //奥义图层、冷却文本更新
            if (敌方角色.奥义冷却计时 > 0 || 敌方角色.当前奥义点数 < 敌方角色.奥义解锁点数)
            {
                if(敌方角色.三技能2段可接计时 > 0 || 敌方角色.三技能3段可接计时 > 0)
                {
                    敌方奥义冷却图层.enabled = false;
                    敌方奥义冷却文本.text = "";
                }
                else
                {
                    敌方奥义冷却图层.enabled = true;
                    if (敌方角色.奥义冷却计时 > 0)
                    {
                        敌方奥义冷却文本.text = Mathf.Ceil(敌方角色.奥义冷却计时).ToString();
                    }
                    else
                    {
                        敌方奥义冷却文本.text = "";
                    }
                }               
            }
            else
            {
                敌方奥义冷却图层.enabled = false;
                敌方奥义冷却文本.text = "";
            }

            if (敌方角色.替身冷却计时 > 0)
            {
                敌方替身冷却文本.text = Mathf.Ceil(敌方角色.替身冷却计时).ToString();
            }
            else
            {
                敌方替身冷却文本.text = "";
            }

            if (敌方角色.替身冷却计时 > 0 || 敌方角色.当前奥义点数 == 0)
            {
                if (敌方角色.主动替身可用)
                {
                    敌方替身冷却图层.enabled = false;
                }
                else
                {
                    敌方替身冷却图层.enabled = true;
                }
            }
            else
            {
                敌方替身冷却图层.enabled = false;
            }

            //秘卷冷却条、充能点更新
            if (敌方角色.秘卷冷却计时 > 0)
            {
                敌方秘卷冷却图层.enabled = true;
                敌方秘卷冷却文本.text = Mathf.Ceil(敌方角色.秘卷冷却计时).ToString();
            }
            else
            {
                if (敌方秘卷冷却图层.enabled)
                {
                    敌方秘卷冷却图层.enabled = false;
                    敌方秘卷冷却文本.text = "";
                }
            }
            if (敌方角色.当前秘卷充能点 > 2)
            {
                敌方秘卷充能点[0].color = Color.white;
                敌方秘卷充能点[1].color = Color.white;
                敌方秘卷充能点[2].color = Color.white;
            }
            else if (敌方角色.当前秘卷充能点 >= 2)
            {
                敌方秘卷充能点[0].color = Color.white;
                敌方秘卷充能点[1].color = Color.white;
                敌方秘卷充能点[2].color = Color.gray;
            }
            else if (敌方角色.当前秘卷充能点 >= 1)
            {
                敌方秘卷充能点[0].color = Color.white;
                敌方秘卷充能点[1].color = Color.gray;
                敌方秘卷充能点[2].color = Color.gray;
            }
            else
            {
                敌方秘卷充能点[0].color = Color.gray;
                敌方秘卷充能点[1].color = Color.gray;
                敌方秘卷充能点[2].color = Color.gray;
            }
            if (敌方角色.开启秘卷充能)
            {
                敌方秘卷黄条.fillAmount = 敌方角色.秘卷充能计时 / 敌方角色.秘卷充能总时间;
            }

            //通灵冷却图层、冷却文本更新
            if (敌方角色.通灵冷却计时 > 0)
            {
                敌方通灵冷却图层.enabled = true;
                敌方通灵冷却文本.text = Mathf.Ceil(敌方角色.通灵冷却计时).ToString();
            }
            else
            {
                if (敌方通灵冷却图层.enabled)
                {
                    敌方通灵冷却图层.enabled = false;
                    敌方通灵冷却文本.text = "";
                }
            }
        }
    }

    /// <summary>
    /// Levels 5 and up play "红保护", 2 to 4 play "黄保护" and anything lower plays "无保护"; e.g. level 3
    /// gives "黄保护". The enemy frame is skipped while its Animator is not active and enabled.
    /// </summary>
    public void 保护值UI更新(Character 绑定角色, string 归属, int 保护等级) 
    {
        if (归属 == "己方" && 绑定角色 == 己方角色)
        {            
            if(保护等级 >= 5)
            {
                己方保护值显示框.Play("红保护");
            }
            else if (保护等级 >= 2)
            {
                己方保护值显示框.Play("黄保护");
            }
            else
            {
                己方保护值显示框.Play("无保护");
            }
        }
        else if (归属 == "敌方" && 敌方保护值显示框.isActiveAndEnabled && 绑定角色 == 敌方角色)
        {
            if (保护等级 >= 5)
            {
                敌方保护值显示框.Play("红保护");
            }
            else if (保护等级 >= 2)
            {
                敌方保护值显示框.Play("黄保护");
            }
            else
            {
                敌方保护值显示框.Play("无保护");
            }
        }
    }

    /// <summary>
    /// Each hit adds one to the count and restarts the two-second window that Update counts down;
    /// e.g. hits at 0 s and 1.5 s give "2hit", which clears at about 3.5 s. Any 归属 other than "己方"
    /// is counted for the enemy side.
    /// </summary>
    public void 连击统计更新(string 归属)
    {
        if (归属 == "己方")
        {
            己方连击计时 = 2;
            己方连击数 = 己方连击数 + 1;
            己方连击文本.text = 己方连击数.ToString() + "hit";
            己方连击文本.GetComponent<Animator>().Play("连击文本动画");
            
            // Colour rises with the count: 10 to 29 green, 30 to 49 yellow, 50 and up red, below
            // 10 white.
            if (己方连击数 >= 50)
            {
                己方连击文本.color = Color.red;
            }
            else if (己方连击数 >= 30)
            {
                己方连击文本.color = Color.yellow;
            }
            else if (己方连击数 >= 10)
            {
                己方连击文本.color = Color.green;
            }
            else
            {
                己方连击文本.color = Color.white;
            }
        }
        else
        {
            敌方连击计时 = 2;
            敌方连击数 = 敌方连击数 + 1;
            敌方连击文本.text = 敌方连击数.ToString() + "hit";
            敌方连击文本.GetComponent<Animator>().Play("连击文本动画");

            if (敌方连击数 >= 50)
            {
                敌方连击文本.color = Color.red;
            }
            else if (敌方连击数 >= 30)
            {
                敌方连击文本.color = Color.yellow;
            }
            else if (敌方连击数 >= 10)
            {
                敌方连击文本.color = Color.green;
            }
            else
            {
                敌方连击文本.color = Color.white;
            }
        }
    }

    /// <summary>
    /// A time at or below zero starts no countdown, so the text then stays on screen until the next
    /// call replaces it.
    /// </summary>
    public void 字幕显示(string 内容, float time)
    {
        字幕显示文本.text = 内容;
        字幕显示倒计时 = time;
    }

    /// <summary>
    /// Playing "摸头" happens in every mode, but only the two practice modes flip 是否设置强者; the caption
    /// tells the player the change applies after a reset, while Update already switches the 己方超影标
    /// overlay on the next frame.
    /// </summary>
    public void 己方表情()
    {
        己方摸头.GetComponent<Animator>().Play("摸头");

        if (全局管理脚本.Instance.玩法模式 == "测试模式" || 全局管理脚本.Instance.玩法模式 == "演练模式")
        {
            if (全局管理脚本.Instance.是否设置强者)
            {
                全局管理脚本.Instance.是否设置强者 = false;
                字幕显示("取消强者模式，复位后生效！", 3);
            }
            else
            {
                全局管理脚本.Instance.是否设置强者 = true;
                字幕显示("进入强者模式，复位后生效！", 3);
            }
        }
    }

    public void 敌方表情()
    {
        敌方摸头.GetComponent<Animator>().Play("摸头");
    }

    /// <summary>
    /// The prefab needs a 小怪血条脚本 in its children, which is given the Character to follow; SetParent
    /// keeps the new bar's world position while it moves under 血条层.
    /// </summary>
    public void 生成小怪血条(Character 绑定小怪)
    {
        GameObject 血条 = Instantiate(小怪血条预制体);
        血条.transform.SetParent(血条层);
        血条.GetComponentInChildren<小怪血条脚本>().初始化(绑定小怪);
    }
}
