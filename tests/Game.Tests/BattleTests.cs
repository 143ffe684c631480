/*
 * Plays whole battles through the Host and World test harness and checks fighters, HUD, camera and
 * the shared battle-event singleton. Each test starts a battle with Battle or World.TestBattle,
 * presses keys through Host, then advances simulated time with Run, Frame or RunUntil. RunUntil's
 * result is asserted, so a condition that does not hold within its time limit fails the test.
 * State is read back from 战斗通用事件.Instance, 显示UI脚本.Instance, Camera.main and the fighter instances
 * that the battle's 全局管理脚本 holds.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class BattleTests
    {
        /// <summary>
        /// Puts the two mode strings and the two fighter numbers into key=value settings, with each
        /// fighter number first in its side's otherwise fixed comma list. It then starts the battle
        /// and runs one simulated second before returning, so every test begins after the battle
        /// has had that second to set up.
        /// </summary>
        static 全局管理脚本 Battle(string 模式, string 细分, int 己方, int 敌方)
        {
            var 全局 = World.Battle($"玩法模式={模式}", $"玩法模式细分={细分}", "是否有2p选人=1", "是否屏幕抖动=1",
                $"己方阵容={己方},1,2,0,1,2,0,1,2", $"敌方阵容={敌方},0,2,0,4,5,0,4,5");
            Host.Run(1f);
            return 全局;
        }

        /// <summary>
        /// Expression-bodied, so each use reads Instance anew rather than keeping the instance seen
        /// first.
        /// </summary>
        static 战斗通用事件 事件 => 战斗通用事件.Instance;

        [Fact]
        public void TheTestModeBattleSpawnsBothFightersBoundToTheHudAndTheCamera()
        {
            var 全局 = Battle("测试模式", "人机单人", 0, 1);
            var (己方, 敌方) = (全局.己方角色实例, 全局.敌方角色实例);
            Assert.IsType<九鸣>(己方);
            Assert.IsType<八神庵>(敌方);
            Assert.True(事件.是否战斗状态);
            Assert.Same(己方, 显示UI脚本.Instance.己方角色);
            Assert.Same(敌方, 显示UI脚本.Instance.敌方角色);
            Assert.Same(敌方.角色头像, 显示UI脚本.Instance.敌方角色头像.sprite);
            Assert.Same(己方.底座位置.gameObject, Camera.main.GetComponent<镜头跟随脚本>().跟随目标);
            Assert.Equal("无", 己方.攻击状态);

            Host.Press(KeyCode.B);
            Host.Press(KeyCode.J);
            Assert.True(Host.RunUntil(() => 敌方.当前血量 < 敌方.总血量, 0.5f));
            // One more frame runs before the fill is compared, giving the HUD a frame after the HP
            // change; the fill must equal current over max HP to 3 decimals.
            Host.Frame();
            Assert.Equal((float)敌方.当前血量 / 敌方.总血量, 显示UI脚本.Instance.敌方角色血条.fillAmount, 3);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void AFighterWhoseHpReachesZeroDiesAndTheBattleEndsOnTheEndPanel()
        {
            var 全局 = Battle("测试模式", "人机单人", 0, 1);
            var 敌方 = 全局.敌方角色实例;
            敌方.当前血量 = 100;
            Host.Press(KeyCode.B);
            Host.Press(KeyCode.J);
            Assert.True(Host.RunUntil(() => 敌方.受击状态 == "死亡", 0.5f));
            Assert.Equal("胜利", 事件.战斗结果);
            Assert.False(事件.是否战斗状态);
            Assert.Equal("胜利", 全局.己方角色实例.攻击状态);

            var 结束面板 = 战斗UI管理脚本.Instance.战斗结束面板;
            Assert.True(Host.RunUntil(() => 结束面板.activeSelf, 3f));
            // In this test mode the 再战按钮 button stays hidden, while the 忍术对战 test below expects it
            // shown.
            Assert.Equal("金币+0", 战斗UI管理脚本.Instance.奖励结算文本.text);
            Assert.False(Host.Find("再战按钮").activeSelf);
            Assert.True(Host.Click("结束退出按钮"));
            Host.Frame();
            Assert.Equal("主界面", Host.ActiveScene);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AnUltimateKillShowsTheCutInFirstFixedAndWithoutTheHudWhenSwitchedOff(bool 关闭奥义图)
        {
            var 全局 = Battle("测试模式", "人机单人", 1, 0);
            // Set after the battle has started, so the test relies on the setting being read when
            // the cut-in plays.
            Start.Settings.Set("是否关闭奥义图", 关闭奥义图 ? "1" : "0");
            var 敌方 = 全局.敌方角色实例;
            // K, then N, then K, each followed by a wait, is the same sequence the camera test
            // uses to gain the points for the O ultimate.
            Host.Press(KeyCode.K);
            Host.Run(0.6f);
            Host.Press(KeyCode.N);
            Host.Press(KeyCode.K);
            Host.Run(0.6f);
            敌方.当前血量 = 100;
            Host.Press(KeyCode.B);
            Host.Press(KeyCode.O);
            Assert.True(Host.RunUntil(() => 敌方.受击状态 == "死亡", 2f));
            Host.Frame();

            Assert.Equal("胜利", 事件.战斗结果);
            Assert.True(事件.是否正在奥义图);
            Assert.True(事件.奥义图.activeSelf);
            Assert.Equal(关闭奥义图 ? "奥义图固定" : "奥义图晃动", 事件.奥义图.GetComponent<Animator>().GetCurrentAnimatorClipInfo(0)[0].clip.name);
            Assert.Equal(!关闭奥义图, 事件.状态UI层.activeSelf);
            // the cut-in ends the battle when it is over
            Assert.True(事件.是否战斗状态);
        }

        [Fact]
        public void WhenTheDuelCountdownRunsOutTheSideWithMoreHpWins()
        {
            var 全局 = Battle("忍术对战", "玩家单人", 0, 1);
            var 敌方 = 全局.敌方角色实例;
            Assert.Equal("98", 事件.战斗倒计时文本.text);
            Host.Press(KeyCode.D, 1.6f);
            Host.Press(KeyCode.J);
            Assert.True(Host.RunUntil(() => 敌方.当前血量 < 敌方.总血量, 0.5f));

            // Waits up to 100 s of game time for the countdown to end the battle; the one landed
            // hit leaves the foe with less HP, so 胜利 is expected.
            Assert.True(Host.RunUntil(() => !事件.是否战斗状态, 100f));
            Assert.Equal((0f, "0"), (事件.战斗倒计时, 事件.战斗倒计时文本.text));
            Assert.Equal("胜利", 事件.战斗结果);
            Assert.True(Host.RunUntil(() => 战斗UI管理脚本.Instance.战斗结束面板.activeSelf, 3f));
            Assert.True(Host.Find("再战按钮").activeSelf);
        }

        [Fact]
        public void MovesShakeZoomAndCloseUpTheCameraAndRestoreIt()
        {
            var 全局 = Battle("测试模式", "人机单人", 1, 0);
            var (八神, 九鸣) = (全局.己方角色实例, 全局.敌方角色实例);
            var 镜头 = Camera.main;
            var 跟随 = 镜头.GetComponent<镜头跟随脚本>();
            var sizes = new List<float>();
            // Clears sizes, then records the camera's orthographic size on every RunUntil check
            // for up to 3 s, so zooms that are undone by the time the condition holds can still be
            // asserted from the samples.
            bool Watch(System.Func<bool> until) { sizes.Clear(); return Host.RunUntil(() => { sizes.Add(镜头.orthographicSize); return until(); }, 3f); }

            // a punch that lands shakes the camera once
            Host.Press(KeyCode.B);
            Host.Press(KeyCode.U);
            Assert.True(Watch(() => 八神.攻击状态 == "无"));
            // The shake must be sampled as exactly 8 × 0.96 = 7.68, and by the end the size must
            // be back at 8.
            Assert.Contains(8f * 0.96f, sizes);
            Assert.Equal(8f, 镜头.orthographicSize);

            // two 查克拉 scrolls (+2 each) give the points of the ultimate
            Host.Press(KeyCode.K);
            Host.Run(0.6f);
            Host.Press(KeyCode.N);
            Host.Press(KeyCode.K);
            Assert.True(八神.当前奥义点数 >= 4);
            Host.Run(0.6f);

            // the ultimate closes in and zooms; its grab follow-up closes in for 6 s, and its last frame restores the camera
            Host.Press(KeyCode.B);
            Host.Press(KeyCode.O);
            Assert.Equal("奥义", 八神.当前动画名);
            Assert.True(跟随.镜头特写时间 > 0);
            Assert.True(Watch(() => 九鸣.受击状态 == "抓取"));
            Assert.True(sizes.Min() < 8f);
            Assert.True(Watch(() => 八神.攻击状态 == "无"));
            Assert.Contains(sizes, s => s < 6f);
            Assert.True(Host.RunUntil(() => 镜头.orthographicSize == 8f && 跟随.镜头特写时间 <= 0, 0.5f));
            Assert.True(九鸣.当前血量 < 九鸣.总血量);
        }

        // on the wide (±18) maps the camera follows the fighter to the edge by the size it really has
        [Fact]
        public void OnAWideMapTheCameraKeepsTheFighterAtTheEdgeInView()
        {
            var 全局 = Battle("演练模式", "人机单人", 0, 1);
            Host.Press(KeyCode.D, 6f);
            var 镜头 = Camera.main;
            // Half the visible width: on a 16:9 view at size 8 it is 8 × 16 / 9 ≈ 14.22, so with
            // the fighter at 18 the camera must sit near 3.78.
            float 半宽 = 镜头.orthographicSize * 镜头.pixelWidth / 镜头.pixelHeight;
            Assert.Equal(18f, 全局.己方角色实例.底座位置.position.x, 1);
            Assert.Equal(18f - 半宽, 镜头.transform.position.x, 1);
        }

        [Fact]
        public void TimeStopFreezesEveryoneElseAndSlowMotionSlowsTimeBothRestored()
        {
            var 全局 = Battle("测试模式", "人机单人", 1, 0);
            var (八神, 九鸣) = (全局.己方角色实例, 全局.敌方角色实例);
            Assert.True(Host.RunUntil(() => 八神.当前能量 >= 30, 10f));

            // 爆气 stops time for 0.3 s: the foe is frozen, 八神 is not
            Host.Press(KeyCode.J);
            Assert.True(Host.RunUntil(() => 事件.战斗时停, 0.2f));
            Assert.True(九鸣.是否时停);
            Assert.Equal(0f, 九鸣.角色动画.speed);
            Assert.False(八神.是否时停);
            Assert.True(Host.RunUntil(() => !事件.战斗时停 && !九鸣.是否时停, 0.5f));
            Assert.Equal(1f, 九鸣.角色动画.speed);

            // from 爆气 the kick skill slows time to 0.8 for 0.2 s
            Assert.True(Host.RunUntil(() => 八神.攻击状态 == "无", 1f));
            Host.Press(KeyCode.I);
            Assert.Equal("腿技能", 八神.攻击状态);
            Assert.Equal(0.8f, Time.timeScale);
            Assert.True(Host.RunUntil(() => Time.timeScale == 1f && !事件.时间缓速, 0.5f));
        }

        [Fact]
        public void HoldingTheEmoteKeyTogglesTheStrongSettingOnce()
        {
            World.TestBattle(0, 1);
            bool 之前 = 全局管理脚本.Instance.是否设置强者;
            int 切换 = 0;
            Host.KeyDown(KeyCode.R);
            // Counts each change of the setting over six frames while R is held, flipping 之前 with
            // each counted change; a flip on every frame would give a count above one.
            for (int i = 0; i < 6; i++)
            {
                Host.Frame();
                if (全局管理脚本.Instance.是否设置强者 != 之前) (切换, 之前) = (切换 + 1, !之前);
            }
            Host.KeyUp(KeyCode.R);
            Assert.Equal(1, 切换);
        }
    }
}
