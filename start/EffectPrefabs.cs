// The effect prefabs the fighters and the Resources folder would hold, built in code: each with
// its effect script and an Animator whose blank clips send the script's animation events. Art is blank.
// Attack effects (攻击特效脚本): B动画事件(k) for the trigger frames the script handles for that clip,
// in order, then 对象池销毁. Pure effects (纯特效脚本): the subclass's event methods, then 对象池销毁.
using System;
using System.Linq;
using UnityEngine;

namespace Start
{
    public static class EffectPrefabs
    {
        /// <summary>The fighter's 技能预制体, by the indices its code uses.</summary>
        public static GameObject[] 技能预制体(string 角色名)
        {
            switch (角色名)
            {
                case "九鸣":
                    return new[]
                    {
                        攻击特效<九鸣特效脚本>("九鸣技能特效", 4, new[] { B片段("5a1", 0), B片段("5a2", 0), B片段("5a3", 0),
                            B长片段("手里剑飞行", 48, 8, 0), B片段("组合技1", 0), B片段("组合技2", 0) }),
                        攻击特效<九鸣特效脚本>("九鸣奥义特效", 4, new[] { B长片段("奥义前段", 0, 20, 0, 1, 2),
                            B长片段("奥义长按", 0, 170, 0, 1), B长片段("奥义长按发射", 0, 12, 0, 1) }),
                    };
                case "八神庵":
                    return new[]
                    {
                        攻击特效<八神特效脚本>("八神特效", 8, new[] { B片段("八神光柱", 1, 2), B片段("八神奥义光柱", 0, 1), B片段("八神落地火", 0, 1),
                            B片段("八神起飞火", 0, 11, 1) }),
                        纯特效("八神滤镜", 1f, "八神滤镜1", "八神滤镜2", "八神滤镜3", "八神滤镜4", "八神滤镜5", "八神滤镜6"),
                        纯特效("八神纯特效", 0.5f, "八神奥义爆炸火", "八神强化奥义爆炸火", "八神普攻爆炸火", "八神腿技能爆炸火", "八神血1", "八神血2",
                            "冲刺烟雾1", "冲刺烟雾2", "冲刺烟雾3", "冲刺烟雾4", "冲刺烟雾5", "地震波", "格挡"),
                    };
                case "忍战李":
                    return new[]
                    {
                        纯特效("忍战李纯特效", 0.5f, "忍战李纯特效1", "忍战李纯特效2", "忍战李纯特效3", "忍战李纯特效4", "忍战李纯特效5"),
                        攻击特效<忍战李技能>("忍战李技能", 0, new[] { B片段("忍战李技能1", 0, 1, 2) }),
                        //滤镜一直持续到特效转阶段（转到最后12帧）
                        纯特效("忍战李滤镜", 10f, "忍战李滤镜1", "忍战李滤镜3"),
                        忍战李奥义("忍战李奥义1", 1),
                        忍战李奥义("忍战李奥义2", 2),
                    };
                case "虚白":
                    // 虚白子技能1 sends only frame 0: its frame 1 turns the stage with 特效转阶段("", 0), which replays the clip
                    return new[]
                    {
                        攻击特效<虚白一技能>("虚白一技能", 1, new[] { B长片段("虚白一技能", 48, 8, 0), B长片段("虚白子技能1", 30, 8, 0),
                            B片段("虚白子技能2", 0), B片段("一追二a", 0), B片段("虚白组合技1", 0) },
                            脚本 => 脚本.通用特效预制体 = new[] { 纯特效("虚白一技能2", 0.5f, "虚白一技能2") }),
                        纯特效("虚白纯特效", 0.5f, "一追二a", "虚白二技能1", "虚白二技能4"),
                        纯特效("虚白滤镜", 1f, "虚白滤镜"),
                        攻击特效<虚白一技能>("虚白奥义", 1, new[] { B片段("虚白奥义", 0, 1, 2) }),
                        纯特效("虚白普攻特效", 0.5f, "虚白普攻4", "虚白普攻5"),
                    };
                case "青水":
                    // the kunai 插标 (a trigger the pick-up child finds by name) fades at the end of 消失; the filters
                    return new[]
                    {
                        攻击特效<青水技能>("插标", 8, new[] { Host.Clip("消失", 10f, false, (9.9f, "B动画事件", 0)) },
                            脚本 => 脚本.gameObject.AddComponent<BoxCollider2D>().isTrigger = true),
                        纯特效("青水滤镜", 10f, "青水滤镜1", "青水滤镜2", "青水滤镜3", "青水滤镜4"),
                    };
            }
            return new GameObject[0];
        }

