// Prints what the screen shows: the active scene, the visible texts and bars, and each fighter's
// state, HP, energy and points.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Start
{
    public sealed class Screen
    {
        readonly TextWriter output;
        public Screen(TextWriter output) { this.output = output; }

        public void Print()
        {
            output.WriteLine($"== {Time.unscaledTime:F1}s  scene {Host.ActiveScene} ==");
            foreach (var text in Object.FindObjectsOfType<Text>().Where(t => t.enabled && t.text.Length > 0))
                output.WriteLine($"  text {text.name}: {Flat(text.text)}");
            foreach (var text in Object.FindObjectsOfType<TMPro.TMP_Text>().Where(t => t.enabled && t.text.Length > 0))
                output.WriteLine($"  text {text.name}: {Flat(text.text)}");
            foreach (var bar in Object.FindObjectsOfType<Image>().Where(i => i.enabled && i.fillAmount < 1f))
                output.WriteLine($"  bar {bar.name}: {bar.fillAmount:F2}");
            foreach (var line in Fighters.Describe()) output.WriteLine("  " + line);
        }

        static string Flat(string s) => s.Replace("\n", " / ");
    }
}
