// The player loop (not engine API): scene builders by name, the messages of each fixed 1/60 s frame,
// and a pending LoadLevel, for the host to drive.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static string Scene;
        public static int FrameCount;
        // The name of the object whose OnDrawGizmosSelected runs, as if picked in the editor.
        public static string Selected;
        public static bool Quitting;
        internal static string Pending;
        static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();
        static readonly HashSet<Component> Started = new HashSet<Component>();
        static readonly HashSet<(Rigidbody, BoxCollider)> Inside = new HashSet<(Rigidbody, BoxCollider)>();

        public static void Register(string name, Action build) => Builders[name] = build;

        // Drops the old objects, builds the scene, then sends Awake.
        public static void Load(string name)
        {
            Objects.Clear();
            Started.Clear();
            Inside.Clear();
            Pending = null;
            Scene = name;
            Builders[name]();
            Send("Awake");
        }

        public static void Frame()
        {
            Network.Dispatch();
            foreach (Component Behaviour in Components().OfType<MonoBehaviour>().Where(Started.Add).ToArray()) Call(Behaviour, "Start");
            Send("Update");
            Collide();
            Send("OnGUI");
            GameObject Picked = Selected == null ? null : GameObject.Find(Selected);
            if (Picked != null) Send(Picked, "OnDrawGizmosSelected");
            Time.time += Time.deltaTime;
            Input.EndFrame();
            FrameCount++;
            if (Pending != null) Load(Pending);
        }

        internal static IEnumerable<Component> Components() => Objects.ToArray().SelectMany(o => o.Components.ToArray());

        internal static void Send(string message, params object[] args)
        {
            foreach (Component Behaviour in Components().OfType<MonoBehaviour>()) Call(Behaviour, message, args);
        }

        static void Call(Component target, string message, params object[] args)
        {
            // Methods are matched by their exact parameter types, so an OnCollisionEnter declared
            // without its Collision parameter is never found; Unity also calls that parameterless
            // form.
            MethodInfo Method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args.Select(a => a.GetType()).ToArray(), null);
            Method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        // OnCollisionEnter once each time a Rigidbody's object enters the box of a BoxCollider.
        static void Collide()
        {
            Component[] All = Components().ToArray();
            foreach (Rigidbody Body in All.OfType<Rigidbody>())
            {
                foreach (BoxCollider Box in All.OfType<BoxCollider>())
                {
                    Vector3 p = Body.transform.position, c = Box.transform.position;
                    // Unity needs colliders on both sides and overlaps their shapes; here only the
                    // body's centre point is tested against the box, and the body needs no
                    // collider.
                    bool In = Mathf.Abs(p.x - c.x) <= Box.size.x / 2 && Mathf.Abs(p.y - c.y) <= Box.size.y / 2 && Mathf.Abs(p.z - c.z) <= Box.size.z / 2;
                    if (!In) Inside.Remove((Body, Box));
                    else if (Inside.Add((Body, Box))) Send(Body.gameObject, "OnCollisionEnter", new Collision { gameObject = Box.gameObject });
                }
            }
        }

        static void Send(GameObject target, string message, params object[] args)
        {
            foreach (Component Behaviour in target.Components.OfType<MonoBehaviour>().ToArray()) Call(Behaviour, message, args);
        }
    }
}
