// Stand-in for UnityEngine.GameObject: the live objects of the loaded scene, their components,
// activity and SendMessage. Not Unity's code; the engine is not rebuilt here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            live.Add(this);
        }

        public static GameObject Find(string name) => live.FirstOrDefault(go => go.activeInHierarchy && go.name == name);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName, object value)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
                b.Call(methodName, value);
        }

        internal GameObject Clone(Transform parent)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.parent = parent;
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            foreach (var c in components.Where(c => c != transform))
                copy.components.Add(c.CloneFor(copy));
            foreach (var child in transform.children)
                child.gameObject.Clone(copy.transform);
            return copy;
        }

        internal void DestroyTree()
        {
            foreach (var child in transform.children.ToArray())
                child.gameObject.DestroyTree();
            transform.parent = null;
            destroyed = true;
            foreach (var c in components)
                c.destroyed = true;
            live.Remove(this);
        }
    }
}
