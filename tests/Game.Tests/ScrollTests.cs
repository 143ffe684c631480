using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game.Tests.EffectScriptTests;

namespace Game.Tests
{
    public class ScrollTests
    {
        static int 秘卷(string 名称) => System.Array.IndexOf(Start.Roster.秘卷, 名称);
        static int 通灵(string 名称) => System.Array.IndexOf(Start.Roster.通灵, 名称);
        static int ActiveClones(string prefab) => Host.FindAll(prefab + "(Clone)").Count(g => g.activeInHierarchy);

        // uses the key once the fighter is free again, after the test mode's cooldown reset (N)
        static void Use(Character 角色, KeyCode key)
        {
            Assert.True(Host.RunUntil(() => 角色.攻击状态 == "无", 3f));
            Host.Press(KeyCode.N);
            Host.Press(key);
        }

        // every scroll and summon the pools offer, rebound in turn on a plain fighter (饿鬼道: Character's own 使用秘卷/使用通灵)
        // facing away from the foe: its effect comes out (the prefab it loads) and its cooldown starts; the charge scrolls,
        // set up at the start, are in their own test
        [Fact]
        public void EveryScrollAndSummonSpawnsItsEffectAndStartsItsCooldown()
        {
            var (角色, _) = Battle(3, 1);
            Host.Press(KeyCode.A, 0.1f);
            var 充能 = new[] { "水牢术", "鬼灯笼", "粽子", "传送门" };
            var 预制体 = new Dictionary<string, string> { ["复"] = "查克拉", ["愈"] = "查克拉", ["影分身"] = "傀儡术", ["新春熊猫"] = "熊猫", ["索伦森"] = "谱尼", ["新春黑山羊"] = "黑山羊" };
            foreach (var 名称 in Start.Roster.秘卷.Where(n => n != "暂无" && !充能.Contains(n)))
            {
                角色.绑定秘卷 = 名称;
                string 特效 = 预制体.GetValueOrDefault(名称, 名称);
                int 之前 = ActiveClones(特效);
                Use(角色, KeyCode.K);
                Assert.True(角色.秘卷冷却计时 > 0, 名称);
                if (名称 == "霸体") Assert.True(角色.是否霸体);
                else Assert.True(ActiveClones(特效) > 之前, 名称);
            }
            foreach (var 名称 in Start.Roster.通灵.Where(n => n != "暂无" && n != "织姬"))
            {
                角色.绑定通灵 = 名称;
                string 特效 = 预制体.GetValueOrDefault(名称, 名称);
                int 之前 = ActiveClones(特效);
                Use(角色, KeyCode.L);
                Assert.True(角色.通灵冷却计时 > 0, 名称);
                Assert.True(ActiveClones(特效) > 之前, 名称);
            }
            Assert.Empty(Host.Errors);
        }

        // 充能秘卷初始化 from each fighter's Start (鬼灯笼: 2 charges of 3, one back every 16 s); no cooldown, no use without a charge
        // (Character's own 使用秘卷: 九鸣's own one does not look at the charges)
        [Fact]
        public void ChargeScrollsAreSetUpAtTheStartSpendAChargeAUseAndRechargeOnTheirTimer()
        {
            var (饿鬼道, 八神) = Battle(3, 1, 秘卷("鬼灯笼"));
            Assert.Equal((2, 3, true), (饿鬼道.当前秘卷充能点, 饿鬼道.总秘卷充能点, 饿鬼道.开启秘卷充能));
            Assert.Equal((2, 3, true), (八神.当前秘卷充能点, 八神.总秘卷充能点, 八神.开启秘卷充能));
            Assert.All(显示UI脚本.Instance.己方秘卷充能点.Take(3), i => Assert.True(i.enabled));
            Host.Press(KeyCode.K);
            Host.Press(KeyCode.K);
            Assert.Equal(1, ActiveClones("鬼灯笼"));
            Assert.Equal(1, 饿鬼道.当前秘卷充能点);
            Assert.Equal(0f, 饿鬼道.秘卷冷却计时);
            Assert.True(Host.RunUntil(() => 饿鬼道.攻击状态 == "无", 3f));
            Host.Press(KeyCode.K);
            Assert.Equal(0, 饿鬼道.当前秘卷充能点);
            Assert.True(Host.RunUntil(() => 饿鬼道.攻击状态 == "无", 3f));
            Host.Press(KeyCode.K);
            Assert.Equal("无", 饿鬼道.攻击状态);
            Assert.Equal(0, 饿鬼道.当前秘卷充能点);
            Assert.True(Host.RunUntil(() => 饿鬼道.当前秘卷充能点 == 1, 16.5f));
            Assert.True(饿鬼道.秘卷充能计时 < 0.1f);
            Assert.True(Host.RunUntil(() => ActiveClones("鬼灯笼") == 0, 1f));
            Host.Press(KeyCode.K);
            Assert.Equal(1, ActiveClones("鬼灯笼"));
        }

