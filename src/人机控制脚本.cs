/*
 * Drives a Character on the same GameObject as a computer-controlled fighter, tuned by 人机难度. Each
 * frame Update counts down its timers and keeps a lock on the nearest opposing character from
 * 战斗对象缓存. It then caches the distances to that target. At each 思考间隔 it re-decides 位置状态, 攻击状态 and
 * 人机状态. Every frame it writes 绑定角色.输入方向 through Move, calls skills through 人机攻击, fires any delayed
 * scroll or summon, and rolls for 替身. 应用难度参数 overwrites the rhythm and 替身 tuning in Awake and
 * again whenever 人机难度 changes at runtime.
 */
using FishNet.Object;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class 人机控制脚本 : MonoBehaviour
{
    /// <summary>
    /// When false, Update returns before Move, so this script stops writing 输入方向 and calling
    /// skills.
    /// </summary>
    public bool 是否启用人机;
    /// <summary>
    /// 攻击状态 and 位置状态 feed 更新人机状态: both true gives 攻击, only 攻击状态 gives 追击, anything else gives 走位.
    /// </summary>
    public bool 攻击状态;
    public bool 位置状态;
    /// <summary>
    /// Set by 更新位置状态 only while the target is outside the chase ranges; Move steps toward the
    /// target on each flagged axis.
    /// </summary>
    public bool 水平追击;
    public bool 竖直追击;
    /// <summary>
    /// Set and cleared only by 通灵检测, which runs for 困难 and above. It makes 是否必须立即规避 force 走位 and
    /// moves the flee point in 计算基础走位方向.
    /// </summary>
    public bool 是否躲避通灵;
    public bool 是否放手一搏;
    /// <summary>
    /// When false, 困难 and above call 绑定角色.困难人机自定义(this) every frame and skip the generic skill and
    /// combo calls in 人机攻击.
    /// </summary>
    public bool 困难人机是否通用;
    public E_人机难度 人机难度 = E_人机难度.简单;
    /// <summary>
    /// Compared as literal strings everywhere: 待机, 攻击, 追击, 走位 or 挨打.
    /// </summary>
    public string 人机状态 = "待机";
    public Character 绑定角色;
    public Character 锁定目标;
    public Transform 底座位置;
    /// <summary>
    /// Position of the last hostile summon found by 通灵检测. While dodging, the AI flees the midpoint
    /// between it and the target.
    /// </summary>
    public Vector2 通灵远离位置;
    public Vector2 参考远离位置;

    /// <summary>
    /// Both checks must pass for 位置状态: with 4.5 and 1, a target 4 across and 0.8 up is in position,
    /// but one 0.8 across and 1.5 up is not.
    /// </summary>
    public float 水平追击范围 = 4.5f;
    public float 竖直追击范围 = 1f;
    [Header("极难以上边缘走位参数")]
    [SerializeField] private float 水平边缘警戒距离 = 3f;
    [SerializeField] private float 竖直边缘警戒距离 = 1.2f;
    [SerializeField] private float 边缘退出距离倍率 = 2f;
    [SerializeField] private bool 正在脱离左边缘;
    [SerializeField] private bool 正在脱离右边缘;
    [SerializeField] private bool 正在脱离下边缘;
    [SerializeField] private bool 正在脱离上边缘;
    /// <summary>
    /// Update compares against this to detect a runtime difficulty change.
    /// </summary>
    [SerializeField] private E_人机难度 上一次难度 = E_人机难度.简单;

    [Header("人机节奏参数")]
    [SerializeField] private float 思考间隔 = 0.12f;
    [SerializeField] private float 动作承诺时间 = 0.2f;
    [SerializeField] private float 锁定刷新间隔 = 0.15f;
    [SerializeField] private float 最大锁定距离 = 50f;

    private float 思考计时;
    private float 动作承诺计时;
    private float 锁定刷新计时;
    /// <summary>
    /// The state the AI has committed to. 更新人机状态 holds 人机状态 on it until 动作承诺计时 runs out.
    /// </summary>
    private string 承诺状态 = "待机";

    /// <summary>
    /// Refreshed every frame by 更新距离数据 and zeroed when the lock is cleared. Skill range checks read
    /// these instead of recomputing.
    /// </summary>
    private float 当前水平距离;
    private float 当前竖直距离;
    private float 当前平面距离;

    [Header("人机替身参数")]

    [SerializeField] private float 替身判定间隔 = 0.3f;
    /// <summary>
    /// Counts down in 更新计时器. 人机替身 rolls only once it reaches zero.
    /// </summary>
    [SerializeField] private float 替身判定计时;
    [Range(0f, 1f)]
    [SerializeField] private float 替身触发概率;
    [Header("人机秘卷通灵延迟")]
    [SerializeField] private float 待释放计时;
    [SerializeField] private float 待释放最小时间;
    [SerializeField] private float 待释放最大时间;
    [SerializeField] private E_待释放动作 待释放动作 = E_待释放动作.无;

    [Header("简单难度参数")]
    [SerializeField] private float 简单人机发呆计时;
    [SerializeField] private bool 简单人机是否发呆;

    /// <summary>
    /// Needs a Character on the same GameObject. 底座位置 is cached once here, and 通灵检测 measures from
    /// this cached field.
    /// </summary>
    private void Awake()
    {
        绑定角色 = GetComponent<Character>();
        底座位置 = 绑定角色.底座位置;
        上一次难度 = 人机难度;
        应用难度参数();
    }

    private void Start()
    {
    }

    private void Update()
    {
        // A difficulty change made at runtime reapplies the tuning and clears every timer, the
        // pending delayed action and the edge flags. Without the reset, timers sized for the old
        // difficulty would keep running. The summon dodge is cleared too, since only 困难 and up
        // check it again.
        if (人机难度 != 上一次难度)
        {
            上一次难度 = 人机难度;
            应用难度参数();
            动作承诺计时 = 0f;
            思考计时 = 0f;
            替身判定计时 = 0f;
            待释放计时 = 0f;
            待释放动作 = E_待释放动作.无;
            是否躲避通灵 = false;
            清空边缘脱离状态();
        }

        // Nothing below runs without a bound, engaged, enabled character. Timers are frozen
        // meanwhile because 更新计时器 is skipped.
        if (绑定角色 == null || 绑定角色.是否脱战 || !是否启用人机)
            return;

        // Timers tick before they are read, so a timer that crosses zero this frame acts this same
        // frame.
        更新计时器();

        // Re-targets at once when the lock is missing or invalid, and otherwise every 锁定刷新间隔. This
        // lets a closer enemy take over the lock.
        if (锁定目标 == null || !锁定目标有效() || 锁定刷新计时 <= 0f)
        {
            更新锁定目标();
            锁定刷新计时 = 锁定刷新间隔;
        }

        // 更新锁定目标 keeps the old target when no candidate qualifies, so validity is checked again. A
        // failed check stops the character and resets the AI state.
        if (!锁定目标有效())
        {
            清空锁定目标();
            绑定角色.输入方向 = Vector2.zero;
            return;
        }

        // Distances are updated every frame, because Move and 人机攻击 read them every frame even when
        // no thinking happens.
        更新距离数据();

        if (思考计时 <= 0f)
        {
            // Order matters: 更新人机状态 reads the flags the two calls before it have just set.
            更新位置状态();
            更新攻击状态();
            更新人机状态();
            思考计时 = 思考间隔;
        }

        // Movement and skill calls run every frame from the last decided 人机状态, so between thinks
        // the AI keeps acting on that decision.
        Move();
        人机攻击();
        更新待释放动作();
        人机替身();
        绑定角色.移动取消后摇();
        // Runs after the actions, so a target that died or left range this frame is dropped before
        // the next Update.
        锁定丢失();
    }
    // --------------------人机替身---------------------
    private void 人机替身()
    {
        //简单人机没有替身
        if (人机难度 == E_人机难度.简单) return;
        // These guards repeat the ones in 替身条件满足, so the roll timer is only spent while the AI is
        // actually being hit and 替身 is off cooldown.
        if (绑定角色 == null || 锁定目标 == null)
            return;
        // 替身 is only considered while 受击状态 is neither 无 nor 抓取.
        if (绑定角色.受击状态 == "无" || 绑定角色.受击状态 == "抓取")
            return;
        if (绑定角色.替身冷却计时 > 0f)
            return;
        if (锁定目标.是否无敌)
            return;
        if (替身判定计时 > 0f)
            return;
        // Random.value lies in [0,1], so a probability of 0.65 succeeds on about 65 percent of
        // rolls.
        if (替身条件满足() && Random.value <= 替身触发概率)
        {
            绑定角色.使用替身();
        }
        // The timer restarts whether the roll succeeded, failed or was never made because the
        // conditions failed.
        替身判定计时 = 获取下一次替身判定间隔();
    }
    /// <summary>
    /// Decides by difficulty whether escaping now is worthwhile. 一般 escapes whenever the target is
    /// within 12 horizontally, while 困难 and above need one of three situations.
    /// </summary>
    private bool 替身条件满足()
    {
        if (绑定角色 == null || 锁定目标 == null)
            return false;
        if (绑定角色.受击状态 == "无" || 绑定角色.受击状态 == "抓取")
            return false;
        if (绑定角色.替身冷却计时 > 0f)
            return false;
        if (锁定目标.是否无敌)
            return false;

        if (人机难度 == E_人机难度.一般)
        {
            return 当前水平距离 <= 12f;
        }

        if (人机难度 >= E_人机难度.困难)
        {
            //锁定目标靠近时才替身
            if (当前水平距离 <= 11f && 锁定目标.攻击状态 != "无")
                return true;
            if (当前水平距离 > 11f)
            {
                // The target is far, so 替身 is taken only when the AI can punish after escaping:
                // its summon is ready, or its scroll is ready together with either skill.
                if (绑定角色.通灵冷却计时 <= 0f || (绑定角色.秘卷冷却计时<=0f&&(绑定角色.一技能冷却计时 <= 0f || 绑定角色.二技能冷却计时 <= 0f)))
                    return true;
            }
            // This holds at any distance: the target has no 奥义 points and 霸体等级 below 3.
            if (锁定目标.当前奥义点数 == 0 && 锁定目标.霸体等级 <3)
                return true;
        }
        return false;
    }
    /// <summary>
    /// The interval is spread randomly between 0.7 and 1.2 times the base, so 0.8 gives anything
    /// from 0.56 to 0.96 seconds.
    /// </summary>
    private float 获取下一次替身判定间隔()
    {
        float 最小值 = 替身判定间隔 * 0.7f;
        float 最大值 = 替身判定间隔 * 1.2f;
        return Random.Range(最小值, 最大值);
    }
    //-----------------------之上是替身代码----------------------
    private void 人机攻击()
    {
        // The custom hook runs every frame, whatever the current state.
        if (人机难度 >= E_人机难度.困难 && !困难人机是否通用)
        {
            绑定角色.困难人机自定义(this);
        }
        if (人机状态 == "攻击")
        {
            //简单人机没有高级使用技能能力
            if (人机难度 == E_人机难度.简单)
            {
                // This is the 简单 idle cycle. The first attack frame starts a 0.5–3 second wait.
                // When the coroutine ends, 简单人机发呆计时 becomes 2–5 seconds, which Move counts down
                // while standing still. At zero, Move clears 简单人机是否发呆, which re-arms the cycle.
                if (简单人机发呆计时 <= 0f)
                {
                    if (!简单人机是否发呆)
                    {
                        简单人机是否发呆 = true;
                        StartCoroutine(简单人机发呆携程(Random.Range(0.5f, 3f)));
                    }
                    if (绑定角色.二技能冷却计时 <= 0)
                        绑定角色.使用二技能();
                    if (绑定角色.一技能冷却计时 <= 0)
                        绑定角色.使用一技能();
                    绑定角色.使用普攻();
                }
            }
            if (人机难度 == E_人机难度.一般)
            {
                // Needs 4 points and a target that is not invincible and has at least 8 left on
                // its 替身 cooldown. It then fires when the target's health is within (1+伤害加成)×2600,
                // so 0.5 gives 3900, or when the summon is ready.
                if (绑定角色.当前奥义点数 >= 4 && 锁定目标.替身冷却计时 >= 8f && !锁定目标.是否无敌 )
                {
                    if(锁定目标.当前血量 <= (1+绑定角色.伤害加成)*2600||绑定角色.通灵冷却计时 <= 0f)
                        绑定角色.使用奥义();
                }

                if (绑定角色.秘卷冷却计时 <= 0f && 当前水平距离 <= 5f)
                    尝试延迟释放秘卷通灵(E_待释放动作.秘卷);
                // The summon is requested only after the scroll has been used, and at a closer
                // range than the scroll.
                if (绑定角色.秘卷冷却计时 > 0f && 绑定角色.通灵冷却计时 <= 0f && 当前水平距离 <= 3f)
                    尝试延迟释放秘卷通灵(E_待释放动作.通灵);

                if (绑定角色.二技能冷却计时 <= 0)
                    绑定角色.使用二技能();
                if (绑定角色.一技能冷却计时 <= 0)
                    绑定角色.使用一技能();

                绑定角色.使用普攻();
            }
            if (人机难度 >= E_人机难度.困难)
            {
                // Finishes with 奥义 only when the target cannot escape within 奥义斩杀时间 and its health
                // is at or below (1+伤害加成)×奥义斩杀血量.
                if (绑定角色.当前奥义点数 >= 4 && 锁定目标.替身冷却计时>= 绑定角色.奥义斩杀时间 && !锁定目标.是否无敌 && 锁定目标.当前血量 <= (1 + 绑定角色.伤害加成) * 绑定角色.奥义斩杀血量)
                {
                    绑定角色.使用奥义();
                    显示UI脚本.Instance.敌方表情();
                }

                if (困难人机是否通用)
                {
                    // A ready skill is started. Otherwise, while a second- or third-segment window
                    // is open, the same call continues the combo.
                    if (绑定角色.一技能冷却计时 <= 0)
                    {
                        绑定角色.使用一技能();
                    }
                    else if (绑定角色.一技能2段可接计时 > 0f)
                    {
                        绑定角色.使用一技能();//连段
                    }
                    else if (绑定角色.一技能3段可接计时 > 0f)
                    {
                        绑定角色.使用一技能();//连段
                    }

                    if (绑定角色.二技能冷却计时 <= 0)
                    {
                        绑定角色.使用二技能();
                    }
                    else if (绑定角色.二技能2段可接计时 > 0f)
                    {
                        绑定角色.使用二技能();//连段
                    }
                    else if (绑定角色.二技能3段可接计时 > 0f)
                    {
                        绑定角色.使用二技能();//连段
                    }

                    if (绑定角色.子技能一可接)
                        绑定角色.使用子技能一();
                    if (绑定角色.子技能二可接)
                        绑定角色.使用子技能二();
                }

                // The scroll is used within 7 across and 2 up, and only against a target that has
                // 霸体 or is mid-attack.
                if (绑定角色.秘卷冷却计时 <= 0f && 当前水平距离 <= 7f&& 竖直距离判断() <= 2f)
                {
                    if(锁定目标.霸体等级 >= 1|| 锁定目标.攻击状态 != "无")
                        尝试延迟释放秘卷通灵(E_待释放动作.秘卷);
                }
                    
                // The summon waits until the scroll is on cooldown, and is used only against a
                // target that is attacking with higher 霸体 than the AI.
                if (绑定角色.秘卷冷却计时 > 0f && 绑定角色.通灵冷却计时 <= 0f && 水平距离判断() <= 5f && 竖直距离判断() <= 2f && 锁定目标.霸体等级 > 绑定角色.霸体等级&& 锁定目标.攻击状态 != "无")
                        尝试延迟释放秘卷通灵(E_待释放动作.通灵);

                绑定角色.使用普攻();
            }
        }
        else if (人机状态 == "追击")
        {
            if (人机难度 == E_人机难度.一般)
            {

                // While chasing, the skills double as gap closers, with vertical limits tighter
                // than the horizontal reach.
                if (绑定角色.二技能冷却计时 <= 0f && 当前水平距离 <= 8f && 当前竖直距离 <= 2.5f)
                    绑定角色.使用二技能();
                if (绑定角色.一技能冷却计时 <= 0f && 当前水平距离 <= 10f && 当前竖直距离 <= 1.5f)
                    绑定角色.使用一技能();

                if (绑定角色.秘卷冷却计时 <= 0f && 当前水平距离 <= 5f)
                    尝试延迟释放秘卷通灵(E_待释放动作.秘卷);
                if (绑定角色.秘卷冷却计时 > 0f && 绑定角色.通灵冷却计时 <= 0f && 当前水平距离 <= 3f)
                    尝试延迟释放秘卷通灵(E_待释放动作.通灵);
            }
            else if (人机难度 >= E_人机难度.困难)
            {
                if (困难人机是否通用)
                {
                    if (绑定角色.二技能冷却计时 <= 0f && 当前水平距离 <= 8f && 当前竖直距离 <= 2.5f)
                        绑定角色.使用二技能();
                    if (绑定角色.一技能冷却计时 <= 0f && 当前水平距离 <= 10f && 当前竖直距离 <= 1.5f)
                        绑定角色.使用一技能();
                }


                // The scroll is used only after both skills are spent. The target must have its
                // own scroll and summon on cooldown, 霸体 below 2, no invincibility, and at least 3
                // left on 替身.
                if (绑定角色.秘卷冷却计时 <= 0f && 绑定角色.一技能冷却计时 > 0f && 绑定角色.二技能冷却计时 > 0f && 当前水平距离 <= 5f && 锁定目标.霸体等级 < 2 && 锁定目标.秘卷冷却计时 > 0&& 锁定目标.通灵冷却计时 > 0&& !锁定目标.是否无敌 && 锁定目标.替身冷却计时>=3)
                    尝试延迟释放秘卷通灵(E_待释放动作.秘卷);
                // The summon has the same shape, but needs at least 10 left on the target's 替身
                // cooldown and ignores the target's summon.
                if (绑定角色.秘卷冷却计时 > 0f && 绑定角色.一技能冷却计时 > 0f && 绑定角色.二技能冷却计时 > 0f && 绑定角色.通灵冷却计时 <= 0f && 当前水平距离 <= 7f && 锁定目标.霸体等级 < 2 && 锁定目标.秘卷冷却计时 > 0&& !锁定目标.是否无敌 && 锁定目标.替身冷却计时 >= 10)
                    尝试延迟释放秘卷通灵(E_待释放动作.通灵);
            }
        }
        else if (人机状态 == "走位")
        {
            if (人机难度 >= E_人机难度.困难)
            {
                // While repositioning, 困难 and above counter a target that is attacking with
                // anything other than 替身.
                if (绑定角色.秘卷冷却计时 <= 0f && 当前水平距离 <= 4f && 锁定目标.攻击状态 != "无" && 锁定目标.攻击状态 != "替身")
                    尝试延迟释放秘卷通灵(E_待释放动作.秘卷);
                if (绑定角色.秘卷冷却计时 > 0f && 绑定角色.通灵冷却计时 <= 0f && 当前水平距离 <= 5f && 锁定目标.攻击状态 != "无" && 锁定目标.攻击状态 != "替身")
                    尝试延迟释放秘卷通灵(E_待释放动作.通灵);
            }
        }
    }
    /// <summary>
    /// Queues instead of casting. A second request while one is pending is dropped, not stacked.
    /// For example, a 困难 scroll waits a random 0.08–0.2 seconds.
    /// </summary>
    private void 尝试延迟释放秘卷通灵(E_待释放动作 动作)
    {
        if (人机难度 == E_人机难度.简单)
            return;
        if (待释放动作 != E_待释放动作.无)
            return;

        // Each call rewrites the shared min and max fields before the random draw, so the range
        // always matches the action being queued.
        if (动作 == E_待释放动作.秘卷) 设置秘卷延迟范围();
        else if (动作 == E_待释放动作.通灵) 设置通灵延迟范围();
        else return;

        待释放动作 = 动作;
        待释放计时 = Random.Range(待释放最小时间, 待释放最大时间);
    }
    private void 更新待释放动作()
    {
        if (待释放动作 == E_待释放动作.无)
            return;
        // 延迟期间目标死亡、锁定丢失或人机被击中时取消之前决定的释放。
        if (锁定目标 == null || 绑定角色 == null || 绑定角色.受击状态 != "无")
        {
            清空待释放动作();
            return;
        }
        // When the action fires, it uses the Character method of the same name. Clearing
        // afterwards lets the next request queue.
        if (待释放计时 > 0f)
            return;

        if (待释放动作 == E_待释放动作.秘卷)
            绑定角色.使用秘卷();
        else if (待释放动作 == E_待释放动作.通灵)
            绑定角色.使用通灵();
        清空待释放动作();
    }
    /// <summary>
    /// Higher difficulty gives a shorter reaction delay. 超凡 casts 0.02–0.08 seconds after deciding.
    /// </summary>
    private void 设置秘卷延迟范围()
    {
        switch (人机难度)
        {
            case E_人机难度.一般: 待释放最小时间 = 0.2f; 待释放最大时间 = 0.4f; break;
            case E_人机难度.困难: 待释放最小时间 = 0.08f; 待释放最大时间 = 0.2f; break;
            case E_人机难度.极难: 待释放最小时间 = 0.05f; 待释放最大时间 = 0.15f; break;
            case E_人机难度.超凡: 待释放最小时间 = 0.02f; 待释放最大时间 = 0.08f; break;
            default: 待释放最小时间 = 0.3f; 待释放最大时间 = 0.5f; break;
        }
    }

    private void 设置通灵延迟范围()
    {
        switch (人机难度)
        {
            case E_人机难度.一般: 待释放最小时间 = 0.18f; 待释放最大时间 = 0.35f; break;
            case E_人机难度.困难: 待释放最小时间 = 0.1f; 待释放最大时间 = 0.2f; break;
            case E_人机难度.极难: 待释放最小时间 = 0.05f; 待释放最大时间 = 0.12f; break;
            case E_人机难度.超凡: 待释放最小时间 = 0.02f; 待释放最大时间 = 0.06f; break;
            default: 待释放最小时间 = 0.1f; 待释放最大时间 = 0.2f; break;
        }
    }

    private void 清空待释放动作()
    {
        待释放动作 = E_待释放动作.无;
        待释放计时 = 0f;
    }
    private enum E_待释放动作
    {
        无,
        秘卷,
        通灵,
    }
    // --------------------之上是人机攻击---------------------



    // --------------------人机移动---------------------
    void Move()
    {
        // Input is zeroed first, so any axis a branch does not set stays still this frame.
        绑定角色.输入方向 = Vector2.zero;

        if (人机难度 == E_人机难度.简单)//简单人机移动
        {
            // 简单 idling: counts down and stands still. Ending the idle clears the flag so 人机攻击 can
            // start a new cycle.
            if (简单人机发呆计时 > 0f)
            {
                简单人机发呆计时 -= Time.deltaTime;
                绑定角色.输入方向 = new Vector2(0f, 0f);

                if (简单人机发呆计时 <= 0f)
                    简单人机是否发呆 = false;
                return;
            }
            if (人机状态 == "追击" || 人机状态 == "攻击")
            {
                if (水平追击)
                {
                    // Equal x positions fall into the second test, so a tie steps left rather than
                    // standing still.
                    if (绑定角色.底座位置.position.x < 锁定目标.底座位置.position.x)
                        绑定角色.输入方向.x = 1f;
                    else if (绑定角色.底座位置.position.x >= 锁定目标.底座位置.position.x)
                        绑定角色.输入方向.x = -1f;
                }

                if (竖直追击)
                {
                    if (绑定角色.底座位置.position.y < 锁定目标.底座位置.position.y)
                        绑定角色.输入方向.y = 1f;
                    else if (绑定角色.底座位置.position.y >= 锁定目标.底座位置.position.y)
                        绑定角色.输入方向.y = -1f;
                    return;
                }
            }
            else
            {
                绑定角色.输入方向 = new Vector2(0f, 0f);
                return;
            }
        }
        else if (人机难度 == E_人机难度.一般)//一般人机移动
        {
            if (人机状态 == "追击" || 人机状态 == "攻击")
            {
                if (水平追击)
                {
                    if (绑定角色.底座位置.position.x < 锁定目标.底座位置.position.x)
                    {
                        绑定角色.输入方向.x = 1f;
                    }
                    else if (绑定角色.底座位置.position.x >= 锁定目标.底座位置.position.x)
                    {
                        绑定角色.输入方向.x = -1f;
                    }
                }

                if (竖直追击)
                {
                    if (绑定角色.底座位置.position.y < 锁定目标.底座位置.position.y)
                    {
                        绑定角色.输入方向.y = 1f;
                    }
                    else if (绑定角色.底座位置.position.y >= 锁定目标.底座位置.position.y)
                    {
                        绑定角色.输入方向.y = -1f;
                    }
                    return;
                }
            }
            else if (人机状态 == "走位")
            {
                // 一般 flees straight away from the target on both axes. With no dead zone, it never
                // stops moving while in 走位.
                if (绑定角色.底座位置.position.x < 锁定目标.底座位置.position.x)
                {
                    绑定角色.输入方向.x = -1f;
                }
                else if (绑定角色.底座位置.position.x >= 锁定目标.底座位置.position.x)
                {
                    绑定角色.输入方向.x = 1f;
                }

                if (绑定角色.底座位置.position.y < 锁定目标.底座位置.position.y)
                {
                    绑定角色.输入方向.y = -1f;
                }
                else if (绑定角色.底座位置.position.y >= 锁定目标.底座位置.position.y)
                {
                    绑定角色.输入方向.y = 1f;
                }
                return;
            }
            else
            {
                绑定角色.输入方向 = new Vector2(0f, 0f);
                return;
            }
        }
        else if (人机难度 >= E_人机难度.困难)//困难以上人机移动
        {
            if (人机状态 == "追击" || 人机状态 == "攻击")
            {
                if (水平追击)
                {
                    if (绑定角色.底座位置.position.x < 锁定目标.底座位置.position.x)
                        绑定角色.输入方向.x = 1f;
                    else if (绑定角色.底座位置.position.x >= 锁定目标.底座位置.position.x)
                        绑定角色.输入方向.x = -1f;
                }

                if (竖直追击)
                {
                    if (绑定角色.底座位置.position.y < 锁定目标.底座位置.position.y)
                        绑定角色.输入方向.y = 1f;
                    else if (绑定角色.底座位置.position.y >= 锁定目标.底座位置.position.y)
                        绑定角色.输入方向.y = -1f;
                    return;
                }
            }
            else if (人机状态 == "走位")
            {
                // 困难 and above flee with a dead zone, and from 极难 up they also steer away from map
                // edges.
                Vector2 走位方向 = 计算基础走位方向();

                // 极难及以上在地图边缘时改为朝地图内侧走位。
                if (人机难度 >= E_人机难度.极难)
                    走位方向 = 修正地图边缘走位(走位方向);

                绑定角色.输入方向 = 走位方向;
                return;
            }
            else
            {
                绑定角色.输入方向 = new Vector2(0f, 0f);
                return;
            }
        }
    }

    /// <summary>
    /// Ties to the flee point give no input, within ±0.5 across and ±0.2 up. With a flee point at
    /// x=10, x=9.7 gives 0, x=9 gives −1 and x=10.6 gives +1.
    /// </summary>
    private Vector2 计算基础走位方向()
    {
        // While dodging a summon, the AI flees the midpoint between target and summon instead of
        // the target alone.
        if (!是否躲避通灵)
            参考远离位置 = 锁定目标.底座位置.position;
        else
            参考远离位置 = 0.5f*((Vector2)锁定目标.底座位置.position+ 通灵远离位置);

        Vector2 自身位置 = 绑定角色.底座位置.position;
        Vector2 方向 = Vector2.zero;

        if (自身位置.x < 参考远离位置.x - 0.5f)
        {
            方向.x = -1f;
        }
        else if (自身位置.x >= 参考远离位置.x + 0.5f)
        {
            方向.x = 1f;
        }

        if (自身位置.y < 参考远离位置.y - 0.2f)
        {
            方向.y = -1f;
        }
        else if (自身位置.y >= 参考远离位置.y + 0.2f)
        {
            方向.y = 1f;
        }
        return 方向;
    }

    private Vector2 修正地图边缘走位(Vector2 原始方向)
    {
        // Edge arrays are read as [min, max]. Without both arrays, the direction passes through
        // unchanged.
        if (战斗通用事件.Instance == null ||
            战斗通用事件.Instance.地图x轴边缘 == null ||
            战斗通用事件.Instance.地图x轴边缘.Length < 2 ||
            战斗通用事件.Instance.地图y轴边缘 == null ||
            战斗通用事件.Instance.地图y轴边缘.Length < 2)
        {
            return 原始方向;
        }

        Vector2 自身位置 = 绑定角色.底座位置.position;
        float 左边缘 = 战斗通用事件.Instance.地图x轴边缘[0];
        float 右边缘 = 战斗通用事件.Instance.地图x轴边缘[1];
        float 下边缘 = 战斗通用事件.Instance.地图y轴边缘[0];
        float 上边缘 = 战斗通用事件.Instance.地图y轴边缘[1];

        更新边缘脱离状态(自身位置, 左边缘, 右边缘, 下边缘, 上边缘);

        // An active flag overrides that axis toward the map interior, whatever direction fleeing
        // would choose.
        if (正在脱离左边缘)
            原始方向.x = 1f;
        else if (正在脱离右边缘)
            原始方向.x = -1f;

        if (正在脱离下边缘)
            原始方向.y = 1f;
        else if (正在脱离上边缘)
            原始方向.y = -1f;

        return 原始方向;
    }

    /// <summary>
    /// Left edge −20, warning 3 and multiplier 2: the flag turns on at x ≤ −17 and off only at x ≥
    /// −14. Setting one side clears the opposite side, so at most one flag per axis is left set by
    /// its own branch.
    /// </summary>
    private void 更新边缘脱离状态(Vector2 自身位置, float 左边缘, float 右边缘, float 下边缘, float 上边缘)
    {
        float 水平退出距离 = 水平边缘警戒距离 * 边缘退出距离倍率;
        float 竖直退出距离 = 竖直边缘警戒距离 * 边缘退出距离倍率;

        if (!正在脱离左边缘 && 自身位置.x <= 左边缘 + 水平边缘警戒距离)
        {
            正在脱离左边缘 = true;
            正在脱离右边缘 = false;
        }
        else if (正在脱离左边缘 && 自身位置.x >= 左边缘 + 水平退出距离)
        {
            正在脱离左边缘 = false;
        }

        if (!正在脱离右边缘 && 自身位置.x >= 右边缘 - 水平边缘警戒距离)
        {
            正在脱离右边缘 = true;
            正在脱离左边缘 = false;
        }
        else if (正在脱离右边缘 && 自身位置.x <= 右边缘 - 水平退出距离)
        {
            正在脱离右边缘 = false;
        }

        if (!正在脱离下边缘 && 自身位置.y <= 下边缘 + 竖直边缘警戒距离)
        {
            正在脱离下边缘 = true;
            正在脱离上边缘 = false;
        }
        else if (正在脱离下边缘 && 自身位置.y >= 下边缘 + 竖直退出距离)
        {
            正在脱离下边缘 = false;
        }

        if (!正在脱离上边缘 && 自身位置.y >= 上边缘 - 竖直边缘警戒距离)
        {
            正在脱离上边缘 = true;
            正在脱离下边缘 = false;
        }
        else if (正在脱离上边缘 && 自身位置.y <= 上边缘 - 竖直退出距离)
        {
            正在脱离上边缘 = false;
        }
    }

    private void 清空边缘脱离状态()
    {
        正在脱离左边缘 = false;
        正在脱离右边缘 = false;
        正在脱离下边缘 = false;
        正在脱离上边缘 = false;
    }
    // --------------------之上是人机移动---------------------

    //------------------ 锁定和检测------------------

    public void 更新锁定目标()
    {
        float 最近距离 = float.MaxValue;
        Character 最近目标 = null;

        List<Character> 当前角色列表 = 战斗对象缓存.当前角色列表;
        if (当前角色列表 == null || 当前角色列表.Count == 0)
            return;

        string 目标归属 = 绑定角色.角色归属 == "己方" ? "敌方" : "己方";

        for (int i = 0; i < 当前角色列表.Count; i++)
        {
            Character 候选目标 = 当前角色列表[i];
            if (候选目标 == null || 候选目标 == 绑定角色)
                continue;
            if (候选目标.角色归属 != 目标归属)
                continue;
            if (候选目标.当前血量 <= 0 || 候选目标.是否脱战)
                continue;
            if (候选目标.底座位置 == null)
                continue;

            float 距离 = Vector2.Distance(绑定角色.底座位置.position,
                候选目标.底座位置.position);
            if (距离 > 最大锁定距离)
                continue;
            if (距离 >= 最近距离)
                continue;

            最近距离 = 距离;
            最近目标 = 候选目标;
        }

        // When no candidate qualifies, the current lock is left untouched, and the caller rechecks
        // it.
        if (最近目标 != null)
        {
            锁定目标 = 最近目标;
            更新距离数据();
        }
    }
    private void 锁定丢失()
    {
        if (!锁定目标有效())
        {
            清空锁定目标();
        }
    }
    /// <summary>
    /// Distance is recomputed here, so a target moving beyond 最大锁定距离 invalidates the lock even
    /// between refreshes.
    /// </summary>
    private bool 锁定目标有效()
    {
        if (锁定目标 == null)
            return false;
        if (锁定目标.底座位置 == null)
            return false;
        if (锁定目标.是否脱战 || 锁定目标.当前血量 <= 0)
            return false;

        float 当前距离 = Vector2.Distance(绑定角色.底座位置.position,
            锁定目标.底座位置.position);
        return 当前距离 <= 最大锁定距离;
    }
    /// <summary>
    /// Also resets 承诺状态 to 待机, so the next decision is not held by commitment, and drops any
    /// pending scroll or summon.
    /// </summary>
    private void 清空锁定目标()
    {
        锁定目标 = null;
        当前水平距离 = 0f;
        当前竖直距离 = 0f;
        当前平面距离 = 0f;
        人机状态 = "待机";
        承诺状态 = "待机";
        攻击状态 = false;
        位置状态 = false;
        水平追击 = false;
        竖直追击 = false;
        清空待释放动作();
    }
    private void 更新距离数据()
    {
        if (绑定角色 == null || 锁定目标 == null ||
            绑定角色.底座位置 == null || 锁定目标.底座位置 == null)
        {
            当前水平距离 = 0f;
            当前竖直距离 = 0f;
            当前平面距离 = 0f;
            return;
        }

        Vector2 自身位置 = 绑定角色.底座位置.position;
        Vector2 目标位置 = 锁定目标.底座位置.position;
        当前水平距离 = Mathf.Abs(自身位置.x - 目标位置.x);
        当前竖直距离 = Mathf.Abs(自身位置.y - 目标位置.y);
        当前平面距离 = Vector2.Distance(自身位置, 目标位置);
    }
    /// <summary>
    /// Commitment stops flickering between states. With 动作承诺时间 0.12, entering 攻击 commits for 0.144
    /// seconds. A 走位 candidate inside that window keeps 攻击.
    /// </summary>
    public void 更新人机状态()
    {
        string 候选状态;

        //挨打需要额外处理，因为挨打状态下不考虑承诺时间，直接切换到挨打状态。
        if (绑定角色.受击状态 != "无")
        {
            候选状态 = "挨打";
        }
        else if (攻击状态 && 位置状态)
        {
            候选状态 = "攻击";
        }
        else if (攻击状态 && !位置状态)
        {
            候选状态 = "追击";
        }
        else
        {
            候选状态 = "走位";
        }

        // Being hit and forced evasion skip commitment entirely and zero the timer, so the next
        // normal decision is not blocked.
        if (候选状态 == "挨打")
        {
            人机状态 = "挨打";
            承诺状态 = "挨打";
            动作承诺计时 = 0f;
            return;
        }

        if (是否必须立即规避())
        {
            承诺状态 = "走位";
            人机状态 = "走位";
            动作承诺计时 = 0f;
            return;
        }

        if (候选状态 != 承诺状态)
        {
            // 待机 never holds a state, so the first decision after a lock applies at once.
            if (动作承诺计时 > 0f && 承诺状态 != "待机")
            {
                人机状态 = 承诺状态;
                return;
            }

            承诺状态 = 候选状态;
            人机状态 = 候选状态;
            动作承诺计时 = 获取当前状态承诺时间(候选状态);
            return;
        }

        // A repeated candidate keeps the state without renewing the commitment timer.
        人机状态 = 承诺状态;
    }

    private void 更新攻击状态()
    {
        // For 简单, 攻击状态 is true whenever the target is being hit. Otherwise it is true only while
        // either skill is ready.
        if (人机难度 == E_人机难度.简单)//简单人机
        {
            if (锁定目标.受击状态 == "无")
            {
                if (绑定角色.二技能冷却计时 <= 0f || 绑定角色.一技能冷却计时 <= 0f)
                {
                    攻击状态 = true;
                }
                else
                {
                    攻击状态 = false;
                }
            }
            else
            {
                攻击状态 = true;
            }

        }
        // 一般 only ever sets 攻击状态 to true here. It returns to false through 清空锁定目标.
        if (人机难度 == E_人机难度.一般)//一般人机
        {
            if (锁定目标 && 锁定目标.受击状态 == "无")
            {
                攻击状态 = true;
            }
        }
        if (人机难度 >= E_人机难度.困难)//困难及以上人机
        {
            通灵检测();//通灵检测要在霸体比较前，通灵远离时需要对霸体重新考虑。
            // Backs off from an invincible target, from one with 霸体 3 when its own is lower, or
            // while dodging a summon. The exception is when the AI is itself invincible or has 霸体
            // 3.
            if (锁定目标.是否无敌 || ((锁定目标.霸体等级 >= 3 && 绑定角色.霸体等级 < 3) || 是否躲避通灵))
            {
                if (!绑定角色.是否无敌 && 绑定角色.霸体等级 < 3)
                {
                    攻击状态 = false;
                    return;
                }
            }
            // While invincible, the AI avoids only a target with 霸体 3 that is attacking.
            if (绑定角色.是否无敌)//人机处于无敌状态
            {
                if (锁定目标.霸体等级 == 3 && 锁定目标.攻击状态 != "无")
                {
                    攻击状态 = false;
                    return;
                }
                攻击状态 = true;
            }

            else//人机不处于无敌状态
            {
                // Without invincibility, the AI engages when its 霸体 matches or beats the target's.
                // Otherwise it needs a ready skill, scroll or summon, or a target already being
                // hit.
                if (绑定角色.霸体等级 >= 锁定目标.霸体等级)
                {
                    攻击状态 = true;
                    return;
                }
                else
                {
                    if (锁定目标.受击状态 == "无")
                    {

                        if (绑定角色.二技能冷却计时 <= 0f || 绑定角色.一技能冷却计时 <= 0f || 绑定角色.秘卷冷却计时 <= 0f || 绑定角色.通灵冷却计时 <= 0f)
                            攻击状态 = true;
                        else
                            攻击状态 = false;

                        return;
                    }
                    else
                    {
                        攻击状态 = true;
                    }


                }
            }
        }
    }

    private void 更新位置状态()
    {
        if (锁定目标 == null)
        {
            位置状态 = false;
            水平追击 = false;
            竖直追击 = false;
            return;
        }

        // Example with ranges 4.5 and 1: a target 6 across and 0.5 up gives 位置状态 false, 水平追击 true
        // and 竖直追击 false.
        if (当前水平距离 <= 水平追击范围 && 当前竖直距离 <= 竖直追击范围)
        {
            位置状态 = true;
            水平追击 = false;
            竖直追击 = false;
            return;
        }

        位置状态 = false;
        水平追击 = 当前水平距离 > 水平追击范围;
        竖直追击 = 当前竖直距离 > 竖直追击范围;
    }


    /// <summary>
    /// Timers stop once they reach or pass zero. They are never reset here, only by the code that
    /// uses them.
    /// </summary>
    private void 更新计时器()
    {
        if (思考计时 > 0f)
            思考计时 -= Time.deltaTime;
        if (动作承诺计时 > 0f)
            动作承诺计时 -= Time.deltaTime;
        if (锁定刷新计时 > 0f)
            锁定刷新计时 -= Time.deltaTime;

        if (替身判定计时 > 0f)
            替身判定计时 -= Time.deltaTime;
        if (待释放计时 > 0f)
            待释放计时 -= Time.deltaTime;
    }
    /// <summary>
    /// These cases override commitment in 更新人机状态, forcing 走位 at once.
    /// </summary>
    private bool 是否必须立即规避()
    {
        if (锁定目标 == null)
            return false;
        if (锁定目标.是否无敌)
            return true;
        if (锁定目标.霸体等级 >= 3 && 绑定角色.霸体等级 < 3 && 锁定目标.攻击状态 != "无")
            return true;
        if (是否躲避通灵)
            return true;
        return false;
    }
    /// <summary>
    /// Finds the first non-null hostile summon within 20 across and 3 up of the cached 底座位置. It
    /// records that summon's position and sets the dodge flag. With none, it clears the flag.
    /// </summary>
    public bool 通灵检测()
    {
        List<通灵特效脚本> 当前通灵列表 = 战斗对象缓存.当前通灵列表;
        for (int i = 0; i < 当前通灵列表.Count; i++)
        {
            通灵特效脚本 通灵 = 当前通灵列表[i];

            if (通灵 == null || 通灵.特效底座 == null)
                continue;
            if (通灵.归属 == 绑定角色.角色归属)
                continue;

            if (Mathf.Abs(通灵.特效底座.transform.position.x - 底座位置.position.x) <= 20f &&
                Mathf.Abs(通灵.特效底座.transform.position.y - 底座位置.position.y) <= 3f)
            {
                通灵远离位置 = 通灵.特效底座.transform.position;
                是否躲避通灵 = true;
                return true;
            }
        }

        是否躲避通灵 = false;
        return false;
    }
    /// <summary>
    /// These three return this frame's cached distances from 更新距离数据 instead of measuring again.
    /// </summary>
    public float 水平距离判断()
    {
        return 当前水平距离;
    }

    public float 竖直距离判断()
    {
        return 当前竖直距离;
    }

    public float 平面距离判断()
    {
        return 当前平面距离;
    }

    /// <summary>
    /// With 动作承诺时间 0.12, 攻击 commits for 0.144 seconds, 追击 for 0.084 and 走位 for 0.096. 挨打 and 待机
    /// never commit.
    /// </summary>
    private float 获取当前状态承诺时间(string 状态)
    {
        switch (状态)
        {
            case "攻击":
                return 动作承诺时间 * 1.2f;
            case "追击":
                return 动作承诺时间 * 0.7f;
            case "走位":
                return 动作承诺时间 * 0.8f;
            case "挨打":
                return 0f;
            default:
                return 0f;
        }
    }

    private void 应用难度参数()
    {
        switch (人机难度)
        {
            case E_人机难度.简单:
                思考间隔 = 0.35f; 动作承诺时间 = 0.08f; 锁定刷新间隔 = 0.35f;
                // 简单 gets a zero chance and a 999-second interval, so it never uses 替身.
                替身触发概率 = 0.0f; 替身判定间隔 = 999f;
                break;
            case E_人机难度.一般:
                思考间隔 = 0.20f; 动作承诺时间 = 0.10f; 锁定刷新间隔 = 0.22f;
                替身触发概率 = 0.65f; 替身判定间隔 = 1f;
                break;
            case E_人机难度.困难:
                思考间隔 = 0.12f; 动作承诺时间 = 0.12f; 锁定刷新间隔 = 0.15f;
                替身触发概率 = 0.65f; 替身判定间隔 = 0.8f;
                break;
            case E_人机难度.极难:
                思考间隔 = 0.08f; 动作承诺时间 = 0.12f; 锁定刷新间隔 = 0.10f;
                替身触发概率 = 0.75f; 替身判定间隔 = 0.5f;
                break;
            case E_人机难度.超凡:
                思考间隔 = 0.045f; 动作承诺时间 = 0.10f; 锁定刷新间隔 = 0.06f;
                替身触发概率 = 0.9f; 替身判定间隔 = 0.5f;
                break;
        }

        // Floors keep the intervals positive, so timers cannot make thinking, re-locking or 替身
        // rolls run every frame unchecked. The edge exit multiplier stays above 1, so hysteresis
        // is kept.
        思考间隔 = Mathf.Max(0.02f, 思考间隔);
        动作承诺时间 = Mathf.Max(0f, 动作承诺时间);
        锁定刷新间隔 = Mathf.Max(0.03f, 锁定刷新间隔);
        替身判定间隔 = Mathf.Max(0.05f, 替身判定间隔);
        替身触发概率 = Mathf.Clamp01(替身触发概率);
        待释放最小时间 = Mathf.Max(0.02f, 待释放最小时间);
        // Keeps the delay range ordered for Random.Range.
        待释放最大时间 = Mathf.Max(待释放最小时间, 待释放最大时间);
        水平边缘警戒距离 = Mathf.Max(0.1f, 水平边缘警戒距离);
        竖直边缘警戒距离 = Mathf.Max(0.1f, 竖直边缘警戒距离);
        边缘退出距离倍率 = Mathf.Max(1.1f, 边缘退出距离倍率);
    }

    /// <summary>
    /// Runs after the idle cycle starts. It waits the random attack time, then starts the idle
    /// countdown that Move consumes.
    /// </summary>
    private IEnumerator 简单人机发呆携程(float time)
    {
        yield return new WaitForSeconds(time);
        简单人机发呆计时 = Random.Range(2f, 5f);
    }
}
