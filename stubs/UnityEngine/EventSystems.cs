// Part of the plain stand-in for the Unity engine, written from the game's callers:
// EventSystem.RaycastAll, which lists the drawn objects under the pointer, topmost first.
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        private static EventSystem _current;

        /// <summary>
        /// Always there (made on first use).
        /// </summary>
        public static EventSystem current => _current ??= new EventSystem();

        /// <summary>
        /// Clears the list, then adds the active scene objects with an enabled Text or Image whose
        /// rectangle (sizeDelta times lossy scale, around position, in world units) holds the
        /// pointer; the last drawn (later sibling, deeper child) comes first.
        /// </summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            var point = Camera.main.ScreenToWorldPoint(eventData.position);
            var hits = new List<GameObject>();
            foreach (var root in Engine.Roots)
            {
                AddHits(root, point, hits);
            }

            for (var i = hits.Count - 1; i >= 0; i--)
            {
                raycastResults.Add(new RaycastResult { gameObject = hits[i] });
            }
        }

        private static void AddHits(GameObject go, Vector3 point, List<GameObject> hits)
        {
            if (!go.activeSelf)
            {
                return;
            }

            var graphic = go.GetComponent<Graphic>();
            if (graphic is not null && graphic.enabled)
            {
                var rectTransform = (RectTransform)go.transform;
                var centre = rectTransform.position;
                var scale = rectTransform.lossyScale;
                var halfWidth = Math.Abs(rectTransform.sizeDelta.x * scale.x) / 2f;
                var halfHeight = Math.Abs(rectTransform.sizeDelta.y * scale.y) / 2f;
                if (Math.Abs(point.x - centre.x) <= halfWidth && Math.Abs(point.y - centre.y) <= halfHeight)
                {
                    hits.Add(go);
                }
            }

            foreach (var child in go.transform.Children)
            {
                AddHits(child.gameObject, point, hits);
            }
        }
    }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem)
        {
        }

        /// <summary>
        /// Screen position in pixels.
        /// </summary>
        public Vector2 position { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }
}