        // timed buffs: 鲨鱼 adds 15 % attack, 新春熊猫 10 crit chance, each for 10 s, then takes it back
        [Fact]
        public void SummonBuffsLastTheirTimeThenAreTakenBack()
        {
            foreach (var (名称, 加成, 值) in new (string, System.Func<Character, float>, float)[] { ("鲨鱼", c => c.伤害加成, 0.15f), ("新春熊猫", c => c.暴击率, 10f) })
            {
                var (九鸣, _) = Battle(0, 1, 通灵: 通灵(名称));
                float 原值 = 加成(九鸣);
                Host.Press(KeyCode.L);
                Assert.Equal(原值 + 值, 加成(九鸣), 3);
                Host.Run(9.8f);
                Assert.Equal(原值 + 值, 加成(九鸣), 3);
                Host.Run(0.3f);
                Assert.Equal(原值, 加成(九鸣), 3);
            }
        }

        // the foe's 毒池 (2P scroll key) poisons the fighter it touches: 1 % of the HP every 2 s with a purple flash, renewed while
        // the pool lasts, then over; 散 clears a poison; his 蛞蝓 poisons faster
        [Fact]
        public void ThePoisonPoolPoisonsTheFoeItTouchesAndTheCleansingScrollClearsIt()
        {
            var (九鸣, 八神) = Battle(0, 1, 秘卷("散"), 通灵("蛞蝓"));
            八神.绑定秘卷 = "毒池";    // the foe's own pick (Battle gives both sides one scroll)
            Host.Press(KeyCode.B);
            Host.Press(KeyCode.Keypad2);
            Assert.True(Host.RunUntil(() => 九鸣.GetComponent<负面效果脚本>() != null, 0.2f));
            var 掉血 = new List<(float 时间, int 血量)>();
            int 血量 = 九鸣.当前血量;
            var 紫 = new Color(0.65f, 0f, 1f, 1f);
            Host.RunUntil(() =>
            {
                if (九鸣.当前血量 != 血量)
                {
                    掉血.Add((Time.time, 血量 - 九鸣.当前血量));
                    Assert.Equal(紫, 九鸣.角色贴图.material.GetColor("_FlashColor"));
                    血量 = 九鸣.当前血量;
                }
                return false;
            }, 13f);
            Assert.InRange(掉血.Count, 4, 6);
            Assert.All(掉血, d => Assert.Equal(100, d.血量));
            for (int i = 1; i < 掉血.Count; i++) Assert.Equal(2f, 掉血[i].时间 - 掉血[i - 1].时间, 1);

            Host.Press(KeyCode.N);
            Host.Press(KeyCode.Keypad2);
            Host.Run(4.5f);    // the pool is gone, the poison still on
            血量 = 九鸣.当前血量;
            Host.Press(KeyCode.K);
            Host.Frame();
            Assert.Null(九鸣.GetComponent<负面效果脚本>());
            Host.Run(4f);
            Assert.Equal(血量, 九鸣.当前血量);

            // the foe's 蛞蝓 (2P summon key, facing him 6 away): its hit, then its acid, 0.5 % every second
            Host.Press(KeyCode.RightArrow, 0.75f);
            Host.Press(KeyCode.LeftArrow);
            Host.Press(KeyCode.Keypad3);
            Assert.True(Host.RunUntil(() => 九鸣.GetComponent<负面效果脚本>() != null, 1f));
            Assert.True(Host.RunUntil(() => 九鸣.受击状态 == "无", 3f));
            血量 = 九鸣.当前血量;
            Host.Run(2.05f);
            Assert.InRange(血量 - 九鸣.当前血量, 100, 150);
            Assert.Empty(Host.Errors);
        }

