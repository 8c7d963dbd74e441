// Stand-in for the engine's objects: Object, GameObject, Component, Behaviour, MonoBehaviour.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Unlike Unity, which copies every component of the original, this clone gets only a
            // fresh Transform.
            GameObject Clone = new GameObject(original.name + "(Clone)");
            Clone.transform.localPosition = position;
            Clone.transform.localRotation = rotation;
            return Clone;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Player.Objects.Add(this);
        }

        // Host side: the editor's "Add Component".
        public T AddComponent<T>() where T : Component, new()
        {
            // Unity sends Awake from inside AddComponent; here only Player.Load sends it, so a
            // component added later never gets one.
            T Added = new T();
            Added.gameObject = this;
            Added.name = name;
            Components.Add(Added);
            return Added;
        }

        public T GetComponent<T>() => Components.OfType<T>().FirstOrDefault();

        // A plain name finds the first object of that name; "a/b/c" starts at any "a" and walks
        // children by name.
        public static GameObject Find(string name)
        {
            string[] Path = name.Split('/');
            foreach (GameObject Start in Player.Objects.Where(o => o.name == Path[0]).ToList())
            {
                GameObject Found = Start;
                for (int i = 1; i < Path.Length && Found != null; i++)
                {
                    Found = Player.Objects.FirstOrDefault(o => o.transform.parent == Found.transform && o.name == Path[i]);
                }
                if (Found != null) return Found;
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponents<T>() => gameObject.Components.OfType<T>().ToArray();
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
    }
}
