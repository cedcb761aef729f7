// Part of the plain stand-in for the Unity engine, written from the game's callers:
// Transform and RectTransform (position without rotation, parent's scale applies), and Rect.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Place of an object: position = parent's position + parent's lossy scale * localPosition.
    /// Rotation is only recorded, it moves nothing.
    /// </summary>
    public class Transform : Component
    {
        private readonly List<Transform> _children = new List<Transform>();
        private Transform _parent;
        private Vector3 _localPosition;
        private Vector3 _localScale = new Vector3(1f, 1f, 1f);
        private Vector3 _localEulerAngles;

        internal Transform()
        {
        }

        internal List<Transform> Children => _children;

        public Transform parent
        {
            get => _parent;
            set => SetParent(value);
        }

        public int childCount => _children.Count;

        public Vector3 localPosition
        {
            get => _localPosition;
            set => _localPosition = value;
        }

        public Vector3 localScale
        {
            get => _localScale;
            set => _localScale = value;
        }

        public Vector3 localEulerAngles
        {
            get => _localEulerAngles;
            set => _localEulerAngles = value;
        }

        public Vector3 lossyScale => _parent is null ? _localScale : Multiply(_parent.lossyScale, _localScale);

        public Vector3 position
        {
            get => _parent is null ? _localPosition : _parent.position + Multiply(_parent.lossyScale, _localPosition);
            set => _localPosition = _parent is null ? value : Divide(value - _parent.position, _parent.lossyScale);
        }

        /// <summary>
        /// Re-parents keeping the world position and scale (Unity's default).
        /// </summary>
        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, _parent))
            {
                return;
            }

            var wasInScene = gameObject.InScene;
            var worldPosition = position;
            var worldScale = lossyScale;
            if (_parent is null)
            {
                Engine.RemoveRoot(gameObject);
            }
            else
            {
                _parent._children.Remove(this);
            }

            _parent = parent;
            if (parent is null)
            {
                if (wasInScene)
                {
                    Engine.AddRoot(gameObject);
                }
            }
            else
            {
                parent._children.Add(this);
            }

            if (worldPositionStays)
            {
                position = worldPosition;
                _localScale = parent is null ? worldScale : Divide(worldScale, parent.lossyScale);
            }
        }

        public Transform GetChild(int index)
        {
            return _children[index];
        }

        /// <summary>
        /// The child with this name, active or not; "a/b" walks down a path of child names.
        /// </summary>
        public Transform Find(string name)
        {
            var current = this;
            foreach (var part in name.Split('/'))
            {
                Transform next = null;
                foreach (var child in current._children)
                {
                    if (child.gameObject.name == part)
                    {
                        next = child;
                        break;
                    }
                }

                if (next is null)
                {
                    return null;
                }

                current = next;
            }

            return current;
        }

        /// <summary>
        /// Moves this object to the end of its parent's children (or of the scene's roots), so
        /// it is drawn on top.
        /// </summary>
        public void SetAsLastSibling()
        {
            if (_parent is null)
            {
                Engine.MoveRootToEnd(gameObject);
                return;
            }

            _parent._children.Remove(this);
            _parent._children.Add(this);
        }

        /// <summary>
        /// Moves by (x, y, z) in world units.
        /// </summary>
        public void Translate(float x, float y, float z)
        {
            // Unity's default moves along the object's own rotated axes; since rotation moves
            // nothing here, the world axes are used.
            position = position + new Vector3(x, y, z);
        }

        public void Rotate(Vector3 eulers)
        {
            // Adds the angles axis by axis and wraps each into [0, 360), so -90 gives 270; Unity
            // composes rotations instead, so after turns on more than one axis its euler angles
            // can differ.
            _localEulerAngles = new Vector3(Wrap(_localEulerAngles.x + eulers.x), Wrap(_localEulerAngles.y + eulers.y),
                Wrap(_localEulerAngles.z + eulers.z));
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle));
        }

        internal virtual void CopyFrom(Transform source)
        {
            _localPosition = source._localPosition;
            _localScale = source._localScale;
            _localEulerAngles = source._localEulerAngles;
        }

        internal void AttachChild(Transform child)
        {
            child._parent = this;
            _children.Add(child);
        }

        internal void Detach()
        {
            _parent?._children.Remove(this);
            _parent = null;
        }

        private static float Wrap(float angle)
        {
            return (angle % 360f + 360f) % 360f;
        }

        private static Vector3 Multiply(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        }

        private static Vector3 Divide(Vector3 a, Vector3 b)
        {
            return new Vector3(Quotient(a.x, b.x), Quotient(a.y, b.y), Quotient(a.z, b.z));
        }

        private static float Quotient(float a, float b)
        {
            return b == 0f ? 0f : a / b;
        }
    }

    /// <summary>
    /// The transform of every GameObject here. Its rectangle is sizeDelta around its position.
    /// </summary>
    public sealed class RectTransform : Transform
    {
        internal RectTransform()
        {
        }

        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);

        /// <summary>
        /// Always centred and always the size of sizeDelta; Unity places the rect by the pivot and
        /// sizes it from the anchors too, so there it matches this only for a centred pivot and
        /// anchors that meet.
        /// </summary>
        public Rect rect => new Rect(-sizeDelta.x / 2f, -sizeDelta.y / 2f, sizeDelta.x, sizeDelta.y);

        internal override void CopyFrom(Transform source)
        {
            base.CopyFrom(source);
            if (source is RectTransform rectTransform)
            {
                sizeDelta = rectTransform.sizeDelta;
            }
        }
    }

    [Serializable]
    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }
}
