// Part of the plain stand-in for the Unity engine, written from the game's callers:
// the device and server stand-ins (Debug, Application, Handheld, AudioSource, WWW) that each
// write one line to standard error, and Time, Input, Camera, Sprite, AudioClip, SpriteAtlas and
// the field attributes.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message is null ? "Null" : Convert.ToString(message, CultureInfo.InvariantCulture));
        }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine(exception.ToString());
        }
    }

    public static class Time
    {
        /// <summary>
        /// Seconds of the current frame (0.02 inside a fixed step).
        /// </summary>
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        /// <summary>
        /// Pointer position in screen pixels (0..1920, 0..1080, origin bottom left); the player
        /// program sets it.
        /// </summary>
        public static Vector3 mousePosition { get; set; }
    }

    public static class Application
    {
        /// <summary>
        /// Replaces the scene at the end of the frame (see Engine.LoadScene).
        /// </summary>
        public static void LoadLevel(string name)
        {
            Engine.RequestScene(name);
        }

        public static void OpenURL(string url)
        {
            Console.Error.WriteLine("open url: " + url);
        }
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            Console.Error.WriteLine("vibrate");
        }
    }

    /// <summary>
    /// Orthographic camera over a 1920x1080 screen. With size 5 a world unit is 108 pixels.
    /// </summary>
    public sealed class Camera : Behaviour
    {
        private const float ScreenWidth = 1920f;
        private const float ScreenHeight = 1080f;
        private static Camera _fallback;

        public float orthographicSize { get; set; } = 5f;

        /// <summary>
        /// The first enabled camera of the active scene objects; when there is none, a camera
        /// outside the scene at (0, 0, -10).
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (var go in Engine.SceneObjects())
                {
                    var camera = go.GetComponent<Camera>();
                    if (camera is not null && camera.isActiveAndEnabled)
                    {
                        return camera;
                    }
                }

                if (_fallback is null)
                {
                    _fallback = new GameObject("Main Camera", false).AddComponent<Camera>();
                    _fallback.transform.position = new Vector3(0f, 0f, -10f);
                }

                return _fallback;
            }
        }

        /// <summary>
        /// The screen's centre maps to the camera's (x, y); z is the camera's z plus the point's z.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var pixelsPerUnit = ScreenHeight / (2f * orthographicSize);
            var centre = transform.position;
            return new Vector3(centre.x + (position.x - ScreenWidth / 2f) / pixelsPerUnit,
                centre.y + (position.y - ScreenHeight / 2f) / pixelsPerUnit, centre.z + position.z);
        }
    }

    public sealed class Sprite : Object
    {
        public Sprite()
        {
        }

        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public sealed class AudioClip : Object
    {
        public AudioClip()
        {
        }

        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.Error.WriteLine(clip is null ? "PlayOneShot was called with a null AudioClip." : "sound: " + clip.name);
        }
    }

    public sealed class WWWForm
    {
        internal readonly List<string> Fields = new List<string>();

        public void AddField(string fieldName, string value)
        {
            Fields.Add(fieldName + "=" + value);
        }
    }

    /// <summary>
    /// Stand-in for the game's statistics server: sends nothing, writes
    /// "request: &lt;url&gt; &lt;fields&gt;" and is done on the next frame.
    /// </summary>
    public sealed class WWW
    {
        private readonly long _frame;

        public WWW(string url, WWWForm form)
        {
            _frame = Engine.FrameCount;
            Console.Error.WriteLine("request: " + url + " " + string.Join("&", form.Fields));
        }

        public bool isDone => Engine.FrameCount > _frame;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public readonly float min;
        public readonly float max;

        public RangeAttribute(float min, float max)
        {
            this.min = min;
            this.max = max;
        }
    }
}

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        public SpriteAtlas()
        {
        }

        public SpriteAtlas(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// A new blank placeholder sprite of that name.
        /// </summary>
        public Sprite GetSprite(string name)
        {
            return new Sprite(name);
        }
    }
}
