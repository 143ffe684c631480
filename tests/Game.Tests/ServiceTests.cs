/*
 * Tests the game's services end to end on a fresh world built by World. Each test boots the main
 * menu or plays into a battle, drives it through Host's simulated frames, time, key presses, drags
 * and taps, and then checks the singletons and components it reaches. The singletons and the one
 * PlayerPrefs file are shared, which is why World turns off parallel test runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ServiceTests
    {
        /// <summary>
        /// With keepSave true the previous PlayerPrefs file is kept, so the next boot reads what
        /// the last world saved, as the settle test relies on.
        /// </summary>
        static 全局管理脚本 Boot(bool keepSave = false) => World.Boot(keepSave);

        [Fact]
        public void AnEffectSoundPlaysFromThePoolAtTheEffectsVolumeAndGoesBackWhenItEnds()
        {
            var 全局 = Boot();
            全局.音效音量 = 0.5f;
            var clip = Host.Sound("出招", 0.5f);
            var 播放器 = 音频管理脚本.Instance.播放音频(clip, 0.8f);
            var 音源 = 播放器.GetComponent<AudioSource>();
            Assert.True(音源.isPlaying);
            Assert.Same(clip, 音源.clip);
            // The volume is the requested 0.8 times the effects volume 0.5, giving 0.4.
            Assert.Equal(0.4f, 音源.volume, 3);

            // At 0.3s the first player is still playing, so the second request takes another
            // pooled player. By 0.6s the first has ended and been deactivated, and the next
            // request reuses it.
            Host.Run(0.3f);
            var 第二个 = 音频管理脚本.Instance.播放音频(clip, 1f);
            Assert.NotSame(播放器, 第二个);
            Host.Run(0.3f);
            Assert.False(播放器.activeSelf);
            Assert.True(第二个.activeSelf);
            Assert.Same(播放器, 音频管理脚本.Instance.播放音频(clip, 1f));
            // The reused source has its volume recomputed for the new request: 1 × 0.5 = 0.5.
            Assert.Equal(0.5f, 音源.volume, 3);

            全局.音效音量 = 0;
            // At zero effects volume no player is handed out and null comes back.
            Assert.Null(音频管理脚本.Instance.播放音频(clip, 1f));
        }

        // the battle scene's joystick, in the phone layout
        static Stick Joystick(params string[] 选择)
        {
            // The phone layout is appended after the caller's choices so the virtual stick is
            // shown.
            World.TestBattle(0, 1, 0, 0, 选择.Append("设备显示类型=手机").ToArray());
            return 显示UI脚本.Instance.虚拟摇杆.GetComponent<Stick>();
        }

        [Fact]
        public void AJoystickDragGivesThe360DirectionAngleAndSideAndReleaseRecentresIt()
        {
            var 摇杆 = Joystick();
            Host.Drag(摇杆.gameObject, new Vector2(30, 40), 0.1f, () =>
            {
                // The raw direction is the drag offset over the 60 radius, (30/60, 40/60). The
                // angle is atan2(40, 30) ≈ 53.13°, and a rightward x gives side 1.
                Assert.Equal(new Vector2(0.5f, 40 / 60f), 摇杆.摇杆原始方向);
                Assert.Equal(53.13f, 摇杆.摇杆角度, 2);
                Assert.Equal(1, 摇杆.摇杆水平方向);
                Assert.Equal(new Vector2(1, 1), 摇杆.摇杆方向);
            });
            // Release resets the direction, the knob position and the side together.
            Assert.Equal(Vector2.zero, 摇杆.摇杆方向);
            Assert.Equal(Vector2.zero, 摇杆.content.anchoredPosition);
            Assert.Equal(0, 摇杆.摇杆水平方向);

            // beyond the rim the knob stops at the radius; near vertical the side is dropped; a small lift gives 0.3
            Host.Drag(摇杆.gameObject, new Vector2(5, 100), 0.1f, () =>
            {
                // The (5, 100) offset is clamped to the 60 rim. The direction keeps only the
                // vertical, while the side still follows the positive x.
                Assert.Equal(60f, 摇杆.content.anchoredPosition.magnitude, 3);
                Assert.Equal(new Vector2(0, 1), 摇杆.摇杆方向);
                Assert.Equal(1, 摇杆.摇杆水平方向);
            });
            Host.Drag(摇杆.gameObject, new Vector2(-60, -12), 0.1f, () => Assert.Equal(new Vector2(-1, -0.3f), 摇杆.摇杆方向));

            // a tap off the centre that starts no drag also recentres it when lifted
            Host.Tap(摇杆.gameObject, new Vector2(30, 40), 0.1f);
            Assert.Equal(Vector2.zero, 摇杆.摇杆方向);
        }

        [Fact]
        public void HeldTouchButtonsAttackAndUseTheSkillInThePhoneLayout()
        {
            // Own roster entry 0 fights enemy entry 1 in test mode.
            var (九鸣, 八神) = World.TestBattle(0, 1);
            var 界面 = 显示UI脚本.Instance;
            Host.Press(KeyCode.V);
            Host.Press(KeyCode.B);
            // A 0.5s hold with no movement counts as pressing the attack button.
            Host.Drag(界面.己方普攻, Vector2.zero, 0.5f);
            Assert.True(八神.当前血量 < 八神.总血量);
            // The skill is pressed only after the attack state has returned to "无", with up to 2s
            // allowed.
            Assert.True(Host.RunUntil(() => 九鸣.攻击状态 == "无", 2f));
            Host.Drag(界面.己方一技能图标.gameObject, Vector2.zero, 0.3f);
            Assert.True(九鸣.一技能冷却计时 > 0);
            Assert.NotEqual("", 界面.己方一技能冷却文本.text);
        }

        [Fact]
        public void InEightWayModeTheDirectionSnapsToItsSector()
        {
            var 摇杆 = Joystick("摇杆模式=1");
            // Sample angles: 53° gives (1,1), about 186° gives (-1,0), about 280° gives (0,-1),
            // and about 143° gives (-1,1).
            foreach (var (拖动, 方向) in new[] { (new Vector2(30, 40), new Vector2(1, 1)), (new Vector2(-50, -5), new Vector2(-1, 0)), (new Vector2(10, -60), new Vector2(0, -1)), (new Vector2(-40, 30), new Vector2(-1, 1)) })
                Host.Drag(摇杆.gameObject, 拖动, 0.05f, () => Assert.Equal(方向, 摇杆.摇杆方向));
        }

        // the battle scene's camera and its screen effects
        static RadialBlur Camera(params string[] 选择)
        {
            World.TestBattle(0, 1, 0, 0, 选择);
            return UnityEngine.Camera.main.GetComponent<RadialBlur>();
        }

        /// <summary>
        /// Runs one frame and returns the material of the last blit. The tests read null as nothing
        /// blitted.
        /// </summary>
        static Material Blitted()
        {
            Host.Frame();
            return Host.BlitsSince(Time.frameCount).Last();
        }

        [Fact]
        public void ScreenEffectsBlitWithTheirMaterialForTheirTimeOneAtATime()
        {
            var blur = Camera();
            Assert.Null(Blitted());

            // The invert is requested while the blur runs. Only the blur blits, and once its 0.5s
            // ends nothing blits, so the invert was dropped rather than queued.
            blur.径向模糊(5, 0.5f);
            blur.反色(1f);
            Assert.Same(blur.径向模糊材质, Blitted());
            Assert.Equal(5f, blur.径向模糊材质.GetFloat("_BlurAmount"));
            Host.Run(0.5f);
            Assert.Null(Blitted());

            blur.黑白闪(0.2f, 0.3f, 2f);
            Assert.Same(blur.黑白闪材质, Blitted());
            // _Invert is 0 at the start of the flash and 1 after 0.25s, and nothing blits after
            // 0.55s.
            Assert.Equal(0f, blur.黑白闪材质.GetFloat("_Invert"));
            Host.Run(0.25f);
            Assert.Equal(1f, blur.黑白闪材质.GetFloat("_Invert"));
            Host.Run(0.3f);
            Assert.Null(Blitted());

            blur.色相分离(1f);
            Host.Run(0.5f);
            Assert.Same(blur.色相分离材质, Blitted());
            // Halfway through the 1s effect, its intensity is between 0.45 and 0.6.
            Assert.InRange(blur.色相分离材质.GetFloat("_TotalIntensity"), 0.45f, 0.6f);
        }

        [Fact]
        public void WithoutMotionBlurOnlyInvertGreyscaleAndFlashRun()
        {
            // With motion blur off, the blur, wave and chromatic split blit nothing. The 0.2s
            // greyscale is over after 0.25s, so the invert can then blit.
            var blur = Camera("是否动态模糊=0");
            blur.径向模糊(5, 1f);
            blur.波动(1f, 3f);
            blur.色相分离(1f);
            Assert.Null(Blitted());
            blur.黑白化(0.2f);
            Assert.Same(blur.黑白化材质, Blitted());
            Host.Run(0.25f);
            blur.反色(0.2f);
            Assert.Same(blur.反色材质, Blitted());
        }

        [Fact]
        public void BattleSettleRecordsTheThreeFightersRankAndStreakAndSaves()
        {
            var 全局 = Boot();
            全局.获胜积分奖励 = 30;
            全局.失败积分惩罚 = 50;
            // Two wins at 30 points each give 60 and a streak of 2. A loss of 50 then leaves 10
            // and resets the streak, and the next loss stops at 0 instead of -40.
            BattleResultRecorder.BattleSettle("0", "1", "11", true);
            BattleResultRecorder.BattleSettle("0", "1", "11", true);
            var rank = SaveManager.Instance.GetRankData();
            Assert.Equal(60, rank.rankPoint);
            Assert.Equal(2, rank.winStreak);

            BattleResultRecorder.BattleSettle("0", "1", "11", false);
            Assert.Equal(10, rank.rankPoint);
            Assert.Equal(0, rank.winStreak);
            BattleResultRecorder.BattleSettle("0", "2", "11", false);
            Assert.Equal(0, rank.rankPoint);

            // Rebooting with the save kept shows what was stored: "11" was in all four settles
            // with two wins, and "2" was only in the last.
            Boot(keepSave: true);
            var save = SaveManager.Instance;
            Assert.Equal(0, save.GetRankData().rankPoint);
            Assert.Equal(4, save.GetRoleBattleData("11").totalBattleCount);
            Assert.Equal(2, save.GetRoleBattleData("11").winCount);
            Assert.Equal(1, save.GetRoleBattleData("2").totalBattleCount);
        }

        [Fact]
        public void SeasonProgressCountsOnlyInScoredSquadDuelsAgainstTheAi()
        {
            var 全局 = Boot();
            // Only the last case counts. 人机单人, an unscored battle and 无尽试炼 each add nothing.
            foreach (var (模式, 细分, 计分) in new[] { ("忍术对战", "人机单人", true), ("忍术对战", "人机小队", false), ("无尽试炼", "人机小队", true), ("忍术对战", "人机小队", true) })
            {
                (全局.玩法模式, 全局.玩法模式细分, 全局.是否计算积分) = (模式, 细分, 计分);
                BattleResultRecorder.AddSeasonAchievementProgress("赛季胜场", 1, 10);
            }
            Assert.Equal(1, SaveManager.Instance.GetAchievementData("赛季胜场").currentProgress);
        }

        [Fact]
        public void TheRandomDecimalStaysInsideItsRange()
        {
            Random.InitState(3);
            // With seed 3, each of 2000 draws stays inside [0, 1].
            for (int i = 0; i < 2000; i++) Assert.InRange(MyTools.生成随机小数(0f, 1f), 0f, 1f);
        }
    }
}
