// Stand-ins for the components the scripts touch: Collider, AudioSource (Play only records that
// it played), MeshRenderer with Material and Color, and the UI's Text, InputField and Button.
// No physics, sound or rendering. Not Unity's code.
namespace UnityEngine
{
    public class Collider : Component
    {
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red => new Color(1f, 0f, 0f);
        public static Color green => new Color(0f, 1f, 0f);
        public static Color blue => new Color(0f, 0f, 1f);
        public static Color grey => new Color(0.5f, 0.5f, 0.5f);
        public static Color yellow => new Color(1f, 0.921568632f, 0.0156862754f);
    }

    public class Material
    {
        public Color color;

        public Material()
        {
        }

        public Material(Material source) => color = source.color;
    }

    public class MeshRenderer : Component
    {
        bool ownMaterial;

        public Material sharedMaterial { get; set; }

        // The first use gives this renderer its own copy of the shared material, as the engine does.
        public Material material
        {
            get
            {
                if (!ownMaterial)
                {
                    sharedMaterial = new Material(sharedMaterial);
                    ownMaterial = true;
                }
                return sharedMaterial;
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;

        public bool IsInteractable() => interactable;
    }
}