        // each debuff ticks 1 % at its own interval for its time (4.2 s here), with its own flash; 散 takes it off between them
        [Fact]
        public void EachDebuffTicksAtItsIntervalForItsTimeWithItsFlash()
        {
            var (九鸣, _) = Battle(0, 1, 秘卷("散"));
            foreach (var (类型, 间隔, 次数, 颜色) in new[] { ("中毒", 2f, 2, new Color(0.65f, 0f, 1f, 1f)), ("中毒2", 1f, 4, new Color(0.65f, 0f, 1f, 1f)),
                ("灼烧", 1.5f, 2, Color.red), ("黑炎", 1f, 4, Color.black) })
            {
                秘卷特效脚本.挂负面效果(九鸣, 类型, 4.2f, 0.01f);
                float 开始 = Time.time;
                var 时刻 = new List<float>();
                int 血量 = 九鸣.当前血量;
                Host.RunUntil(() =>
                {
                    if (九鸣.当前血量 != 血量)
                    {
                        Assert.Equal(100, 血量 - 九鸣.当前血量);
                        Assert.Equal(颜色, 九鸣.角色贴图.material.GetColor("_FlashColor"));
                        时刻.Add(Time.time - 开始);
                        血量 = 九鸣.当前血量;
                    }
                    return false;
                }, 6f);
                Assert.Equal(Enumerable.Range(1, 次数).Select(i => i * 间隔), 时刻, (a, b) => System.Math.Abs(a - b) < 0.1f);    // a frame late each time
                Use(九鸣, KeyCode.K);
                Host.Frame();
                Assert.Null(九鸣.GetComponent<负面效果脚本>());
            }
        }

        // 沸遁: its effect, then 沸遁脚本 on the fighter spawns "沸遁持续" seven times, 0.7 s apart, and removes itself
        [Fact]
        public void TheBoilScrollSpawnsItsEffectSevenTimesSevenTenthsOfASecondApartThenGoes()
        {
            var (九鸣, _) = Battle(0, 1, 秘卷("沸遁"));
            Host.Press(KeyCode.K);
            Assert.Equal(23f, 九鸣.秘卷冷却计时, 1);
            Assert.NotNull(九鸣.GetComponent<沸遁脚本>());
            float 开始 = Time.time;
            var 时刻 = new List<float>();
            var 在场 = new HashSet<攻击特效脚本>();
            Host.RunUntil(() =>
            {
                var 持续 = Active<攻击特效脚本>().Where(f => f.name == "沸遁(Clone)" && f.当前动画名 == "沸遁持续").ToList();
                时刻.AddRange(持续.Where(f => !在场.Contains(f)).Select(_ => Time.time - 开始));
                在场.Clear();
                在场.UnionWith(持续);
                return false;
            }, 6f);
            Assert.Equal(Enumerable.Range(1, 7).Select(i => i * 0.7f), 时刻, (a, b) => System.Math.Abs(a - b) < 0.1f);
            Assert.Null(九鸣.GetComponent<沸遁脚本>());
            Assert.Empty(Host.Errors);
        }

        // an attack scroll's effect hits the foe it covers once per trigger (150): 雷电击 at point-blank; used facing the foe
        // out of its reach, it does not
        [Fact]
        public void AnAttackScrollHitsTheFoeItCoversAndNotOneOutOfReach()
        {
            var (忍战李, 八神) = Battle(2, 1, 秘卷("雷电击"));
            Host.Press(KeyCode.B);
            Host.Press(KeyCode.K);
            Assert.True(Host.RunUntil(() => 八神.当前血量 < 八神.总血量, 0.5f));
            Host.Run(1f);
            Assert.Equal(八神.总血量 - 150, 八神.当前血量);

            Assert.True(Host.RunUntil(() => 忍战李.攻击状态 == "无", 3f));
            Host.Press(KeyCode.D, 1.5f);
            Host.Press(KeyCode.A);
            Use(忍战李, KeyCode.K);
            Host.Run(1.5f);
            Assert.Equal(八神.总血量 - 150, 八神.当前血量);
            Assert.Empty(Host.Errors);
        }