        /// <summary>The fighter's 通用特效预制体, by the indices its code uses.</summary>
        public static GameObject[] 通用特效预制体(string 角色名)
        {
            if (角色名 == "九鸣")
                return new[]
                {
                    纯特效("九鸣烟雾", 0.5f, "1a烟雾", "2a烟雾", "3a烟雾", "4a烟雾", "九鸣闪光1", "九鸣闪光3", "九鸣闪光4", "二技能地面", "二技能空中", "半圆烟雾", "落地烟雾"),
                    纯特效("九鸣滤镜", 1f, "奥义九尾特写", "奥义滤镜1", "背景变暗1", "背景变暗2", "背景变暗3", "闪白"),
                };
            return new GameObject[0];
        }

        /// <summary>The summons (通灵) 秘卷通灵功能 spawns with 生成攻击特效, and their clips.</summary>
        static readonly (string 名称, string[] 动画)[] 通灵 =
        {
            ("亚古兽", new[] { "亚古兽" }), ("卡提", new[] { "卡提" }), ("外道魔像", new[] { "外道魔像" }), ("夜神月", new[] { "夜神月" }),
            ("大象", new[] { "大象" }), ("奶蛙", new[] { "奶蛙", "奶蛙大笑" }), ("奶龙", new[] { "奶龙砸地" }), ("忍犬", new[] { "忍犬" }),
            ("怒鬼", new[] { "怒鬼1", "怒鬼2", "怒鬼3" }), ("新春木龙", new[] { "新春木龙" }), ("星空饿狼", new[] { "星空饿狼" }),
            ("波奇酱", new[] { "波奇酱" }), ("熊猫", new[] { "熊猫", "新春熊猫" }), ("犀牛", new[] { "犀牛" }), ("玛修", new[] { "玛修" }),
            ("艾斯利尔", new[] { "艾斯利尔" }), ("花火", new[] { "花火" }), ("蛞蝓", new[] { "蛞蝓" }), ("蛤蟆仙人", new[] { "蛤蟆仙人" }),
            ("蛤蟆岩宿", new[] { "蛤蟆岩宿", "蛤蟆岩宿攻击" }), ("螃蟹", new[] { "螃蟹" }), ("西瓜", new[] { "西瓜" }),
            ("谱尼", new[] { "谱尼", "索伦森" }), ("贝利亚", new[] { "贝利亚吸" }), ("贝壳", new[] { "贝壳" }), ("赛迦", new[] { "赛迦" }),
            ("通哥", new[] { "通哥" }), ("金木", new[] { "金木" }), ("队长", new[] { "队长" }), ("骷髅骑士", new[] { "骷髅骑士" }),
            ("鲨鱼", new[] { "鲨鱼" }), ("鹰", new[] { "鹰" }), ("黑山羊", new[] { "黑山羊", "黑山羊强化", "黑山羊新春" }), ("黑绝", new[] { "黑绝" }),
        };

