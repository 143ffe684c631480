using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game.Tests.EffectScriptTests;

namespace Game.Tests
{
    public class FightTests
    {
        // B puts the foe on top of the player: step back and turn to face it
        static void Face()
        {
            Host.Press(KeyCode.B);
            Host.Press(KeyCode.A, 0.4f);
            Host.Press(KeyCode.D);
        }

        // holds a key for a while: the attack states the fighter went through
        static HashSet<string> Hold(KeyCode key, Character 角色, float 秒)
        {
            var 状态 = new HashSet<string>();
            Host.KeyDown(key);
            Host.RunUntil(() => { 状态.Add(角色.攻击状态); return false; }, 秒);
            Host.KeyUp(key);
            return 状态;
        }

        static void Free(params Character[] 角色) =>
            Assert.True(Host.RunUntil(() => 角色.All(c => c.攻击状态 == "无" && c.受击状态 == "无" && !c.是否无敌), 12f));

        static int 失血(Character 角色) => 角色.总血量 - 角色.当前血量;

        // struck by the foe's key (B puts the foe on the fighter), the fighter gets out with 替身 for a point
        static void 替身(Character 角色, Character 敌方, KeyCode 敌方键)
        {
            Free(角色, 敌方);
            Host.Press(KeyCode.N);
            Host.Press(KeyCode.B);
            Host.Press(敌方键);
            Assert.True(Host.RunUntil(() => 角色.受击状态 == "僵直", 1f));
            Host.Press(KeyCode.Space);
            Assert.Equal(("替身", "无", 3), (角色.攻击状态, 角色.受击状态, 角色.当前奥义点数));
            Assert.True(角色.是否无敌 && 角色.替身冷却计时 > 14.9f);
        }

