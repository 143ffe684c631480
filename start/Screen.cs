// Prints what the screen shows: the active scene, the visible texts and bars, in battle the HUD of
// both sides, the buttons one can tap (in the phone layout the touch buttons and their scale) and
// the battle's state, and each fighter's state, HP, energy and points.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Start
{
    /// <summary>
    /// Writes the printout to the writer it is given; Program passes standard output.
    /// </summary>
    public sealed class Screen
    {
        readonly TextWriter output;
        public Screen(TextWriter output) { this.output = output; }

        public void Print()
        {
            // Unscaled time keeps advancing through time stops and slow motion.
            output.WriteLine($"== {Time.unscaledTime:F1}s  scene {Host.ActiveScene} ==");
            // Both legacy Text and TextMeshPro texts are listed, only when enabled and non-empty.
            foreach (var text in Object.FindObjectsOfType<Text>().Where(t => t.enabled && t.text.Length > 0))
                output.WriteLine($"  text {text.name}: {Flat(text.text)}");
            foreach (var text in Object.FindObjectsOfType<TMPro.TMP_Text>().Where(t => t.enabled && t.text.Length > 0))
                output.WriteLine($"  text {text.name}: {Flat(text.text)}");
            var hud = Hud().ToList();
            // The HUD's bars go into this set so the partly-filled-bar loop below does not print
            // them again.
            var shown = new HashSet<Image>(hud.SelectMany(h => h.bars));
            foreach (var line in hud) output.WriteLine("  " + line.line);
            // other bars: the ones partly filled (an empty one shows nothing)
            foreach (var bar in Object.FindObjectsOfType<Image>().Where(i => i.enabled && i.fillAmount > 0f && i.fillAmount < 1f && !shown.Contains(i)))
                output.WriteLine($"  bar {bar.name}: {bar.fillAmount:F2}");
            var battle = 战斗通用事件.Instance;
            // The buttons, touch, battle and AI lines appear only while a 战斗通用事件 instance exists.
            if (battle != null)
            {
                // Only enabled, interactable buttons are named.
                var buttons = Object.FindObjectsOfType<Button>().Where(b => b.enabled && b.interactable).Select(b => b.name).ToList();
                if (buttons.Count > 0) output.WriteLine("  buttons: " + string.Join(" ", buttons));
                var touch = Object.FindObjectsOfType<手机按键脚本>().Where(t => t.isActiveAndEnabled).Select(t => $"{t.name} x{t.transform.localScale.x:0.##}" + (t.是否按下 ? " 按下" : "")).ToList();
                // Touch buttons print with their x scale and "按下" while held, only under the "手机"
                // display type.
                if (全局管理脚本.Instance.设备显示类型 == "手机" && touch.Count > 0) output.WriteLine("  touch: " + string.Join(" ", touch));
                // The countdown appears only below 999 and is rounded up, so 45.2 shows 46; camera
                // size and x come from Camera.main, and the map name drops Unity's "(Clone)"
                // suffix.
                output.WriteLine($"  battle {(battle.是否战斗状态 ? "on" : "off")}" + (string.IsNullOrEmpty(battle.战斗结果) ? "" : " 结果 " + battle.战斗结果) +
                                 (battle.战斗倒计时 < 999f ? $" 倒计时 {Mathf.Ceil(battle.战斗倒计时)}" : "") +
                                 (battle.战斗时停 ? $" 时停 {battle.时停计时:F2}" : "") + (battle.时间缓速 ? $" 时缓 {battle.时缓计时:F2} x{Time.timeScale:0.##}" : "") +
                                 $" 镜头 {UnityEngine.Camera.main?.orthographicSize:F2} x {UnityEngine.Camera.main?.transform.position.x:F2}" + (Time.timeScale == 0 ? " 时间停止" : "") +
                                 (battle.场景地图实例 != null ? " 地图 " + battle.场景地图实例.name.Replace("(Clone)", "") : ""));
                // Only scripts with 是否启用人机 on are listed, each with its fighter's name and
                // difficulty.
                var ai = Object.FindObjectsOfType<人机控制脚本>().Where(a => a.是否启用人机).Select(a => $"{a.绑定角色.角色名称}({a.人机难度})").ToList();
                if (ai.Count > 0) output.WriteLine("  人机 " + string.Join(" ", ai));
            }
            // Fighter lines print in any scene, not only in battle.
            foreach (var line in Fighters.Describe()) output.WriteLine("  " + line);
        }

        /// <summary>Each side's panel of the battle HUD: portrait owner, HP, white and energy bars, ultimate points.</summary>
        static IEnumerable<(string line, Image[] bars)> Hud()
        {
            var ui = 显示UI脚本.Instance;
            // Without a 显示UI脚本 instance, no HUD lines are produced.
            if (ui == null) yield break;
            var sides = new[]
            {
                ("己方", ui.己方角色, ui.己方角色血条, ui.己方角色白条, ui.己方角色能量条, ui.己方奥义点),
                ("敌方", ui.敌方角色, ui.敌方角色血条, ui.敌方角色白条, ui.敌方角色能量条, ui.敌方奥义点),
            };
            foreach (var (side, fighter, hp, white, energy, points) in sides)
            {
                // A side is skipped when it has no fighter or its HP bar is inactive in the
                // hierarchy.
                if (fighter == null || !hp.gameObject.activeInHierarchy) continue;
                // The ultimate points are reported by the name of the clip playing on layer 0 of
                // their Animator.
                var state = points.GetCurrentAnimatorClipInfo(0)[0].clip.name;
                // The three bars are returned with the line so Print can exclude them.
                yield return ($"hud {side} {fighter.角色名称}: 血条 {hp.fillAmount:F2} 白条 {white.fillAmount:F2} 能量 {energy.fillAmount:F2} {state}",
                    new[] { hp, white, energy });
            }
        }

        /// <summary>
        /// Newlines become " / " so each text prints on one line.
        /// </summary>
        static string Flat(string s) => s.Replace("\n", " / ");
    }
}
