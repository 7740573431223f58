// Stand-in for Unity's UnityEngine.UI (not the UI system): the fields that the scripts write, kept
// so that the scene host can show them.
namespace UnityEngine.UI
{
    public class Text
    {
        public string text;
        public Color color;
    }

    public class Image
    {
        public Sprite sprite;
    }
}
