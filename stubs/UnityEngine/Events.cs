// Part of the plain stand-in for the Unity engine, written from the game's callers:
// UnityEvent and UnityAction, the listener lists behind the UI's events.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        /// <summary>
        /// A new event of the same type holding the same listeners (used by Instantiate).
        /// </summary>
        internal abstract UnityEventBase Clone();
    }

    public class UnityEvent : UnityEventBase
    {
        private List<UnityAction> _listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            _listeners.Add(call);
        }

        /// <summary>
        /// Calls the listeners in the order they were added.
        /// </summary>
        public void Invoke()
        {
            foreach (var listener in _listeners.ToArray())
            {
                listener();
            }
        }

        internal override UnityEventBase Clone()
        {
            var copy = (UnityEvent)MemberwiseClone();
            copy._listeners = new List<UnityAction>(_listeners);
            return copy;
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        private List<UnityAction<T0>> _listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            _listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (var listener in _listeners.ToArray())
            {
                listener(arg0);
            }
        }

        internal override UnityEventBase Clone()
        {
            var copy = (UnityEvent<T0>)MemberwiseClone();
            copy._listeners = new List<UnityAction<T0>>(_listeners);
            return copy;
        }
    }
}
