// Stand-in for TextMesh Pro: the UI text (TextMeshProUGUI) and the world text (TextMeshPro).
using UnityEngine;

namespace TMPro
{
    public enum TextAlignmentOptions { Center }

    public class TMP_Text : Behaviour
    {
        public string text;
        public float fontSize;
        public TextAlignmentOptions alignment;
        public Color32 color;
    }

    public class TextMeshProUGUI : TMP_Text { }

    [RequireComponent(typeof(Renderer))]
    public class TextMeshPro : TMP_Text { }
}
