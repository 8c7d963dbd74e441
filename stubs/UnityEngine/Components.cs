// Stand-in for the engine's components and assets: Rigidbody, BoxCollider, Collision, Camera, AudioSource,
// AudioClip, Texture, GUI and Gizmos. Sound and gizmos are printed, not played or drawn.
using System;
using System.Globalization;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
    }

    // A box of this size centred on its object; the loop sends OnCollisionEnter when a Rigidbody enters it.
    public class BoxCollider : Component
    {
        public Vector3 size;
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
    }

    public class AudioClip : Object
    {
    }

    public class Texture : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + clip.name);
    }

    public static class GUI
    {
        // Flips on the frame the left button goes down inside the rect; GUI y counts from the top.
        public static bool Toggle(Rect position, bool value, string text)
        {
            float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
            bool Inside = x >= position.x && x <= position.x + position.width && y >= position.y && y <= position.y + position.height;
            return Inside && Input.WentDown(KeyCode.Mouse0) ? !value : value;
        }
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawWireSphere(Vector3 center, float radius) => Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "gizmo wire sphere {0} at {1} radius {2}", color, center, radius));
    }
}

namespace UnityEngine.UI
{
    public class RawImage : Behaviour
    {
        public Texture texture;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}