        [Fact]
        public void 九鸣ChainsItsNormalAttacksSkillsSubSkillAndUltimateOnTheFoeOnly()
        {
            var (九鸣, 八神) = Battle(0, 1);
            Face();
            Host.KeyDown(KeyCode.J);                            // held on through the chain
            Assert.True(Host.RunUntil(() => 失血(八神) > 0, 0.5f));
            Assert.Equal(120, 失血(八神));                      // 普攻1段: 120, no crit, no defence
            Assert.Equal("僵直", 八神.受击状态);
            var 招式 = Hold(KeyCode.J, 九鸣, 2.5f);
            Assert.Subset(招式, new HashSet<string> { "普攻1段", "普攻2段", "普攻3段", "普攻4段" });
            Assert.Equal(九鸣.总血量, 九鸣.当前血量);

            Free(九鸣, 八神);
            Face();
            Host.Press(KeyCode.U);
            Assert.Equal("一技能1段", 九鸣.攻击状态);
            Assert.InRange(九鸣.一技能冷却计时, 11.9f, 12f);
            Free(九鸣);
            Face();
            int 血量 = 八神.当前血量;
            Host.Press(KeyCode.I);
            Assert.Equal("二技能1段", 九鸣.攻击状态);
            Assert.True(Host.RunUntil(() => 九鸣.组合技可接 && 九鸣.子技能一可接, 1f));   // the dash hit (九鸣二技能判定)
            Assert.True(八神.当前血量 < 血量);
            Host.Press(KeyCode.Q);
            Assert.Equal("子技能一1段", 九鸣.攻击状态);
            Assert.True(Host.RunUntil(() => 九鸣.一技能冷却计时 == 0f, 12f));

            Free(九鸣, 八神);
            Host.Press(KeyCode.O);
            Assert.Equal("无", 九鸣.攻击状态);                  // no points: refused
            Host.Press(KeyCode.N);
            Assert.Equal(4, 九鸣.当前奥义点数);
            Host.Press(KeyCode.O);
            Assert.Equal(("奥义", 0), (九鸣.攻击状态, 九鸣.当前奥义点数));
            替身(九鸣, 八神, KeyCode.Keypad4);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void 八神ChainsFistsAndKicksPowersUpBlocksWhileChargingAndPutsItsIconsBack()
        {
            var (八神, 李) = Battle(1, 2);
            Face();
            Host.KeyDown(KeyCode.U);
            Assert.True(Host.RunUntil(() => 失血(李) > 0, 0.5f));
            float 能量 = 八神.当前能量;
            var 拳 = Hold(KeyCode.U, 八神, 2f);
            Assert.Subset(拳, new HashSet<string> { "拳普攻1段", "拳普攻2段", "拳普攻3段", "拳普攻4段" });
            Assert.True(八神.当前能量 - 能量 >= 3 * 3 + 4 * 2f - 0.1f);    // 3 more hits (八神普攻命中增加能量1) and 4 a second
            Free(八神, 李);
            Face();
            Assert.Subset(Hold(KeyCode.I, 八神, 2f), new HashSet<string> { "腿普攻1段", "腿普攻2段", "腿普攻3段", "腿普攻4段" });

            // 爆气 (普攻) costs 30 and turns 一技能 into 拳技能, whose follow-up icon goes back as it ends (A动画事件(-1))
            Free(八神, 李);
            Assert.True(Host.RunUntil(() => 八神.当前能量 >= 30, 10f));
            能量 = 八神.当前能量;
            Host.Press(KeyCode.J);
            Assert.Equal(("爆气", "爆气"), (八神.攻击状态, 八神.特殊形态));
            Assert.InRange(能量 - 八神.当前能量, 29.9f, 30f);
            Free(八神);
            Host.Press(KeyCode.U);
            Assert.Equal(("拳技能", "暂无"), (八神.攻击状态, 八神.特殊形态));
            var 图标 = 显示UI脚本.Instance.己方二技能图标;
            Assert.Same(八神.技能图标[4], 图标.sprite);
            Free(八神);
            Assert.Same(八神.技能图标[11], 图标.sprite);

            // 集气 (子技能一) costs 10 and blocks: the foe's hit does no damage and gives energy
            Assert.True(Host.RunUntil(() => Active<八神特效脚本>().Count == 0, 2f));    // 拳技能's pillars are gone
            Free(八神, 李);
            Host.Press(KeyCode.B);
            能量 = 八神.当前能量;
            Host.Press(KeyCode.Q);
            Assert.Equal(("集气", 1f), (八神.攻击状态, 八神.叠加防御力));
            Assert.InRange(能量 - 八神.当前能量, 9.9f, 10f);
            int 血量 = 八神.当前血量;
            能量 = 八神.当前能量;
            Host.Press(KeyCode.Keypad1);
            Assert.True(Host.RunUntil(() => 八神.当前能量 > 能量 + 4, 0.4f));     // 受击事件: +1, blocked +3
            Assert.Equal((血量, "无"), (八神.当前血量, 八神.受击状态));

            Free(八神, 李);
            Host.Press(KeyCode.O);
            Assert.Equal("无", 八神.攻击状态);
            Host.Press(KeyCode.N);
            Host.Press(KeyCode.O);
            Assert.Equal(("奥义", 0), (八神.攻击状态, 八神.当前奥义点数));
            Assert.True(李.是否时停);
            替身(八神, 李, KeyCode.Keypad1);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void 忍战李ChainsSixNormalAttacksItsSkillStagesAndPaysTwoPointsForTheUltimateFromSkillFour()
        {
            var (角色, 虚白) = Battle(2, 11);
            var 李 = (忍战李)角色;
            Face();
            Assert.Subset(Hold(KeyCode.J, 李, 5f), new HashSet<string> { "普攻1段", "普攻2段", "普攻3段", "普攻4段", "普攻5段", "普攻6段" });
            Assert.True(李.当前能量 >= 3 * 8);                  // 3 a hit (命中回调)
            Assert.Equal(李.总血量, 李.当前血量);

            Free(李, 虚白);
            Face();
            Host.Press(KeyCode.U);
            Assert.Equal("一技能1段", 李.攻击状态);
            Assert.InRange(李.一技能冷却计时, 7.9f, 8f);          // 技能冷却("", cd1)
            Assert.True(李.一技能2段可接计时 > 2.9f);
            Free(李);
            Host.Press(KeyCode.U);
            Assert.Equal("一技能2段", 李.攻击状态);
            Assert.True(李.一技能3段可接计时 > 2.9f);
            Free(李);
            Host.Press(KeyCode.I);
            Assert.Equal("二技能", 李.攻击状态);
            Host.Frame();
            Assert.InRange(李.二技能黄条值, 0.5f, 0.51f);        // one of its two charges spent
            Free(李);
            Host.Press(KeyCode.O);
            Assert.Equal("三技能1段", 李.攻击状态);
            Assert.True(Host.RunUntil(() => 李.一技能冷却计时 == 0f && 李.奥义冷却计时 == 0f, 13f));

            // 一技能 then 二技能 at once: 一技能4段, whose hit opens the ultimate (大招可接) for 2 points, refused without
            Free(李, 虚白);
            Face();
            Host.Press(KeyCode.U);
            Host.Press(KeyCode.I);
            Assert.Equal("一技能4段", 李.攻击状态);
            Assert.True(Host.RunUntil(() => 李.大招可接, 1f));
            Host.Press(KeyCode.O);
            Assert.Equal("一技能4段", 李.攻击状态);
            Host.Press(KeyCode.N);
            int 血量 = 虚白.当前血量;
            Host.Press(KeyCode.O);
            Assert.Equal(("奥义1", 2), (李.当前动画名, 李.当前奥义点数));
            Assert.True(Host.RunUntil(() => 李.攻击状态 == "无", 4f));
            // 400 + the grab 350, the effect's 3 × 65 + 200 on the foe held at 30, the re-grab 200, the slam 700
            Assert.Equal(400 + 350 + 3 * 65 + 200 + 200 + 700, 血量 - 虚白.当前血量);
            替身(李, 虚白, KeyCode.Keypad1);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void 虚白ChainsMarksGrabsCountersAndSpendsEnergyOnItsSubSkills()
        {
            var (角色, 九鸣) = Battle(11, 0);
            var 虚白 = (虚白)角色;
            Face();
            Assert.Subset(Hold(KeyCode.J, 虚白, 4f), new HashSet<string> { "普攻1段", "普攻2段", "普攻3段", "普攻4段", "普攻5段" });

            // 一技能 marks the foe it hits; again within 2 s: behind the mark, a grab (虚白抓取) and the cut that breaks it
            Free(虚白, 九鸣);
            Face();
            float 能量 = 虚白.当前能量;
            Host.Press(KeyCode.U);
            Assert.Equal("一技能1", 虚白.攻击状态);
            Assert.InRange(虚白.一技能冷却计时, 7.9f, 8f);
            Assert.InRange(虚白.当前能量 - 能量, 1f, 1.01f);
            Assert.True(Host.RunUntil(() => 九鸣.受击状态 == "躺地", 2f));
            Host.Press(KeyCode.U);
            Assert.Equal("一技能2", 虚白.攻击状态);
            Assert.True(Host.RunUntil(() => 九鸣.受击状态 == "抓取" && 九鸣.抓取标志 == "虚白抓取", 0.5f));
            Assert.True(Host.RunUntil(() => 九鸣.受击状态 == "浮空", 0.5f));
            Free(虚白);
            Host.Press(KeyCode.I);
            Assert.Equal("二技能1", 虚白.攻击状态);
            Assert.True(Host.RunUntil(() => 虚白.pu, 0.5f));
            Host.Press(KeyCode.J);
            Assert.Equal("二接a", 虚白.攻击状态);

            Free(虚白, 九鸣);
            Host.Press(KeyCode.O);
            Assert.Equal("无", 虚白.攻击状态);                  // 奥义 (Character's): refused without 4 points

            // 普攻 as 一技能 recovers: 防反; struck in it, the counter (防反1) and 6 energy
            Host.Press(KeyCode.N);
            Host.Press(KeyCode.A);
            Host.Press(KeyCode.U);
            Assert.True(Host.RunUntil(() => 虚白.普攻可接, 1f));
            Host.Press(KeyCode.B);
            Host.Press(KeyCode.J);
            Assert.Equal("防反", 虚白.攻击状态);
            能量 = 虚白.当前能量;
            Host.Press(KeyCode.Keypad1);
            Assert.True(Host.RunUntil(() => 虚白.攻击状态 == "防反1", 0.5f));
            Assert.InRange(虚白.当前能量 - 能量, 6f, 6.1f);
            Free(虚白);
            能量 = 虚白.当前能量;
            Host.Press(KeyCode.Q);
            Assert.Equal("转刀", 虚白.攻击状态);
            Assert.InRange(能量 - 虚白.当前能量, 5.9f, 6f);

            Free(虚白, 九鸣);
            Host.Press(KeyCode.O);
            Assert.Equal(("奥义", 0), (虚白.攻击状态, 虚白.当前奥义点数));
            Assert.True(Host.RunUntil(() => 九鸣.是否时停, 1f));
            替身(虚白, 九鸣, KeyCode.Keypad1);
            Assert.Empty(Host.Errors);
        }

        // one hit of 九鸣's 普攻1段 (120): ×1.5 (伤害加成, at the box's birth), ×2 (a sure crit of 倍率 1), ×0.75 (叠加防御力 0.25),
        // ×0.5 (a shield of 0.5)
        [Fact]
        public void DamageGrowsWithTheAttackersBonusAndCritAndShrinksWithTheTargetsDefenceAndShield()
        {
            var (九鸣, 八神) = Battle(0, 1);
            (九鸣.伤害加成, 九鸣.暴击率, 九鸣.暴击倍率) = (0.5f, 100f, 1f);
            八神.叠加防御力 = 0.25f;
            八神.护盾(0.5f);
            Face();
            Host.Press(KeyCode.J);
            Assert.True(Host.RunUntil(() => 失血(八神) > 0, 0.5f));
            Assert.Equal(135, 失血(八神));
        }

        // timed armour (霸体: level 3) outranks 普攻's strength 0: the hit's damage lands, its stagger and push do not;
        // once it is over the same hit staggers and pushes
        [Fact]
        public void ArmourAboveTheHitsStrengthKeepsTheTargetStandingButNotItsHp()
        {
            var (九鸣, 八神) = Battle(0, 1);
            Face();
            八神.霸体(0.5f);
            float x = 八神.底座位置.position.x;
            Host.Press(KeyCode.J);
            Assert.True(Host.RunUntil(() => 失血(八神) > 0, 0.5f));
            Host.Run(0.2f);
            Assert.Equal(("无", x), (八神.受击状态, 八神.底座位置.position.x));
            Free(九鸣, 八神);
            Face();
            x = 八神.底座位置.position.x;
            Host.Press(KeyCode.J);
            Assert.True(Host.RunUntil(() => 失血(八神) > 120, 0.5f));
            Host.Run(0.2f);
            Assert.Equal("僵直", 八神.受击状态);
            Assert.True(八神.底座位置.position.x > x);
        }

        // 普攻1段 reacts by the target's state: airborne, its 对浮空 launch (空中受击1); lying, nothing (对躺地 暂无);
        // the one that lands brings the target down (躺地)
        [Fact]
        public void AHitReactsByTheTargetsStateAndALyingTargetIsLeftAlone()
        {
            var (九鸣, 八神) = Battle(0, 1);
            Face();
            八神.受击反应("击飞", 5f, "空中受击2", 2);
            Host.Press(KeyCode.J);
            Assert.True(Host.RunUntil(() => 失血(八神) > 0, 0.5f));
            Assert.Equal(("浮空", "空中受击1"), (八神.受击状态, 八神.当前动画名));
            Assert.True(Host.RunUntil(() => 八神.受击状态 == "躺地", 3f));
            Free(九鸣);
            Face();
            int 血量 = 八神.当前血量;
            Host.Press(KeyCode.J);
            Host.Run(0.4f);
            Assert.Equal(("躺地", 血量), (八神.受击状态, 八神.当前血量));
        }

        // killed in the air: the battle hears of it at once (角色死亡), and the body falls to the ground into 死亡
        [Fact]
        public void AFighterKilledInTheAirFallsToTheGroundIntoItsDeath()
        {
            var (九鸣, 八神) = Battle(0, 1);
            Face();
            八神.受击反应("击飞", 5f, "空中受击2", 2);
            八神.当前血量 = 100;
            Host.Press(KeyCode.J);
            Assert.True(Host.RunUntil(() => 八神.受击状态 == "死亡", 0.5f));
            Assert.True(八神.浮空高度 > 0);
            Assert.Equal("胜利", 战斗通用事件.Instance.战斗结果);
            Assert.True(Host.RunUntil(() => 八神.浮空高度 == 0, 3f));
            Assert.Equal("死亡", 八神.角色动画.GetCurrentAnimatorClipInfo(0)[0].clip.name);
        }

        // 九鸣's rebound (二技能 then 普攻) raises a bounce wall at the map edge it faces; the launched foe flies into it
        [Fact]
        public void 九鸣ReboundRaisesABounceWallThatStrikesTheAirborneFoe()
        {
            var (九鸣, 八神) = Battle(0, 1);
            Host.Press(KeyCode.B);
            Host.Press(KeyCode.I);
            Assert.True(Host.RunUntil(() => 九鸣.普攻可接, 1f));
            Host.Press(KeyCode.J);
            Assert.Equal("二技能反弹", 九鸣.攻击状态);
            Assert.True(Host.RunUntil(() => Object.FindObjectsOfType<墙体框>().Length > 0, 1f));
            var 墙 = Object.FindObjectsOfType<墙体框>()[0];
            Assert.Equal(("反弹", "己方"), (墙.墙体类型, 墙.归属));
            Assert.True(Host.RunUntil(() => Active<纯特效脚本>().Any(f => f.GetComponent<Animator>().GetCurrentAnimatorClipInfo(0)[0].clip.name == "弹墙特效"), 1f));
            Assert.Equal("浮空", 八神.受击状态);
            Assert.Empty(Host.Errors);
        }

        // 二技能's last hit pulls the foe to 吸附距离 (0.15) short of 5 ahead (九鸣.cs:404): in open field too, into 子技能一's grab
        [Fact]
        public void 九鸣SkillTwoPullsTheFoeIntoItsSubSkillsGrab()
        {
            var (九鸣, 八神) = Battle(0, 1);
            Face();
            Host.Press(KeyCode.I);
            Assert.True(Host.RunUntil(() => 九鸣.组合技可接 && 九鸣.子技能一可接, 1f));
            Host.Press(KeyCode.Q);
            Assert.Equal("子技能一1段", 九鸣.攻击状态);
            Assert.True(Host.RunUntil(() => 八神.抓取标志 == "九鸣子技能抓取", 1f));
        }

        // 普攻4段 holds the foe (九鸣普攻抓取, 1 s); pressing on the way it faces takes 普攻5段2, a new move that lets the hold
        // go, so the clone's 80 and 5段2's 150 land (neither breaks that grab)
        [Fact]
        public void 九鸣LetsItsNormalAttackGrabGoForTheFifthStage()
        {
            var (九鸣, 八神) = Battle(0, 1);
            Host.Press(KeyCode.B);
            Host.Press(KeyCode.D, 0.4f);
            Host.Press(KeyCode.A);                              // toward the left edge, where the chain keeps the foe in reach
            Host.KeyDown(KeyCode.J);
            Assert.True(Host.RunUntil(() => 八神.抓取标志 == "九鸣普攻抓取", 3f));
            Host.KeyUp(KeyCode.J);
            Host.KeyDown(KeyCode.A);
            Assert.True(Host.RunUntil(() => 九鸣.攻击状态 == "普攻5段2", 1f));
            Host.KeyUp(KeyCode.A);
            int 血量 = 八神.当前血量;
            Assert.True(Host.RunUntil(() => 九鸣.攻击状态 == "无", 2f));
            Assert.Equal(80 + 150, 血量 - 八神.当前血量);
        }

        // a roster fighter without its own class (疾风佐助: the base Character) comes out of its ultimate
        [Fact]
        public void AFighterWithoutItsOwnClassComesOutOfItsUltimate()
        {
            var (佐助, 九鸣) = Battle(20, 0);
            Host.Press(KeyCode.N);
            Host.Press(KeyCode.O);
            Assert.Equal(("奥义", 0), (佐助.攻击状态, 佐助.当前奥义点数));
            Assert.True(Host.RunUntil(() => 佐助.攻击状态 == "无", 2f));
        }

        // 青水's prefab carries the pick-up child after "角色": walking onto one of its kunai (插标) takes it back and turns 防反 on
        [Fact]
        public void 青水PicksUpItsKunaiWithTheChildAfterItsBody()
        {
            var (角色, 九鸣) = Battle(12, 0);
            var 青水 = Assert.IsType<青水>(角色);
            var 检测 = 青水.底座位置.GetChild(1).GetComponent<青水防反捡标碰撞检测>();
            Host.Press(KeyCode.A, 0.3f);
            青水.技能生成苦无(青水.底座位置.position + new Vector3(4f, 0, 0));
            var 苦无 = Assert.Single(青水.技能苦无);
            Host.Press(KeyCode.D, 1f);
            Assert.False(苦无.activeSelf);
            Assert.Empty(青水.技能苦无);
            Assert.True(检测.防反);
            Assert.Empty(Host.Errors);
        }
    }
}
