// Stand-in for Unity's UI (UnityEngine.UI) and the empty use of UnityEngine.SocialPlatforms: the
// Image and Text that src/ fills. Not Unity's code.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SocialPlatforms { }
