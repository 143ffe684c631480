// The fighters' animation clips, which are art and missing: blank clips whose events drive the
// moves. A move clip sends A动画事件(k) for each trigger frame the fighter's A动画事件 handles for
// that clip (当前动画名), in the order its code handles them, then 开启可接 (the recovery: cancel
// windows open), then 攻击结束 at the end. Events are 7 frames apart from frame 4; a move that
// is entered at a start frame (攻击转阶段(…, 65, false) after a grab lands, etc.) has its events
// placed so that the start frame falls just after the grab or check trigger. "待机" and "移动"
// loop; the hit reactions ("地面受击1", "躺地", "死亡", "胜利", …) are not listed: Character times
// them itself, so they play the engine's blank clip with no events.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Start
{
    public static class FighterClips
    {
        const int 首帧 = 4, 间隔 = 7;

        /// <summary>Per fighter class: each clip with the trigger frames its A动画事件 handles, in code order ("移动" loops).</summary>
        static readonly Dictionary<string, (string 动画, int[] 触发帧)[]> 招式 = new Dictionary<string, (string, int[])[]>
        {
            ["九鸣"] = new[]
            {
                ("移动", new[] { 1, 2 }), ("出场", new[] { 1, 2 }), ("普攻1段", new[] { 1 }), ("普攻2段", new[] { 1, 2, 12, 13, 3 }),
                ("普攻3段", new[] { 1, 3, 5, 6, 9 }), ("普攻4段", new[] { 1, 2, 3, 41, 6, 42, 43, 44, 5 }), ("普攻4段后摇", new int[0]),
                ("普攻5段2", new[] { 1, 2, 3 }), ("普攻5段3", new[] { 1, 11, 2, 3, 4, 5 }),
                ("一技能1段", new[] { 1, 2, 31, 3, 4, 41, 5, 6 }), ("二技能1段", new[] { 1, 2, 4, 5, 6 }),
                ("二技能空中", new[] { 1, 2, 3, 4, 5, 6 }), ("二技能反弹", new[] { 1, 2, 3, 4 }),
                ("子技能一1段", new[] { 1, 2, 3, 4, 5, 6 }), ("子技能二1段", new[] { 1, 2, 21, 3, 4 }),
                ("组合技一", new[] { 0, 1, 2, 3, 4 }), ("组合技二", new[] { 1, 2, 3, 31, 4, 5 }), ("仙人模式", new[] { 1, 2 }),
                ("奥义", new[] { 1, 2, 3, 31, 4, 5, 6 }), ("奥义长按", new[] { 1, 2, 3 }),
            },
            ["八神庵"] = new[]
            {
                ("移动", new[] { 1, 2 }), ("出场", new[] { 1 }), ("集气", new[] { 0 }), ("爆气", new[] { 0 }),
                ("拳普攻1段", new[] { 1, 2 }), ("拳普攻2段", new[] { 1, 2 }), ("拳普攻3段", new[] { 1, 2 }), ("拳普攻4段", new[] { 1, 2 }),
                ("拳接腿普攻", new[] { 1, 2, 22, 3 }), ("拳技能", new[] { 0 }), ("拳技能接奥义", new[] { 0, 1, 2, 22, 3, 33, 4, 44 }),
                ("腿普攻1段", new[] { 1, 2 }), ("腿普攻2段", new[] { 1, 2 }), ("腿普攻3段", new[] { 1, 2 }), ("腿普攻4段", new[] { 1, 2 }),
                ("腿接拳普攻", new[] { 1, 11, 2, 22, 222, 3, 4, 5, 6 }), ("腿技能", new[] { 0, 111, 11, 1, 2, 22, 3, 33 }),
                ("腿技能接奥义", new[] { 0, 1 }), ("奥义", new[] { 0, 1, 1111, 111, 11, 2, 3, 33, 4 }),
                ("奥义接奥义", new[] { 0, 111, 11, 1, 1111, 2, 22 }), ("爆气奥义", new[] { 1111, 111, 1, 11, 2, 22, 3, 33, 4 }),
                ("爆气奥义接奥义", new[] { 0, 1, 2 }),
            },
            ["忍战李"] = new[]
            {
                ("出场", new[] { 0 }), ("普攻1段", new[] { 0, 1, 2 }), ("普攻2段", new[] { 0, 1, 2, 3, 4, 5, 6 }),
                ("普攻3段", new[] { 0, 1, 2 }), ("普攻4段", new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 }),
                ("普攻5段", new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 }), ("普攻6段", new[] { 0, 1, 2, 3, 5, 6, 7 }),
                ("二技能", new[] { 0, 1, 2, 3, 4, 5 }), ("二技能2", new[] { 1, 2, 3, 4, 5, 6 }), ("二技能3", new[] { 0, 1, 2 }),
                ("一技能1段", new[] { 0, 1, 2, 3, 4 }), ("一技能2段", new[] { 0, 1, 2, 3 }),
                ("一技能3段", new[] { 0, 1, 2, 3, 6, 4, 5, 7, 8, 9, 10, 11, 12, 13, 14, 15 }), ("一技能4段", new[] { 0, 1, 2, 3, 4 }),
                ("三技能1段", new[] { 0, 1, 2, 3, 4 }), ("三技能2段", new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }),
                ("三技能3段", new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 }), ("三技能3段2", new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 }),
                ("三技能4段", new[] { 0, 1, 2, 3, 4 }),
                ("奥义1", new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14 }),
                ("奥义2", new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14 }), ("奥义取消", new int[0]),
            },
            ["虚白"] = new[]
            {
                ("移动", new[] { 1, 2 }), ("出场", new[] { 0 }), ("普攻1", new[] { 0, 1, 2 }), ("普攻2", new[] { 0, 1, 2 }), ("普攻3", new[] { 0, 1, 2, 3, 4 }),
                ("普攻4", new[] { 0, 1, 2, 3, 4, 5, 6 }), ("普攻5", new[] { 0, 1, 2, 3, 4, 5, 6 }), ("转刀", new[] { 1, 2, 3, 4, 5 }),
                ("一技能1", new[] { 0, 1, 2 }), ("一技能2", new[] { 0, 1, 2, 3, 4, 5 }),
                ("二技能1", new[] { 0, 1, 2, 3, 4, 5, 6 }), ("二技能2", new[] { 0, 1, 2, 3, 4, 5 }), ("二技能3", new[] { 0, 1, 3, 4 }),
                ("二技能4", new[] { 0, 1, 2, 3, 4 }), ("二接a", new[] { 1, 2, 3, 4 }),
                ("二技能z1", new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }), ("二技能z2", new[] { 0, 1, 2, 3, 4, 5 }),
                ("防反", new int[0]), ("防反1", new[] { 0, 1, 2, 3, 4, 5, 6 }), ("子技能1", new[] { 0, 1 }),
                ("奥义", new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13 }),
            },
        };

        /// <summary>The moves entered at a start frame, and the trigger that frame falls just after (null: before the first).</summary>
        static readonly (string 角色, string 动画, int 起始帧, int? 之后)[] 起始帧表 =
        {
            ("九鸣", "一技能1段", 7, 1),          // in the air: the ground dash is left out
            ("八神庵", "奥义", 20, null),         // from 集气: the run-up is left out, the grab dash is not
            ("八神庵", "奥义", 65, 0),            // the grab landed (八神大招抓取命中检测)
            ("八神庵", "爆气奥义", 375, 2),       // the grab landed (八神强化大招抓取命中检测)
            ("八神庵", "拳接腿普攻", 80, 2),      // the grab landed (八神拳接腿抓取命中检测)
            ("八神庵", "腿技能", 105, 2),         // the grab landed (八神腿技能抓取命中检测)
            ("八神庵", "集气", 10, null),         // charging again from inside 集气
            ("忍战李", "普攻4段", 10, 1),         // from 二技能2: the caller already vanished and hovers
            ("忍战李", "三技能3段", 13, 0),       // in the air: the caller already hovers
            ("忍战李", "一技能3段", 88, 10),      // the grab check missed
        };

        /// <summary>The moves every fighter has: Character's own (秘卷/通灵 "秘卷通灵", "替身") and the spawn entrance.</summary>
        static readonly string[] 通用招式 = { "出场", "秘卷通灵", "替身" };

        /// <summary>The animator controller of the fighter with this roster name (default state "待机").</summary>
        public static RuntimeAnimatorController Controller(string 名称)
        {
            var 表 = 招式.TryGetValue(名称, out var 有) ? 有 : new (string 动画, int[] 触发帧)[0];
            var clips = new List<AnimationClip> { Host.Clip("待机", 1f, true) };
            var 移动 = 表.FirstOrDefault(m => m.动画 == "移动").触发帧 ?? new int[0];
            clips.Add(Host.Clip("移动", 0.5f, true, 移动.Select((k, i) => ((首帧 + 间隔 * i) / 60f, "A动画事件", k)).ToArray()));
            foreach (var (动画, 触发帧) in 表.Where(m => m.动画 != "移动")) clips.Add(招式片段(动画, 触发帧, 起始帧表.Where(c => c.角色 == 名称 && c.动画 == 动画)));
            foreach (var 动画 in 通用招式.Where(n => 表.All(m => m.动画 != n))) clips.Add(招式片段(动画, new int[0], new (string, string, int, int?)[0]));
            return Host.Controller(名称, "待机", clips);
        }

        static AnimationClip 招式片段(string 动画, int[] 触发帧, IEnumerable<(string 角色, string 动画, int 起始帧, int? 之后)> 起始)
        {
            // each start frame S after trigger k: the events up to k come before S, the next one just after it
            var 约束 = 起始.Select(c => (c.起始帧, 下标: c.之后 == null ? -1 : Array.IndexOf(触发帧, c.之后.Value))).ToList();
            var 帧 = new int[触发帧.Length];
            var 已排 = new bool[触发帧.Length];
            // too many events for the room before a start frame: squeeze them in front of it
            foreach (var c in 约束)
                if (c.下标 >= 0 && 首帧 + 间隔 * c.下标 >= c.起始帧)
                {
                    int 挤 = Math.Max(1, (c.起始帧 - 1) / (c.下标 + 1));
                    for (int i = 0; i <= c.下标; i++) { 帧[i] = 1 + 挤 * i; 已排[i] = true; }
                }
            for (int i = 0; i < 帧.Length; i++)
            {
                if (已排[i]) continue;
                帧[i] = i == 0 ? 首帧 : 帧[i - 1] + 间隔;
                foreach (var c in 约束) if (c.下标 == i - 1) 帧[i] = Math.Max(帧[i], c.起始帧 + 2);
            }
            var events = 触发帧.Select((k, i) => (帧[i] / 60f, "A动画事件", k)).ToList();
            int 收招 = (帧.Length > 0 ? 帧[帧.Length - 1] : 首帧 + 间隔) + 间隔;
            events.Add((收招 / 60f, "开启可接", 0));
            events.Add(((收招 + 2 * 间隔) / 60f, "攻击结束", 0));
            return Host.Clip(动画, (收招 + 2 * 间隔) / 60f, false, events.ToArray());
        }
    }
}
