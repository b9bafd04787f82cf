// A plain stand-in for the Unity engine, not Unity: cameras, renderers and blank assets; nothing is drawn.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
    }

    public class Renderer : Component
    {
        private Material assigned;
        private Material own;

        public bool enabled = true;

        // Reading it gives this renderer its own copy of the material assigned to it
        public Material material
        {
            // Copies only the color, unlike Unity's full material copy.
            get => own ??= new Material { color = assigned?.color ?? default };
            set
            {
                assigned = value;
                own = null;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class Material
    {
        public Color color;
    }

    public class Mesh
    {
    }

    public class Sprite
    {
    }
}