        /// <summary>The scroll effects spawned with 生成攻击特效 (秘卷预制体).</summary>
        static readonly (string 名称, string[] 动画)[] 秘卷 =
        {
            ("传送门", new[] { "传送门" }), ("傀儡术", new[] { "傀儡术", "影分身" }), ("八连臭火", new[] { "八连臭火" }), ("反", new[] { "反" }),
            ("圣光", new[] { "圣光" }), ("子弹", new[] { "子弹" }), ("幻影剑", new[] { "幻影剑", "幻影剑受击" }), ("忍界大战祝福", new[] { "忍界大战祝福" }),
            ("怒", new[] { "怒" }), ("扦插", new[] { "扦插" }), ("散", new[] { "散" }), ("斩龙剑", new[] { "斩龙剑" }), ("时空间", new[] { "时空间" }),
            ("朗枪", new[] { "朗枪" }), ("死亡笔记", new[] { "死亡笔记" }), ("毒池", new[] { "毒池" }), ("气旋", new[] { "气旋" }),
            ("水牢术", new[] { "水牢术" }), ("水龙卷", new[] { "水龙卷", "水龙卷（无尽）" }), ("沸遁", new[] { "沸遁", "沸遁持续" }),
            ("火炎阵", new[] { "火炎阵" }), ("粽子", new[] { "粽子1", "粽子2", "粽子3" }), ("豪火矢", new[] { "豪火矢" }),
            ("雷电击", new[] { "雷电击", "雷电击（无尽）" }), ("风杀阵", new[] { "风杀阵", "风杀阵（无尽）" }), ("鬼灯笼", new[] { "鬼灯笼" }),
            ("龙骨炮", new[] { "龙骨炮" }),
        };

        /// <summary>The scroll clips that are attacks: those 秘卷通灵功能.秘卷 spawns at or toward the foe, and 沸遁脚本's ticks.</summary>
        static readonly string[] 秘卷攻击 =
        {
            "雷电击", "子弹", "水牢术", "风杀阵", "豪火矢", "朗枪", "鬼灯笼", "气旋", "傀儡术", "影分身", "斩龙剑", "粽子1", "粽子2", "粽子3",
            "扦插", "龙骨炮", "八连臭火", "水龙卷", "沸遁持续", "幻影剑", "幻影剑受击",
        };

        /// <summary>Registers the effect prefabs of the Resources folder: the pure effects, the summons (通灵特效脚本, 皮卡丘脚本)
        /// and the scroll effects. Call before the battle loads any of them.</summary>
        public static void Register()
        {
            Host.RegisterAsset("查克拉", 纯特效("查克拉", 1f, "查克拉", "复", "愈"));
            // buffs are always given a time (定时销毁): their clips loop
            Host.RegisterAsset("buff特效", 纯特效<纯特效脚本>("buff特效", new[] { "攻击增加", "攻击减少", "攻击提升", "防御增加" }.Select(a => Host.Clip(a, 1f, true)).ToArray()));
            Host.RegisterAsset("通灵印", 纯特效("通灵印", 1f, "通灵印"));
            Host.RegisterAsset("时空间特效", 纯特效("时空间特效", 1f, "时空间特效放大", "时空间特效缩小"));
            foreach (var (名称, 动画) in 通灵)
                Host.RegisterAsset(名称, 通灵预制体(名称, 动画));
            // 皮卡丘 stays by its owner: its attacks go back to the looping "待机"
            Host.RegisterAsset("皮卡丘", 攻击特效<皮卡丘脚本>("皮卡丘", 2, new[]
            {
                Host.Clip("待机", 1f, true),
                Host.Clip("皮卡丘攻击", 1f, false, (4 / 60f, "B动画事件", 0), (20 / 60f, "B动画事件", 1), (40 / 60f, "B动画事件", 2)),
                Host.Clip("皮卡丘放电", 1f, false, (4 / 60f, "B动画事件", 0), (30 / 60f, "B动画事件", 1)),
            }));
            foreach (var (名称, 动画) in 秘卷)
                Host.RegisterAsset(名称, 秘卷预制体(名称, 动画));
        }

