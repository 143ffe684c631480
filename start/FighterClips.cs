// The fighters' animation clips, which are art and missing: blank clips whose events drive the
// moves. A move clip sends A动画事件(k) for each trigger frame the fighter's A动画事件 handles for
// that clip (当前动画名), in the order its code implies (a trigger that reads what another one sets
// comes after it; 忍战李's decompiled case numbers are not time order), then 开启可接 (the recovery:
// cancel windows open), then 攻击结束 at the end. Events are 7 frames apart from frame 4; a move that
// is entered at a start frame (攻击转阶段(…, 65, false) after a grab lands, etc.) has its events
// placed so that the start frame falls just before the trigger that follows the jump. The fields the
// code reads but never sets (忍战李.大招可接, …) are keyed on the clips, as Unity's animated
// properties. "待机" and "移动" loop; the hit reactions ("地面受击1", "躺地", "死亡", "胜利", …) are not
// listed: Character times them itself, so they play the engine's blank clip with no events.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Start
{
    public static class FighterClips
    {
        const int 首帧 = 4, 间隔 = 7;

        /// <summary>Per fighter class: each clip with the trigger frames its A动画事件 handles, in time order ("移动" loops).</summary>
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
                ("腿接拳普攻", new[] { 1, 11, 2, 22, 222, 3, 4, 5, 6 }), ("腿技能", new[] { 11, 0, 111, 1, 2, 22, 3, 33 }),
                ("腿技能接奥义", new[] { 0, 1 }), ("奥义", new[] { 0, 1, 1111, 111, 11, 2, 3, 33, 4 }),
                ("奥义接奥义", new[] { 0, 111, 11, 1, 1111, 2, 22 }), ("爆气奥义", new[] { 1111, 111, 1, 11, 2, 22, 3, 33, 4 }),
                ("爆气奥义接奥义", new[] { 0, 1, 2 }),
            },
            // 忍战李: 普攻5段's two hits come as its dash starts (the second pulls the foe 9 ahead, behind where the 11-unit dash
            // ends and 6段 turns back to strike); 一技能3段's grab (7) comes with its 8-unit dash, not after it
            ["忍战李"] = new[]
            {
                ("出场", new[] { 0 }), ("普攻1段", new[] { 0, 1, 2 }), ("普攻2段", new[] { 0, 1, 2, 3, 4, 5, 6 }),
                ("普攻3段", new[] { 0, 1, 2 }), ("普攻4段", new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 }),
                ("普攻5段", new[] { 0, 5, 1, 6, 2, 3, 4, 7, 8 }), ("普攻6段", new[] { 0, 1, 2, 3, 5, 6, 7 }),
                ("二技能", new[] { 0, 1, 2, 3, 4, 5 }), ("二技能2", new[] { 1, 2, 3, 4, 5, 6 }), ("二技能3", new[] { 0, 1, 2 }),
                ("一技能1段", new[] { 0, 1, 2, 3, 4 }), ("一技能2段", new[] { 0, 1, 2, 3 }),
                ("一技能3段", new[] { 15, 0, 7, 1, 2, 8, 9, 10, 11, 12, 3, 6, 4, 5, 14, 13 }), ("一技能4段", new[] { 0, 1, 2, 3, 4 }),
                ("三技能1段", new[] { 0, 1, 2, 3, 4 }), ("三技能2段", new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }),
                ("三技能3段", new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 }), ("三技能3段2", new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 }),
                ("三技能4段", new[] { 0, 1, 2, 3, 4 }),
                ("奥义1", new[] { 12, 1, 2, 3, 4, 5, 14, 0, 8, 6, 9, 7, 13, 10, 11 }),
                ("奥义2", new[] { 12, 1, 2, 3, 4, 5, 14, 0, 8, 6, 9, 7, 13, 10, 11 }), ("奥义取消", new int[0]),
            },
            ["虚白"] = new[]
            {
                ("移动", new[] { 1, 2 }), ("出场", new[] { 0 }), ("普攻1", new[] { 0, 1, 2 }), ("普攻2", new[] { 0, 1, 2 }), ("普攻3", new[] { 0, 1, 2, 3, 4 }),
                ("普攻4", new[] { 0, 1, 2, 3, 4, 5, 6 }), ("普攻5", new[] { 0, 1, 2, 3, 4, 5, 6 }), ("转刀", new[] { 1, 2, 3, 4, 5 }),
                ("一技能1", new[] { 0, 1, 2 }), ("一技能2", new[] { 1, 0, 2, 3, 4, 5 }),
                ("二技能1", new[] { 0, 1, 2, 3, 4, 5, 6 }), ("二技能2", new[] { 0, 1, 2, 3, 4, 5 }), ("二技能3", new[] { 0, 1, 3, 4 }),
                ("二技能4", new[] { 0, 1, 2, 3, 4 }), ("二接a", new[] { 1, 2, 3, 4 }),
                ("二技能z1", new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }), ("二技能z2", new[] { 0, 1, 2, 3, 4, 5 }),
                ("防反", new int[0]), ("防反1", new[] { 0, 1, 2, 3, 4, 5, 6 }), ("子技能1", new[] { 0, 1 }),
                ("奥义", new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13 }),
            },
        };

        /// <summary>The moves entered at a start frame, and the trigger that comes first after it (null: none, the recovery
        /// follows). The triggers before it come before the start frame: those after the branch point are skipped by the jump.</summary>
        static readonly (string 角色, string 动画, int 起始帧, int? 接续)[] 起始帧表 =
        {
            ("九鸣", "一技能1段", 7, 2),          // in the air: the ground dash is left out
            ("八神庵", "奥义", 20, 0),            // from 集气: the run-up is left out, the grab dash is not
            ("八神庵", "奥义", 65, 1),            // the grab landed (八神大招抓取命中检测)
            ("八神庵", "爆气奥义", 375, 22),      // the grab landed (八神强化大招抓取命中检测)
            ("八神庵", "拳接腿普攻", 80, 22),     // the grab landed (八神拳接腿抓取命中检测)
            ("八神庵", "腿技能", 105, 22),        // the grab landed (八神腿技能抓取命中检测)
            ("八神庵", "集气", 10, 0),            // charging again from inside 集气
            ("忍战李", "普攻4段", 10, 2),         // from 二技能2: the caller already vanished and hovers
            ("忍战李", "三技能3段", 13, 1),       // in the air: the caller already hovers
            ("忍战李", "一技能3段", 88, null),    // the grab check (10) missed: the hold and the smash are left out
        };

        /// <summary>Grabs whose miss has nothing to follow before the start frame their hit jumps to: a miss recovers and ends
        /// the move once the grab's box is gone (fighter, clip, the grab's trigger, the box's frames).</summary>
        static readonly (string 角色, string 动画, int 之后, int 帧数)[] 落空表 =
        {
            ("八神庵", "爆气奥义", 2, 24),       // 八神强化大招抓取命中检测: the 0.4 s grab takes airborne foes only
        };

        /// <summary>Moves whose clip holds still for a while after a trigger: (fighter, clip, trigger, frames).</summary>
        static readonly (string 角色, string 动画, int 之后, int 帧数)[] 停顿表 =
        {
            // 忍战李's ultimate holds the foe at height 30 while the effect of trigger 0 strikes it (its 攻击 events, 0.5-0.65 s)
            ("忍战李", "奥义1", 0, 40),
            ("忍战李", "奥义2", 0, 40),
        };

        /// <summary>Moves whose recovery (开启可接) opens right after a trigger rather than after the last one.</summary>
        static readonly (string 角色, string 动画, int 之后)[] 收招表 =
        {
            ("忍战李", "三技能2段", 3),           // up in the air after the kick: 二技能 and 奥义 follow in the air (iskong)
        };

        /// <summary>A window's end at the recovery (开启可接) rather than at a trigger.</summary>
        const int 收招 = int.MinValue;

        /// <summary>The fields the fighters' code reads but never sets, keyed by their clips (Unity's animated properties):
        /// true from a trigger (null: the clip's start) to a trigger, 收招 or the clip's end (null).</summary>
        static readonly (Type 类, string 动画, string 字段, int? 自, int? 至)[] 键值表 =
        {
            // 九鸣: holding 奥义 between the freeze and the check (31) makes it the held ultimate (奥义是否长按)
            (typeof(九鸣), "奥义", "组合技可接", 1, 31),
            // 八神: 子技能 again late in 集气 charges once more
            (typeof(八神庵), "集气", "子技能一可接", 收招, null),
            // 忍战李: the ultimate follows the hit of 一技能4段 / 三技能4段; up in the air in 三技能2段
            (typeof(忍战李), "一技能4段", "大招可接", 4, null),
            (typeof(忍战李), "三技能4段", "大招可接", 4, null),
            (typeof(忍战李), "三技能2段", "iskong", 3, 5),
            // 虚白: 一技能 after the cut of 二技能1/2 (before the recovery, where 一技能 would start anew); 普攻/二技能 into 二接a;
            // struck again while 防反1 plays and 普攻 is held: another counter
            (typeof(虚白), "二技能1", "zu1", 0, 收招),
            (typeof(虚白), "二技能2", "zu1", 0, 收招),
            (typeof(虚白), "二技能1", "pu", 0, null),
            (typeof(虚白), "二技能2", "pu", 0, null),
            (typeof(虚白), "二技能z1", "pu", 1, null),
            (typeof(虚白), "子技能1", "pu", 1, null),
            (typeof(虚白), "转刀", "pu", 3, null),
            (typeof(虚白), "替身", "pu", null, null),
            (typeof(虚白), "防反", "pu", null, null),
            (typeof(虚白), "防反1", "pu", 1, null),
            (typeof(虚白), "防反1", "fangfan1", 1, null),
        };

        /// <summary>八神's moves that show their follow-up icons: A动画事件(-1) puts the plain icons back as they end.</summary>
        static readonly string[] 八神图标复位 = { "拳技能", "腿技能", "奥义", "爆气奥义" };

        /// <summary>The moves every fighter has: Character's own ("奥义", 秘卷/通灵 "秘卷通灵", "替身") and the spawn entrance.</summary>
        static readonly string[] 通用招式 = { "出场", "奥义", "秘卷通灵", "替身" };

        /// <summary>The animator controller of the fighter with this roster name (default state "待机").</summary>
        public static RuntimeAnimatorController Controller(string 名称)
        {
            var 表 = 招式.TryGetValue(名称, out var 有) ? 有 : new (string 动画, int[] 触发帧)[0];
            var 移动 = 表.FirstOrDefault(m => m.动画 == "移动").触发帧 ?? new int[0];
            var clips = new List<AnimationClip>
            {
                Host.Clip("待机", 1f, true),
                Host.Clip("移动", 0.5f, true, 移动.Select((k, i) => ((首帧 + 间隔 * i) / 60f, "A动画事件", k)).ToArray()),
            };
            foreach (var (动画, 触发帧) in 表.Where(m => m.动画 != "移动")) clips.Add(招式片段(名称, 动画, 触发帧));
            foreach (var 动画 in 通用招式.Where(n => 表.All(m => m.动画 != n))) clips.Add(招式片段(名称, 动画, new int[0]));
            // Unity writes an animated field's default back in the states that do not key it: the fighter's own fields start
            // each other clip at false
            var 类 = 键值表.FirstOrDefault(k => k.类.Name == 名称).类;
            foreach (var 字段 in 键值表.Where(k => k.类 == 类 && 类.GetField(k.字段).DeclaringType == 类).Select(k => k.字段).Distinct())
                foreach (var clip in clips.Where(c => !键值表.Any(k => k.类 == 类 && k.动画 == c.name && k.字段 == 字段)))
                    clip.SetCurve("", 类, 字段, new AnimationCurve(new Keyframe(0, 0)));
            return Host.Controller(名称, "待机", clips);
        }

        static AnimationClip 招式片段(string 名称, string 动画, int[] 触发帧)
        {
            int n = 触发帧.Length;
            // each start frame S: the events before its 接续 come before S (squeezed in front of it if there is no room), 接续 just after it
            var 约束 = 起始帧表.Where(c => c.角色 == 名称 && c.动画 == 动画)
                .Select(c => (c.起始帧, 下标: c.接续 == null ? n : Array.IndexOf(触发帧, c.接续.Value))).ToList();
            var 帧 = new int[n];
            var 已排 = new bool[n];
            foreach (var c in 约束)
                if (c.下标 > 0 && 首帧 + 间隔 * (c.下标 - 1) >= c.起始帧)
                {
                    int 挤 = Math.Max(1, (c.起始帧 - 1) / c.下标);
                    for (int i = 0; i < c.下标; i++) { 帧[i] = 1 + 挤 * i; 已排[i] = true; }
                }
            int 停顿(int i) => 停顿表.Where(p => p.角色 == 名称 && p.动画 == 动画 && p.之后 == 触发帧[i]).Sum(p => p.帧数);
            for (int i = 0; i < n; i++)
            {
                if (已排[i]) continue;
                帧[i] = i == 0 ? 首帧 : 帧[i - 1] + 间隔 + 停顿(i - 1);
                foreach (var c in 约束) if (c.下标 == i) 帧[i] = Math.Max(帧[i], c.起始帧 + 2);
            }
            int 末 = n > 0 ? 帧[n - 1] : 首帧;
            foreach (var c in 约束) if (c.下标 == n) 末 = Math.Max(末, c.起始帧 + 2);
            var 提前 = 收招表.Where(r => r.角色 == 名称 && r.动画 == 动画).Select(r => Array.IndexOf(触发帧, r.之后)).ToList();
            int 收招帧 = 提前.Count > 0 ? 帧[提前[0]] + 3 : 末 + 间隔;
            int 结束 = Math.Max(收招帧, 末) + 2 * 间隔;
            var events = 触发帧.Select((k, i) => (帧[i] / 60f, "A动画事件", k)).ToList();
            // the recovery: the window opens, then the move ends (八神 puts its plain icons back just before)
            void 收招事件(int 可接帧, int 结束帧)
            {
                events.Add((可接帧 / 60f, "开启可接", 0));
                if (名称 == "八神庵" && 八神图标复位.Contains(动画)) events.Add(((结束帧 - 1) / 60f, "A动画事件", -1));
                events.Add((结束帧 / 60f, "攻击结束", 0));
            }
            收招事件(收招帧, 结束);
            foreach (var r in 落空表.Where(r => r.角色 == 名称 && r.动画 == 动画))
            {
                int 落空 = 帧[Array.IndexOf(触发帧, r.之后)] + r.帧数 + 1;
                收招事件(落空, 落空 + 2 * 间隔);
            }
            var clip = Host.Clip(动画, 结束 / 60f, false, events.ToArray());

            // the keyed fields: a step up at the window's start, down after its end; a Character window that 开启可接 also opens
            // stays up through the recovery (the curve would close it again)
            float 时刻(int? 触发, float 缺省) => 触发 == null ? 缺省 : 触发 == 收招 ? 收招帧 / 60f : 帧[Array.IndexOf(触发帧, 触发.Value)] / 60f;
            foreach (var k in 键值表.Where(k => k.动画 == 动画 && k.类.Name == 名称).GroupBy(k => k.字段))
            {
                var 窗口 = k.Select(w => (自: 时刻(w.自, 0), 至: 时刻(w.至, 结束 / 60f))).ToList();
                if (k.First().类.GetField(k.Key).DeclaringType == typeof(Character) && 开启可接字段.Contains(k.Key)) 窗口.Add((收招帧 / 60f, 结束 / 60f));
                var keys = new List<Keyframe> { new Keyframe(0, 窗口.Any(w => w.自 <= 0) ? 1 : 0) };
                foreach (var (自, 至) in 窗口.OrderBy(w => w.自))
                {
                    if (自 > 0) { keys.Add(new Keyframe(自 - 0.0001f, 0)); keys.Add(new Keyframe(自, 1)); }
                    keys.Add(new Keyframe(至, 1));
                    if (至 < 结束 / 60f) keys.Add(new Keyframe(至 + 0.0001f, 0));
                }
                clip.SetCurve("", k.First().类, k.Key, new AnimationCurve(keys.ToArray()));
            }
            return clip;
        }

        /// <summary>The cancel windows Character.开启可接 opens.</summary>
        static readonly string[] 开启可接字段 = { "普攻可接", "一技能可接", "二技能可接", "奥义可接", "秘卷通灵可接", "组合技可接" };
    }
}
