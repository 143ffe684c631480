// The menu scenes the Unity project's scene files would hold, built in code: "主界面" (only the
// objects that persist), "选人界面" (选人界面脚本 and its UI), "按键设置" (按键修改 and its UI) and
// "战斗加载场景" (goes on to the battle). A scene's root is built inactive and switched on at the
// end, so that its scripts wake with their Inspector fields set, as a loaded scene's do. Art is blank.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Start
{
    public static class MenuScenes
    {
        /// <summary>The keys 按键修改 resets to (its Inspector list 默认): 14 per player, in 按键检测's layout.</summary>
        public static readonly KeyCode[] 默认按键 =
        {
            KeyCode.J, KeyCode.U, KeyCode.I, KeyCode.O, KeyCode.K, KeyCode.L, KeyCode.Q, KeyCode.E, KeyCode.Space, KeyCode.R,
            KeyCode.W, KeyCode.S, KeyCode.A, KeyCode.D,
            KeyCode.Keypad1, KeyCode.Keypad4, KeyCode.Keypad5, KeyCode.Keypad6, KeyCode.Keypad2, KeyCode.Keypad3, KeyCode.Keypad7, KeyCode.Keypad8, KeyCode.Keypad0, KeyCode.Keypad9,
            KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow,
        };
        static readonly string[] 按键名称 = { "普攻", "一技能", "二技能", "奥义", "秘卷", "通灵", "子技能一", "子技能二", "替身", "表情", "上", "下", "左", "右" };
        static readonly string[] 手机按键名称 = { "一技能", "二技能", "奥义", "替身", "子技能一", "子技能二", "秘卷", "通灵", "普攻", "摇杆" };

        // ---------------- 主界面 ----------------

        /// <summary>The main menu: the objects that persist across scenes (a second copy destroys itself).</summary>
        public static void MainMenu()
        {
            var 全局 = Inactive("全局管理");
            全局.AddComponent<全局管理脚本>();
            全局.AddComponent<音频管理脚本>().音频播放器预制体 = Host.Prefab("音频播放器", g =>
            {
                g.AddComponent<AudioSource>().playOnAwake = false;
                g.AddComponent<音频销毁脚本>().enabled = false;
            });
            全局.SetActive(true);

            new GameObject("SaveManager").AddComponent<SaveManager>();

            var 池对象 = Inactive("预制体池");
            var 池 = 池对象.AddComponent<预制体池>();
            if (预制体池.Instance != null)
            {
                // the scene refers to the same assets; this copy destroys itself on waking
                (池.忍者池, 池.秘卷池, 池.通灵池) = (预制体池.Instance.忍者池, 预制体池.Instance.秘卷池, 预制体池.Instance.通灵池);
            }
            else (池.忍者池, 池.秘卷池, 池.通灵池) = Roster.Build();
            池对象.SetActive(true);
        }

        // ---------------- 选人界面 ----------------

        /// <summary>The select screen: tiles, the lineup slots of both sides, page and side tabs, names, portraits, confirm and back.</summary>
        public static void SelectScreen()
        {
            Camera();
            var root = Inactive("选人界面");
            root.AddComponent<Canvas>();
            var 选人 = root.AddComponent<选人界面脚本>();
            root.AddComponent<AudioSource>().clip = Host.Sound("选人完成", 1f);

            选人.可选图标 = Host.Prefab("选项", g => { g.AddComponent<Image>(); g.AddComponent<Button>(); });
            选人.图标组父物体 = Child(root, "图标组").transform;
            选人.红蓝选框 = new[] { Child(root, "红框", typeof(Image)).transform, Child(root, "蓝框", typeof(Image)).transform };
            选人.选择方提示图片组 = new[] { Host.Blank<Sprite>("己方选择"), Host.Blank<Sprite>("敌方选择") };
            选人.角色动态立绘 = new[] { Child(root, "己方立绘").AddComponent<Animator>(), Child(root, "敌方立绘").AddComponent<Animator>() };
            选人.切页按钮组 = new[] { "角色页", "秘卷页", "通灵页", "己方页", "敌方页" }.Select(n => Child(root, n, typeof(Image), typeof(Button)).GetComponent<Button>()).ToArray();
            选人.己方已选按钮组 = 已选按钮(Child(root, "己方阵容面板"), "己方");
            选人.敌方阵容面板 = Child(root, "敌方阵容面板");
            选人.敌方已选按钮组 = 已选按钮(选人.敌方阵容面板, "敌方");
            选人.选择方提示图片 = Child(root, "选择方提示", typeof(Image)).GetComponent<Image>();
            选人.选择方提示图片.sprite = 选人.选择方提示图片组[0];
            选人.角色名文本 = new[] { Child(root, "己方角色名", typeof(Text)).GetComponent<Text>(), Child(root, "敌方角色名", typeof(Text)).GetComponent<Text>() };
            选人.报错提示文本 = Child(root, "报错提示", typeof(TMPro.TextMeshProUGUI)).GetComponent<TMPro.TextMeshProUGUI>();
            选人.退出按钮 = Child(root, "退出", typeof(Image), typeof(Button)).GetComponent<Button>();
            选人.确认按钮 = Child(root, "确认", typeof(Image), typeof(Button)).GetComponent<Button>();
            选人.场景淡出图片 = Child(root, "场景淡出", typeof(Image)).AddComponent<Animator>();
            选人.背景音乐 = Child(root, "背景音乐").AddComponent<AudioSource>();
            选人.背景音乐.clip = Host.Sound("选人背景音乐", 60f);
            选人.背景音乐.loop = true;
            选人.按钮音效 = Child(root, "按钮音效").AddComponent<AudioSource>();
            选人.默认选项贴图 = Host.Blank<Sprite>("默认选项");
            选人.选项按钮 = new List<Button>();
            选人.可选忍者池 = new List<int>();
            选人.可选秘卷池 = new List<int>();
            选人.可选通灵池 = new List<int>();
            选人.己方阵容数据 = new List<选人界面脚本.选项信息>();
            选人.敌方阵容数据 = new List<选人界面脚本.选项信息>();
            root.SetActive(true);
        }

        // 0–8: the lineup slots, 9: random pick
        static Button[] 已选按钮(GameObject panel, string side) =>
            Enumerable.Range(0, 10).Select(i => Child(panel, i < 9 ? side + "已选" + i : side + "随机", typeof(Image), typeof(Button)).GetComponent<Button>()).ToArray();

        // ---------------- 按键设置 ----------------

        /// <summary>The key editor: the touch layout panel (10 buttons, a scale slider) and the keyboard panel (14 slots of the chosen player).</summary>
        public static void KeyEditor()
        {
            Camera();
            var root = Inactive("按键设置");
            root.AddComponent<Canvas>();
            var 修改 = root.AddComponent<按键修改>();
            修改.默认 = 默认按键.ToList();

            修改.返回按钮 = Button(root, "返回", 修改.返回主界面);
            Button(root, "手机按键设置", 修改.开);
            Button(root, "电脑按键设置", 修改.开1);

            // touch layout: each button under an anchor at its default place
            修改.按键 = Child(root, "手机按键面板");
            修改.位置对应 = new List<RectTransform>();
            for (int i = 0; i < 手机按键名称.Length; i++)
            {
                var 锚点 = Child(修改.按键, 手机按键名称[i] + "位");
                锚点.transform.localPosition = new Vector3(300 + 120 * (i % 5), -200 + 150 * (i / 5), 0);
                int k = i;
                var 按钮 = Button(锚点, 手机按键名称[i], () => 修改.选择放缩(k));
                修改.位置对应.Add((RectTransform)按钮.transform);
            }
            修改.放缩调整 = Child(修改.按键, "放缩调整").AddComponent<Slider>();
            修改.放缩显示1 = Child(修改.按键, "放缩名称", typeof(Text)).GetComponent<Text>();
            修改.放缩显示2 = Child(修改.按键, "放缩大小", typeof(Text)).GetComponent<Text>();
            Button(修改.按键, "保存手机按键", 修改.保存);
            Button(修改.按键, "重置手机按键", 修改.重置);
            Button(修改.按键, "退出手机按键", 修改.关);
            修改.按键.SetActive(false);

            // keyboard: child 0 the 14 slots (image, child 0 name, child 1 key), child 1 the buttons, child 2 the player
            修改.按键1 = Child(root, "电脑按键面板");
            var 键位表 = Child(修改.按键1, "键位表");
            for (int i = 0; i < 14; i++)
            {
                int k = i;
                var 键位 = Button(键位表, "键位" + i, () => 修改.选择修改_(k));
                Child(键位, "名称", typeof(Text)).GetComponent<Text>().text = 按键名称[i];
                Child(键位, "按键", typeof(Text));
            }
            var 按钮组 = Child(修改.按键1, "按钮组");
            Button(按钮组, "保存电脑按键", 修改.保存);
            Button(按钮组, "重置本方按键", 修改.重置1);
            Button(按钮组, "重置全部按键", 修改.重置2);
            Button(按钮组, "切换玩家", 修改.切换选择方);
            Button(按钮组, "退出电脑按键", 修改.关1);
            Child(修改.按键1, "玩家", typeof(Text));
            修改.按键1.SetActive(false);

            root.SetActive(true);
        }

        // ---------------- 战斗加载场景 ----------------

        /// <summary>The loading screen between the select screen and the battle: it loads "通用战斗场景" after a second.</summary>
        public static void Loading()
        {
            Camera();
            var root = Inactive("战斗加载");
            Child(root, "加载提示", typeof(Text)).GetComponent<Text>().text = "加载中…";
            root.AddComponent<场景加载>().目标场景 = "通用战斗场景";
            root.SetActive(true);
        }

        /// <summary>The loading screen's own script: waits, then loads the next scene.</summary>
        public sealed class 场景加载 : MonoBehaviour
        {
            public string 目标场景;
            public float 等待时间 = 1f;
            IEnumerator Start()
            {
                yield return new WaitForSeconds(等待时间);
                SceneManager.LoadScene(目标场景);
            }
        }

        // ---------------- helpers ----------------

        static void Camera()
        {
            var cam = new GameObject("Main Camera") { tag = "MainCamera" };
            cam.AddComponent<UnityEngine.Camera>();
        }

        static GameObject Inactive(string name)
        {
            var g = new GameObject(name);
            g.SetActive(false);
            return g;
        }

        static GameObject Child(GameObject parent, string name, params Type[] components)
        {
            var g = new GameObject(name, new[] { typeof(RectTransform) }.Concat(components).ToArray());
            g.transform.SetParent(parent.transform, false);
            return g;
        }

        // a button wired in the Inspector to the given method
        static GameObject Button(GameObject parent, string name, UnityEngine.Events.UnityAction onClick)
        {
            var g = Child(parent, name, typeof(Image), typeof(Button));
            g.GetComponent<Button>().onClick.AddListener(onClick);
            return g;
        }
    }
}
