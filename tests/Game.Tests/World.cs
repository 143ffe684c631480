// Each test starts a fresh world through the start's own builders, with its own PlayerPrefs file.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public static class World
    {
        /// <summary>A new world; keepSave keeps the PlayerPrefs file of the run before (a new run of the game).</summary>
        public static void New(bool keepSave = false)
        {
            var path = Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.json");
            Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", path);
            if (!keepSave) File.Delete(path);
            Host.RealTime = false;
            Host.Reset();
            // the same random numbers each run, so a test's outcome does not hang on luck
            UnityEngine.Random.InitState(20261214);
            Start.Scenes.Register();
        }

        public static string SaveFile => File.ReadAllText(Host.PlayerPrefsPath);

        /// <summary>The main menu of a new world.</summary>
        public static 全局管理脚本 Boot(bool keepSave = false)
        {
            New(keepSave);
            Host.LoadScene("主界面");
            Host.Frame();
            return 全局管理脚本.Instance;
        }

        /// <summary>A battle as a player reaches it: the main menu's choices ("字段=值", the enemy lineup too), then on the
        /// select screen the own lineup ("己方阵容=…", by pool entry) tapped tile by tile, and confirm. 主界面 runs first, on the main menu.</summary>
        public static 全局管理脚本 Battle(Action 主界面, params string[] 选择)
        {
            Boot();
            主界面?.Invoke();
            var 全部 = new[] { "己方阵容=0,1,3,0,1,2,0,1,2", "敌方阵容=1,0,2,3,4,5,3,4,5" }.Concat(选择).Select(c => c.Split('=')).ToList();
            foreach (var c in 全部.Where(c => c[0] != "己方阵容"))
                Assert.DoesNotContain("?", Start.Settings.Set(c[0], c[1]));
            Host.LoadScene("选人界面");
            Host.Frame();
            Pick(全部.Last(c => c[0] == "己方阵容")[1].Split(',').Select(int.Parse).ToArray());
            Host.Click("确认");
            Assert.True(Host.RunUntil(() => Host.ActiveScene == "通用战斗场景", 6f));
            Host.Frame();
            return 全局管理脚本.Instance;
        }

        /// <summary>Taps the own lineup on the select screen: each page, then the tile at the entry's place among those offered.</summary>
        public static void Pick(int[] 阵容)
        {
            var 选人 = UnityEngine.Object.FindObjectOfType<选人界面脚本>();
            var 页 = new[] { ("角色页", 选人.可选忍者池), ("秘卷页", 选人.可选秘卷池), ("通灵页", 选人.可选通灵池) };
            for (int c = 0; c < 9; c += 3)
            {
                Host.Click(页[c / 3].Item1);
                for (int k = c; k < c + (全局管理脚本.Instance.是否小队模式 ? 3 : 1); k++)
                {
                    int 位置 = 页[c / 3].Item2.IndexOf(阵容[k]);
                    Assert.True(位置 >= 0, $"entry {阵容[k]} of {页[c / 3].Item1} is not offered");
                    Host.Click(位置.ToString());
                }
            }
        }

        public static 全局管理脚本 Battle(params string[] 选择) => Battle(null, 选择);

        /// <summary>A 测试模式 battle: the two fighters by roster position, each with the given scroll and summon.</summary>
        public static (Character 己方, Character 敌方) TestBattle(int 己方, int 敌方, int 秘卷 = 0, int 通灵 = 0, params string[] 选择)
        {
            var 全局 = Battle(new[] { "玩法模式=测试模式", "玩法模式细分=人机单人", "是否有2p选人=1",
                $"己方阵容={己方},1,2,{秘卷},1,2,{通灵},1,2", $"敌方阵容={敌方},0,2,{秘卷},4,5,{通灵},4,5" }.Concat(选择).ToArray());
            Host.Run(1f);
            return (全局.己方角色实例, 全局.敌方角色实例);
        }
    }
}
