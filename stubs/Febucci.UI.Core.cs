// Stand-in for the Unity engine's Febucci text-animation package (Febucci.UI.Core namespace): plain working code written from what the game calls; not Unity.
using UnityEngine;

namespace Febucci.UI.Core
{
    // The game only imports this namespace; an animated text holds its text plainly.
    public class TAnimCore : MonoBehaviour
    {
        public string text = "";
    }
}
