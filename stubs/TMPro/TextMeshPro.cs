// Stand-in for TextMeshPro's UI text: holds the text the game sets. Not the package's code.
namespace TMPro
{
    public abstract class TMP_Text : UnityEngine.UI.MaskableGraphic
    {
        public string text { get; set; } = "";
    }
    public class TextMeshProUGUI : TMP_Text { }
}
