/*
 * Sets up a fight for each play mode by spawning the characters, handing AI-controlled characters
 * to 启动人机 after 0.8 seconds, and then setting the countdown and 是否战斗状态. 角色死亡 is the single entry
 * point for deaths. It tallies wave kills, schedules revivals, and fixes 战斗结果 before showing the
 * ultimate-art image or calling 战斗结束. 战斗结束 runs once per fight, fills in a missing result from
 * 剩余血量, stops every AI, settles rank points, and after two real seconds either starts the next
 * squad round or shows the end panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

//公用事件系统（函数库）// 战斗初始化与结束

public partial class 战斗通用事件 : MonoBehaviour
{
    //忍术对战
    void 战斗初始化in对战()
    {
        //排位人机难度按存档里的段位积分
        SaveManager.CheckInstance();
        // The point total is read before any character spawns, so the spawn code sees the saved
        // value.
        全局管理脚本.Instance.当前积分 = SaveManager.Instance.GetRankData().rankPoint;
        if (全局管理脚本.Instance.玩法模式细分 == "玩家强者" || 全局管理脚本.Instance.玩法模式细分 == "人机强者")
        {
            角色生成in强者对战("己方");
            角色生成in强者对战("敌方");
        }
        else
        {
            角色生成in对战("己方");
            角色生成in对战("敌方");
        }
        //小队显示未登场角色头像
        if (全局管理脚本.Instance.玩法模式细分 == "玩家小队" || 全局管理脚本.Instance.玩法模式细分 == "人机小队")
        {
            显示UI脚本.Instance.小队头像显示();
        }
        //人机对战，敌方交给人机
        if (全局管理脚本.Instance.玩法模式细分 == "人机单人" || 全局管理脚本.Instance.玩法模式细分 == "人机小队" || 全局管理脚本.Instance.玩法模式细分 == "人机强者")
        {
            // This reads the enemy instance, so it must come after 角色生成in对战("敌方") has set it.
            StartCoroutine(启动人机(全局管理脚本.Instance.敌方角色实例.gameObject, 0.8f));
        }
        战斗倒计时 = 99f;
        // While this flag is false, 角色死亡 and 战斗结束 return at once. It is set last, after every
        // spawn.
        是否战斗状态 = true;
    }

    //无尽试炼
    void 战斗初始化in无尽试炼()
    {
        if (全局管理脚本.Instance.玩法模式细分 == "无尽小队")
        {
            角色生成小队();
        }
        else
        {
            角色生成("己方");
        }
        //上一层带来的血量、奥义点和能量
        Character 己方 = 全局管理脚本.Instance.己方角色实例;
        // The cast truncates. For example, 总血量 1000 with a ratio of 0.3337 gives 333.
        己方.当前血量 = (int)(己方.总血量 * 存档读档脚本.存档实例玩法.无尽当前血量比例);
        己方.当前奥义点数 = 存档读档脚本.存档实例玩法.无尽当前奥义点;
        己方.当前能量 = 存档读档脚本.存档实例玩法.无尽当前能量;
        //百层以上的干扰白绝
        白绝预制体 = 预制体池.Instance.忍者池.角色信息[MyTools.白绝序号].图标绑定对象;
        红绝预制体 = 预制体池.Instance.忍者池.角色信息[MyTools.红绝序号].图标绑定对象;
        角色生成("敌方");
        StartCoroutine(启动人机(全局管理脚本.Instance.敌方角色实例.gameObject, 0.8f));
        战斗倒计时 = 99f;
        是否战斗状态 = true;
    }

    //强者挑战
    void 战斗初始化in强者挑战()
    {
        if (全局管理脚本.Instance.玩法模式细分 == "强者小队")
        {
            角色生成小队();
        }
        else
        {
            角色生成("己方");
        }
        角色生成in强者(全局管理脚本.Instance.强者挑战难度);
        StartCoroutine(启动人机(全局管理脚本.Instance.敌方角色实例.gameObject, 0.8f));
        战斗倒计时 = 300f;
        是否战斗状态 = true;
    }

    //忍术擂台（双方都是人机）
    void 战斗初始化in忍术擂台()
    {
        角色生成in忍术擂台();
        // This runs after 角色生成in忍术擂台, so the search finds the AI scripts of both sides.
        foreach (人机控制脚本 人机 in FindObjectsOfType<人机控制脚本>())
        {
            StartCoroutine(启动人机(人机.gameObject, 0.8f));
        }
        战斗倒计时 = 99f;
        是否战斗状态 = true;
    }

    //角色阵亡，由角色调用一次
    public void 角色死亡(Character 死者, Character 击杀方, bool 是否奥义击杀)
    {
        if (!是否战斗状态)
        {
            // Deaths after the fight has ended, including during the two-second delay before the
            // panel, cannot change the result.
            return;
        }
        string 模式 = 全局管理脚本.Instance.玩法模式;
        //场上对战角色阵亡才结束战斗（擂台要一方全灭）
        bool 是否登场角色 = 死者 == 全局管理脚本.Instance.己方角色实例 || 死者 == 全局管理脚本.Instance.敌方角色实例;
        bool 是否结束 = 是否登场角色;
        if (模式 == "忍术擂台")
        {
            // The sum only counts living characters, so it reaches 0 only when that whole side is
            // down.
            是否结束 = 剩余血量(死者.角色归属) <= 0;
        }
        else if (!是否登场角色)
        {
            //刷出来的小怪（简单人机）算白绝，首领算强化白绝
            if (死者.角色归属 == "敌方")
            {
                // This assumes every spawned enemy carries a 人机控制脚本.
                if (死者.GetComponent<人机控制脚本>().人机难度 == E_人机难度.简单)
                {
                    击败白绝数量 += 1;
                }
                else
                {
                    击败强化白绝数量 += 1;
                }
                //首领波不设刷怪倒计时，清场后3秒刷下一波
                if (模式 == "忍界大战" && 忍界大战刷怪倒计时 <= 0 && 剩余血量("敌方") <= 0)
                {
                    // This only fires when no countdown is running and no enemy is left alive, so
                    // a countdown that is already set is not reset.
                    忍界大战刷怪倒计时 = 3;
                }
            }
            return;
        }
        else if (死者.角色归属 == "己方")
        {
            己方死亡次数 += 1;
            //忍界大战己方倒下4秒后复活（双人挑战的2p不复活），第三次倒下才算失败
            if (模式 == "忍界大战" && 己方死亡次数 < 3)
            {
                if (死者 == 全局管理脚本.Instance.己方角色实例)
                {
                    StartCoroutine(角色复活("己方"));
                }
                return;
            }
        }
        if (!是否结束 || 是否正在奥义图)
        {
            // While the image is up, further deaths are ignored and the result already set stays.
            return;
        }

        // The result is set before 显示奥义图, so 战斗结束 finds it there and does not recompute it from
        // health.
        战斗结果 = 死者.角色归属 == "己方" ? "失败" : "胜利";
        //奥义击杀先放奥义图（关闭奥义图时放固定图），放完再结束
        if (是否奥义击杀 && 击杀方 != null)
        {
            显示奥义图(击杀方, 死者);
        }
        else
        {
            战斗结束();
        }
    }

    public void 战斗结束()
    {
        if (!是否战斗状态)
        {
            return;
        }
        是否战斗状态 = false;
        暂停UI.SetActive(false);

        //没有击杀：忍界大战守住全部波次算胜利，其余倒计时结束按血量比例
        if (战斗结果 != "胜利" && 战斗结果 != "失败")
        {
            if (全局管理脚本.Instance.玩法模式 == "忍界大战")
            {
                战斗结果 = "胜利";
            }
            else
            {
                float 己方比例 = 剩余血量("己方");
                float 敌方比例 = 剩余血量("敌方");
                if (己方比例 > 敌方比例)
                {
                    战斗结果 = "胜利";
                }
                else if (己方比例 < 敌方比例)
                {
                    战斗结果 = "失败";
                }
                else
                {
                    战斗结果 = "平局";
                }
            }
        }

        //人机停手，胜方摆胜利动作
        foreach (人机控制脚本 人机 in FindObjectsOfType<人机控制脚本>())
        {
            人机.是否启用人机 = false;
        }
        // A draw picks no winner. The health check skips a winner who has already dropped to zero.
        Character 胜方 = 战斗结果 == "胜利" ? 全局管理脚本.Instance.己方角色实例 : 战斗结果 == "失败" ? 全局管理脚本.Instance.敌方角色实例 : null;
        if (胜方 != null && 胜方.当前血量 > 0)
        {
            胜方.攻击转阶段("胜利", "胜利", 0);
        }

        //小队对战：败方还有队员就进入下一局
        bool 是否下一局 = false;
        bool 是否排位 = 全局管理脚本.Instance.玩法模式 == "忍术对战" && 全局管理脚本.Instance.是否计算积分 && 全局管理脚本.Instance.玩法模式细分 == "人机小队";
        if (全局管理脚本.Instance.玩法模式 == "忍术对战" && (全局管理脚本.Instance.玩法模式细分 == "玩家小队" || 全局管理脚本.Instance.玩法模式细分 == "人机小队") && 战斗结果 != "平局")
        {
            // Slot 1 is the enemy and slot 0 is our side. A lineup has three members, at slots 0
            // to 2. If the enemy lost at slot 1, the next round brings in slot 2. If it lost at
            // slot 2, the match ends.
            是否下一局 = 全局管理脚本.Instance.双方当前登场位[战斗结果 == "胜利" ? 1 : 0] < 2;
        }
        //排位整场打完才结算段位
        if (是否排位 && !是否下一局 && 战斗结果 != "平局")
        {
            BattleResultRecorder.BattleSettle(全局管理脚本.Instance.己方阵容[0].ToString(), 全局管理脚本.Instance.己方阵容[1].ToString(), 全局管理脚本.Instance.己方阵容[2].ToString(), 战斗结果 == "胜利");
            全局管理脚本.Instance.当前积分 = SaveManager.Instance.GetRankData().rankPoint;
        }

        StartCoroutine(延迟结束面板(2f, 是否下一局));
    }

    IEnumerator 延迟结束面板(float 时间, bool 是否下一局)
    {
        //用真实时间，时停和暂停不影响
        yield return new WaitForSecondsRealtime(时间);
        if (是否下一局)
        {
            小队下一局();
        }
        else
        {
            结束面板();
        }
    }

    //败方下一位登场，胜方带着血量比例和奥义点，重新加载战斗
    void 小队下一局()
    {
        int 败方 = 战斗结果 == "胜利" ? 1 : 0;
        Character 胜者 = 败方 == 1 ? 全局管理脚本.Instance.己方角色实例 : 全局管理脚本.Instance.敌方角色实例;
        对战继承信息类 胜方信息 = new 对战继承信息类();
        // The cast avoids integer division, so 600 out of 1000 gives 0.6 and not 0.
        胜方信息.当前血量比例 = (float)胜者.当前血量 / 胜者.总血量;
        胜方信息.当前奥义点数 = 胜者.当前奥义点数;
        // Only the winning side carries state. The losing side gets a fresh object.
        全局管理脚本.Instance.己方对战继承信息 = 败方 == 1 ? 胜方信息 : new 对战继承信息类();
        全局管理脚本.Instance.敌方对战继承信息 = 败方 == 0 ? 胜方信息 : new 对战继承信息类();

        // The slot is advanced before the two lookups below, so the loser's next lineup entry is
        // resolved while the winner's entry stays the same.
        全局管理脚本.Instance.双方当前登场位[败方] += 1;
        全局管理脚本.Instance.己方登场角色 = 预制体池.Instance.忍者池.角色信息[全局管理脚本.Instance.己方阵容[全局管理脚本.Instance.双方当前登场位[0]]].图标绑定对象;
        全局管理脚本.Instance.敌方登场角色 = 预制体池.Instance.忍者池.角色信息[全局管理脚本.Instance.敌方阵容[全局管理脚本.Instance.双方当前登场位[1]]].图标绑定对象;
        SceneManager.LoadScene("战斗加载场景");
    }

    //一方剩余血量比例：擂台和忍界大战按场上同方全部角色合计，其余按登场角色
    float 剩余血量(string 归属)
    {
        if (全局管理脚本.Instance.玩法模式 == "忍术擂台" || 全局管理脚本.Instance.玩法模式 == "忍界大战")
        {
            float 合计 = 0;
            foreach (Character 角色 in 战斗对象缓存.当前角色列表)
            {
                if (角色.角色归属 == 归属 && 角色.当前血量 > 0)
                {
                    // Ratios are summed, not averaged, so two fighters at 50% and 80% give 1.3.
                    合计 += (float)角色.当前血量 / 角色.总血量;
                }
            }
            return 合计;
        }
        Character 登场角色 = 归属 == "己方" ? 全局管理脚本.Instance.己方角色实例 : 全局管理脚本.Instance.敌方角色实例;
        if (登场角色 == null)
        {
            return 0;
        }
        // A negative health value counts as 0. The float cast keeps the division fractional.
        return Mathf.Max(登场角色.当前血量, 0) / (float)登场角色.总血量;
    }
}
