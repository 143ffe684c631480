/*
 * Drives single fighters' skills, summons, scrolls, effect scripts and the camera inside a test
 * battle. It checks damage, energy, animation names and how pooled effect objects come and go.
 * Battle wraps World.TestBattle and hands back the two fighters. Active counts only components
 * whose objects are active in the hierarchy, and Pooled lists every clone of a prefab by its
 * "(Clone)" name, whether active or not. Tests press keys or set fields such as 当前奥义点数 and 当前血量
 * directly, then wait with Host.RunUntil and compare results, often exact damage sums.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Start.EffectPrefabs;

namespace Game.Tests
{
    public class EffectScriptTests
    {
        /// <summary>
        /// The tests use fighter numbers 0 for 九鸣, 1 for 八神庵, 2 for 忍战李 and 11 for 虚白; 秘卷, 通灵 and
        /// 选择 pass straight through.
        /// </summary>
        internal static (Character 己方, Character 敌方) Battle(int 己方, int 敌方, int 秘卷 = 0, int 通灵 = 0, params string[] 选择) =>
            World.TestBattle(己方, 敌方, 秘卷, 通灵, 选择);

        /// <summary>
        /// Pooled effects stay in the scene while inactive, so counting live effects needs the
        /// activeInHierarchy filter.
        /// </summary>
        internal static List<T> Active<T>() where T : Component => Object.FindObjectsOfType<T>().Where(c => c.gameObject.activeInHierarchy).ToList();
        static List<GameObject> Pooled(string prefab) => Host.FindAll(prefab + "(Clone)").ToList();

        [Fact]
        public void 八神FistSkillPillarsHitTheFoeTurnItPurpleAndGoBackToThePool()
        {
            var (八神, 九鸣) = Battle(1, 0);
            Assert.True(Host.RunUntil(() => 八神.当前能量 >= 30, 10f));
            Host.Press(KeyCode.B);
            Host.Press(KeyCode.J);
            Assert.True(Host.RunUntil(() => 八神.攻击状态 == "无", 2f));
            Host.Press(KeyCode.U);
            Assert.Equal("拳技能", 八神.攻击状态);
            Assert.True(Host.RunUntil(() => Active<八神特效脚本>().Count > 0, 0.5f));
            Assert.Equal("八神光柱", Active<八神特效脚本>()[0].当前动画名);

            // The hit flash is compared as the exact colour (0.65, 0, 1, 1) read from the
            // material's _FlashColor.
            var 紫 = new Color(0.65f, 0f, 1f, 1f);
            Assert.True(Host.RunUntil(() => 九鸣.角色贴图.material.GetColor("_FlashColor") == 紫, 1f));
            Assert.True(九鸣.当前血量 < 九鸣.总血量);
            Assert.True(Host.RunUntil(() => Active<八神特效脚本>().Count == 0, 2f));
            // Every clone must be inactive once the skill is over, and a count between 1 and 5
            // shows the pillars are reused from the pool.
            Assert.All(Pooled("八神特效"), p => Assert.False(p.activeSelf));
            Assert.InRange(Pooled("八神特效").Count, 1, 5);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void 忍战李SkillEffectSlidesFromItsStartAndItsBoxesHitForTheFighter()
        {
            var (李, 九鸣) = Battle(2, 0);
            Host.Press(KeyCode.O);
            Assert.True(Host.RunUntil(() => 李.攻击状态 == "无", 3f));
            // Two O presses, each waited out, come before B with O starts the 三技能3段2 animation.
            Host.Press(KeyCode.O);
            Assert.True(Host.RunUntil(() => 李.攻击状态 == "无", 3f));
            Host.Press(KeyCode.B);
            Host.Press(KeyCode.O);
            Assert.Equal("三技能3段2", 李.当前动画名);
            Assert.True(Host.RunUntil(() => Active<忍战李技能>().Count > 0, 0.5f));
            var 特效 = Active<忍战李技能>()[0];
            float 起点 = 特效.特效底座.transform.position.x;
            int 血量 = 九鸣.当前血量;
            float 能量 = 李.当前能量;

            Assert.True(Host.RunUntil(() => !特效.gameObject.activeSelf, 1f));
            Assert.Equal(起点 + 5.5f, 特效.特效底座.transform.position.x, 2);
            Assert.True(血量 - 九鸣.当前血量 >= 200 + 350);
            Assert.True(李.当前能量 - 能量 >= 3 + 17);    // 忍战李.命中回调: "忍战李" +3, "忍战李三技能3段" +3 +14
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void 忍战李UltimateEffectShakesInvertsAndStrikesAtTheHeightTheFoeIsHeld()
        {
            var (角色, 九鸣) = Battle(2, 0);
            var 李 = (忍战李)角色;
            Host.Run(5.5f);
            Host.Press(KeyCode.B);
            Host.Press(KeyCode.A, 0.2f);
            Host.Press(KeyCode.D);
            李.当前奥义点数 = 2;
            Host.Press(KeyCode.U);
            Host.Press(KeyCode.I);
            Assert.Equal("一技能4段", 李.当前动画名);
            Assert.True(Host.RunUntil(() => 李.大招可接, 1f));
            // The frame is kept so that BlitsSince can check that the 反色材质 blit happened during
            // the ultimate.
            int frame = Time.frameCount;
            Host.Press(KeyCode.O);
            Assert.Equal("奥义1", 李.当前动画名);
            Assert.True(Host.RunUntil(() => Active<忍战李奥义纯特效>().Count > 0, 1f));
            var 特效 = Active<忍战李奥义纯特效>()[0];
            Assert.Same(李, 特效.绑定角色);

            var 高处攻击 = new List<攻击框>();
            Assert.True(Host.RunUntil(() =>
            {
                // Polled on every step because the boxes come and go; only boxes whose 对空范围[0] is
                // 28 are kept, each one once, and four distinct ones are expected.
                高处攻击.AddRange(Object.FindObjectsOfType<攻击框>().Where(b => b.对空范围[0] == 28f && !高处攻击.Contains(b)));
                return !特效.gameObject.activeSelf;
            }, 2f));
            Assert.Equal(4, 高处攻击.Count);
            Assert.All(高处攻击, b => Assert.Same(李, b.绑定角色));
            Assert.Contains(Host.BlitsSince(frame), m => m != null && m.name == "反色材质");
        }

        [Fact]
        public void 虚白FirstSkillFliesUntilItHitsThenMarksTheFoeAndBurstsIntoItsSecondStage()
        {
            var (角色, 九鸣) = Battle(11, 0);
            var 虚白 = (虚白)角色;
            Host.Press(KeyCode.U);
            Assert.True(Host.RunUntil(() => Active<虚白一技能>().Count > 0, 0.3f));
            var 特效 = Active<虚白一技能>()[0];
            float x = 特效.特效底座.transform.position.x;
            Host.Run(0.1f);
            // More than 4 units in 0.1 s shows the projectile is flying rather than sitting at its
            // start.
            Assert.True(特效.特效底座.transform.position.x > x + 4f);

            Assert.True(Host.RunUntil(() => 虚白.一技能追踪目标 != null, 1f));
            Assert.Same(九鸣, 虚白.一技能追踪目标);
            Assert.False(特效.gameObject.activeSelf);
            Host.Run(0.1f);
            // Exactly 550 (50 + 500) damage must be taken after the hit and 0.1 s more.
            Assert.Equal(九鸣.总血量 - 50 - 500, 九鸣.当前血量);
            var 二段 = Pooled("虚白一技能2");
            Assert.Single(二段);
            Assert.True(Host.RunUntil(() => !二段[0].activeSelf, 1f));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void 九鸣HeldUltimateWaitsForThePunchThenFiresAndLetsTheFighterGo()
        {
            var (九鸣, 八神) = Battle(0, 1);
            Host.Press(KeyCode.B);
            九鸣.当前奥义点数 = 4;
            Host.Press(KeyCode.O);
            // The second O is pressed once 组合技可接 allows the follow-up, which gives the held form
            // of the ultimate.
            Assert.True(Host.RunUntil(() => 九鸣.组合技可接, 1f));
            Host.Press(KeyCode.O);
            Assert.True(Host.RunUntil(() => Active<九鸣特效脚本>().Any(f => f.奥义可发射), 1f));
            var 特效 = Active<九鸣特效脚本>()[0];
            Assert.Equal("奥义长按", 九鸣.攻击状态);
            // While the ultimate is held, the fighter's animator stays at speed 0, and half a
            // second passes with no damage to the foe.
            Assert.Equal(0f, 九鸣.角色动画.speed);
            Host.Run(0.5f);
            Assert.Equal(八神.总血量, 八神.当前血量);

            // J releases the held shot: 奥义可发射 goes false at once, and the foe ends 800 (200 + 600)
            // HP down.
            Host.Press(KeyCode.J);
            Assert.False(特效.奥义可发射);
            Assert.True(Host.RunUntil(() => 九鸣.攻击状态 == "无", 3f));
            Assert.Equal(八神.总血量 - 200 - 600, 八神.当前血量);
            Assert.False(特效.gameObject.activeSelf);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void 九鸣TappedUltimateStrikesThreeTimesAndUnfreezesTheFighter()
        {
            var (九鸣, 八神) = Battle(0, 1);
            Host.Press(KeyCode.B);
            九鸣.当前奥义点数 = 4;
            Host.Press(KeyCode.O);
            Assert.True(Host.RunUntil(() => 九鸣.角色动画.speed == 0f, 1f));
            Assert.Equal("奥义前段", Active<九鸣特效脚本>()[0].当前动画名);
            Assert.True(Host.RunUntil(() => 九鸣.攻击状态 == "无", 3f));
            // Without the second O, the tapped form lands 120 + 150 + 400 = 670 damage in total.
            Assert.Equal(八神.总血量 - 120 - 150 - 400, 八神.当前血量);
        }

        // every other effect script, spawned for a fighter on top of the foe: its frames hit and its callbacks run
        [Theory]
        [InlineData(typeof(双刀一护特效脚本), "普攻", new[] { 1 }, 5f)]            // "普攻命中": +5 energy
        [InlineData(typeof(黑呆毛特效脚本), "一技能1段剑气", new[] { 1, 2 }, 1f)]   // "一技能命中": +0.5 energy a hit
        [InlineData(typeof(小南特效脚本), "空中3a特效", new[] { 1 }, 0f)]
        [InlineData(typeof(红面具特效脚本), "红面具小斩", new[] { 1, 2 }, 0f)]
        [InlineData(typeof(枭特效脚本), "普攻飞弹", new[] { 1, 2, 3 }, 0f)]
        [InlineData(typeof(青水技能), "盖帽螺旋丸爆炸", new[] { 0 }, 0f)]
        [InlineData(typeof(我爱罗特效脚本), "我爱罗1a", new[] { 0 }, 0f)]
        [InlineData(typeof(自来也其他脚本), "奥义螺旋丸", new[] { 1, 2 }, 0f)]
        public void AnotherFightersEffectHitsTheFoeCreditsItsOwnerAndGoesBackToThePool(System.Type 脚本, string 动画, int[] 帧, float 能量)
        {
            // Each row gives a script type, the animation clip to play, the frames in it that hit
            // and the energy the owner should gain; for example, two 黑呆毛 hits at 0.5 each give 1.
            var (九鸣, 八神) = Battle(0, 1);
            // The script type is known only at run time, so the generic EffectPrefabs.攻击特效 is
            // closed over it by reflection. It is called with the type's name, 12, one clip built
            // by B片段 from the animation and frames, and null.
            var prefab = (GameObject)typeof(Start.EffectPrefabs).GetMethod("攻击特效").MakeGenericMethod(脚本)
                .Invoke(null, new object[] { 脚本.Name, 12, new[] { B片段(动画, 帧) }, null });
            if (prefab.GetComponent<小南特效脚本>()) prefab.GetComponent<小南特效脚本>().抓取角色 = new List<Character>();
            float 起始能量 = 九鸣.当前能量;
            // Spawned at the foe's base position so that its hitting frames overlap the foe.
            var 特效 = 九鸣.生成攻击特效(prefab, 八神.底座位置.position, new Vector2(1, 1), 1, 动画, 九鸣, 九鸣.角色归属, "暂无", 0);

            Assert.True(Host.RunUntil(() => !特效.activeSelf, 2f));
            Assert.True(八神.当前血量 < 八神.总血量);
            Assert.Equal(起始能量 + 能量, 九鸣.当前能量, 3);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void ASummonIsListedForTheAiWhileOnTheFieldAndHitsTheFoe()
        {
            var (九鸣, 八神) = Battle(0, 1);
            Host.Press(KeyCode.B);
            Host.Press(KeyCode.A, 1.2f);
            Host.Press(KeyCode.D);
            Host.Press(KeyCode.L);
            var 熊猫 = Assert.Single(战斗对象缓存.当前通灵列表);
            Assert.Equal("熊猫", 熊猫.当前动画名);
            Assert.Equal(九鸣.角色归属, 熊猫.归属);
            Assert.True(Host.RunUntil(() => 八神.当前血量 < 八神.总血量, 1f));
            Assert.True(Host.RunUntil(() => !熊猫.gameObject.activeSelf, 2f));
            Assert.Empty(战斗对象缓存.当前通灵列表);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void 皮卡丘StaysByItsOwnerAttacksOnCommandAndLeavesWhenTheOwnerDies()
        {
            var (九鸣, 八神) = Battle(0, 1, 通灵: 32);
            Host.Press(KeyCode.L);
            var 皮卡丘 = Object.FindObjectOfType<皮卡丘脚本>();
            Assert.Contains("皮卡丘", 九鸣.特殊标志位表);
            Host.Press(KeyCode.D, 1f);
            Host.Run(1f);
            // Compared with 0 decimal places, so the 皮卡丘 only needs to be roughly 2 units ahead of
            // its owner.
            Assert.Equal(九鸣.底座位置.position.x + 2f, 皮卡丘.特效底座.transform.position.x, 0);

            Host.Press(KeyCode.B);
            Host.Press(KeyCode.A, 0.5f);
            Host.Press(KeyCode.D);
            Host.Run(1f);
            Host.Press(KeyCode.N);    // test mode: cooldowns reset
            Host.Press(KeyCode.L);
            Assert.Equal("皮卡丘攻击", 皮卡丘.当前动画名);
            Assert.True(Host.RunUntil(() => 八神.当前血量 < 八神.总血量, 1f));
            Assert.True(Host.RunUntil(() => 皮卡丘.当前动画名 == "待机", 2f));

            // Damage equal to the current HP kills 九鸣; one frame later the summon must be gone and
            // its flag cleared.
            九鸣.直接伤害结算(九鸣.当前血量);
            Host.Frame();
            Assert.False(皮卡丘.gameObject.activeSelf);
            Assert.DoesNotContain("皮卡丘", 九鸣.特殊标志位表);
        }

        [Fact]
        public void TheHealingScrollHealsFiveTimesOverFiveSecondsThenGoes()
        {
            var (九鸣, 八神) = Battle(0, 1, 秘卷: 21);
            九鸣.当前血量 = 5000;
            Host.Press(KeyCode.K);
            int 立即 = 九鸣.当前血量;
            // The scroll heals 400 at once, then 200 on each of five ticks within 5.2 s; after
            // that its script is removed, and 1.5 s more adds nothing.
            Assert.Equal(5000 + 400, 立即);
            Host.Run(5.2f);
            Assert.Equal(立即 + 5 * 200, 九鸣.当前血量);
            Assert.Null(九鸣.GetComponent<愈脚本>());
            Host.Run(1.5f);
            Assert.Equal(立即 + 5 * 200, 九鸣.当前血量);
        }

        [Fact]
        public void DamageNumbersRiseAndGoBackToThePoolAndTheTestModeShowsTheFightersState()
        {
            var (九鸣, 八神) = Battle(0, 1, 选择: "是否显示角色状态=1");
            var 调试 = Host.FindAll("调试文字(Clone)").Select(g => g.GetComponentInChildren<TMPro.TMP_Text>()).ToList();
            Assert.Equal(2, 调试.Count);
            Host.Press(KeyCode.B);
            Host.Press(KeyCode.J);
            Assert.Contains(调试, t => t.text.Contains("攻击状态:普攻1段"));
            Assert.True(Host.RunUntil(() => 八神.当前血量 < 八神.总血量, 0.5f));
            var 跳字 = Host.FindAll("伤害跳字(Clone)").Single();
            Assert.Equal((八神.总血量 - 八神.当前血量).ToString(), 跳字.GetComponentInChildren<TMPro.TMP_Text>().text);
            float y = 跳字.transform.position.y;
            Host.Run(0.3f);
            Assert.True(跳字.transform.position.y > y);
            Assert.True(Host.RunUntil(() => !跳字.activeSelf, 1f));
        }

        [Fact]
        public void AMobsHpBarFollowsItShowsItsHpAndIsGoneWhenItDies()
        {
            var (九鸣, 八神) = Battle(0, 1);
            显示UI脚本.Instance.生成小怪血条(八神);
            var 血条 = Object.FindObjectOfType<小怪血条脚本>();
            八神.直接伤害结算(2500);
            Host.Press(KeyCode.A, 0.3f);
            Host.Frame();
            Assert.Equal(0.75f, 血条.GetComponentInChildren<UnityEngine.UI.Image>().fillAmount, 3);
            Assert.Equal(八神.角色位置.position.x, 血条.transform.position.x, 3);
            八神.直接伤害结算(八神.当前血量);
            Host.Frame();
            Host.Frame();
            // Compared with == rather than Assert.Null, because a destroyed Unity object equals
            // null only through UnityEngine.Object's overloaded operator; two frames are run
            // before the check.
            Assert.True(血条 == null);
        }

        [Fact]
        public void TheCameraFollowsTheBoundFighterInsideTheMapAndHoldsACloseUpForItsTime()
        {
            var (九鸣, 八神) = Battle(0, 1);
            var 镜头 = Camera.main;
            // Worked: 8 × 16 / 9 ≈ 14.22, so the limit is 15 − 14.22 ≈ 0.78, and the camera stops
            // at x −0.78 after the fighter walks left.
            float 限位 = 15f - 8f * 16f / 9f;    // the map is ±15 wide and the camera shows ±14.2 at size 8
            Host.Press(KeyCode.A, 2f);
            Host.Run(1f);
            Assert.Equal(-限位, 镜头.transform.position.x, 2);
            Assert.Equal(-10f, 镜头.transform.position.z);

            // a close-up keeps the camera's range; one without limits leaves it, for its time
            战斗通用事件.Instance.镜头特写(new Vector3(5f, 3f, 0), 20f, 1f, 1f, 20f);
            Host.Run(0.5f);
            Assert.Equal(限位, 镜头.transform.position.x, 2);
            Assert.Equal(3f, 镜头.transform.position.y, 1);
            战斗通用事件.Instance.镜头特写不限位(new Vector3(5f, 3f, 0), 20f, 1f, 1f, 20f);
            Host.Run(0.5f);
            Assert.Equal(5f, 镜头.transform.position.x, 1);
            // Once the close-up's time has passed, the camera returns to the fighter at the left
            // limit.
            Host.Run(2.5f);
            Assert.Equal(-限位, 镜头.transform.position.x, 2);
        }

        [Fact]
        public void 忍战李PowerFilterLastsWhileTheEnergyDrainsThenEndsItsStage()
        {
            var (角色, 九鸣) = Battle(2, 0);
            var 李 = (忍战李)角色;
            李.当前能量 = 李.总能量;
            Host.Frame();
            // Full energy turns 是否强化 on after one frame, and a filter clone is parented to the
            // camera.
            Assert.True(李.是否强化);
            var 滤镜 = Host.FindAll("忍战李滤镜(Clone)").Single();
            Assert.Same(Camera.main.transform, 滤镜.transform.parent);
            Host.Run(5f);
            Assert.True(滤镜.activeSelf);
            Assert.True(Host.RunUntil(() => !李.是否强化, 1.5f));
            Assert.True(滤镜.activeSelf);
            // After 是否强化 ends, the filter stays up and must go within 12 frames at 60 per second
            // (0.2 s), plus a 0.05 s margin.
            Assert.True(Host.RunUntil(() => !滤镜.activeSelf, 12 / 60f + 0.05f));
        }
    }
}
