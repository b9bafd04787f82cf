// A plain stand-in for the Unity engine, not Unity: UI parts, the event system's selection and TextMeshPro's text.
using System.Linq;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color;
        public Sprite sprite;
        public float fillAmount;
    }

    public class Button : Behaviour
    {
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        private GameObject selected;

        public GameObject firstSelectedGameObject;
        public GameObject currentSelectedGameObject => selected ?? firstSelectedGameObject;

        // The one active in the scene
        public static EventSystem current => Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<EventSystem>()).FirstOrDefault(e => e != null);

        public void SetSelectedGameObject(GameObject selected) => this.selected = selected;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text;
        public UnityEngine.Color color;
        public UnityEngine.Color faceColor;
        public UnityEngine.Color outlineColor;
        public float fontSize = 36;
    }
}