        /// <summary>A summon: 通灵特效脚本 with B动画事件(0), (1), then 对象池销毁. 蛞蝓's acid poisons (中毒2); 夜神月 carries the
        /// death note (死亡笔记攻击脚本: its clip writes the name, then 死亡笔记生效强化); 新春木龙 drops red packets.</summary>
        static GameObject 通灵预制体(string 名称, string[] 动画)
        {
            switch (名称)
            {
                case "蛞蝓":
                    return 攻击特效<通灵特效脚本>(名称, 1, 动画.Select(a => B长片段(a, 0, 30, 0, 1)).ToArray(),
                        s => { s.负面效果类型 = "中毒2"; s.负面效果时长 = 5.5f; s.负面效果比例 = 0.005f; });
                case "夜神月":
                    return 攻击特效<通灵特效脚本>(名称, 1, new[] { Host.Clip(名称, 1.2f, false, (4 / 60f, "B动画事件", 0), (0.3f, "播放音效", 0),
                        (0.8f, "死亡笔记生效强化", 0), (1.2f, "对象池销毁", 0)) }, s => 死亡笔记(s));
                case "新春木龙":
                    return 攻击特效<通灵特效脚本>(名称, 1, 动画.Select(a => B长片段(a, 0, 30, 0, 1)).ToArray(),
                        s => s.通用特效预制体 = new[] { 红包() });
            }
            return 攻击特效<通灵特效脚本>(名称, 1, 动画.Select(a => B长片段(a, 0, 30, 0, 1)).ToArray());
        }

        /// <summary>A scroll effect, 1 s, then 对象池销毁: the attacks' clips hit once (秘卷特效脚本, B动画事件(0)), the others only show
        /// (the bare 攻击特效脚本). 毒池 (4 s) and 火炎阵 (2 s) check for foes every 0.4-0.5 s and poison / burn them; 死亡笔记
        /// writes the nearest foe's name, then 死亡笔记生效.</summary>
        static GameObject 秘卷预制体(string 名称, string[] 动画)
        {
            switch (名称)
            {
                case "毒池":
                    return 攻击特效<秘卷特效脚本>(名称, 1, new[] { B长片段(名称, 240, 30, 0, 0, 0, 0, 0, 0, 0, 0) },
                        s => { s.负面效果类型 = "中毒"; s.负面效果时长 = 7f; s.负面效果比例 = 0.01f; s.检测范围 = new Vector2(7f, 2.5f); });
                case "火炎阵":
                    return 攻击特效<秘卷特效脚本>(名称, 1, new[] { B长片段(名称, 120, 24, 0, 0, 0, 0, 0) },
                        s => { s.负面效果类型 = "灼烧"; s.负面效果时长 = 5f; s.负面效果比例 = 0.01f; s.检测范围 = new Vector2(8f, 3f); });
                case "死亡笔记":
                    return 攻击特效<秘卷特效脚本>(名称, 1, new[] { Host.Clip(名称, 1.2f, false, (4 / 60f, "B动画事件", 0), (0.3f, "播放音效", 0),
                        (0.8f, "死亡笔记生效", 0), (1.2f, "对象池销毁", 0)) }, s => 死亡笔记(s));
            }
            if (动画.Any(秘卷攻击.Contains))
                return 攻击特效<秘卷特效脚本>(名称, 0, 动画.Select(a => 秘卷攻击.Contains(a) ? B长片段(a, 60, 0, 0) : Host.Clip(a, 1f, false, (1f, "对象池销毁", 0))).ToArray());
            return 攻击特效<攻击特效脚本>(名称, 0, 动画.Select(a => Host.Clip(a, 1f, false, (1f, "对象池销毁", 0))).ToArray());
        }

        static void 死亡笔记(攻击特效脚本 脚本) => 脚本.gameObject.AddComponent<死亡笔记攻击脚本>().音效 = Host.Sound("死亡笔记音效", 0.5f);

