/*
 * Drives the menu scenes through the test host: each test boots the global manager, loads a scene,
 * clicks objects by name and then checks the lineup, the active scene, the key bindings or the
 * saves. Boot(keepSave: true) boots again over what an earlier boot saved, so a value written in
 * one run is read back by the next. Tiles and Name link what the select screen shows to lineup
 * indices through icon names.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class MenuTests
    {
        /// <summary>
        /// A plain boot starts from scratch: the last test saves coins and a floor, then finds 0
        /// coins and floor 1 after Boot() without keepSave.
        /// </summary>
        static 全局管理脚本 Boot(bool keepSave = false) => World.Boot(keepSave);

        static void Open(string scene)
        {
            Host.LoadScene(scene);
            // One frame after loading lets the new scene set itself up before Host.Find or
            // Host.Click look for its objects.
            Host.Frame();
        }

        // what the select screen's tiles show
        static string[] Tiles() => Host.Find("图标组").transform.Cast<Transform>()
            .Where(t => t.gameObject.activeInHierarchy).Select(t => t.GetComponent<UnityEngine.UI.Image>().sprite.name).ToArray();

        /// <summary>
        /// Maps a lineup index to the ninja's icon name, which is compared against tile sprite
        /// names.
        /// </summary>
        static string Name(int 序号) => 预制体池.Instance.忍者池.角色信息[序号].图标名称;

        [Fact]
        public void TappingTilesFillsTheLineupAndConfirmGoesToTheLoadingScene()
        {
            var 全局 = Boot();
            Open("选人界面");

            Host.Click("1");
            Host.Click("秘卷页");
            Host.Click("2");
            Host.Click("通灵页");
            Host.Click("4");
            // The nine slots are three groups of three, filled per page: the first page fills slot
            // 0, 秘卷页 slot 3 and 通灵页 slot 6; unfilled slots hold -1.
            Assert.Equal(new[] { 1, -1, -1, 2, -1, -1, 4, -1, -1 }, 全局.己方阵容);
            Assert.Equal("八神庵", Host.Find("己方角色名").GetComponent<UnityEngine.UI.Text>().text);

            Host.Click("确认");
            Assert.Equal("八神庵", 全局.己方登场角色.name);
            Assert.True(Host.RunUntil(() => Host.ActiveScene == "战斗加载场景", 3f));
            Assert.True(Host.RunUntil(() => Host.ActiveScene == "通用战斗场景", 2f));
        }

        [Fact]
        public void LockedEntriesAreHiddenExceptInTestModeAndThePlayerDuels()
        {
            var 全局 = Boot();
            Assert.DoesNotContain(typeof(全局管理脚本).GetFields(), f => f.Name.Contains("解锁") && (bool)f.GetValue(全局));
            Assert.StartsWith("?", Start.Settings.Set("己方阵容", "11,0,1,0,1,2,0,1,2"));
            // Of these mode pairs, only 测试模式 and 玩家小队 show the locked entries; 九鸣 shows in every
            // one.
            foreach (var (模式, 细分, 显示) in new[] { ("忍术对战", "人机单人", false), ("忍界大战", "人机单人", false), ("测试模式", "人机单人", true), ("忍术对战", "玩家小队", true) })
            {
                全局.玩法模式 = 模式;
                全局.玩法模式细分 = 细分;
                Open("选人界面");
                var tiles = Tiles();
                Assert.Contains("九鸣", tiles);
                Assert.Equal(显示, tiles.Contains("虚白"));
                Assert.Equal(显示, tiles.Contains("忍战李"));
                Host.Click("秘卷页");
                Assert.Equal(显示, Tiles().Contains("死亡笔记"));
                Host.Click("通灵页");
                Assert.Equal(显示, Tiles().Contains("皮卡丘"));
            }
        }

        [Fact]
        public void RandomPickFillsEachCategoryWithoutRepeatsFromTheOfferedEntries()
        {
            var 全局 = Boot();
            全局.是否小队模式 = true;
            Open("选人界面");
            // The tiles on the first page, read once, are the entries random picks must come from.
            var offered = Tiles();

            for (int round = 0; round < 5; round++)
            {
                Host.Click("己方随机");
                var 阵容 = 全局.己方阵容;
                for (int c = 0; c < 9; c += 3)
                    Assert.Equal(3, 阵容.Skip(c).Take(3).Distinct().Count());
                Assert.All(阵容.Take(3), n => Assert.Contains(Name(n), offered));
            }
            // Random fills only the own side; every enemy slot stays -1.
            Assert.All(全局.敌方阵容, n => Assert.Equal(-1, n));
        }

        [Fact]
        public void ConfirmWithAnEmptySlotIsRefusedAndBackGoesToTheMainMenu()
        {
            var 全局 = Boot();
            全局.是否有2p选人 = true;
            Open("选人界面");
            Host.Click("0");
            Host.Click("确认");
            Host.Run(3f);
            Assert.Equal("上阵人数不足！", Host.Find("报错提示").GetComponent<TMPro.TextMeshProUGUI>().text);
            Assert.Equal("选人界面", Host.ActiveScene);

            // one player: the refusal goes to the log only
            全局.是否有2p选人 = false;
            Open("选人界面");
            Host.Click("0");
            Host.Click("秘卷页");
            Host.Click("0");
            Host.Click("确认");
            Host.Run(3f);
            // With one player the message carries two exclamation marks and is only checked in the
            // log, not on 报错提示.
            Assert.Contains("上阵人数不足！！", Host.Log);
            Assert.Equal("选人界面", Host.ActiveScene);

            Host.Click("退出");
            Host.Frame();
            Assert.Equal("主界面", Host.ActiveScene);
            Assert.Same(全局, 全局管理脚本.Instance);
        }

        [Fact]
        public void ARemappedKeyIsReadByTheNextRunAndResetRestoresTheDefaults()
        {
            var 全局 = Boot();
            var 默认 = 全局.电脑按键.ToList();
            Assert.Equal(28, 默认.Count);
            Open("按键设置");
            Host.Click("电脑按键设置");
            Host.Click("键位0");
            Host.Press(KeyCode.P);
            Host.Click("切换玩家");
            Host.Click("键位13");
            Host.Press(KeyCode.Keypad3);
            Host.Click("保存电脑按键");

            全局 = Boot(keepSave: true);
            Assert.Equal(KeyCode.P, 全局.电脑按键[0]);
            // 28 keys are 14 per player: after 切换玩家, 键位13 lands at index 14 + 13 = 27.
            Assert.Equal(KeyCode.Keypad3, 全局.电脑按键[27]);
            Assert.Equal(默认.Skip(1).Take(26), 全局.电脑按键.Skip(1).Take(26));

            Open("按键设置");
            Host.Click("电脑按键设置");
            Assert.Equal("P", Host.Find("键位0").transform.Find("按键").GetComponent<UnityEngine.UI.Text>().text);
            Host.Click("重置全部按键");
            Host.Click("保存电脑按键");
            Assert.Equal(默认, Boot(keepSave: true).电脑按键);
        }

        [Fact]
        public void AKeyRemappedInTheKeyEditorAttacksInTheNextBattleOfTheSameRun()
        {
            // The action remaps the attack key (键位0, J by default) to P before the test-mode
            // battle starts.
            var 全局 = World.Battle(() =>
            {
                Open("按键设置");
                Host.Click("电脑按键设置");
                Host.Click("键位0");
                Host.Press(KeyCode.P);
                Host.Click("保存电脑按键");
                Host.Click("退出电脑按键");
                Host.Click("返回");
                Host.Frame();
            }, "玩法模式=测试模式", "玩法模式细分=人机单人", "是否有2p选人=1", "己方阵容=0,1,2,0,1,2,0,1,2", "敌方阵容=1,0,2,0,1,2,0,1,2");
            Host.Run(1f);
            var 敌方 = 全局.敌方角色实例;
            Host.Press(KeyCode.B);
            // J no longer attacks, so the enemy stays at full HP until P is pressed.
            Host.Press(KeyCode.J);
            Host.Run(0.5f);
            Assert.Equal(敌方.总血量, 敌方.当前血量);
            Host.Press(KeyCode.P);
            Assert.True(Host.RunUntil(() => 敌方.当前血量 < 敌方.总血量, 0.5f));
        }

        [Fact]
        public void ATouchLayoutSaveLeavesTheKeysAtTheirDefaultsAndTurnsTheLayoutOn()
        {
            var 全局 = Boot();
            Assert.False(全局.是否按键修改);
            Open("按键设置");
            Host.Click("手机按键设置");
            Host.Click("奥义");
            Host.Find("放缩调整").GetComponent<UnityEngine.UI.Slider>().value = 0.2f;
            Host.Frame();
            Host.Click("保存手机按键");

            全局 = Boot(keepSave: true);
            Assert.True(全局.是否按键修改);
            Assert.Equal(0.7f, 全局.手机按键缩放[2], 3);
            Assert.Equal(28, 全局.电脑按键.Count);

            // the keyboard editor opened on this save rebuilds its keys from the defaults
            Open("按键设置");
            Host.Click("电脑按键设置");
            // A touch-layout save leaves the keyboard keys alone, so slot 0 still reads its
            // default J.
            Assert.Equal("J", Host.Find("键位0").transform.Find("按键").GetComponent<UnityEngine.UI.Text>().text);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void TheBasicAndPlaySavesComeBackInANewRunWithTheUnlocksStillLocked()
        {
            var 全局 = Boot();
            全局.金币数量 += 25;
            全局.音效音量 = 0.4f;
            存档读档脚本.保存存档("基本");
            存档读档脚本.存档实例玩法.无尽试炼当前层 += 6;
            存档读档脚本.存档实例玩法.强者挑战最高分[3] = 900;
            存档读档脚本.保存存档("玩法");

            全局 = Boot(keepSave: true);
            Assert.Equal(25, 全局.金币数量);
            Assert.Equal(0.4f, 全局.音效音量);
            Assert.Equal("电脑", 全局.设备显示类型);
            Assert.Equal(7, 存档读档脚本.存档实例玩法.无尽试炼当前层);
            Assert.Equal(900, 存档读档脚本.存档实例玩法.强者挑战最高分[3]);
            Assert.DoesNotContain(typeof(全局管理脚本).GetFields(), f => f.Name.Contains("解锁") && (bool)f.GetValue(全局));

            Boot();
            Assert.Equal(1, 存档读档脚本.存档实例玩法.无尽试炼当前层);
            Assert.Equal(0, 全局管理脚本.Instance.金币数量);
        }
    }
}
