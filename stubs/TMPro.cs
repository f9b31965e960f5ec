// Stand-in for TextMeshPro's UI text: only its text.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public string text;
    }
}
