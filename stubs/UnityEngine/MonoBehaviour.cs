// Part of the plain stand-in for the Unity engine, written from the game's callers:
// MonoBehaviour (OnEnable/Start/Update/FixedUpdate found by name, coroutines) and the yield
// instructions.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of the game's scripts. The player loop calls their Start, FixedUpdate and Update, and
    /// their object's activation their OnEnable (private or public, found by name). Made with
    /// <c>new</c>, a script has no gameObject.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool Started;
        internal Action OnEnableAction;
        internal Action StartAction;
        internal Action UpdateAction;
        internal Action FixedUpdateAction;

        /// <summary>
        /// Runs the routine at once up to its first yield; refused (with a log line) when the
        /// object is inactive.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (gameObject is null || !gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + gameObject?.name +
                          "' is inactive!");
                return null;
            }

            var coroutine = new Coroutine(this, routine);
            Engine.Coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        /// <summary>
        /// Stops every coroutine of this behaviour. A coroutine calling this does not resume after
        /// its next yield; coroutines started after the call run on.
        /// </summary>
        public void StopAllCoroutines()
        {
            foreach (var coroutine in Engine.Coroutines)
            {
                if (ReferenceEquals(coroutine.Owner, this))
                {
                    coroutine.Finished = true;
                }
            }
        }

        internal override void Attach(GameObject owner)
        {
            base.Attach(owner);
            Started = false;
            OnEnableAction = FindMessage("OnEnable");
            StartAction = FindMessage("Start");
            UpdateAction = FindMessage("Update");
            FixedUpdateAction = FindMessage("FixedUpdate");
        }

        private Action FindMessage(string methodName)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
                                       BindingFlags.DeclaredOnly;
            for (var type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var method = type.GetMethod(methodName, flags, null, Type.EmptyTypes, null);
                if (method != null && method.ReturnType == typeof(void))
                {
                    return (Action)Delegate.CreateDelegate(typeof(Action), this, method);
                }
            }

            return null;
        }
    }

    public class YieldInstruction
    {
    }

    /// <summary>
    /// Resumes the coroutine once this many simulated seconds have passed.
    /// </summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    /// <summary>
    /// Resumes the coroutine after the next fixed step.
    /// </summary>
    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    /// <summary>
    /// A running routine, stepped by the player loop when what it yielded is over.
    /// </summary>
    public sealed class Coroutine : YieldInstruction
    {
        private const double Epsilon = 1e-5;
        private readonly IEnumerator _routine;
        private long _waitFrame;
        private double _resumeAt;
        private WWW _www;
        private long _fixedStep = -1;

        internal readonly MonoBehaviour Owner;
        internal bool Finished;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Owner = owner;
            _routine = routine;
        }

        internal bool ReadyForFrame =>
            !Finished && _fixedStep < 0 && Engine.FrameCount > _waitFrame && Engine.Now + Epsilon >= _resumeAt &&
            (_www is null || _www.isDone);

        internal bool ReadyForFixedStep => !Finished && _fixedStep >= 0 && Engine.FixedStepCount > _fixedStep;

        /// <summary>
        /// Runs the routine to its next yield; an exception is logged and ends it.
        /// </summary>
        internal void Step()
        {
            if (Finished)
            {
                return;
            }

            bool more;
            try
            {
                more = _routine.MoveNext();
            }
            catch (Exception exception)
            {
                Finished = true;
                Debug.LogException(exception);
                return;
            }

            if (!more || Finished)
            {
                Finished = true;
                return;
            }

            _waitFrame = Engine.FrameCount;
            _resumeAt = 0;
            _www = null;
            _fixedStep = -1;
            switch (_routine.Current)
            {
                case WaitForSeconds wait:
                    _resumeAt = Engine.Now + wait.Seconds;
                    break;
                case WaitForFixedUpdate:
                    _fixedStep = Engine.FixedStepCount;
                    break;
                case WWW www:
                    _www = www;
                    break;
            }
        }
    }
}
