// The battle scene "通用战斗场景", built in code as the scene file would hold it: the battle director
// 战斗通用事件 with its panels and hit-box prefabs, the HUD (显示UI脚本) and the battle menus
// (战斗UI管理脚本) on one canvas, 秘卷通灵功能, the main camera with RadialBlur and 镜头跟随脚本,
// and the map prefabs the modes load from Resources. Art is blank.
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Start
{
    /// <summary>
    /// Builds the battle scene in code. It creates GameObjects and assigns them straight into the
    /// fields of 战斗通用事件, 显示UI脚本 and 战斗UI管理脚本. Small helpers create each UI node as a RectTransform
    /// child of the canvas tree, and Host supplies blank prefabs, sprites and sounds.
    /// </summary>
    public static class BattleScene
    {
        /// <summary>Every map the modes load with Resources.Load("地图（…）").</summary>
        public static readonly string[] Maps =
        {
            "地图（决斗场）", "地图（月球）", "地图（木叶毁灭雨）", "地图（雪地）", "地图（警卫所）", "地图（宇智波）",
            "地图（雨隐村）", "地图（五影会谈）", "地图（擂台）", "地图（草地）", "地图（大桥）", "地图（强者）",
            "地图（森林）", "地图（佩恩入侵）", "地图（终结谷）", "地图（忍术擂台）",
        };

        /// <summary>The map prefabs of the Resources folder.</summary>
        public static void RegisterMaps()
        {
            // Each prefab is registered under exactly its name, so these strings must match the
            // keys the modes load.
            foreach (var map in Maps) Host.RegisterAsset(map, Map(map));
        }

        public static void Build()
        {

            // The camera comes first so the canvas can reference it as worldCamera.
            var camera = Camera();
            var canvasObject = new GameObject("Canvas", typeof(RectTransform));
            canvasObject.AddComponent<Canvas>().worldCamera = camera;
            var canvas = canvasObject.transform;

            var director = new GameObject("战斗通用事件");
            var 事件 = director.AddComponent<战斗通用事件>();
            var ui = new GameObject("显示UI脚本");
            var 显示 = ui.AddComponent<显示UI脚本>();
            var menus = new GameObject("战斗UI管理脚本");
            var 管理 = menus.AddComponent<战斗UI管理脚本>();
            // Added without any references set.
            new GameObject("秘卷通灵功能").AddComponent<秘卷通灵功能>();

            // ---- the status layer: bars, portraits, combo counters, subtitles, countdown ----
            var 状态层 = Node("状态UI层", canvas);
            var 己方状态 = Node("己方状态面板", 状态层);
            显示.己方角色头像 = Img("己方角色头像", 己方状态);
            // The second and third portraits start inactive, unlike the first.
            显示.己方角色头像2 = Img("己方角色头像2", 己方状态, false);
            显示.己方角色头像3 = Img("己方角色头像3", 己方状态, false);
            显示.己方超影标 = Img("己方超影标", 己方状态);
            显示.己方角色白条 = Img("己方角色白条", 己方状态);
            显示.己方角色血条 = Img("己方角色血条", 己方状态);
            显示.己方角色能量条 = Img("己方角色能量条", 己方状态);
            // These displays are driven only through a bare Animator on an empty node.
            显示.己方奥义点 = Node("己方奥义点", 己方状态).gameObject.AddComponent<Animator>();
            显示.己方保护值显示框 = Node("己方保护值显示框", 己方状态).gameObject.AddComponent<Animator>();
            显示.敌方状态面板 = Node("敌方状态面板", 状态层).gameObject;
            // Stored as a GameObject, so its transform is reused as the parent of the enemy
            // widgets.
            var 敌方状态 = 显示.敌方状态面板.transform;
            显示.敌方角色头像 = Img("敌方角色头像", 敌方状态);
            显示.敌方角色头像2 = Img("敌方角色头像2", 敌方状态, false);
            显示.敌方角色头像3 = Img("敌方角色头像3", 敌方状态, false);
            显示.敌方角色白条 = Img("敌方角色白条", 敌方状态);
            显示.敌方角色血条 = Img("敌方角色血条", 敌方状态);
            显示.敌方角色能量条 = Img("敌方角色能量条", 敌方状态);
            显示.敌方奥义点 = Node("敌方奥义点", 敌方状态).gameObject.AddComponent<Animator>();
            显示.敌方保护值显示框 = Node("敌方保护值显示框", 敌方状态).gameObject.AddComponent<Animator>();
            // Four crosses, all inactive: the first two sit on the own-side panel, the last two on
            // the enemy panel.
            显示.战败红叉 = new List<Image>
            {
                Img("战败红叉1", 己方状态, false), Img("战败红叉2", 己方状态, false),
                Img("战败红叉3", 敌方状态, false), Img("战败红叉4", 敌方状态, false),
            };
            显示.己方连击文本 = Tmp("己方连击文本", 状态层);
            显示.己方连击文本.gameObject.AddComponent<Animator>();
            显示.敌方连击文本 = Tmp("敌方连击文本", 状态层);
            显示.敌方连击文本.gameObject.AddComponent<Animator>();
            显示.字幕显示文本 = Txt("字幕显示文本", 状态层);
            显示.秘卷位头像 = Img("秘卷位头像", 状态层);
            // The object stays active but its Image is not drawn, unlike nodes created inactive.
            显示.秘卷位头像.enabled = false;
            显示.通灵位头像 = Img("通灵位头像", 状态层);
            显示.通灵位头像.enabled = false;
            显示.血条层 = Node("血条层", 状态层);
            显示.小怪血条预制体 = Host.Prefab("小怪血条", p =>
            {
                p.AddComponent<RectTransform>();
                // The prefab gets a RectTransform before its Image child is added; 血量条 points at
                // that child.
                p.AddComponent<小怪血条脚本>().血量条 = Img("血条", p.transform);
            });
            // The countdown text belongs to the director, though it sits in the status layer.
            事件.战斗倒计时文本 = Tmp("战斗倒计时文本", 状态层);

            // ---- the control layer: skill icons (mobile buttons), joystick, emotes ----
            var 操作层 = Node("操作UI层", canvas);
            显示.己方UI面板 = Node("己方UI面板", 操作层).gameObject;
            显示.敌方UI面板 = Node("敌方UI面板", 操作层).gameObject;
            // Both sides' skill icons are filled by name through reflection.
            Skills(显示, "己方", 显示.己方UI面板.transform);
            Skills(显示, "敌方", 显示.敌方UI面板.transform);
            显示.己方普攻 = Node("己方普攻", 操作层).gameObject;
            // Only the own side's normal attack is a touch button; the enemy side gets just the
            // icon and bar, on its panel.
            显示.己方普攻.AddComponent<手机按键脚本>();
            显示.己方普攻图标 = Img("己方普攻图标", 显示.己方普攻.transform);
            显示.己方普攻黄条 = Img("己方普攻黄条", 显示.己方普攻.transform);
            显示.敌方普攻图标 = Img("敌方普攻图标", 显示.敌方UI面板.transform);
            显示.敌方普攻黄条 = Img("敌方普攻黄条", 显示.敌方UI面板.transform);
            显示.虚拟摇杆 = Node("虚拟摇杆", 操作层).gameObject;
            ((RectTransform)显示.虚拟摇杆.transform).sizeDelta = new Vector2(200, 200);
            // A 200×200 pad whose 80×80 child is assigned as the stick's content.
            var 摇杆 = 显示.虚拟摇杆.AddComponent<Stick>();
            摇杆.content = (RectTransform)Node("摇杆头", 显示.虚拟摇杆.transform);
            摇杆.content.sizeDelta = new Vector2(80, 80);
            显示.己方摸头 = Node("己方摸头", 操作层).gameObject;
            显示.己方摸头.AddComponent<Animator>();
            显示.敌方摸头 = Node("敌方摸头", 操作层).gameObject;
            显示.敌方摸头.AddComponent<Animator>();

            // ---- the battle director's panels ----
            事件.玩法展示面板 = Node("玩法展示面板", canvas).gameObject;
            管理.玩法模式文本 = Txt("玩法模式文本", 事件.玩法展示面板.transform);
            事件.状态UI层 = 状态层.gameObject;
            事件.操作UI层 = 操作层.gameObject;
            事件.暂停UI = Node("暂停UI", canvas).gameObject;
            管理.暂停按钮 = Btn("暂停按钮", 事件.暂停UI.transform);
            // An Image is added to the pause button so the manager can switch it between the two
            // blank sprites below.
            管理.暂停按钮img = 管理.暂停按钮.gameObject.AddComponent<Image>();
            管理.spriteToSet1 = Host.Blank<Sprite>("暂停图标");
            管理.spriteToSet2 = Host.Blank<Sprite>("继续图标");
            事件.切换UI = Node("切换UI", canvas).gameObject;
            管理.切换设备按钮 = Btn("切换设备按钮", 事件.切换UI.transform);

            // The mode panels start inactive. 忍战模式面板 holds a 贴图存储脚本 with one sprite, at index 0.
            事件.忍战模式面板 = Node("忍战模式面板", canvas, false).gameObject;
            Img("忍战模式图片", 事件.忍战模式面板.transform);
            事件.忍战模式面板.AddComponent<贴图存储脚本>().贴图 = new[] { Host.Blank<Sprite>("佩恩入侵模式图") };
            Tmp("波次文本", 事件.忍战模式面板.transform);
            事件.无尽层数面板 = Node("无尽层数面板", canvas, false).gameObject;
            Tmp("层数文本", 事件.无尽层数面板.transform);
            事件.忍战宝箱面板 = Node("忍战宝箱面板", canvas, false).gameObject;

            // Inactive until used; an Animator with an image and a kill-text child.
            事件.奥义图 = Node("奥义图", canvas, false).gameObject;
            事件.奥义图.AddComponent<Animator>();
            Img("奥义图图片", 事件.奥义图.transform);
            Txt("奥义击杀文字", 事件.奥义图.transform);

            // ---- the battle menus: practice tools, pause, end of battle, rewards, intro ----
            管理.辅助功能面板 = Node("辅助功能面板", canvas).gameObject;
            var 辅助 = 管理.辅助功能面板.transform;
            管理.复位按钮 = Btn("复位按钮", 辅助);
            // Only these two buttons get a TMP label child, through Btn's label argument.
            管理.人机按钮 = Btn("人机按钮", 辅助, "人机");
            管理.无限火力按钮 = Btn("无限火力按钮", 辅助, "无限火力");
            管理.回复按钮 = Btn("回复按钮", 辅助);
            管理.设置位置按钮 = Btn("设置位置按钮", 辅助);
            管理.暂停面板 = Node("暂停面板", canvas, false).gameObject;
            管理.继续按钮 = Btn("继续按钮", 管理.暂停面板.transform);
            管理.退出按钮 = Btn("退出按钮", 管理.暂停面板.transform);
            管理.选人按钮 = Btn("选人按钮", 管理.暂停面板.transform);
            管理.战斗结束面板 = Node("战斗结束面板", canvas, false).gameObject;
            var 结束 = 管理.战斗结束面板.transform;
            管理.结算头像1 = Img("结算头像1", 结束);
            管理.结算头像2 = Img("结算头像2", 结束);
            管理.结算头像3 = Img("结算头像3", 结束);
            // All four start inactive; the list keeps this creation order.
            管理.战斗结束按钮 = new List<Button>
            {
                Btn("再战按钮", 结束, null, false), Btn("结束退出按钮", 结束, null, false),
                Btn("复活按钮", 结束, null, false), Btn("继续挑战按钮", 结束, null, false),
            };
            管理.奖励结算面板 = Node("奖励结算面板", canvas, false).gameObject;
            管理.奖励结算文本 = Txt("奖励结算文本", 管理.奖励结算面板.transform);
            管理.奖励说明文本 = Txt("奖励说明文本", 管理.奖励结算面板.transform);
            管理.过场展示 = Node("过场展示", canvas, false).gameObject;
            管理.过场展示.AddComponent<Animator>();
            管理.过场展示.AddComponent<AudioSource>().clip = Host.Sound("开始战斗", 2f);

            // ---- the director's prefabs and lists ----
            事件.伤害跳字预制体 = Host.Prefab("伤害跳字", p =>
            {
                p.AddComponent<Animator>();
                p.AddComponent<伤害跳字>().跳字文本 = Tmp("跳字文本", p.transform);
            });
            事件.调试文字预制体 = Host.Prefab("调试文字", p =>
            {
                p.AddComponent<调试文字脚本>().调试文本 = Tmp("调试文本", p.transform);
            });
            // the boxes' hit sounds (命中音效索引 0–28) and hit sparks (命中特效类型 + 命中特效参数)
            var 命中音效 = Enumerable.Range(0, 29).Select(i => Host.Sound("命中音效" + i, 0.3f)).ToArray();
            // Each (prefix, n) pair expands to prefix0…prefixn: 打击0–7, 斩击0–4, 自定义0–4 and 属性0–3, 22
            // names in all. A box with ("打击", 1) thus names 打击1.
            var 命中特效 = EffectPrefabs.纯特效("命中特效", 0.3f, new[] { ("打击", 7), ("斩击", 4), ("自定义", 4), ("属性", 3) }
                .SelectMany(t => Enumerable.Range(0, t.Item2 + 1).Select(i => t.Item1 + i)).ToArray());
            事件.攻击框预制体 = Box<攻击框>("攻击框", box => { box.命中音效 = 命中音效; box.命中特效预制体 = 命中特效; });
            事件.抓取框预制体 = Box<抓取框>("抓取框", box => { box.命中音效 = 命中音效; box.命中特效预制体 = 命中特效; });
            事件.墙体框预制体 = Box<墙体框>("墙体框", wall =>
            {
                // Box adds the BoxCollider2D before calling fill, so GetComponent finds it here.
                wall.碰撞组件 = wall.GetComponent<BoxCollider2D>();
                wall.弹墙命中特效 = EffectPrefabs.纯特效("弹墙命中特效", 0.3f, "弹墙特效");
                wall.弹墙音效 = Host.Sound("弹墙音效", 0.3f);
            });
            // Empty lists for the modes to fill.
            事件.忍战佩恩入侵角色预制体 = new List<GameObject>();
            事件.无尽小队角色 = new List<GameObject>();

        }

        /// <summary>The main camera: orthographic size 8, the full-screen effects and the follow script.</summary>
        static Camera Camera()
        {
            // The MainCamera tag lets Camera.main find it, for example in 青水.开启滤镜; z −10 keeps it
            // in front of content at z 0.
            var go = new GameObject("Main Camera") { tag = "MainCamera" };
            go.transform.position = new Vector3(0, 0, -10);
            var camera = go.AddComponent<Camera>();
            camera.orthographicSize = 8f;
            var blur = go.AddComponent<RadialBlur>();
            blur.径向模糊材质 = new Material(Shader.Find("RadialBlur")) { name = "径向模糊材质" };
            blur.反色材质 = new Material(Shader.Find("Invert")) { name = "反色材质" };
            blur.黑白化材质 = new Material(Shader.Find("Greyscale")) { name = "黑白化材质" };
            blur.波动材质 = new Material(Shader.Find("Wave")) { name = "波动材质" };
            blur.色相分离材质 = new Material(Shader.Find("ColorSplit")) { name = "色相分离材质" };
            blur.黑白闪材质 = new Material(Shader.Find("BlackWhiteFlash")) { name = "黑白闪材质" };
            // Added without a target; 镜头绑定 sets one later.
            go.AddComponent<镜头跟随脚本>();
            return camera;
        }

        /// <summary>One side's skill icons: each a mobile button with its cooldown layer, combo bar and cooldown text.</summary>
        static void Skills(显示UI脚本 显示, string 方, Transform panel)
        {
            // Field names are built as side + skill + suffix, such as "己方" + "奥义" + "图标". GetField
            // returns null for a missing name, so the first three SetValue calls need every such
            // field to exist. 黄条 uses ?. because only some skills have one.
            var t = typeof(显示UI脚本);
            foreach (var 技能 in new[] { "一技能", "二技能", "奥义", "替身", "秘卷", "通灵", "子技能一", "子技能二" })
            {
                bool sub = 技能.StartsWith("子技能");
                // The two sub-skill icons start inactive.
                var icon = Img(方 + 技能 + "图标", panel, !sub);
                icon.gameObject.AddComponent<手机按键脚本>();
                t.GetField(方 + 技能 + "图标").SetValue(显示, icon);
                var layer = Img(方 + 技能 + "冷却图层", icon.transform);
                layer.enabled = false;
                t.GetField(方 + 技能 + "冷却图层").SetValue(显示, layer);
                t.GetField(方 + 技能 + "冷却文本").SetValue(显示, Tmp(方 + 技能 + "冷却文本", icon.transform));
                // Yellow bars start with fillAmount 0.
                t.GetField(方 + 技能 + "黄条")?.SetValue(显示, Img(方 + 技能 + "黄条", icon.transform, true, 0f));
            }
            var points = new List<Image>();
            for (int i = 1; i <= 3; i++)
            {
                var point = Img(方 + "秘卷充能点" + i, panel);
                point.enabled = false;
                points.Add(point);
            }
            // Three disabled charge-point images, stored as one list.
            t.GetField(方 + "秘卷充能点").SetValue(显示, points);
        }

        /// <summary>A blank map: the map's BGM is an AudioSource in its children.</summary>
        static GameObject Map(string name) => Host.Prefab(name, p =>
        {
            var bgm = new GameObject("背景音乐");
            bgm.transform.SetParent(p.transform);
            var source = bgm.AddComponent<AudioSource>();
            source.clip = Host.Sound(name + "背景音乐", 120f);
            source.loop = true;
            // With playOnAwake off, the music starts only when code plays it.
            source.playOnAwake = false;
        });

        /// <summary>A hit-box prefab: a trigger box of size 1 with its box script; 战斗通用事件 scales and places it.</summary>
        static GameObject Box<T>(string name, System.Action<T> fill) where T : MonoBehaviour => Host.Prefab(name, p =>
        {
            var box = p.AddComponent<BoxCollider2D>();
            box.isTrigger = true;
            // A trigger box of unit size, so the object's scale alone sets the hit area.
            box.size = Vector2.one;
            fill(p.AddComponent<T>());
        });

        static Transform Node(string name, Transform parent, bool active = true)
        {
            var go = new GameObject(name, typeof(RectTransform));
            // false keeps the node's local values relative to the new parent; the active flag is
            // applied after parenting.
            go.transform.SetParent(parent, false);
            go.SetActive(active);
            return go.transform;
        }

        static Image Img(string name, Transform parent, bool active = true, float fill = 1f)
        {
            var image = Node(name, parent, active).gameObject.AddComponent<Image>();
            image.fillAmount = fill;
            return image;
        }

        static Text Txt(string name, Transform parent) => Node(name, parent).gameObject.AddComponent<Text>();

        static TextMeshProUGUI Tmp(string name, Transform parent) => Node(name, parent).gameObject.AddComponent<TextMeshProUGUI>();

        static Button Btn(string name, Transform parent, string label = null, bool active = true)
        {
            var button = Node(name, parent, active).gameObject.AddComponent<Button>();
            // The optional label becomes a TMP child named after the button plus "文字".
            if (label != null) Tmp(name + "文字", button.transform).text = label;
            return button;
        }
    }
}
