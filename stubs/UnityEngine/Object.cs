// Part of the plain stand-in for the Unity engine, written from the game's callers:
// the base of every engine object, and the Component and Behaviour bases.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Base of engine objects. A destroyed object compares equal to null, as in Unity.
    /// </summary>
    public class Object
    {
        private string _name;
        internal bool Destroyed;

        public virtual string name
        {
            get => _name;
            set => _name = value;
        }

        /// <summary>
        /// Deep-copies a GameObject (or the GameObject of a component) into the scene, named
        /// original name + "(Clone)". Returns the copy of <paramref name="original"/>.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Engine.Clone(original, null);
        }

        /// <summary>
        /// Like <see cref="Instantiate{T}(T)"/>, the copy keeping its local values under
        /// <paramref name="parent"/>.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Engine.Clone(original, parent);
        }

        /// <summary>
        /// Destroys the object at the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.DeferDestroy(obj);
        }

        internal Object ShallowCopy()
        {
            return (Object)MemberwiseClone();
        }

        public static bool operator ==(Object a, Object b)
        {
            var aNull = a is null || a.Destroyed;
            var bNull = b is null || b.Destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }

            return ReferenceEquals(a, b);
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

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }
    }

    /// <summary>
    /// Something attached to a GameObject. A component made with <c>new</c> has no gameObject.
    /// </summary>
    public class Component : Object
    {
        private GameObject _gameObject;

        public GameObject gameObject => _gameObject;

        public Transform transform => _gameObject?.transform;

        public override string name
        {
            get => _gameObject?.name;
            set => _gameObject.name = value;
        }

        public T GetComponent<T>()
        {
            return _gameObject.GetComponent<T>();
        }

        internal virtual void Attach(GameObject owner)
        {
            _gameObject = owner;
        }

        /// <summary>
        /// Called on a copy made by Instantiate, after its fields were remapped.
        /// </summary>
        internal virtual void AfterClone()
        {
        }
    }

    /// <summary>
    /// A component that can be switched off.
    /// </summary>
    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;

        public bool isActiveAndEnabled => enabled && gameObject is not null && gameObject.activeInHierarchy;
    }
}
