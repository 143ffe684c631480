/*
 * Runs the endless-trial rules each physics step and sets up the start of a ninja war battle.
 * 无尽试炼事件 reads blessing levels from two save arrays, 无尽试炼中祝福 and 无尽试炼大祝福, and the current floor
 * 无尽试炼当前层. From these it heals, grants points, buffs or punishes the player and enemy, and past
 * set floors it escalates the enemy. It keeps its timers, one-shot flags and last-seen values in
 * fields of this partial class, and it adds Time.fixedDeltaTime, so it assumes one call per fixed
 * step. 战斗初始化in忍界大战 plays the intro over timed awaits, resets counters and loads the prefabs that
 * the spawn branch later uses.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using UnityEngine.SocialPlatforms.Impl;
using UnityEngine.RenderGraphModule;
using Unity.VisualScripting;
using System;

public partial class 战斗通用事件 : MonoBehaviour
{
    /// <summary>
    /// Each block is independent and is enabled when its array slot is above zero; that slot value
    /// is the blessing level and scales the effect. Timers reset to 0 instead of subtracting the
    /// period, so any overshoot past the threshold is dropped.
    /// </summary>
    void 无尽试炼事件()
    {
        // Every 5 seconds this heals level percent of max HP, truncated by the int cast; level 3
        // with 2000 max HP heals 60.
        if (存档读档脚本.存档实例玩法.无尽试炼中祝福[2] > 0)//自己自动回血
        {
            无尽己方回血计时 += Time.fixedDeltaTime;
            if (无尽己方回血计时 >= 5)
            {
                无尽己方回血计时 = 0;
                全局管理脚本.Instance.己方角色实例.血量回复((int)(存档读档脚本.存档实例玩法.无尽试炼中祝福[2] * 0.01f * 全局管理脚本.Instance.己方角色实例.总血量));
            }
        }
        if (存档读档脚本.存档实例玩法.无尽试炼中祝福[3] > 0)//自己自动回豆
        {
            无尽己方回豆计时 += Time.fixedDeltaTime;
            if (无尽己方回豆计时 >= 8)
            {
                无尽己方回豆计时 = 0;
                // The integer Random.Range excludes its upper bound, so this rolls 0..100 (101
                // values); level 3 succeeds on rolls 0..30, a 31/101 chance, and level 10 or more
                // always succeeds.
                if (Random.Range(0, 101) <= 存档读档脚本.存档实例玩法.无尽试炼中祝福[3] * 10)
                {
                    全局管理脚本.Instance.己方角色实例.奥义点变动(1);
                }
            }
        }
        if (存档读档脚本.存档实例玩法.无尽试炼大祝福[0] > 0)//替身落雷
        {
            // The flag makes this edge-triggered: the strike fires once when 攻击状态 becomes "替身",
            // and the else branch re-arms it only after the state changes away.
            if (无尽试炼是否替身落雷 == false && 全局管理脚本.Instance.己方角色实例.攻击状态 == "替身")
            {
                无尽试炼是否替身落雷 = true;
                全局管理脚本.Instance.己方角色实例.生成攻击特效(Resources.Load<GameObject>("雷电击"), new Vector2(全局管理脚本.Instance.己方角色实例.底座位置.position.x, 全局管理脚本.Instance.己方角色实例.底座位置.position.y), new Vector2(1, 1), (int)全局管理脚本.Instance.己方角色实例.攻击方向.x,
                    "雷电击（无尽）", 全局管理脚本.Instance.己方角色实例, 全局管理脚本.Instance.己方角色实例.角色归属, "暂无", 0);
                if (存档读档脚本.存档实例玩法.无尽试炼大祝福[0] > 0)
                {
                    // This adds level minus one extra strikes around the base, so level 3 gives
                    // one strike at the base and two scattered ones. The integer ranges give
                    // whole-number offsets of -4..3 in x and -2..1 in y.
                    for (int i = 0; i < 存档读档脚本.存档实例玩法.无尽试炼大祝福[0] - 1; i++)
                    {
                        全局管理脚本.Instance.己方角色实例.生成攻击特效(Resources.Load<GameObject>("雷电击"), new Vector2(全局管理脚本.Instance.己方角色实例.底座位置.position.x + Random.Range(-4, 4), 全局管理脚本.Instance.己方角色实例.底座位置.position.y + Random.Range(-2, 2)), new Vector2(1, 1), (int)全局管理脚本.Instance.己方角色实例.攻击方向.x,
                            "雷电击", 全局管理脚本.Instance.己方角色实例, 全局管理脚本.Instance.己方角色实例.角色归属, "暂无", 0);
                    }
                }
                显示UI脚本.Instance.字幕显示("以雷霆击碎黑暗",2f);
            }
            else if (无尽试炼是否替身落雷 == true && 全局管理脚本.Instance.己方角色实例.攻击状态 != "替身")
            {
                无尽试炼是否替身落雷 = false;
            }
        }
        if (存档读档脚本.存档实例玩法.无尽试炼大祝福[5] > 0)//继续前进
        {
            无尽己方霸体计时 += Time.fixedDeltaTime;
            if (无尽己方霸体计时 >= 10)
            {
                无尽己方霸体计时 = 0;
                // Integer roll 0..99, so values 0..70 pass: a 71% chance every 10 seconds. The
                // super-armor duration is 1.5 + 1.5 × level, so level 2 gives 4.5.
                if (Random.Range(0, 100) <= 70)
                {
                    全局管理脚本.Instance.己方角色实例.霸体(1.5f + 1.5f * 存档读档脚本.存档实例玩法.无尽试炼大祝福[5]);
                    显示UI脚本.Instance.字幕显示("你感觉没有什么可以阻止你了！",2f);
                }
            }
        }
        if (存档读档脚本.存档实例玩法.无尽试炼大祝福[1] > 0)//青春
        {
            // This is edge-triggered on any 攻击状态 containing "奥义", so each ultimate heals once: 10%
            // of max HP per level, plus a 0..100 roll of at most 10 × level for one extra point.
            if (无尽试炼是否青春 == false && 全局管理脚本.Instance.己方角色实例.攻击状态.Contains("奥义"))
            {
                无尽试炼是否青春 = true;
                全局管理脚本.Instance.己方角色实例.血量回复((int)(0.1f * 存档读档脚本.存档实例玩法.无尽试炼大祝福[1] * 全局管理脚本.Instance.己方角色实例.总血量));
                
                if (Random.Range(0, 101) <= 存档读档脚本.存档实例玩法.无尽试炼大祝福[1] * 10)
                {
                    全局管理脚本.Instance.己方角色实例.奥义点变动(1);
                    显示UI脚本.Instance.字幕显示("啊啊啊~这就是青春！！",2.5f);
                }
                else
                {
                    显示UI脚本.Instance.字幕显示("青春！！！",2f);
                }
            }
            else if (无尽试炼是否青春 == true && 全局管理脚本.Instance.己方角色实例.攻击状态.Contains("奥义") == false)
            {
                无尽试炼是否青春 = false;
            }
        }
        if (存档读档脚本.存档实例玩法.无尽试炼大祝福[2] > 0)//毅力闪光
        {
            // Nothing in this method clears 无尽试炼是否毅力闪光, so below 30% HP it triggers once. It sets
            // one invulnerability layer for 2.5 + 0.5 × level seconds (3.5 at level 2) and heals
            // 15% per level.
            if (无尽试炼是否毅力闪光 == false)
            {
                if (全局管理脚本.Instance.己方角色实例.当前血量 < 0.3f * 全局管理脚本.Instance.己方角色实例.总血量)
                {
                    无尽试炼是否毅力闪光 = true;
                    显示UI脚本.Instance.字幕显示("是毅力在闪光！",2f);
                    全局管理脚本.Instance.己方角色实例.无敌层数 = 1;
                    全局管理脚本.Instance.己方角色实例.是否无敌 = true;
                    全局管理脚本.Instance.己方角色实例.替身无敌计时 = 2.5f + 0.5f * 存档读档脚本.存档实例玩法.无尽试炼大祝福[2];
                    全局管理脚本.Instance.己方角色实例.角色透明(0.5f);
                    全局管理脚本.Instance.己方角色实例.血量回复((int)(0.15f * 存档读档脚本.存档实例玩法.无尽试炼大祝福[2] * 全局管理脚本.Instance.己方角色实例.总血量));
                }
            }
        }
        if (存档读档脚本.存档实例玩法.无尽试炼大祝福[4] > 0)//死门开启
        {
            // This is a one-shot like the block above, at 20% HP. The bonus is added to 伤害加成
            // rather than assigned, so level 2 adds 1.0 to whatever bonus already exists.
            if (无尽试炼是否死门 == false)
            {
                if (全局管理脚本.Instance.己方角色实例.当前血量 < 0.2f * 全局管理脚本.Instance.己方角色实例.总血量)
                {
                    无尽试炼是否死门 = true;
                    显示UI脚本.Instance.字幕显示("死门，开！！",2f);
                    全局管理脚本.Instance.己方角色实例.伤害加成 += 0.5f * 存档读档脚本.存档实例玩法.无尽试炼大祝福[4];
                    音频管理脚本.Instance.播放音频(Resources.Load<AudioClip>("怒"), 1f);
                    全局管理脚本.Instance.己方角色实例.生成纯特效(Resources.Load<GameObject>("buff特效"), new Vector2(全局管理脚本.Instance.己方角色实例.角色位置.position.x, 全局管理脚本.Instance.己方角色实例.角色位置.position.y), new Vector2(1, 1), (int)全局管理脚本.Instance.己方角色实例.攻击方向.x,
                                    "攻击提升", "跟随角色", 全局管理脚本.Instance.己方角色实例, 200);
                }
            }
        }
        if (存档读档脚本.存档实例玩法.无尽试炼大祝福[6] > 0)//钢铁防御
        {
            // The reflect is skipped in the 无尽小队 sub-mode.
            if (全局管理脚本.Instance.玩法模式细分 != "无尽小队")
            {
                无尽反甲计时 += Time.fixedDeltaTime;
                // Once per second this compares current HP with the value recorded a second
                // earlier and deals 0.7 × level of the loss to the enemy. With a record of 1000,
                // current HP of 880 and level 2, it deals 168. The record is refreshed in both
                // branches, so healing raises the baseline and only net loss per second is
                // reflected.
                if (无尽反甲计时 >= 1)
                {
                    无尽反甲计时 = 0;
                    if (全局管理脚本.Instance.己方角色实例.当前血量 < 无尽反甲血量记录)
                    {
                        全局管理脚本.Instance.敌方角色实例.直接伤害结算((int)(0.7f * 存档读档脚本.存档实例玩法.无尽试炼大祝福[6] *
                            (无尽反甲血量记录 - 全局管理脚本.Instance.己方角色实例.当前血量)));
                        无尽反甲血量记录 = 全局管理脚本.Instance.己方角色实例.当前血量;
                    }
                    else
                    {
                        无尽反甲血量记录 = 全局管理脚本.Instance.己方角色实例.当前血量;
                    }
                }
            }
        }
        if (存档读档脚本.存档实例玩法.无尽试炼大祝福[8] > 0)//就到这里吧
        {
            if (全局管理脚本.Instance.己方角色实例.攻击状态.Contains("技能"))
            {
                // 无尽技能状态记录 holds the last skill state seen, so each distinct skill state rolls
                // once. Resetting it to "暂无" outside skills lets the same skill roll again on its
                // next use. The roll is 0..99 against 10 × level, so level 1 passes 11 in 100.
                if (全局管理脚本.Instance.己方角色实例.攻击状态 != 无尽技能状态记录)
                {
                    if (Random.Range(0, 100) <= 10 * 存档读档脚本.存档实例玩法.无尽试炼大祝福[8])
                    {
                        全局管理脚本.Instance.己方角色实例.血量回复((int)(0.05f * 全局管理脚本.Instance.己方角色实例.总血量));
                        显示UI脚本.Instance.字幕显示("太~不痛苦了~",1f);
                    }
                }
                无尽技能状态记录 = 全局管理脚本.Instance.己方角色实例.攻击状态;
            }
            else 无尽技能状态记录 = "暂无";
            
        }

        // From floor 20 onward, the first time the enemy drops below 20% HP it gains 4 points; the
        // flag keeps it to once.
        if (存档读档脚本.存档实例玩法.无尽试炼当前层 >= 20)
        {
            if (无尽敌方是否回豆 == false)
            {
                if (全局管理脚本.Instance.敌方角色实例.当前血量 < 0.2f * 全局管理脚本.Instance.敌方角色实例.总血量)
                {
                    无尽敌方是否回豆 = true;
                    显示UI脚本.Instance.字幕显示("敌人还在蒸！！",2f);
                    全局管理脚本.Instance.敌方角色实例.奥义点变动(4);
                    音频管理脚本.Instance.播放音频(Resources.Load<AudioClip>("查克拉"), 1f);
                    全局管理脚本.Instance.敌方角色实例.生成纯特效(Resources.Load<GameObject>("查克拉"), new Vector2(全局管理脚本.Instance.敌方角色实例.角色位置.position.x, 全局管理脚本.Instance.敌方角色实例.角色位置.position.y + 1.5f), new Vector2(1, 1), (int)全局管理脚本.Instance.敌方角色实例.攻击方向.x,
                        "查克拉", "不跟随", 全局管理脚本.Instance.敌方角色实例);
                }
            }
        }
        // The floor checks are independent, not an else-chain, so a floor of 100 or more runs
        // every escalation block at or below it.
        if (存档读档脚本.存档实例玩法.无尽试炼当前层 >= 60)//好心人
        {
            无尽敌方回血计时 += Time.fixedDeltaTime;
            if (无尽敌方回血计时 >= 10)
            {
                无尽敌方回血计时 = 0;
                全局管理脚本.Instance.敌方角色实例.血量回复((int)(0.01f * 全局管理脚本.Instance.敌方角色实例.总血量));
            }
        }
        if (存档读档脚本.存档实例玩法.无尽试炼当前层 >= 40)//陷阱
        {
            无尽敌方陷阱计时 += Time.fixedDeltaTime;
            // Every 35 seconds one trap spawns as an enemy attack.
            if (无尽敌方陷阱计时 >= 35)
            {
                无尽敌方陷阱计时 = 0;
                // One roll picks the trap, so wind, holy light and water tornado come a third of the
                // time each.
                int 陷阱 = Random.Range(0, 3);
                if (陷阱 == 0)
                {
                    显示UI脚本.Instance.字幕显示("风杀陷阱出现！",3f);
                    // The wind trap enters from one map edge at the player's height: from
                    // 地图x轴边缘[0] facing +1, or from 地图x轴边缘[1] facing -1, with a coin flip deciding
                    // which.
                    if (Random.Range(0, 2) == 1)
                    {
                        全局管理脚本.Instance.敌方角色实例.生成攻击特效(Resources.Load<GameObject>("风杀阵"), new Vector2(Instance.地图x轴边缘[0]
                            ,全局管理脚本.Instance.己方角色实例.底座位置.position.y), new Vector2(1, 1), 1,
                            "风杀阵（无尽）", 全局管理脚本.Instance.敌方角色实例, "敌方", "暂无", 0);
                    }
                    else
                    {
                        全局管理脚本.Instance.敌方角色实例.生成攻击特效(Resources.Load<GameObject>("风杀阵"),
                            new Vector2(Instance.地图x轴边缘[1], 全局管理脚本.Instance.己方角色实例.底座位置.position.y), new Vector2(1, 1),-1,
                            "风杀阵（无尽）", 全局管理脚本.Instance.敌方角色实例, "敌方", "暂无", 0);
                    }

                }
                else if (陷阱 == 1)
                {
                    显示UI脚本.Instance.字幕显示("圣光陷阱出现！",3f);
                    全局管理脚本.Instance.敌方角色实例.生成攻击特效(Resources.Load<GameObject>("圣光"), new Vector2(全局管理脚本.Instance.敌方角色实例.底座位置.position.x,
                        全局管理脚本.Instance.敌方角色实例.底座位置.position.y), new Vector2(1, 1), (int)全局管理脚本.Instance.敌方角色实例.攻击方向.x,
                        "圣光", 全局管理脚本.Instance.敌方角色实例, "敌方", "暂无", 0);
                }
                else
                {

                    显示UI脚本.Instance.字幕显示("水龙卷陷阱出现！",3f);
                    全局管理脚本.Instance.敌方角色实例.生成攻击特效(Resources.Load<GameObject>("水龙卷"), new Vector2(全局管理脚本.Instance.敌方角色实例.底座位置.position.x,
                        全局管理脚本.Instance.敌方角色实例.底座位置.position.y), new Vector2(1, 1), (int)全局管理脚本.Instance.敌方角色实例.攻击方向.x,
                        "水龙卷（无尽）", 全局管理脚本.Instance.敌方角色实例, "敌方", "暂无", 0);
                }
            }
        }
        if (存档读档脚本.存档实例玩法.无尽试炼当前层 >= 100)//强化敌人，出干扰角色
        {
            无尽敌方霸体白绝计时 += Time.fixedDeltaTime;
            // After a 30-second wait, the buff branch sets the timer to 5, so the next event comes
            // 25 seconds later, while the spawn branch waits the full 30.
            if (无尽敌方霸体白绝计时 >= 30)
            {
                int 事件序号 = Random.Range(0, 2);

                if (事件序号 == 0)//强化敌人
                {
                    无尽敌方霸体白绝计时 = 5;
                    显示UI脚本.Instance.字幕显示("敌人被强化了！",3f);
                    // The super-armor duration steps up 0.5 per 50 floors, from 1.5 at floors
                    // 100–149 to 5 at floor 450 and above.
                    if (存档读档脚本.存档实例玩法.无尽试炼当前层 >= 450)
                    {
                        全局管理脚本.Instance.敌方角色实例.霸体(5); 
                    }
                    else if (存档读档脚本.存档实例玩法.无尽试炼当前层 >= 400)
                    {
                        全局管理脚本.Instance.敌方角色实例.霸体(4.5f);
                    }
                    else if (存档读档脚本.存档实例玩法.无尽试炼当前层 >= 350)
                    {
                        全局管理脚本.Instance.敌方角色实例.霸体(4);
                    }
                    else if (存档读档脚本.存档实例玩法.无尽试炼当前层 >= 300)
                    {
                        全局管理脚本.Instance.敌方角色实例.霸体(3.5f);
                    }
                    else if (存档读档脚本.存档实例玩法.无尽试炼当前层 >= 250)
                    {
                        全局管理脚本.Instance.敌方角色实例.霸体(3);
                    }
                    else if (存档读档脚本.存档实例玩法.无尽试炼当前层 >= 200)
                    {
                        全局管理脚本.Instance.敌方角色实例.霸体(2.5f);
                    }
                    else if (存档读档脚本.存档实例玩法.无尽试炼当前层 >= 150)
                    {
                        全局管理脚本.Instance.敌方角色实例.霸体(2);
                    }
                    else
                    {
                        全局管理脚本.Instance.敌方角色实例.霸体(1.5f);
                    }

                }
                else
                {
                    无尽敌方霸体白绝计时 = 0;
                    显示UI脚本.Instance.字幕显示("干扰白绝出现！",3f);
                    // Red units get 1500 + 8 × floor HP and white units get 1000 + 5 × floor; at
                    // floor 200 that is 3100 and 2000. The count grows from one white unit up to
                    // three red ones at floor 450, and each unit is placed at a random x of 5..15
                    // and y of -4..0.
                    if (存档读档脚本.存档实例玩法.无尽试炼当前层 >= 450)
                    {
                        生成小怪in忍战(红绝预制体, new Vector3(10 + Random.Range(-5f, 5f), Random.Range(-4f, 0f), 0), 1500 + 8 * 存档读档脚本.存档实例玩法.无尽试炼当前层);
                        生成小怪in忍战(红绝预制体, new Vector3(10 + Random.Range(-5f, 5f), Random.Range(-4f, 0f), 0), 1500 + 8 * 存档读档脚本.存档实例玩法.无尽试炼当前层);
                        生成小怪in忍战(红绝预制体, new Vector3(10 + Random.Range(-5f, 5f), Random.Range(-4f, 0f), 0), 1500 + 8 * 存档读档脚本.存档实例玩法.无尽试炼当前层);
                    }
                    else if (存档读档脚本.存档实例玩法.无尽试炼当前层 >= 300)
                    {
                        生成小怪in忍战(红绝预制体, new Vector3(10 + Random.Range(-5f, 5f), Random.Range(-4f, 0f), 0), 1500 + 8 * 存档读档脚本.存档实例玩法.无尽试炼当前层);
                        生成小怪in忍战(红绝预制体, new Vector3(10 + Random.Range(-5f, 5f), Random.Range(-4f, 0f), 0), 1500 + 8 * 存档读档脚本.存档实例玩法.无尽试炼当前层);
                        生成小怪in忍战(白绝预制体, new Vector3(10 + Random.Range(-5f, 5f), Random.Range(-4f, 0f), 0), 1000 + 5 * 存档读档脚本.存档实例玩法.无尽试炼当前层);
                    }
                    else if (存档读档脚本.存档实例玩法.无尽试炼当前层 >= 250)
                    {
                        生成小怪in忍战(红绝预制体, new Vector3(10 + Random.Range(-5f, 5f), Random.Range(-4f, 0f), 0), 1500 + 8 * 存档读档脚本.存档实例玩法.无尽试炼当前层);
                        生成小怪in忍战(红绝预制体, new Vector3(10 + Random.Range(-5f, 5f), Random.Range(-4f, 0f), 0), 1500 + 8 * 存档读档脚本.存档实例玩法.无尽试炼当前层);
                        生成小怪in忍战(白绝预制体, new Vector3(10 + Random.Range(-5f, 5f), Random.Range(-4f, 0f), 0), 1000 + 5 * 存档读档脚本.存档实例玩法.无尽试炼当前层);
                    }
                    else if (存档读档脚本.存档实例玩法.无尽试炼当前层 >= 200)
                    {
                        生成小怪in忍战(红绝预制体, new Vector3(10 + Random.Range(-5f, 5f), Random.Range(-4f, 0f), 0), 1500 + 8 * 存档读档脚本.存档实例玩法.无尽试炼当前层);
                        生成小怪in忍战(白绝预制体, new Vector3(10 + Random.Range(-5f, 5f), Random.Range(-4f, 0f), 0), 1000 + 5 * 存档读档脚本.存档实例玩法.无尽试炼当前层);
                        生成小怪in忍战(白绝预制体, new Vector3(10 + Random.Range(-5f, 5f), Random.Range(-4f, 0f), 0), 1000 + 5 * 存档读档脚本.存档实例玩法.无尽试炼当前层);
                    }
                    else if (存档读档脚本.存档实例玩法.无尽试炼当前层 >= 150)
                    {
                        生成小怪in忍战(白绝预制体, new Vector3(10 + Random.Range(-5f, 5f), Random.Range(-4f, 0f), 0), 1000 + 5 * 存档读档脚本.存档实例玩法.无尽试炼当前层);
                        生成小怪in忍战(白绝预制体, new Vector3(10 + Random.Range(-5f, 5f), Random.Range(-4f, 0f), 0), 1000 + 5 * 存档读档脚本.存档实例玩法.无尽试炼当前层);
                    }
                    else
                    {
                        生成小怪in忍战(白绝预制体, new Vector3(10 + Random.Range(-5f, 5f), Random.Range(-4f, 0f), 0), 1000 + 5 * 存档读档脚本.存档实例玩法.无尽试炼当前层);
                    }

                }
            }
        }
    }
    /// <summary>
    /// This is async void, so the caller does not wait for it. Its awaits add up to 3 seconds
    /// before 是否战斗状态 is set, and the battle flag becomes true only after the prefabs below are
    /// loaded.
    /// </summary>
    public async void 战斗初始化in忍界大战()
    {
        await new TimeDelayer().TimeDelay(0.2f);
        // In two-player challenges the icon display switches to the "电脑" mode before the intro
        // plays.
        if(全局管理脚本.Instance.忍战是否双人挑战) 显示UI脚本.Instance.图标显示模式("电脑");

        await new TimeDelayer().TimeDelay(1.3f);
        战斗UI管理脚本.Instance.过场展示.SetActive(true);
        战斗UI管理脚本.Instance.过场展示.GetComponent<Animator>().Play("开始战斗");
        // This scales the intro clip's current volume by the global background volume before it
        // plays.
        战斗UI管理脚本.Instance.过场展示.GetComponent<AudioSource>().volume *= 全局管理脚本.Instance.背景音量;
        战斗UI管理脚本.Instance.过场展示.GetComponent<AudioSource>().Play();
        await new TimeDelayer().TimeDelay(1.5f);
        // The countdown is set to 999 and the death count and floor are reset before the
        // mode-specific setup.
        战斗倒计时 = 999f;
        己方死亡次数 = 0;
        当前层数 = 0;
        if (全局管理脚本.Instance.忍战关卡选择 == "佩恩入侵")
        {
            print("佩恩入侵");
            忍战模式面板.GetComponentInChildren<Image>().sprite = 忍战模式面板.GetComponentInChildren<贴图存储脚本>().贴图[0];
            // This loads eight consecutive roster entries starting at MyTools.六道佩恩序号常量 and appends
            // them to the invasion list.
            for (int i = 0; i < 8; i++)
            {
                忍战佩恩入侵角色预制体.Add(预制体池.Instance.忍者池.角色信息[MyTools.六道佩恩序号常量 + i].图标绑定对象);
            }
        }
        else
        {
            // 白绝预制体 and 红绝预制体 are the prefabs that the floor-100 spawn branch of 无尽试炼事件
            // instantiates, so that branch depends on this path having run.
            白绝预制体 = 预制体池.Instance.忍者池.角色信息[MyTools.白绝序号].图标绑定对象;
            小十尾预制体 = 预制体池.Instance.忍者池.角色信息[MyTools.小十尾序号].图标绑定对象;
            武士预制体 = 预制体池.Instance.忍者池.角色信息[MyTools.武士序号].图标绑定对象;
            红绝预制体 = 预制体池.Instance.忍者池.角色信息[MyTools.红绝序号].图标绑定对象;
            魔像预制体 = 预制体池.Instance.忍者池.角色信息[MyTools.魔像序号].图标绑定对象;
        }
        
        // The first wave is scheduled 3 units into the spawn countdown.
        忍界大战刷怪倒计时 = 3;

        是否战斗状态 = true;
    }
}
