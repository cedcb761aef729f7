// Part of the plain stand-in for the Unity engine, written from the game's callers:
// the player-loop part. The player program drives the game through this hook API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>
    /// The player loop of the stand-in: the scene (its roots), scene loading, frames, deferred
    /// destroys, coroutines, and copying objects for Instantiate.
    /// </summary>
    public static class Engine
    {
        private const double FixedStep = 0.02f;
        private const double Epsilon = 1e-5;
        private static readonly List<GameObject> _roots = new List<GameObject>();
        private static readonly List<Object> _pendingDestroys = new List<Object>();
        private static readonly Dictionary<Type, List<FieldInfo>> _fieldCache = new Dictionary<Type, List<FieldInfo>>();
        private static string _pendingScene;
        private static bool _building;
        private static double _fixedTime;

        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        internal static long FrameCount;
        internal static long FixedStepCount;
        internal static double Now;

        /// <summary>
        /// Set by the player: called with the scene's name when a scene loads, it creates the
        /// scene's root objects with <c>new GameObject(name)</c>.
        /// </summary>
        public static Action<string> SceneBuilder;

        public static string SceneName { get; private set; } = "";

        /// <summary>
        /// The scene's root objects, in order (later ones are drawn on top).
        /// </summary>
        public static IReadOnlyList<GameObject> Roots => _roots;

        /// <summary>
        /// Destroys every scene object at once, stops all coroutines, then builds the named scene
        /// through <see cref="SceneBuilder"/> and runs OnEnable for the objects active once it is
        /// built.
        /// </summary>
        public static void LoadScene(string name)
        {
            ClearScene();
            SceneName = name;
            _building = true;
            SceneBuilder?.Invoke(name);
            _building = false;
            foreach (var root in _roots.ToArray())
            {
                RunOnEnables(root);
            }
        }

        /// <summary>
        /// Records a scene load done at the end of the current (or next) frame.
        /// </summary>
        internal static void RequestScene(string name)
        {
            _pendingScene = name;
        }

        /// <summary>
        /// One frame: Start, fixed steps of 0.02 s (FixedUpdate, then coroutines waiting for
        /// it), Update, coroutines whose wait is over, deferred destroys, a pending scene load.
        /// </summary>
        public static void Frame(float deltaTime = 0.02f)
        {
            FrameCount++;
            Now += deltaTime;
            Time.deltaTime = deltaTime;
            RunStarts();
            while (_fixedTime + FixedStep <= Now + Epsilon)
            {
                _fixedTime += FixedStep;
                FixedStepCount++;
                Time.deltaTime = (float)FixedStep;
                foreach (var behaviour in ActiveBehaviours())
                {
                    if (behaviour.Started && behaviour.FixedUpdateAction != null && behaviour.isActiveAndEnabled)
                    {
                        Guard(behaviour.FixedUpdateAction);
                    }
                }

                foreach (var coroutine in Coroutines.ToArray())
                {
                    if (coroutine.ReadyForFixedStep)
                    {
                        coroutine.Step();
                    }
                }

                Coroutines.RemoveAll(coroutine => coroutine.Finished);
                Time.deltaTime = deltaTime;
            }

            foreach (var behaviour in ActiveBehaviours())
            {
                if (behaviour.Started && behaviour.UpdateAction != null && behaviour.isActiveAndEnabled)
                {
                    Guard(behaviour.UpdateAction);
                }
            }

            foreach (var coroutine in Coroutines.ToArray())
            {
                if (coroutine.ReadyForFrame)
                {
                    coroutine.Step();
                }
            }

            Coroutines.RemoveAll(coroutine => coroutine.Finished);
            var destroys = _pendingDestroys.ToArray();
            _pendingDestroys.Clear();
            foreach (var obj in destroys)
            {
                DestroyNow(obj);
            }

            if (_pendingScene != null)
            {
                var scene = _pendingScene;
                _pendingScene = null;
                LoadScene(scene);
            }
        }

        /// <summary>
        /// Takes the object (and its children) out of the scene: it becomes a prefab, with no
        /// Start or Update, not found by GameObject.Find and not raycast.
        /// </summary>
        public static GameObject MakePrefab(GameObject go)
        {
            RemoveRoot(go);
            go.transform.Detach();
            return go;
        }

        /// <summary>
        /// For tests: clears the scene, pending loads and destroys, time and pointer, seeds Random
        /// with 0, and makes PlayerPrefs read its file again.
        /// </summary>
        public static void Reset()
        {
            ClearScene();
            SceneName = "";
            FrameCount = 0;
            FixedStepCount = 0;
            Now = 0;
            _fixedTime = 0;
            Time.deltaTime = 0;
            Input.mousePosition = new Vector3(0f, 0f, 0f);
            Random.InitState(0);
            PlayerPrefs.Forget();
        }

        internal static void AddRoot(GameObject go)
        {
            _roots.Add(go);
            go.InRoots = true;
        }

        internal static void RemoveRoot(GameObject go)
        {
            if (go.InRoots)
            {
                _roots.Remove(go);
                go.InRoots = false;
            }
        }

        internal static void MoveRootToEnd(GameObject go)
        {
            if (go.InRoots)
            {
                _roots.Remove(go);
                _roots.Add(go);
            }
        }

        /// <summary>
        /// Runs an action of the game; an exception is logged and the loop goes on.
        /// </summary>
        internal static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }

        /// <summary>
        /// Every scene object, active or not, depth first in drawing order.
        /// </summary>
        internal static List<GameObject> SceneObjects()
        {
            var list = new List<GameObject>();
            foreach (var root in _roots)
            {
                AddTree(root, list);
            }

            return list;
        }

        internal static void DeferDestroy(Object obj)
        {
            if (obj is not null)
            {
                _pendingDestroys.Add(obj);
            }
        }

        /// <summary>
        /// Runs OnEnable for the enabled behaviours active in the hierarchy from this object down;
        /// while a scene is being built, LoadScene does it once the scene is whole.
        /// </summary>
        internal static void RunOnEnables(GameObject go)
        {
            if (_building)
            {
                return;
            }

            var behaviours = new List<MonoBehaviour>();
            AddActiveBehaviours(go, behaviours);
            foreach (var behaviour in behaviours)
            {
                if (behaviour.OnEnableAction != null && behaviour.isActiveAndEnabled)
                {
                    Guard(behaviour.OnEnableAction);
                }
            }
        }

        internal static void StopCoroutinesUnder(GameObject go)
        {
            foreach (var component in go.Components)
            {
                if (component is MonoBehaviour behaviour)
                {
                    behaviour.StopAllCoroutines();
                }
            }

            foreach (var child in go.transform.Children)
            {
                StopCoroutinesUnder(child.gameObject);
            }
        }

        /// <summary>
        /// Instantiate: copies the object's GameObject with its children and components, remaps
        /// references into the copied hierarchy, gives each copy its own events.
        /// </summary>
        internal static Object Clone(Object original, Transform parent)
        {
            var source = original as GameObject ?? (original as Component)?.gameObject;
            if (source is null)
            {
                var copy = original.ShallowCopy();
                copy.name = original.name + "(Clone)";
                return copy;
            }

            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var components = new List<Component>();
            var clone = CloneTree(source, map, components);
            foreach (var component in components)
            {
                RemapFields(component, map);
            }

            foreach (var component in components)
            {
                component.Attach(component.gameObject);
                component.AfterClone();
            }

            clone.name = source.name + "(Clone)";
            if (parent is null)
            {
                clone.transform.localPosition = source.transform.position;
                AddRoot(clone);
            }
            else
            {
                clone.transform.SetParent(parent, false);
            }

            return map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map, List<Component> components)
        {
            var clone = new GameObject(source.name, false);
            if (!source.activeSelf)
            {
                clone.SetActive(false);
            }

            map[source] = clone;
            map[source.transform] = clone.transform;
            clone.transform.CopyFrom(source.transform);
            foreach (var component in source.Components)
            {
                if (component is Transform)
                {
                    continue;
                }

                var copy = (Component)component.ShallowCopy();
                map[component] = copy;
                clone.Components.Add(copy);
                components.Add(copy);
            }

            foreach (var child in source.transform.Children)
            {
                clone.transform.AttachChild(CloneTree(child.gameObject, map, components).transform);
            }

            return clone;
        }

        private static void RemapFields(Component component, Dictionary<Object, Object> map)
        {
            // Every instance field is remapped, serialized or not, and the walk climbs through all
            // base types. Unity's Instantiate carries over only serialized fields.
            foreach (var field in FieldsOf(component.GetType()))
            {
                var value = field.GetValue(component);
                var remapped = Remap(value, map);
                if (!ReferenceEquals(value, remapped))
                {
                    field.SetValue(component, remapped);
                }
            }
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object obj:
                    return map.TryGetValue(obj, out var mapped) ? mapped : obj;
                case UnityEventBase unityEvent:
                    return unityEvent.Clone();
                case Array array when typeof(Object).IsAssignableFrom(array.GetType().GetElementType()):
                    var arrayCopy = (Array)array.Clone();
                    for (var i = 0; i < arrayCopy.Length; i++)
                    {
                        arrayCopy.SetValue(Remap(arrayCopy.GetValue(i), map), i);
                    }

                    return arrayCopy;
                case IList list when value.GetType().IsGenericType &&
                                     value.GetType().GetGenericTypeDefinition() == typeof(List<>) &&
                                     typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]):
                    var listCopy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list)
                    {
                        listCopy.Add(Remap(item, map));
                    }

                    return listCopy;
                // Any other value stays shared between the original and the copy in this stub:
                // arrays of plain values, lists of non-Object items and nested serializable
                // classes. Unity's Instantiate gives the copy its own copies of serialized fields.
                default:
                    return value;
            }
        }

        private static List<FieldInfo> FieldsOf(Type type)
        {
            if (_fieldCache.TryGetValue(type, out var fields))
            {
                return fields;
            }

            fields = new List<FieldInfo>();
            for (var current = type; current != null && current != typeof(object); current = current.BaseType)
            {
                fields.AddRange(current.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
                                                  BindingFlags.DeclaredOnly));
            }

            _fieldCache[type] = fields;
            return fields;
        }

        private static void ClearScene()
        {
            foreach (var root in _roots)
            {
                root.InRoots = false;
                MarkDestroyed(root);
            }

            _roots.Clear();
            Coroutines.Clear();
            _pendingDestroys.Clear();
            _pendingScene = null;
        }

        private static void RunStarts()
        {
            while (true)
            {
                var pending = ActiveBehaviours().FindAll(behaviour => !behaviour.Started);
                if (pending.Count == 0)
                {
                    return;
                }

                foreach (var behaviour in pending)
                {
                    if (behaviour.Started || behaviour.Destroyed || !behaviour.isActiveAndEnabled ||
                        !behaviour.gameObject.InScene)
                    {
                        continue;
                    }

                    behaviour.Started = true;
                    if (behaviour.StartAction != null)
                    {
                        Guard(behaviour.StartAction);
                    }
                }
            }
        }

        /// <summary>
        /// Enabled behaviours of active scene objects, in hierarchy order.
        /// </summary>
        private static List<MonoBehaviour> ActiveBehaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var root in _roots.ToArray())
            {
                AddActiveBehaviours(root, list);
            }

            return list;
        }

        private static void AddActiveBehaviours(GameObject go, List<MonoBehaviour> list)
        {
            if (!go.activeSelf)
            {
                return;
            }

            foreach (var component in go.Components)
            {
                if (component is MonoBehaviour behaviour && behaviour.enabled)
                {
                    list.Add(behaviour);
                }
            }

            foreach (var child in go.transform.Children)
            {
                AddActiveBehaviours(child.gameObject, list);
            }
        }

        private static void AddTree(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (var child in go.transform.Children)
            {
                AddTree(child.gameObject, list);
            }
        }

        private static void DestroyNow(Object obj)
        {
            if (obj.Destroyed)
            {
                return;
            }

            switch (obj)
            {
                case GameObject go:
                    RemoveRoot(go);
                    go.transform.Detach();
                    MarkDestroyed(go);
                    break;
                // Destroying a Transform is ignored here without a message. Unity also keeps the
                // Transform, but logs an error.
                case Transform:
                    break;
                case Component component:
                    component.gameObject?.Components.Remove(component);
                    component.Destroyed = true;
                    (component as MonoBehaviour)?.StopAllCoroutines();
                    break;
                default:
                    obj.Destroyed = true;
                    break;
            }
        }

        private static void MarkDestroyed(GameObject go)
        {
            go.Destroyed = true;
            foreach (var component in go.Components)
            {
                component.Destroyed = true;
                (component as MonoBehaviour)?.StopAllCoroutines();
            }

            foreach (var child in go.transform.Children)
            {
                MarkDestroyed(child.gameObject);
            }
        }
    }
}
