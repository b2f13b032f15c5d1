// Stand-in for the Unity engine (it can't be had here): GameObject, a named holder of components
// that is active or not, and active in hierarchy only while all its parents are.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            Add(new Transform());
            Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes: no OnEnable or OnDisable runs, unlike Unity.
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Add(component);
            // Awake runs here on an inactive object too, unless a scene is being built, unlike
            // Unity, which waits until the object is active.
            if (component is MonoBehaviour) Engine.Awake(component as MonoBehaviour);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T) return (T)component;
            }
            return null;
        }

        void Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour) Engine.behaviours.Add((MonoBehaviour)component);
        }

        internal GameObject CopyTree(Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(name);
            copy.active = active;
            copies[this] = copy;
            copies[transform] = copy.transform;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.rotation = transform.rotation;
            for (int i = 1; i < components.Count; i++)
            {
                var component = (Component)components[i].Copy();
                copies[components[i]] = component;
                copy.Add(component);
            }
            foreach (Transform child in transform)
            {
                child.gameObject.CopyTree(copies).transform.parent = copy.transform;
            }
            return copy;
        }
    }
}
