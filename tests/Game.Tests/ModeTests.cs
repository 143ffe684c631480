/*
 * Starts battles in each play mode through World.Battle with "name=value" selections, runs game
 * frames through the test host and checks maps, fighters, AI, HUD, rewards and saves. 事件 reads the
 * battle's event singleton afresh on each use, so it follows a reloaded battle scene; 场上 finds
 * fighters by the side they belong to. 观察, 击倒, 等结束面板 and War wrap the waits the tests share. Timed
 * checks depend on Host.Run advancing game time; War switches to real time only to get through the
 * war's intro.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ModeTests
    {
        static 全局管理脚本 Battle(params string[] 选择) => World.Battle(选择);
        /// <summary>
        /// The overload with an action lets a test change keys or saves first, as the ranked test
        /// does by setting the saved rank points.
        /// </summary>
        static 全局管理脚本 Battle(System.Action 主界面, params string[] 选择) => World.Battle(主界面, 选择);

        /// <summary>
        /// Not cached: after a round or revive reloads the scene the old instance may be gone,
        /// which is why some waits check 事件 != null.
        /// </summary>
        static 战斗通用事件 事件 => 战斗通用事件.Instance;
        static Character[] 场上(string 归属) => Object.FindObjectsOfType<Character>().Where(c => c.角色归属 == 归属).ToArray();
        /// <summary>
        /// Every fighter is expected to carry a 人机控制脚本; this reads whether its AI is on.
        /// </summary>
        static bool 人机(Character c) => c.GetComponent<人机控制脚本>().是否启用人机;

        /// <summary>
        /// Each row: mode, sub-mode, one extra option, map ("" where the map is drawn at random),
        /// enemy count, whether the enemy is AI, enemy max HP and countdown text. 血量倍率 1.5 gives
        /// 15000 in 忍术对战, while 无尽试炼 with 2 still gives 10000.
        /// </summary>
        [Theory]
        [InlineData("演练模式", "人机单人", "演练模式地图序号=2", "地图（月球）", 1, false, 10000, "")]
        [InlineData("忍术对战", "玩家单人", "对战玩法血量倍率=1.5", "地图（擂台）", 1, false, 15000, "98")]
        [InlineData("忍术对战", "人机强者", "对战玩法血量倍率=1", "地图（强者）", 1, true, 13000, "98")]
        [InlineData("强者挑战", "强者单人", "强者挑战难度=困难", "地图（终结谷）", 1, true, 30000, "299")]
        [InlineData("无尽试炼", "无尽单人", "对战玩法血量倍率=2", "", 1, true, 10000, "98")]
        [InlineData("忍术擂台", "人机单人", "忍术擂台阵容信息=0,1,2,11", "地图（忍术擂台）", 2, true, 10000, "98")]
        public void EachModeStartsOnItsMapWithItsFightersTheirHpAndTheAiWhereItGivesIt(string 模式, string 细分, string 选项, string 地图, int 敌方人数, bool 敌方人机, int 敌方血量, string 倒计时)
        {
            Battle("玩法模式=" + 模式, "玩法模式细分=" + 细分, 选项);
            Host.Run(1f);
            Assert.True(事件.是否战斗状态);
            // 无尽试炼 draws one of its ten maps
            if (地图 == "") Assert.Contains(事件.场景地图实例.name, new[] { "决斗场", "草地", "大桥", "雪地", "木叶毁灭雨", "月球", "宇智波", "警卫所", "雨隐村", "五影会谈" }.Select(n => $"地图（{n}）(Clone)"));
            else Assert.Equal(地图 + "(Clone)", 事件.场景地图实例.name);
            Assert.Equal(倒计时, 事件.战斗倒计时文本.text);
            var 敌方 = 场上("敌方");
            Assert.Equal(敌方人数, 敌方.Length);
            Assert.All(敌方, c => Assert.Equal(敌方人机, 人机(c)));
            Assert.All(敌方, c => Assert.Equal(敌方血量, c.总血量));
            Assert.Equal(敌方人数, 场上("己方").Length);
            // Only in 忍术擂台, with two fighters a side, does the own side also fight under AI.
            Assert.All(场上("己方"), c => Assert.Equal(模式 == "忍术擂台", 人机(c)));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void EachPlayersKeysMoveAndActForTheirOwnFighterAndTheSquadKeysSwapTheFighterInPlay()
        {
            var 全局 = Battle("玩法模式=忍术对战", "玩法模式细分=玩家单人");
            var (己方, 敌方) = (全局.己方角色实例, 全局.敌方角色实例);
            Host.Run(1f);
            float x1 = 己方.底座位置.position.x, x2 = 敌方.底座位置.position.x;
            Host.Press(KeyCode.D, 0.5f);
            Host.Press(KeyCode.LeftArrow, 0.5f);
            // D moves player one right and the arrow moves player two left, each by more than 2 in
            // half a second.
            Assert.True(己方.底座位置.position.x > x1 + 2 && 敌方.底座位置.position.x < x2 - 2);
            // Keypad4 acts for player two's fighter only; J then acts for player one's.
            Host.Press(KeyCode.Keypad4);
            Assert.NotEqual("无", 敌方.攻击状态);
            Assert.Equal("无", 己方.攻击状态);
            Host.Press(KeyCode.J);
            Assert.NotEqual("无", 己方.攻击状态);

            全局 = Battle("玩法模式=无尽试炼", "玩法模式细分=无尽小队", "是否小队模式=1");
            var 首发 = 全局.己方角色实例;
            Host.Run(1f);
            // K and L each bring in another squad member; the one swapped out is marked 是否脱战.
            Host.Press(KeyCode.K);
            Assert.NotSame(首发, 全局.己方角色实例);
            Assert.True(首发.是否脱战);
            var 第二位 = 全局.己方角色实例;
            Host.Run(1f);
            Host.Press(KeyCode.L);
            Assert.NotSame(第二位, 全局.己方角色实例);
            Assert.NotSame(首发, 全局.己方角色实例);
        }

        // what the enemy AI does over some seconds: its states, the closest it came, scroll and summon used
        static (HashSet<string> 状态, float 最近, bool 秘卷, bool 通灵) 观察(Character 敌方, Character 己方, float 秒)
        {
            var 状态 = new HashSet<string>();
            float 最近 = 99;
            bool 秘卷 = false, 通灵 = false;
            // The predicate always returns false, so it samples every frame for the whole time; 最近
            // starts at 99, above any gap it can record, and a cooldown above zero at any sample
            // means the scroll or summon was used.
            Host.RunUntil(() =>
            {
                状态.Add(敌方.攻击状态);
                最近 = Mathf.Min(最近, Mathf.Abs(敌方.底座位置.position.x - 己方.底座位置.position.x));
                秘卷 |= 敌方.秘卷冷却计时 > 0;
                通灵 |= 敌方.通灵冷却计时 > 0;
                return false;
            }, 秒);
            return (状态, 最近, 秘卷, 通灵);
        }

        [Fact]
        public void TheAiChasesAttacksAndUsesItsScrollAndSummon()
        {
            // In "0,0,2,0,4,5,0,4,5" the first fighter is 0, and its scroll slot 3 and summon slot
            // 6 also hold 0.
            var 全局 = Battle("玩法模式=忍术对战", "玩法模式细分=人机单人", "敌方阵容=0,0,2,0,4,5,0,4,5", "对战玩法人机难度=一般");
            var (己方, 敌方) = (全局.己方角色实例, 全局.敌方角色实例);
            Assert.Equal(E_人机难度.一般, 敌方.GetComponent<人机控制脚本>().人机难度);
            var (状态, 最近, 秘卷, 通灵) = 观察(敌方, 己方, 20f);
            Assert.True(最近 < 3f);
            Assert.True(己方.当前血量 < 己方.总血量);
            Assert.Contains("普攻1段", 状态);
            Assert.True(秘卷 && 通灵);
        }

        /// <summary>
        /// Each row pairs an enemy fighter index with a state its AI has to reach at 困难 within 15
        /// s.
        /// </summary>
        [Theory]
        [InlineData(0, "子技能一1段")]
        [InlineData(1, "腿技能")]
        [InlineData(2, "一技能4段")]
        [InlineData(11, "二技能1")]
        public void AtHardEachFightersOwnAiHookPlaysItsSkills(int 敌方序号, string 技能)
        {
            var 全局 = Battle("玩法模式=忍术对战", "玩法模式细分=人机单人", $"敌方阵容={敌方序号},0,2,3,4,5,3,4,5", "对战玩法人机难度=困难");
            Assert.Contains(技能, 观察(全局.敌方角色实例, 全局.己方角色实例, 15f).状态);
        }

        [Fact]
        public void AnAiDodgingASummonStopsWhenItsDifficultyIsLowered()
        {
            var (九鸣, 八神) = World.TestBattle(0, 1);
            Host.Press(KeyCode.X);
            Host.Press(KeyCode.B);
            Host.Press(KeyCode.L);
            var 人机 = 八神.GetComponent<人机控制脚本>();
            // After X, B and L the AI starts dodging the summon within 1 s; lowering the
            // difficulty to 一般 clears the flag by the next frame.
            Assert.True(Host.RunUntil(() => 人机.是否躲避通灵, 1f));
            人机.人机难度 = E_人机难度.一般;
            Host.Frame();
            Assert.False(人机.是否躲避通灵);
        }

        [Fact]
        public void TheTestModeKeysHealToggleTheAiFreezeAndStepPoseSwitchTheLayoutAndChangeTheMap()
        {
            var 全局 = Battle("玩法模式=测试模式", "演练模式地图序号=1");
            var (己方, 敌方) = (全局.己方角色实例, 全局.敌方角色实例);
            Host.Run(1f);
            敌方.当前血量 = 100;
            Host.Press(KeyCode.H);
            Assert.Equal(敌方.总血量, 敌方.当前血量);

            // X hands the enemy to the AI, which substitutes out of a combo when it has points
            Host.Press(KeyCode.X);
            Assert.True(人机(敌方));
            敌方.当前奥义点数 = 2;
            // B and J are pressed every frame until the AI answers a combo with 替身, which costs
            // one point: 2 → 1.
            Assert.True(Host.RunUntil(() => { Host.Press(KeyCode.B); Host.Press(KeyCode.J); return 敌方.攻击状态 == "替身"; }, 5f));
            Assert.Equal(1, 敌方.当前奥义点数);
            Host.Press(KeyCode.X);
            Assert.False(人机(敌方));

            // Tab freezes time, Alt steps one frame and freezes again, Tab goes on
            Host.Press(KeyCode.Tab);
            Assert.Equal(0f, Time.timeScale);
            float 时间 = Time.time;
            Host.Press(KeyCode.LeftAlt);
            Host.Run(0.2f);
            // During 0.2 s of running, Alt lets less than 0.1 s of game time pass before time is
            // frozen again.
            Assert.True(Time.time > 时间 && Time.time < 时间 + 0.1f);
            Assert.Equal(0f, Time.timeScale);
            Host.Press(KeyCode.Tab);
            Assert.Equal(1f, Time.timeScale);

            Host.Press(KeyCode.Y);
            Assert.Equal("胜利", 己方.攻击状态);
            Host.Press(KeyCode.V);
            Assert.Equal("手机", 全局.设备显示类型);
            Assert.True(显示UI脚本.Instance.虚拟摇杆.activeSelf);

            Host.Press(KeyCode.M);
            Host.Frame();
            // M steps the practice map from 1 to 2 and spawns a new own fighter.
            Assert.Equal(2, 全局.演练模式地图序号);
            Assert.Equal("地图（月球）(Clone)", 事件.场景地图实例.name);
            Assert.NotSame(己方, 全局.己方角色实例);
            Assert.Empty(Host.Errors);
        }

        /// <summary>
        /// The end panel has up to 6 s to appear after the last KO.
        /// </summary>
        static void 等结束面板() => Assert.True(Host.RunUntil(() => 战斗UI管理脚本.Instance.战斗结束面板.activeSelf, 6f));
        static bool 显示(string 按钮) => Host.Find(按钮).activeSelf;

        [Fact]
        public void AnEndlessWinSavesTheNextFloorAndTheHpCarriedOnAndALossCanBeRevivedForTenCoins()
        {
            var 全局 = Battle("玩法模式=无尽试炼", "玩法模式细分=无尽单人");
            var 存档 = 存档读档脚本.存档实例玩法;
            Host.Run(1f);
            全局.己方角色实例.当前血量 = 全局.己方角色实例.总血量 / 2;
            全局.己方角色实例.当前奥义点数 = 3;
            全局.敌方角色实例.直接伤害结算(全局.敌方角色实例.当前血量);
            等结束面板();
            Assert.Equal("金币+1", 战斗UI管理脚本.Instance.奖励结算文本.text);
            Assert.Equal(1, 全局.金币数量);
            var 已存 = JsonUtility.FromJson<存档类玩法>(PlayerPrefs.GetString("玩法存档"));
            // The save holds the next floor 2, best floor 1, HP ratio 0.5 (half of max) and the 3
            // points.
            Assert.Equal((2, 1, 0.5f, 3), (已存.无尽试炼当前层, 已存.无尽试炼最高层, 已存.无尽当前血量比例, 已存.无尽当前奥义点));
            Assert.True(显示("继续挑战按钮") && 显示("结束退出按钮") && !显示("复活按钮"));

            Host.Click("继续挑战按钮");
            Assert.True(Host.RunUntil(() => Host.ActiveScene == "通用战斗场景" && 事件 != null && 事件.是否战斗状态, 3f));
            Assert.Equal("当前层数：2", Host.Find("层数文本").GetComponent<TMPro.TextMeshProUGUI>().text);
            // The carried ratio 0.5 of 10000 max HP gives 5000 on floor 2, with the 3 points.
            Assert.Equal((5000, 3), (全局.己方角色实例.当前血量, 全局.己方角色实例.当前奥义点数));

            全局.己方角色实例.直接伤害结算(全局.己方角色实例.当前血量);
            等结束面板();
            Assert.True(显示("再战按钮") && 显示("复活按钮") && !显示("继续挑战按钮"));
            全局.金币数量 = 9;
            Host.Click("复活按钮");
            Host.Frame();
            // With 9 coins the revive does nothing: the coins stay at 9.
            Assert.Equal(("通用战斗场景", 9), (Host.ActiveScene, 全局.金币数量));
            全局.金币数量 = 10;
            Host.Click("复活按钮");
            Assert.True(Host.RunUntil(() => Host.ActiveScene == "通用战斗场景" && 事件 != null && 事件.是否战斗状态, 3f));
            Assert.Equal(0, 全局.金币数量);
            // A revive costs all 10 coins, brings full HP (10000) and 4 points, and keeps the
            // floor at 2.
            Assert.Equal((10000, 4), (全局.己方角色实例.当前血量, 全局.己方角色实例.当前奥义点数));
            Assert.Equal(2, 存档.无尽试炼当前层);
        }

        [Fact]
        public void TheEndlessTrialsSavedBlessingsActAndItsFloorsBringTheirHazards()
        {
            var 全局 = Battle("玩法模式=无尽试炼", "玩法模式细分=无尽单人");
            var (己方, 敌方) = (全局.己方角色实例, 全局.敌方角色实例);
            // Blessing slot 2 set to 10 is the auto-heal; floor 100 turns on every floor hazard
            // below it.
            存档读档脚本.存档实例玩法.无尽试炼中祝福[2] = 10;
            存档读档脚本.存档实例玩法.无尽试炼当前层 = 100;
            Host.Run(1f);
            敌方.GetComponent<人机控制脚本>().是否启用人机 = false;
            Assert.NotNull(事件.白绝预制体);

            // the auto-heal blessing: 10 % every 5 s
            己方.当前血量 = 5000;
            Host.Run(4.5f);
            Assert.InRange(己方.当前血量, 5990, 6000);
            // from floor 20 the enemy below 20 % gains 4 points once
            敌方.当前奥义点数 = 0;
            敌方.当前血量 = 1000;
            Host.Run(0.1f);
            // 1000 of 10000 is 10 %, under the 20 % line, so the enemy gets its 4 points.
            Assert.Equal(4, 敌方.当前奥义点数);
            Assert.Equal("敌人还在蒸！！", 显示UI脚本.Instance.字幕显示文本.text);
            // from floor 60 it heals 1 % every 10 s; from floor 100 a buff or zetsu at 30 s; from floor 40 a trap at 35 s
            Host.Run(5f);
            // About 10 s in (1 + 4.5 + 0.1 + 5), the 1 % heal of 10000 has raised 1000 to about
            // 1100.
            Assert.InRange(敌方.当前血量, 1090, 1100);
            Host.Run(20f);
            // About 30.6 s in, the floor-100 event has fired; 5 s later, past 35 s, the trap
            // follows.
            Assert.Contains(显示UI脚本.Instance.字幕显示文本.text, new[] { "敌人被强化了！", "干扰白绝出现！" });
            Host.Run(5f);
            Assert.EndsWith("陷阱出现！", 显示UI脚本.Instance.字幕显示文本.text);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void TheChallengeBossEnragesOnceBelow30PercentAndAWinKeepsTheBestScore()
        {
            var 全局 = Battle("玩法模式=强者挑战", "玩法模式细分=强者单人", "强者挑战难度=普通", "强者挑战目标序号=5");
            var (己方, 敌方) = (全局.己方角色实例, 全局.敌方角色实例);
            Host.Run(1f);
            Assert.Equal((15000, 2, "强者"), (敌方.总血量, 敌方.当前奥义点数, 敌方.强化形态));
            敌方.当前血量 = 4000;
            Host.Run(0.1f);
            // 4000 of 15000 is about 26.7 %, below 30 %: one more point (2 → 3) and the rage
            // caption; at 3000 no further point comes.
            Assert.Equal(3, 敌方.当前奥义点数);
            Assert.Equal("敌人开始暴怒！！", 显示UI脚本.Instance.字幕显示文本.text);
            Assert.Empty(Host.Errors);
            敌方.当前血量 = 3000;
            Host.Run(0.1f);
            Assert.Equal(3, 敌方.当前奥义点数);

            己方.当前血量 = 己方.总血量;
            敌方.直接伤害结算(敌方.当前血量);
            等结束面板();
            // full HP gives 75 and more than 150 s left gives 75
            Assert.Equal("分数：150\n金币+5", 战斗UI管理脚本.Instance.奖励结算文本.text);
            Assert.Equal(150, 存档读档脚本.存档实例玩法.强者挑战最高分[5]);
            Assert.Equal(5, 全局.金币数量);
            Assert.True(显示("再战按钮") && 显示("结束退出按钮"));
            Host.Click("再战按钮");
            Assert.True(Host.RunUntil(() => 事件 != null && 事件.是否战斗状态 && 全局.敌方角色实例.当前血量 > 0, 1f));
            // The rematch restores the boss to its full 15000.
            Assert.Equal(15000, 全局.敌方角色实例.当前血量);
        }

        [Theory]
        [InlineData(0, 50)]
        [InlineData(1, 0)]
        public void TheArenaPaysTheBetOnlyWhenTheBackedSideWins(int 助威方, int 金币)
        {
            // 难度=2 puts every arena enemy on 极难; the bet of 50 is paid when side 0 is backed and
            // the own side wins.
            var 全局 = Battle("玩法模式=忍术擂台", "忍术擂台助威方=" + 助威方, "忍术擂台金币奖励=50", "忍术擂台难度=2");
            Host.Run(1f);
            var 敌方 = 场上("敌方");
            Assert.All(敌方, c => Assert.Equal(E_人机难度.极难, c.GetComponent<人机控制脚本>().人机难度));
            敌方[0].直接伤害结算(敌方[0].当前血量);
            Host.Run(0.1f);
            // With two enemies, the first KO leaves the battle running.
            Assert.True(事件.是否战斗状态);
            敌方[1].直接伤害结算(敌方[1].当前血量);
            等结束面板();
            Assert.Equal("胜利", 事件.战斗结果);
            Assert.Equal(金币, 全局.金币数量);
            Assert.True(!显示("再战按钮") && 显示("结束退出按钮"));
        }

        // KOs the fighter in play and waits for the next round or the end panel
        static void 击倒(Character 角色)
        {
            角色.直接伤害结算(角色.当前血量);
            // A KO either ends the match (end panel) or reloads the battle scene for the next
            // member, so the wait takes whichever comes first.
            Assert.True(Host.RunUntil(() => 战斗UI管理脚本.Instance.战斗结束面板.activeSelf || Host.ActiveScene == "通用战斗场景" && 事件.是否战斗状态, 5f));
        }

        [Fact]
        public void InASquadDuelTheNextMemberComesInAndTheWinnerCarriesItsHpAndPoints()
        {
            var 全局 = Battle("玩法模式=忍术对战", "玩法模式细分=玩家小队", "是否小队模式=1");
            Host.Run(1f);
            Assert.True(显示UI脚本.Instance.敌方角色头像2.gameObject.activeSelf);
            全局.己方角色实例.当前血量 = 全局.己方角色实例.总血量 / 2;
            全局.己方角色实例.当前奥义点数 = 3;
            击倒(全局.敌方角色实例);
            Assert.Equal(new[] { 0, 1 }, 全局.双方当前登场位);
            Assert.IsType<九鸣>(全局.敌方角色实例);
            // The winner keeps 5000 HP and 3 points, while the newcomer starts at 10000 with 0.
            Assert.Equal((5000, 3), (全局.己方角色实例.当前血量, 全局.己方角色实例.当前奥义点数));
            Assert.Equal((10000, 0), (全局.敌方角色实例.当前血量, 全局.敌方角色实例.当前奥义点数));
            // The second enemy member's scroll comes from enemy lineup slot 4, that is 3 + its
            // position 1.
            Assert.Equal(预制体池.Instance.秘卷池.角色信息[全局.敌方阵容[4]].图标名称, 全局.敌方角色实例.绑定秘卷);
            Assert.True(显示UI脚本.Instance.战败红叉[2].gameObject.activeSelf && !显示UI脚本.Instance.战败红叉[0].gameObject.activeSelf);

            击倒(全局.己方角色实例);
            // After the own KO both sides are on their second member, and the enemy keeps its full
            // 10000.
            Assert.Equal(new[] { 1, 1 }, 全局.双方当前登场位);
            Assert.IsType<八神庵>(全局.己方角色实例);
            Assert.Equal(10000, 全局.敌方角色实例.当前血量);
            Assert.False(战斗UI管理脚本.Instance.战斗结束面板.activeSelf);
        }

        [Theory]
        [InlineData(true, 680, 1)]
        [InlineData(false, 620, 0)]
        public void ARankedSquadMatchIsSettledInTheSaveWhenOneSideIsOutAndTheAiReadsTheSavedRank(bool 胜, int 积分, int 连胜)
        {
            // The saved rank is 650 before the match; it stays 650 through the KOs and is settled
            // once one side has lost all three.
            var 全局 = Battle(() => { SaveManager.Instance.SetRankPoint(650); SaveManager.Instance.SaveDataToLocal(); },
                "玩法模式=忍术对战", "玩法模式细分=人机小队", "是否小队模式=1", "是否计算积分=1");
            Assert.Equal(E_人机难度.极难, 全局.敌方角色实例.GetComponent<人机控制脚本>().人机难度);
            for (int i = 0; i < 3; i++)
            {
                Assert.Equal(650, SaveManager.Instance.GetRankData().rankPoint);
                击倒(胜 ? 全局.敌方角色实例 : 全局.己方角色实例);
            }
            等结束面板();
            Assert.False(战斗UI管理脚本.Instance.暂停按钮.gameObject.activeInHierarchy);
            var 段位 = SaveManager.Instance.GetRankData();
            // From 650, a win gives 680 with a streak of 1 and a loss gives 620, in the save, in
            // PlayerPrefs and in 全局.当前积分.
            Assert.Equal((积分, 连胜, 积分), (段位.rankPoint, 段位.winStreak, 全局.当前积分));
            Assert.Equal(胜 ? 1 : 0, SaveManager.Instance.GetRoleBattleData("0").winCount);
            Assert.Equal(积分, JsonUtility.FromJson<GameSaveData>(PlayerPrefs.GetString("GameMainSaveData")).rankData.rankPoint);

            // the rematch prices the next match from the saved rank and goes back to the select screen
            Host.Click("再战按钮");
            Host.Frame();
            Assert.Equal("选人界面", Host.ActiveScene);
            // The next match's win reward and loss penalty come from the saved rank: (21, 22) at
            // 680, (22, 23) at 620.
            Assert.Equal(胜 ? (21, 22) : (22, 23), (全局.获胜积分奖励, 全局.失败积分惩罚));
        }

        // 忍界大战's start waits in real time (its intro), then the battle runs at frame speed
        static 全局管理脚本 War(params string[] 选择)
        {
            var 全局 = Battle(new[] { "玩法模式=忍界大战" }.Concat(选择).ToArray());
            // The intro waits in real time, so frame-speed running would not get past it within 5
            // s; frame speed comes back once the battle starts.
            Host.RealTime = true;
            Assert.True(Host.RunUntil(() => 事件.是否战斗状态, 5f));
            Host.RealTime = false;
            return 全局;
        }

        /// <summary>
        /// Each minion carries one 小怪血条 clone, so counting these counts the minions.
        /// </summary>
        static int 小怪数 => Host.FindAll("小怪血条(Clone)").Count();
        static string 波次 => Host.Find("波次文本").GetComponent<TMPro.TextMeshProUGUI>().text;

        [Fact]
        public void TheWarSpawnsTimedWavesWithHpBarsABlessingEvery25sAndABossWaveWaitsForAClearField()
        {
            var 全局 = War("忍战关卡选择=白绝战场");
            // Wave 1 comes within about 3 s and wave 2 about 5 s later, each with its own number
            // of HP bars.
            Assert.True(Host.RunUntil(() => 波次 == "当前波次：1", 3.1f));
            Assert.Equal(1, 小怪数);
            Assert.True(Host.RunUntil(() => 波次 == "当前波次：2", 5.1f));
            Assert.Equal(2, 小怪数);
            Assert.True(Host.RunUntil(() => Host.FindAll("忍界大战祝福(Clone)").Any(), 25f));

            // wave 10 brings a samurai and a boss and no timer: the next wave comes 3 s after the field is clear
            事件.当前层数 = 9;
            Assert.True(Host.RunUntil(() => 波次 == "当前波次：10", 13f));
            // A boss wave sets no spawn timer; the kills set it to 3 s at once.
            Assert.Equal(0f, 事件.忍界大战刷怪倒计时);
            Assert.Contains(场上("己方"), c => c.角色名称 == "武士");
            foreach (var 敌人 in 场上("敌方")) 敌人.直接伤害结算(敌人.当前血量);
            Assert.Equal(3f, 事件.忍界大战刷怪倒计时);
            Assert.True(事件.击败白绝数量 > 0 && 事件.击败强化白绝数量 == 1);
            Assert.True(Host.RunUntil(() => 波次 == "当前波次：11", 3.1f));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void InPainsInvasionTheFallenPainsReviveTheLastWaveWinsAndEachPainPaysGold()
        {
            var 全局 = War("忍战关卡选择=佩恩入侵");
            Assert.True(Host.RunUntil(() => 波次 == "当前波次：1", 3.1f));
            Assert.Equal("饿鬼道", 场上("敌方").Single().角色名称);
            // Setting the count to 3 makes the next wave number 4; fallen Pains then come back
            // with captions.
            事件.当前层数 = 3;
            Assert.True(Host.RunUntil(() => 波次 == "当前波次：4", 30.1f));
            Assert.True(Host.RunUntil(() => 显示UI脚本.Instance.字幕显示文本.text == "饿鬼道复活！", 20.1f));
            Assert.True(Host.RunUntil(() => 显示UI脚本.Instance.字幕显示文本.text == "畜生道复活！", 25.1f));
            var 佩恩 = 场上("敌方");
            // Sorted by instance ID, the five Pains read in spawn order, two of them 饿鬼道.
            Assert.Equal(new[] { "饿鬼道", "地狱道", "饿鬼道", "天道", "畜生道" }, 佩恩.OrderBy(c => c.GetInstanceID()).Select(c => c.角色名称));

            事件.当前层数 = 7;
            foreach (var 敌人 in 佩恩) 敌人.直接伤害结算(敌人.当前血量);
            等结束面板();
            Assert.Equal("胜利", 事件.战斗结果);
            // All five Pains count as strong kills, and the win pays 45 coins.
            Assert.Equal(5, 事件.击败强化白绝数量);
            Assert.Equal("金币+45", 战斗UI管理脚本.Instance.奖励结算文本.text);
            Assert.Equal(45, 全局.金币数量);
        }

        [Fact]
        public void InTheWarAFallenPlayerComesBackAfter4sAndTheThirdFallLosesIt()
        {
            var 全局 = War("忍战关卡选择=白绝战场");
            for (int 次 = 1; 次 <= 2; 次++)
            {
                var 倒下 = 全局.己方角色实例;
                倒下.伤害结算(100, 0, 0, 2, true);
                倒下.伤害结算(100, 0, 0, 2, true);
                // Two hits of 100 turn the protection bar to its yellow state.
                Assert.Equal("黄保护", 状态(显示UI脚本.Instance.己方保护值显示框));
                倒下.直接伤害结算(倒下.当前血量);
                Assert.Equal(次, 事件.己方死亡次数);
                Host.Run(3.9f);
                Assert.Same(倒下, 全局.己方角色实例);
                Host.Run(0.2f);
                // The fallen fighter comes back as a new instance between 3.9 s and 4.1 s after
                // the KO, with the HUD following it and protection reset.
                Assert.NotSame(倒下, 全局.己方角色实例);
                Assert.Same(全局.己方角色实例, 显示UI脚本.Instance.己方角色);
                Assert.Equal("无保护", 状态(显示UI脚本.Instance.己方保护值显示框));
                Assert.True(事件.是否战斗状态);
            }
            事件.当前层数 = 20;
            // The third fall loses at wave 20.
            全局.己方角色实例.直接伤害结算(全局.己方角色实例.当前血量);
            等结束面板();
            Assert.Equal("失败", 事件.战斗结果);
            // 20 waves: 10 + 2 + 2
            Assert.Equal("金币+14", 战斗UI管理脚本.Instance.奖励结算文本.text);
        }

        /// <summary>
        /// Name of the clip playing on layer 0, used to read an animator's state.
        /// </summary>
        static string 状态(Animator 动画) => 动画.GetCurrentAnimatorClipInfo(0)[0].clip.name;

        [Fact]
        public void TheHudFollowsBothFightersBarsPointsCooldownsChargesCombosEmotesAndLayout()
        {
            var 全局 = Battle("玩法模式=忍术对战", "玩法模式细分=玩家单人", "己方阵容=0,1,2,4,1,2,0,1,2");
            var (己方, 敌方, ui) = (全局.己方角色实例, 全局.敌方角色实例, 显示UI脚本.Instance);
            Host.Run(1f);
            Assert.Same(敌方, ui.敌方角色);
            // 水牢术: one of its two charges
            Assert.Equal(new[] { true, true, false }, ui.己方秘卷充能点.Select(p => p.enabled));
            // Three charge dots, two enabled: the first white (ready) and the second gray (spent).
            Assert.Equal(new[] { Color.white, Color.gray }, ui.己方秘卷充能点.Take(2).Select(p => p.color));
            Assert.Equal(敌方.当前能量 / 敌方.总能量, ui.敌方角色能量条.fillAmount, 2);

            // a hit: the HP bar drops at once, the white bar follows, the combo counts on the side hit
            Host.Press(KeyCode.D, 1.6f);
            Host.Press(KeyCode.J);
            // Right after the hit the white bar lags above the HP bar; within 3 s it catches up
            // and the combo text clears.
            Assert.True(Host.RunUntil(() => ui.敌方角色白条.fillAmount > ui.敌方角色血条.fillAmount, 0.5f));
            Assert.Equal((float)敌方.当前血量 / 敌方.总血量, ui.敌方角色血条.fillAmount, 3);
            Assert.Equal("1hit", ui.敌方连击文本.text);
            Assert.True(Host.RunUntil(() => ui.敌方角色白条.fillAmount == ui.敌方角色血条.fillAmount && ui.敌方连击文本.text == "", 3f));

            敌方.当前奥义点数 = 3;
            Host.Frame();
            // The enemy's point meter plays its 3-of-4 clip.
            Assert.Equal("奥义点3_4", 状态(ui.敌方奥义点));
            Host.Press(KeyCode.U);
            Host.Run(0.5f);
            Assert.True(ui.己方一技能冷却图层.enabled);
            // The cooldown text shows the remaining time rounded up.
            Assert.Equal(Mathf.Ceil(己方.一技能冷却计时).ToString(), ui.己方一技能冷却文本.text);

            Host.Press(KeyCode.R);
            Host.Press(KeyCode.Keypad9);
            // R makes the own fighter emote and Keypad9 the enemy.
            Assert.Equal(("摸头", "摸头"), (状态(ui.己方摸头.GetComponent<Animator>()), 状态(ui.敌方摸头.GetComponent<Animator>())));
            Host.Click("切换设备按钮");
            // The phone layout sets the own panel to scale 1 with the joystick; switching back
            // gives 0.45 without it.
            Assert.Equal((1f, true), (ui.己方UI面板.transform.localScale.x, ui.虚拟摇杆.activeSelf));
            Host.Click("切换设备按钮");
            Assert.Equal((0.45f, false), (ui.己方UI面板.transform.localScale.x, ui.虚拟摇杆.activeSelf));
        }

        [Fact]
        public void ThePauseMenuStopsTimeGoesOnAndGoesBackToTheSelectScreen()
        {
            var 全局 = Battle("玩法模式=忍术对战", "玩法模式细分=玩家单人");
            Host.Run(1f);
            Host.Click("暂停按钮");
            Assert.Equal((0f, true), (Time.timeScale, 战斗UI管理脚本.Instance.暂停面板.activeSelf));
            var 倒计时 = 事件.战斗倒计时;
            Host.Run(1f);
            // While paused, a second of running leaves the countdown where it was.
            Assert.Equal(倒计时, 事件.战斗倒计时);
            Host.Click("继续按钮");
            Assert.Equal((1f, false), (Time.timeScale, 战斗UI管理脚本.Instance.暂停面板.activeSelf));
            Host.Run(1f);
            Assert.True(事件.战斗倒计时 < 倒计时);

            Host.Click("暂停按钮");
            Host.Click("选人按钮");
            Host.Frame();
            // Leaving from the pause menu puts time back to 1 for the select screen.
            Assert.Equal(("选人界面", 1f), (Host.ActiveScene, Time.timeScale));
        }

        [Fact]
        public void FromFloor40EachOfTheThreeTrapsComesAThirdOfTheTime()
        {
            var 全局 = Battle("玩法模式=无尽试炼", "玩法模式细分=无尽单人");
            存档读档脚本.存档实例玩法.无尽试炼当前层 = 40;
            全局.敌方角色实例.GetComponent<人机控制脚本>().是否启用人机 = false;
            // one fixed step of 35 s: the trap timer is due at every call
            Time.fixedDeltaTime = 35f;
            // A fixed seed makes the 450 draws repeat from run to run.
            Random.InitState(5);
            // The endless event is private, so it is called through reflection, once per draw.
            var 试炼事件 = typeof(战斗通用事件).GetMethod("无尽试炼事件", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            int 风 = 0, 圣光 = 0, 水 = 0;
            for (int i = 0; i < 450; i++)
            {
                试炼事件.Invoke(事件, null);
                string 字幕 = 显示UI脚本.Instance.字幕显示文本.text;
                if (字幕 == "风杀陷阱出现！") 风++;
                else if (字幕 == "圣光陷阱出现！") 圣光++;
                else if (字幕 == "水龙卷陷阱出现！") 水++;
            }
            Assert.Equal(450, 风 + 圣光 + 水);
            // All 450 draws name one of the three traps, and each comes between 120 and 180 times,
            // around the expected 150.
            Assert.All(new[] { 风, 圣光, 水 }, n => Assert.InRange(n, 120, 180));
        }

        [Fact]
        public void In2PlayerWarTheSecond八神ShowsItsChargeIconOnItsControllersPanel()
        {
            var 全局 = Battle("玩法模式=忍界大战", "忍战关卡选择=白绝战场", "忍战是否双人挑战=1", "敌方阵容=1,0,2,3,4,5,3,4,5");
            Host.RealTime = true;
            Assert.True(Host.RunUntil(() => 事件.是否战斗状态, 5f));
            Host.RealTime = false;
            Host.Run(0.2f);
            var 八神 = (八神庵)全局.敌方角色实例;
            // With two players, the enemy lineup's first fighter 八神 stands on the own side but is
            // controlled by the enemy side.
            Assert.Equal(("己方", "敌方"), (八神.角色归属, 八神.角色控制方));
            // The charge icon goes to the panel of the side controlling 八神, not of the side it
            // belongs to.
            Assert.Same(八神.技能图标[9], 显示UI脚本.Instance.敌方子技能一图标.sprite);
            Assert.True(显示UI脚本.Instance.敌方子技能一图标.gameObject.activeSelf);
        }
    }
}