        /// <summary>新春木龙's red packet (新春木龙红包脚本 with a trigger box to be picked up): its clips (10 frames a second) fall
        /// (B动画事件(1): not yet), land (B动画事件(0): kept in the map, can be picked up), lie until frame 53, the pick-up stage the
        /// script jumps to, then go back to the pool.</summary>
        static GameObject 红包() =>
            攻击特效<新春木龙红包脚本>("红包", 2, new[] { "红包1", "红包2" }.Select(a =>
            {
                var 片段 = Host.Clip(a, 6f, false, (0.05f, "B动画事件", 1), (0.5f, "B动画事件", 0), (6f, "对象池销毁", 0));
                片段.frameRate = 10;
                return 片段;
            }).ToArray(), s => { var 碰撞 = s.gameObject.AddComponent<BoxCollider2D>(); 碰撞.isTrigger = true; 碰撞.size = new Vector2(1.5f, 1f); });

        /// <summary>An attack-effect clip: B动画事件(k) every few frames from frame 4, then 对象池销毁 (not before minFrames).</summary>
        public static AnimationClip B长片段(string 名称, int minFrames, int spacing, params int[] 触发帧)
        {
            var events = 触发帧.Select((k, i) => ((4 + spacing * i) / 60f, "B动画事件", k)).ToList();
            float end = Math.Max(minFrames, 4 + spacing * 触发帧.Length + 8) / 60f;
            events.Add((end, "对象池销毁", 0));
            return Host.Clip(名称, end, false, events.ToArray());
        }
        public static AnimationClip B片段(string 名称, params int[] 触发帧) => B长片段(名称, 0, 8, 触发帧);

        /// <summary>A prefab whose root holds the Animator and the attack-effect script (特效底座 = the root), with blank sounds.</summary>
        public static GameObject 攻击特效<T>(string 名称, int 音效数, AnimationClip[] 片段, Action<T> 附加 = null) where T : 攻击特效脚本 =>
            Host.Prefab(名称, root =>
            {
                var 动画 = root.AddComponent<Animator>();
                动画.runtimeAnimatorController = Host.Controller(名称, "空", 片段);
                var 脚本 = root.AddComponent<T>();
                脚本.特效底座 = root;
                脚本.特效动画 = 动画;
                脚本.通用特效预制体 = new GameObject[0];
                脚本.音效列表 = Enumerable.Range(0, 音效数).Select(i => Host.Sound(名称 + i, 0.3f)).ToArray();
                附加?.Invoke(脚本);
            });

        /// <summary>A pure effect (纯特效脚本 on the root): each clip only ends with 对象池销毁.</summary>
        public static GameObject 纯特效(string 名称, float 时长, params string[] 动画) =>
            纯特效<纯特效脚本>(名称, 动画.Select(a => Host.Clip(a, 时长, false, (时长, "对象池销毁", 0))).ToArray());

        public static GameObject 纯特效<T>(string 名称, AnimationClip[] 片段, Action<GameObject> 附加 = null) where T : 纯特效脚本 =>
            Host.Prefab(名称, root =>
            {
                root.AddComponent<Animator>().runtimeAnimatorController = Host.Controller(名称, "空", 片段);
                root.AddComponent<T>();
                附加?.Invoke(root);
            });

        // 忍战李奥义纯特效: the grabbed foe's picture (child 0, or child 0 of child 0), and the hits on the foe that 奥义1/2 hold
        // at height 30 between their triggers 4 and 6 (frames 32-46 of FighterClips; this effect comes at trigger 0, frame 4)
        static GameObject 忍战李奥义(string 动画, int 层数) =>
            纯特效<忍战李奥义纯特效>(动画, new[] { Host.Clip(动画, 1.2f, false, (0.1f, "屏幕震动", 0), (0.2f, "屏幕反色", 0),
                (0.5f, "攻击", 0), (0.55f, "攻击", 0), (0.6f, "攻击", 0), (0.65f, "攻击1", 0), (1.2f, "对象池销毁", 0)) },
                root =>
                {
                    var parent = root.transform;
                    for (int i = 0; i < 层数; i++)
                    {
                        var child = new GameObject("贴图");
                        child.transform.SetParent(parent);
                        parent = child.transform;
                    }
                    parent.gameObject.AddComponent<SpriteRenderer>();
                });
    }
}
