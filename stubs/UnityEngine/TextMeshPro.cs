// Stand-in for TextMeshPro: a text held as a value.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public string text;
    }
}
