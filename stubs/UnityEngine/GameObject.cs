// Part of the plain stand-in for the Unity engine, written from the game's callers:
// GameObject, a named holder of components with a place in the scene hierarchy.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        private readonly List<Component> _components = new List<Component>();
        private bool _activeSelf = true;

        /// <summary>
        /// True while this object is one of the scene's roots (see <see cref="Engine.Roots"/>).
        /// </summary>
        internal bool InRoots;

        public GameObject() : this("New Game Object")
        {
        }

        /// <summary>
        /// Makes an active object with a RectTransform and adds it to the scene as a root.
        /// </summary>
        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool addToScene)
        {
            this.name = name;
            var rectTransform = new RectTransform();
            rectTransform.Attach(this);
            _components.Add(rectTransform);
            transform = rectTransform;
            if (addToScene)
            {
                Engine.AddRoot(this);
            }
        }

        public Transform transform { get; }

        public GameObject gameObject => this;

        public bool activeSelf => _activeSelf;

        /// <summary>
        /// Active when this object and all its parents are active.
        /// </summary>
        public bool activeInHierarchy =>
            _activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        internal List<Component> Components => _components;

        /// <summary>
        /// True when the object's root is a scene root (not a prefab) and it is not destroyed.
        /// </summary>
        internal bool InScene
        {
            get
            {
                var root = transform;
                while (root.parent is not null)
                {
                    root = root.parent;
                }

                return root.gameObject.InRoots && !Destroyed;
            }
        }

        /// <summary>
        /// Takes effect at once; deactivating stops the coroutines of the behaviours on this
        /// object and under it, activating a scene object runs the OnEnable of those that become
        /// active in the hierarchy.
        /// </summary>
        public void SetActive(bool value)
        {
            if (_activeSelf == value)
            {
                return;
            }

            _activeSelf = value;
            if (!value)
            {
                Engine.StopCoroutinesUnder(this);
            }
            else if (activeInHierarchy && InScene)
            {
                Engine.RunOnEnables(this);
            }
        }

        /// <summary>
        /// The first component assignable to T (interfaces too), or null.
        /// </summary>
        public T GetComponent<T>()
        {
            foreach (var component in _components)
            {
                if (component is T found)
                {
                    return found;
                }
            }

            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            component.Attach(this);
            _components.Add(component);
            return component;
        }

        /// <summary>
        /// The first active scene object with this name, searching the whole hierarchy in order.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (var root in Engine.Roots)
            {
                var found = FindActive(root, name);
                if (found is not null)
                {
                    return found;
                }
            }

            return null;
        }

        private static GameObject FindActive(GameObject current, string name)
        {
            if (!current._activeSelf)
            {
                return null;
            }

            if (current.name == name)
            {
                return current;
            }

            foreach (var child in current.transform.Children)
            {
                var found = FindActive(child.gameObject, name);
                if (found is not null)
                {
                    return found;
                }
            }

            return null;
        }
    }
}
