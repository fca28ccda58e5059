// Stand-in for Unity's UI components: they keep what the game sets on them; nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Toggle : Behaviour
    {
        public bool isOn = true;
        public Graphic graphic;
    }
}
