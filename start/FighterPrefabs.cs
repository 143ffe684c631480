// The fighter prefabs the Unity project would hold, built in code: a root (the ground anchor,
// 底座位置, with the body's footprint collider) and a child "角色" (角色位置: the Character, its
// Animator and AI, and the sprite). The fighter classes in src get their own component and
// fields; any other roster name holds the base Character. Art is blank.
using System;
using System.Linq;
using UnityEngine;

namespace Start
{
    public static class FighterPrefabs
    {
        /// <summary>The fighter classes in src, by roster name, with their icon count and their highest sound index.</summary>
        static readonly (string 名称, Type 类型, int 图标数, int 音效数)[] 忍者 =
        {
            ("九鸣", typeof(九鸣), 9, 48),
            ("八神庵", typeof(八神庵), 12, 55),
            ("忍战李", typeof(忍战李), 8, 29),
            ("虚白", typeof(虚白), 6, 38),
            ("青水", typeof(青水), 3, 0),
            ("自来也", typeof(自来也), 3, 0),
            ("我爱罗", typeof(我爱罗), 3, 0),
            ("黑呆毛", typeof(黑呆毛), 3, 0),
        };

        /// <summary>The prefab of the fighter with this roster name.</summary>
        public static GameObject Build(string 名称)
        {
            var 类 = 忍者.FirstOrDefault(f => f.名称 == 名称);
            return Host.Prefab(名称, root =>
            {
                var 碰撞 = root.AddComponent<BoxCollider2D>();
                碰撞.size = new Vector2(1.6f, 0.8f);
                var body = new GameObject("角色");
                body.transform.SetParent(root.transform);
                var 贴图 = body.AddComponent<SpriteRenderer>();
                贴图.sprite = Host.Blank<Sprite>(名称 + "贴图");
                贴图.material = new Material(Shader.Find("Sprites/Flash")) { name = 名称 + "材质" };
                var 动画 = body.AddComponent<Animator>();
                动画.runtimeAnimatorController = FighterClips.Controller(名称);
                var 角色 = (Character)body.AddComponent(类.类型 ?? typeof(Character));
                角色.底座位置 = root.transform;
                角色.角色位置 = body.transform;
                角色.角色贴图 = 贴图;
                角色.角色动画 = 动画;
                角色.角色名称 = 名称;
                角色.角色头像 = Host.Blank<Sprite>(名称 + "头像");
                角色.技能图标 = Enumerable.Range(0, Math.Max(类.图标数, 3)).Select(i => Host.Blank<Sprite>(名称 + "技能图标" + i)).ToArray();
                角色.技能预制体 = EffectPrefabs.技能预制体(名称);
                角色.通用特效预制体 = EffectPrefabs.通用特效预制体(名称);
                角色.音效列表 = Enumerable.Range(0, 类.音效数).Select(i => Host.Sound(名称 + "音效" + i, 0.3f)).ToArray();
                角色.移动速度 = 8f;
                角色.总血量 = 角色.当前血量 = 10000;
                角色.总能量 = 100;
                角色.角色体型 = new[] { 2f, 5f };
                角色.奥义图信息.Add(new 奥义图信息类
                {
                    奥义击杀文字 = 名称 + "：奥义击杀！", 奥义图图片 = Host.Blank<Sprite>(名称 + "奥义图"), 奥义图音频 = Host.Sound(名称 + "奥义图音频", 1f), 敌方名称 = "",
                });
                body.AddComponent<人机控制脚本>();
                Own(角色, body.transform);
            });
        }

        /// <summary>What each fighter class's own serialized fields hold.</summary>
        static void Own(Character 角色, Transform body)
        {
            switch (角色)
            {
                case 八神庵 八神:
                    八神.默认材质 = 八神.角色贴图.sharedMaterial;
                    八神.发光材质 = new Material(Shader.Find("Sprites/Glow")) { name = "八神发光材质" };
                    break;
                case 忍战李 李:
                    李.cd1 = 8f;
                    李.cd2 = 6f;
                    李.cd3 = 12f;
                    break;
                case 虚白 虚白:
                    虚白.cd1 = 8f;
                    // the points 虚白 blinks to when no foe is in reach: ahead (t2), and ahead facing back (t3)
                    虚白.t2 = Point("瞬移点", body, Quaternion.identity);
                    虚白.t3 = Point("回身瞬移点", body, new Quaternion(0, 180, 0, 0));
                    break;
                case 青水 _:
                    // the child after "角色" that picks up 青水's kunai (插标) and catches attacks while 防反 is on
                    var 检测 = new GameObject("防反捡标碰撞检测");
                    检测.transform.SetParent(body.parent, false);
                    检测.AddComponent<BoxCollider2D>().isTrigger = true;
                    检测.GetComponent<BoxCollider2D>().size = new Vector2(2f, 1f);
                    检测.AddComponent<青水防反捡标碰撞检测>();
                    break;
            }
        }

        static Transform Point(string name, Transform body, Quaternion rotation)
        {
            var point = new GameObject(name).transform;
            point.SetParent(body, false);
            point.localPosition = new Vector3(6f, 0, 0);
            point.localRotation = rotation;
            return point;
        }
    }
}
