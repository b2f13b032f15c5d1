// Stand-in for the Unity engine (it can't be had here): Object, with names, Destroy at the end of the
// frame, Instantiate that copies a GameObject with its children and components, and the engine's
// rule that a destroyed object compares equal to null.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static void Destroy(Object obj)
        {
            Engine.destroyQueue.Add(obj);
        }

        /// <summary>
        /// Copies the GameObject with its children and components, field values included; fields
        /// that point inside the copied tree are pointed at the copies. Then the copies wake.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = ((GameObject)original).CopyTree(copies);
            copy.name = original.name + "(Clone)";
            copy.transform.localPosition = position;
            copy.transform.rotation = rotation;
            foreach (Object made in copies.Values)
            {
                for (var type = made.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = field.GetValue(made) as Object;
                        if ((object)value != null && copies.ContainsKey(value)) field.SetValue(made, copies[value]);
                    }
                }
            }
            foreach (Object made in copies.Values)
            {
                if (made is MonoBehaviour) Engine.Awake((MonoBehaviour)made);
            }
            return copy;
        }

        internal Object Copy()
        {
            return (Object)MemberwiseClone();
        }

        public static bool operator ==(Object a, Object b)
        {
            bool noA = (object)a == null || a.destroyed;
            bool noB = (object)b == null || b.destroyed;
            return noA || noB ? noA && noB : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
