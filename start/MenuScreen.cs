// Prints what the menus and the screen services show, after the screen's texts and bars: in the
// main menu the choices 全局管理脚本 carries, in the select screen the tiles offered and the lineups,
// and anywhere a joystick's output, a running screen effect and the sounds playing.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Start
{
    public static class MenuScreen
    {
        public static IEnumerable<string> Describe()
        {
            var 全局 = 全局管理脚本.Instance;
            var scene = Host.ActiveScene;
            if (全局 != null && scene == "主界面")
            {
                yield return $"全局 {全局.玩法模式}/{全局.玩法模式细分} 金币 {全局.金币数量} 积分 {全局.当前积分} 音效 {全局.音效音量} 按键修改 {全局.是否按键修改}";
                yield return "电脑按键 1P " + string.Join(" ", 全局.电脑按键.Take(14)) + " | 2P " + string.Join(" ", 全局.电脑按键.Skip(14));
            }
            if (全局 != null && scene == "选人界面")
            {
                var tiles = Host.Find("图标组")?.transform.Cast<Transform>().Where(t => t.gameObject.activeInHierarchy)
                    .Select(t => t.GetComponent<Image>().sprite?.name).ToList() ?? new List<string>();
                yield return $"选项 {tiles.Count} 个: {string.Join(" ", tiles)}";
                yield return $"己方阵容 [{string.Join(",", 全局.己方阵容)}] {Names(全局.己方阵容)}";
                yield return $"敌方阵容 [{string.Join(",", 全局.敌方阵容)}] {Names(全局.敌方阵容)}";
            }
            foreach (var stick in Object.FindObjectsOfType<Stick>())
                yield return $"摇杆 {stick.name}: 方向 ({stick.摇杆方向.x:0.##},{stick.摇杆方向.y:0.##}) 角度 {stick.摇杆角度:0.#} 水平 {stick.摇杆水平方向} 原始 ({stick.摇杆原始方向.x:0.##},{stick.摇杆原始方向.y:0.##})";
            foreach (var blur in Object.FindObjectsOfType<RadialBlur>().Where(b => b.是否启用))
                yield return $"屏幕特效 {blur._material?.name} 还剩 {blur.持续时间:0.00}s";
            var sounds = Object.FindObjectsOfType<AudioSource>().Where(s => s.isPlaying && s.GetComponent<音频销毁脚本>() != null).ToList();
            if (sounds.Count > 0)
                yield return "音效 " + string.Join(" ", sounds.Select(s => $"{s.clip.name}@{s.volume:0.##}"));
        }

        // the names of the picked fighters, scrolls and summons
        static string Names(int[] 阵容)
        {
            var 池 = 预制体池.Instance;
            if (池 == null) return "";
            var pools = new[] { 池.忍者池, 池.秘卷池, 池.通灵池 };
            return string.Join(" ", 阵容.Select((n, i) => n < 0 ? "-" : pools[i / 3].角色信息[n].图标名称));
        }
    }
}