        // 怒 adds 20 % attack for the 6 s its buff shows: 普攻 does 216 instead of 180, then 180 again
        [Fact]
        public void RageRaisesTheAttackForTheSixSecondsItsBuffShows()
        {
            var (忍战李, 八神) = Battle(2, 1, 秘卷("怒"));
            Host.Press(KeyCode.B);
            Host.Press(KeyCode.K);
            float 开始 = Time.time;
            int 普攻()
            {
                int 血量 = 八神.当前血量;
                Use(忍战李, KeyCode.J);
                Assert.True(Host.RunUntil(() => 八神.当前血量 < 血量, 0.5f));
                return 血量 - 八神.当前血量;
            }
            Assert.Equal(216, 普攻());
            Host.Run(5.2f - (Time.time - 开始));
            Host.Press(KeyCode.B);
            Assert.Equal(216, 普攻());
            Host.Run(6.2f - (Time.time - 开始));
            Host.Press(KeyCode.B);
            Assert.Equal(180, 普攻());
        }

        // 死亡笔记 writes the nearest foe's name, wherever he stands: 500 damage on him and an invert (its shake, 屏幕抖动("", 2),
        // is a type the shake does not know); 夜神月's strengthened note 800
        [Fact]
        public void TheDeathNoteStrikesTheNearestFoeWhereverHeStandsWithAnInvert()
        {
            var (九鸣, 八神) = Battle(0, 1, 秘卷("死亡笔记"), 通灵("夜神月"));
            int frame = Time.frameCount;
            Host.Press(KeyCode.K);
            Assert.Equal(18f, 九鸣.秘卷冷却计时, 1);
            Assert.True(Host.RunUntil(() => 八神.当前血量 < 八神.总血量, 1f));
            Assert.Equal(八神.总血量 - 500, 八神.当前血量);
            Assert.Equal("僵直", 八神.受击状态);
            Assert.Contains(Host.BlitsSince(frame), m => m != null && m.name == "反色材质");

            Assert.True(Host.RunUntil(() => 九鸣.攻击状态 == "无", 3f));
            int 血量 = 八神.当前血量;
            Host.Press(KeyCode.L);
            Assert.True(Host.RunUntil(() => 八神.当前血量 < 血量, 1.5f));
            Assert.Equal(血量 - 800, 八神.当前血量);
            Assert.Empty(Host.Errors);
        }

        // 新春木龙 drops three red packets: the foe walking over them leaves them, its owner picks them up (-2 s of summon
        // cooldown and 5 % attack for 10 s each; a big one: no cooldown and 10 %)
        [Fact]
        public void NewYearDragonRedPacketsArePickedUpOnlyByTheirOwner()
        {
            var (九鸣, 八神) = Battle(0, 1, 通灵: 通灵("新春木龙"));
            Host.Press(KeyCode.L);
            Host.Run(1.2f);
            Assert.Equal(3, ActiveClones("红包"));
            Host.Press(KeyCode.LeftArrow, 1.7f);
            Assert.True(八神.底座位置.position.x < -3f);
            Assert.Equal(3, ActiveClones("红包"));
            Assert.Equal(0f, 八神.伤害加成);

            float 冷却 = 九鸣.通灵冷却计时;
            Host.Press(KeyCode.D, 1.8f);
            Assert.True(Host.RunUntil(() => ActiveClones("红包") == 0, 1f));
            Assert.InRange(九鸣.伤害加成, 0.149f, 0.301f);
            Assert.True(九鸣.通灵冷却计时 < 冷却 - 1.8f - 5.9f);
            Host.Run(10.5f);
            Assert.Equal(0f, 九鸣.伤害加成, 3);
            Assert.Empty(Host.Errors);
        }

