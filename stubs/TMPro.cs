// Stand-in for the Unity engine (TMPro namespace, TextMesh Pro): plain working code written from what the game calls; not Unity.
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Text : Graphic
    {
        public string text = "";
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_InputField : Selectable
    {
        public string text = "";
        public void SetTextWithoutNotify(string input) => text = input;
    }
}
