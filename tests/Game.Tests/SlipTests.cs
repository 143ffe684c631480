using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The plain slips mended in place: each test fails on the old line.
    public class SlipTests
    {
        [Fact]
        public void TheRandomDecimalStaysInsideItsRange()
        {
            Random.InitState(3);
            for (int i = 0; i < 2000; i++) Assert.InRange(MyTools.生成随机小数(0f, 1f), 0f, 1f);
        }

        [Fact]
        public void FromFloor40EachOfTheThreeTrapsComesAThirdOfTheTime()
        {
            var 全局 = World.Battle("玩法模式=无尽试炼", "玩法模式细分=无尽单人");
            存档读档脚本.存档实例玩法.无尽试炼当前层 = 40;
            全局.敌方角色实例.GetComponent<人机控制脚本>().是否启用人机 = false;
            // one fixed step of 35 s: the trap timer is due at every call
            Time.fixedDeltaTime = 35f;
            Random.InitState(5);
            var 事件 = typeof(战斗通用事件).GetMethod("无尽试炼事件", BindingFlags.Instance | BindingFlags.NonPublic);
            int 风 = 0, 圣光 = 0, 水 = 0;
            for (int i = 0; i < 450; i++)
            {
                事件.Invoke(战斗通用事件.Instance, null);
                string 字幕 = 显示UI脚本.Instance.字幕显示文本.text;
                if (字幕 == "风杀陷阱出现！") 风++;
                else if (字幕 == "圣光陷阱出现！") 圣光++;
                else if (字幕 == "水龙卷陷阱出现！") 水++;
            }
            Assert.Equal(450, 风 + 圣光 + 水);
            Assert.All(new[] { 风, 圣光, 水 }, n => Assert.InRange(n, 120, 180));
        }

        [Fact]
        public void HoldingTheEmoteKeyTogglesTheStrongSettingOnce()
        {
            World.TestBattle(0, 1);
            bool 之前 = 全局管理脚本.Instance.是否设置强者;
            int 切换 = 0;
            Host.KeyDown(KeyCode.R);
            for (int i = 0; i < 6; i++)
            {
                Host.Frame();
                if (全局管理脚本.Instance.是否设置强者 != 之前) (切换, 之前) = (切换 + 1, !之前);
            }
            Host.KeyUp(KeyCode.R);
            Assert.Equal(1, 切换);
        }

        [Fact]
        public void In2PlayerWarTheSecond八神ShowsItsChargeIconOnItsControllersPanel()
        {
            var 全局 = World.Battle("玩法模式=忍界大战", "忍战关卡选择=白绝战场", "忍战是否双人挑战=1", "敌方阵容=1,0,2,3,4,5,3,4,5");
            Host.RealTime = true;
            Assert.True(Host.RunUntil(() => 战斗通用事件.Instance.是否战斗状态, 5f));
            Host.RealTime = false;
            Host.Run(0.2f);
            var 八神 = (八神庵)全局.敌方角色实例;
            Assert.Equal(("己方", "敌方"), (八神.角色归属, 八神.角色控制方));
            Assert.Same(八神.技能图标[9], 显示UI脚本.Instance.敌方子技能一图标.sprite);
            Assert.True(显示UI脚本.Instance.敌方子技能一图标.gameObject.activeSelf);
        }
    }
}
