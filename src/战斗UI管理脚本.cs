/*
 * Runs the battle-scene HUD: Start wires every button to a handler, Update adds keyboard shortcuts
 * and a periodic cooldown reset, and each handler reads or changes state on the global manager
 * singleton. That shared state includes the play mode and its subtype, both lineups, coins and the
 * device display type. Pause and resume drive Time.timeScale, so every exit path that leaves the
 * scene puts it back to 1. End-of-battle handlers choose the next scene from the play mode.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;
using Button = UnityEngine.UI.Button;
using CodeStage.AntiCheat.ObscuredTypes;

public class 战斗UI管理脚本 : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; a later duplicate destroys its own GameObject in Awake.
    /// </summary>
    public static 战斗UI管理脚本 Instance { get; private set; }

    public Text 玩法模式文本;

    public Sprite spriteToSet1;

    public Sprite spriteToSet2;

    public Image 暂停按钮img;
    public Image 结算头像1;
    public Image 结算头像2;
    public Image 结算头像3;

    /// <summary>
    /// Seconds gathered toward the next cooldown reset while unlimited fire is on; it is zeroed at
    /// each 0.2 s reset.
    /// </summary>
    private float 无限火力计时 = 0f;

    public Button 暂停按钮;

    public Button 复位按钮;

    public Button 人机按钮;

    public Button 无限火力按钮;

    public Button 回复按钮;

    public Button 设置位置按钮;

    public bool 是否暂停;

    public bool 是否人机启用;

    public bool 无限火力启用;

    public GameObject 辅助功能面板;

    public GameObject 暂停面板;

    public GameObject 战斗结束面板;

    public GameObject 过场展示;

    public GameObject 奖励结算面板;

    public Button 选人按钮;

    public Button 继续按钮;

    public Button 退出按钮;

    public Button 切换设备按钮;

    /// <summary>
    /// Start reads indexes 0 to 3, so the list needs at least four buttons in the order rematch,
    /// exit, revive, continue.
    /// </summary>
    public List<Button> 战斗结束按钮;

    public Text 奖励结算文本;

    public Text 奖励说明文本;

    private void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
    }

    private void Start()
    {

        暂停按钮.onClick.AddListener(暂停游戏);
        复位按钮.onClick.AddListener(重启场景);
        回复按钮.onClick.AddListener(状态回复);
        无限火力按钮.onClick.AddListener(无限火力);
        设置位置按钮.onClick.AddListener(设置敌方位置);
        人机按钮.onClick.AddListener(人机启用);
        选人按钮.onClick.AddListener(选人);
        继续按钮.onClick.AddListener(继续);
        退出按钮.onClick.AddListener(强制退出);
        战斗结束按钮[0].onClick.AddListener(再战);
        战斗结束按钮[1].onClick.AddListener(退出);
        战斗结束按钮[2].onClick.AddListener(玩法复活);
        战斗结束按钮[3].onClick.AddListener(玩法继续);
        // Swaps between the two known device types; any other value is left as it is. The V key in
        // Update does the same.
        切换设备按钮.onClick.AddListener(() =>
        {
            if (全局管理脚本.Instance.设备显示类型 == "手机")
            {
                全局管理脚本.Instance.设备显示类型 = "电脑";
                显示UI脚本.Instance.图标显示模式("电脑");
            }
            else if (全局管理脚本.Instance.设备显示类型 == "电脑")
            {
                全局管理脚本.Instance.设备显示类型 = "手机";
                显示UI脚本.Instance.图标显示模式("手机");
            }
        });


        // The two strong-opponent subtypes of this mode share one label; all other cases show the
        // raw mode name.
        if (全局管理脚本.Instance.玩法模式=="忍术对战")
        {
            if (全局管理脚本.Instance.玩法模式细分 == "人机强者"|| 全局管理脚本.Instance.玩法模式细分 == "玩家强者")
            {
                玩法模式文本.text = "强者对战";
            }
            else
            {
                玩法模式文本.text = 全局管理脚本.Instance.玩法模式;

            }
        }
        else
        {
            玩法模式文本.text = 全局管理脚本.Instance.玩法模式;
        }
    }

    /// <summary>
    /// Raises the map index and reloads the scene; no upper bound is applied here.
    /// </summary>
    public void 地图切换()
    {
        全局管理脚本.Instance.演练模式地图序号 += 1;
        重启场景();

    }

    /// <summary>
    /// Moves the enemy onto the own character's base and sets its attack direction to the same sign
    /// as the own character's, with the rotation chosen per branch.
    /// </summary>
    void 设置敌方位置()
    {
        全局管理脚本.Instance.敌方角色实例.底座位置.position = 全局管理脚本.Instance.己方角色实例.底座位置.position;
        if (全局管理脚本.Instance.己方角色实例.攻击方向.x > 0)
        {
            全局管理脚本.Instance.敌方角色实例.攻击方向.x = 1;
            全局管理脚本.Instance.敌方角色实例.角色位置.rotation = new Quaternion(0, 0, 0, 0);
        }
        else
        {
            全局管理脚本.Instance.敌方角色实例.攻击方向.x = -1;
            全局管理脚本.Instance.敌方角色实例.角色位置.rotation = new Quaternion(0, 180, 0, 0);
        }
    }

    void 玩法继续()
    {
        if (全局管理脚本.Instance.玩法模式 == "无尽试炼")
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("战斗加载场景");
        }
    }

    /// <summary>
    /// A revive costs 10 coins; with fewer, nothing happens. On success the endless run continues
    /// at full health ratio and 4 special points.
    /// </summary>
    void 玩法复活()
    {
        if (全局管理脚本.Instance.玩法模式 == "无尽试炼")
        {
            if (全局管理脚本.Instance.金币数量 >= 10)
            {
                全局管理脚本.Instance.金币数量 -= 10;
                存档读档脚本.保存存档("基本");
                存档读档脚本.存档实例玩法.无尽当前血量比例 = 1;
                存档读档脚本.存档实例玩法.无尽当前奥义点 = 4;
                UnityEngine.SceneManagement.SceneManager.LoadScene("战斗加载场景");
            }
        }
    }

    /// <summary>
    /// Player-vs-player subtypes clear all 9 slots of both lineups before leaving. A scored
    /// AI-squad battle abandoned in the generic battle scene is settled as a loss, using the first
    /// three own slots.
    /// </summary>
    void 强制退出()
    {
        if(全局管理脚本.Instance.玩法模式 == "忍术对战")
        {
            if(全局管理脚本.Instance.玩法模式细分 == "玩家小队"|| 全局管理脚本.Instance.玩法模式细分 == "玩家单人")
            {
                for (int i = 0; i < 9; i++)
                {
                    全局管理脚本.Instance.己方阵容[i] = 0;
                    全局管理脚本.Instance.敌方阵容[i] = 0;
                }
            }
        }

        if (全局管理脚本.Instance.玩法模式 == "忍术对战"&&全局管理脚本.Instance.是否计算积分&&(全局管理脚本.Instance.玩法模式细分=="人机小队"))
        {
            if (SceneManager.GetActiveScene().name == "通用战斗场景")
            {
                BattleResultRecorder.BattleSettle(全局管理脚本.Instance.己方阵容[0].ToString(), 全局管理脚本.Instance.己方阵容[1].ToString(), 全局管理脚本.Instance.己方阵容[2].ToString(), false);
            }
        }

        UnityEngine.SceneManagement.SceneManager.LoadScene("主界面");
        // Pausing sets the time scale to 0, so leaving while paused needs it back at 1.
        Time.timeScale = 1f;
    }

    void 退出()
    {
        if (全局管理脚本.Instance.玩法模式 == "忍术对战")
        {
            if (全局管理脚本.Instance.玩法模式细分 == "玩家小队" || 全局管理脚本.Instance.玩法模式细分 == "玩家单人")
            {
                for (int i = 0; i < 9; i++)
                {
                    全局管理脚本.Instance.己方阵容[i] = 0;
                    全局管理脚本.Instance.敌方阵容[i] = 0;
                }
            }
        }



        UnityEngine.SceneManagement.SceneManager.LoadScene("主界面");
        Time.timeScale = 1f;
    }
    /// <summary>
    /// The flag guard makes extra clicks harmless; pause and resume swap the button sprite between
    /// the two assigned sprites.
    /// </summary>
    void 继续()
    {
        if (是否暂停)
        {
            是否暂停 = false;
            暂停面板.SetActive(false);
            暂停按钮img.sprite = spriteToSet2;
            Time.timeScale = 1f;
        }
    }
    void 选人()
    {
        // This mode has no character-select step, so the button does nothing here.
        if (全局管理脚本.Instance.玩法模式=="忍术擂台")
        {
            return;
        }
        UnityEngine.SceneManagement.SceneManager.LoadScene("选人界面");
        Time.timeScale = 1f;
    }
    public void 暂停游戏()
    {
        if (!是否暂停)
        {
            是否暂停 = true;
            暂停按钮img.sprite = spriteToSet1;
            Time.timeScale = 0f;
            暂停面板.SetActive(true);
        }
    }
    /// <summary>
    /// Toggles AI control only on scripts whose bound character belongs to the enemy side, and
    /// colours the button text red for on and white for off.
    /// </summary>
    void 人机启用()
    {
        人机控制脚本[] 敌方人机 = null;

        try
        {
            敌方人机 = FindObjectsOfType<人机控制脚本>();


            if (!是否人机启用)
            {
                是否人机启用 = true;
                人机按钮.GetComponentInChildren<TextMeshProUGUI>().color = Color.red;
                for (int i = 0; i < 敌方人机.Count(); i++)
                {
                    if (敌方人机[i].绑定角色.角色归属 == "敌方")
                    {
                        敌方人机[i].是否启用人机 = true;
                    }
                }

            }
            else
            {
                是否人机启用 = false;
                人机按钮.GetComponentInChildren<TextMeshProUGUI>().color = Color.white;

                for (int i = 0; i < 敌方人机.Count(); i++)
                {
                    if (敌方人机[i].绑定角色.角色归属 == "敌方")
                    {
                        敌方人机[i].是否启用人机 = false;
                    }
                }
            }
        }
        finally
        {
            // The array is still null only if the lookup threw. In that case the flag is turned
            // off and the text goes black, and the exception still propagates after this block.
            if (敌方人机 == null)
            {
                print("无可用敌方");
                是否人机启用 = false;
                人机按钮.GetComponentInChildren<TextMeshProUGUI>().color = Color.black;
            }
            else
            {
                print("已启用人机");
            }
        }
    }

    /// <summary>
    /// Only flips the flag and colour; the resets themselves happen in Update, and only in test or
    /// practice mode.
    /// </summary>
    void 无限火力()
    {
        if (!无限火力启用)
        {
            无限火力启用 = true;
            无限火力按钮.GetComponentInChildren<TextMeshProUGUI>().color = Color.red;

        }
        else
        {
            无限火力启用 = false;
            无限火力按钮.GetComponentInChildren<TextMeshProUGUI>().color = Color.white;

        }
    }

    void 状态回复()
    {
        // Adding the missing health brings each side to full, e.g. 1000 total and 640 current heals
        // 360.
        int 己方损失血量 = 全局管理脚本.Instance.己方角色实例.总血量 - 全局管理脚本.Instance.己方角色实例.当前血量;
        int 敌方损失血量 = 全局管理脚本.Instance.敌方角色实例.总血量 - 全局管理脚本.Instance.敌方角色实例.当前血量;

        // A side already at or above its total health is skipped, so its value is never lowered.
        // The heal number appears 3.5 units above the character.
        if (己方损失血量 > 0)
        {
            战斗通用事件.Instance.生成恢复跳字(己方损失血量, new Vector2(全局管理脚本.Instance.己方角色实例.transform.position.x, 全局管理脚本.Instance.己方角色实例.transform.position.y + 3.5f));
            全局管理脚本.Instance.己方角色实例.当前血量 += 己方损失血量;

        }
        if (敌方损失血量 > 0)
        {
            战斗通用事件.Instance.生成恢复跳字(敌方损失血量, new Vector2(全局管理脚本.Instance.敌方角色实例.transform.position.x, 全局管理脚本.Instance.敌方角色实例.transform.position.y + 3.5f));
            全局管理脚本.Instance.敌方角色实例.当前血量 += 敌方损失血量;

        }


        // Refreshes the health display after both sides have changed.
        显示UI脚本.Instance.状态UI更新();
    }
    void 重启场景()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Endless trial goes back to the loader, and ninjutsu battle goes to character select. Any
    /// other mode reloads the current scene.
    /// </summary>
    void 再战()
    {
        
        if (全局管理脚本.Instance.玩法模式 == "无尽试炼")
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("战斗加载场景");
            return;
        }
        

        if (全局管理脚本.Instance.玩法模式=="忍术对战")
        {
            // The load only happens later, so the scoring and lineup code below still runs in this
            // frame.
            UnityEngine.SceneManagement.SceneManager.LoadScene("选人界面");

            if (全局管理脚本.Instance.是否计算积分&&(全局管理脚本.Instance.玩法模式细分 == "人机小队"))
            {
                RankData rankData = SaveManager.Instance.GetRankData();
                int 当前积分 = rankData.rankPoint;
                int 当前连击胜 = rankData.winStreak;
                // Integer division makes the reward fall as points rise, with a floor of 10. For
                // example, 700 points gives 30 - 10 = 20, and a streak of 3 or more makes it 30.
                // The penalty has a floor of 20: 700 points gives 30 - 8 = 22, while 2100 points
                // gives 30 - 26 = 4, raised to 20.
                int 获胜奖励 = 30 - 当前积分 / 70;
                if (获胜奖励 < 0) 获胜奖励 = 0;
                获胜奖励 = 获胜奖励 < 10 ? 10 : 获胜奖励;
                float 总获胜奖励 = 获胜奖励;
                if (当前连击胜 >= 3) 总获胜奖励 = 获胜奖励 * 1.5f;
                int 失败惩罚 = 30 - 当前积分 / 80;
                int 总失败惩罚 = 失败惩罚 < 20 ? 20 : 失败惩罚;
                全局管理脚本.Instance.获胜积分奖励 = Mathf.RoundToInt(总获胜奖励);
                全局管理脚本.Instance.失败积分惩罚 = 总失败惩罚;


                // Slots 0-2, 3-5 and 6-8 of the enemy lineup are each filled from their own range.
                // Range's int upper bound is exclusive, so Range(8, MyTools.呆毛序号常量) yields 8 to 50.
                if (全局管理脚本.Instance.是否无尽匹配乱入)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        全局管理脚本.Instance.敌方阵容[i] = UnityEngine.Random.Range(8, MyTools.白绝序号);
                    }
                }
                else
                {
                    for (int i = 0; i < 3; i++)
                    {
                        全局管理脚本.Instance.敌方阵容[i] = UnityEngine.Random.Range(8, MyTools.呆毛序号常量);
                    }
                }


                if (全局管理脚本.Instance.是否无尽匹配乱入)
                {

                    for (int i = 0; i < 3; i++)
                    {
                        // Slots 3 to 5 and 6 to 8 get wider ranges when the endless-crossover flag
                        // is set: 0 to 28 and 0 to 36 instead of 0 to 23 and 0 to 16.
                        全局管理脚本.Instance.敌方阵容[i + 3] = UnityEngine.Random.Range(0, 29);

                        全局管理脚本.Instance.敌方阵容[i + 6] = UnityEngine.Random.Range(0, 37);

                    }
                }
                else
                {
                    for (int i = 0; i < 3; i++)
                    {
                        全局管理脚本.Instance.敌方阵容[i + 3] = UnityEngine.Random.Range(0, 24);

                        全局管理脚本.Instance.敌方阵容[i + 6] = UnityEngine.Random.Range(0, 17);

                    }
                }
            }

            return;
        }
        
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }


    private void Update()
    {
        // Test-mode-only keys: N resets cooldowns, H heals, B repositions the enemy, M changes
        // map, and X toggles AI.
        if (全局管理脚本.Instance.玩法模式 == "测试模式")
        {
            if (Input.GetKeyDown(KeyCode.N))
            {
                全局管理脚本.Instance.己方角色实例.冷却重置();
                全局管理脚本.Instance.敌方角色实例.冷却重置();
            }

            if (Input.GetKeyDown(KeyCode.H))
            {
                状态回复();
            }

            if (Input.GetKeyDown(KeyCode.B))
            {
                设置敌方位置();
            }

            if (Input.GetKeyDown(KeyCode.M))
            {
                地图切换();
            }

            if (Input.GetKeyDown(KeyCode.X))
            {
                人机启用();
            }
        }

        if (全局管理脚本.Instance.玩法模式 == "测试模式" || 全局管理脚本.Instance.玩法模式 == "演练模式")
        {
            if (Input.GetKeyDown(KeyCode.Return))
            {
                    重启场景();
            }

            // Counts up to 0.2 s and then resets both sides' cooldowns. At 60 fps that is about
            // every 12 frames. The count is kept while the mode is off and resumes from there.
            if (无限火力启用&&无限火力计时 < 0.2f)
            {
                无限火力计时 += Time.deltaTime;
                if (无限火力计时>= 0.2f)
                {
                    无限火力计时 = 0;
                    全局管理脚本.Instance.己方角色实例.冷却重置();
                    全局管理脚本.Instance.敌方角色实例.冷却重置();
                }
            }
        }

        // Works in every mode, matching the device-switch button.
        if (Input.GetKeyDown(KeyCode.V))
        {
            if (全局管理脚本.Instance.设备显示类型=="手机")
            {
                全局管理脚本.Instance.设备显示类型 = "电脑";
                显示UI脚本.Instance.图标显示模式("电脑");
            }
            else if(全局管理脚本.Instance.设备显示类型 == "电脑")
            {
                全局管理脚本.Instance.设备显示类型 = "手机";
                显示UI脚本.Instance.图标显示模式("手机");
            }
        }


    }
}