        // while being hit the scroll and summon keys use the on-hit ones: 幻影剑 (its 幻影剑受击 effect, 32 s), 玛修 (45 s), and a
        // 皮卡丘 on the field discharges by its owner (45 s)
        [Fact]
        public void OnHitScrollsAndSummonsActWhenUsedWhileBeingHit()
        {
            foreach (var 通灵名 in new[] { "玛修", "皮卡丘" })
            {
                var (己方, 敌方) = Battle(0, 0, 秘卷("幻影剑"), 通灵(通灵名));
                if (通灵名 == "皮卡丘") Use(己方, KeyCode.L);
                Host.Press(KeyCode.LeftArrow, (敌方.底座位置.position.x - 己方.底座位置.position.x - 2f) / 敌方.移动速度);
                Host.Press(KeyCode.N);
                Host.Press(KeyCode.Keypad1);
                Assert.True(Host.RunUntil(() => 己方.受击状态 != "无", 0.5f));
                if (通灵名 == "玛修")
                {
                    Host.Press(KeyCode.K);
                    Assert.Equal(32f, 己方.秘卷冷却计时, 1);
                    Assert.Contains(Active<攻击特效脚本>(), f => f.当前动画名 == "幻影剑受击" && f.绑定角色 == 己方);
                    Host.Press(KeyCode.L);
                    Assert.Contains(Active<攻击特效脚本>(), f => f.当前动画名 == "玛修" && f.特殊序号 == 1);
                }
                else
                {
                    Host.Press(KeyCode.L);
                    Assert.Equal("皮卡丘放电", Object.FindObjectOfType<皮卡丘脚本>().当前动画名);
                }
                Assert.Equal(45f, 己方.通灵冷却计时, 1);
                Assert.Empty(Host.Errors);
            }
        }

        // 无尽小队 / 强者小队: the scroll key brings in member 2, the summon key member 3, at the fighter's side, bound to the HUD and
        // the camera, with the squad's HP and points and the swapped key's 30 s cooldown (the other one carried over)
        [Theory]
        [InlineData("无尽试炼", "无尽小队")]
        [InlineData("强者挑战", "强者小队")]
        public void TheSquadKeysSwapInTheNextMemberBoundToTheHud(string 模式, string 细分)
        {
            var 全局 = World.Battle($"玩法模式={模式}", $"玩法模式细分={细分}", "是否小队模式=1");
            Host.Run(1f);
            var 首发 = 全局.己方角色实例;
            首发.当前血量 = 6000;
            首发.当前奥义点数 = 3;
            首发.通灵冷却计时 = 12f;

            Host.Press(KeyCode.K);
            var 第二位 = 全局.己方角色实例;
            Assert.IsType<八神庵>(第二位);
            Assert.True(首发.是否脱战 && !首发.是否主控 && 第二位.是否主控 && !第二位.是否脱战);
            Assert.Same(第二位, 显示UI脚本.Instance.己方角色);
            Assert.Same(第二位.底座位置.gameObject, Camera.main.GetComponent<镜头跟随脚本>().跟随目标);
            Assert.Equal(首发.底座位置.position.x + 5f, 第二位.底座位置.position.x, 1);
            Assert.Equal((6000, 3), (第二位.当前血量, 第二位.当前奥义点数));
            Assert.Equal(30f, 第二位.秘卷冷却计时, 1);
            Assert.Equal(12f, 第二位.通灵冷却计时, 1);
            Assert.Equal(new[] { 1, 0, 2 }, 战斗通用事件.Instance.无尽小队登场顺序);
            Assert.Same(预制体池.Instance.忍者池.角色信息[0].图标贴图, 显示UI脚本.Instance.秘卷位头像.sprite);

            Assert.True(Host.RunUntil(() => 第二位.攻击状态 == "无", 3f));
            Host.Run(12f);
            Host.Press(KeyCode.L);
            var 第三位 = 全局.己方角色实例;
            Assert.StartsWith("饿鬼道", 第三位.transform.root.name);
            Assert.Same(第三位, 显示UI脚本.Instance.己方角色);
            Assert.True(第三位.通灵冷却计时 > 29f && 第三位.秘卷冷却计时 < 18f);
            Assert.Empty(Host.Errors);
        }
    }
}
