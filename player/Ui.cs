using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.U2D;
using UnityEngine.UI;

namespace Player
{
    /// <summary>
    /// What a scene file holds, made in code: objects named as the scripts look them up, placed on a
    /// canvas whose units are screen pixels from the centre.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// A canvas root at world (0, 0), scaled so one unit of its children is one screen pixel.
        /// </summary>
        public static GameObject Canvas(string name)
        {
            var go = new GameObject(name);
            go.transform.localScale = new Vector3(1f / 108f, 1f / 108f, 1f / 108f);
            return go;
        }

        public static GameObject Obj(string name, GameObject parent, float x = 0f, float y = 0f, float w = 100f,
            float h = 30f, bool active = true)
        {
            var go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent.transform);
            go.transform.localPosition = new Vector3(x, y, 0f);
            go.transform.localScale = new Vector3(1f, 1f, 1f);
            go.GetComponent<RectTransform>().sizeDelta = new Vector2(w, h);
            go.SetActive(active);
            return go;
        }

        public static Text Label(string name, GameObject parent, string text = "", float x = 0f, float y = 0f,
            float w = 300f, float h = 30f)
        {
            var label = Obj(name, parent, x, y, w, h).AddComponent<Text>();
            label.text = text;
            return label;
        }

        public static Image Picture(string name, GameObject parent, float x = 0f, float y = 0f, float w = 60f,
            float h = 60f)
        {
            return Obj(name, parent, x, y, w, h).AddComponent<Image>();
        }

        /// <summary>
        /// A button with a picture and a child "Text" that carries its caption.
        /// </summary>
        public static Button Btn(string name, GameObject parent, string caption, UnityAction onClick, float x = 0f,
            float y = 0f, float w = 200f, float h = 40f)
        {
            var go = Obj(name, parent, x, y, w, h);
            go.AddComponent<Image>();
            var button = go.AddComponent<Button>();
            if (onClick != null) button.onClick.AddListener(onClick);
            Label("Text", go, caption, 0f, 0f, w, h);
            return button;
        }

        public static InputField Field(string name, GameObject parent, float x = 0f, float y = 0f)
        {
            var go = Obj(name, parent, x, y, 300f, 40f);
            go.AddComponent<Image>();
            return go.AddComponent<InputField>();
        }

        public static Slider Bar(string name, GameObject parent, float max, float x = 0f, float y = 0f)
        {
            var slider = Obj(name, parent, x, y, 300f, 20f).AddComponent<Slider>();
            slider.maxValue = max;
            return slider;
        }

        public static Toggle Check(string name, GameObject parent, float x = 0f, float y = 0f, ToggleGroup group = null)
        {
            var toggle = Obj(name, parent, x, y, 40f, 40f).AddComponent<Toggle>();
            toggle.group = group;
            return toggle;
        }

        /// <summary>
        /// A panel whose "Text" child shows an error, and a button "Close" that hides it.
        /// </summary>
        public static GameObject ErrorPanel(string name, GameObject parent, string textName = "Text")
        {
            var panel = Obj(name, parent, 0f, 0f, 800f, 400f, false);
            panel.AddComponent<Image>();
            Label(textName, panel, "", 0f, 40f, 700f, 200f);
            Btn("Close", panel, "Закрыть", () => panel.SetActive(false), 0f, -150f);
            return panel;
        }

        /// <summary>
        /// Takes a built object out of the scene: the scripts instantiate it.
        /// </summary>
        public static GameObject Prefab(GameObject go) => Engine.MakePrefab(go);

        public static SpriteAtlas Atlas() => new SpriteAtlas();

        public static Sprite Blank(string name) => new Sprite { name = name };

        /// <summary>
        /// Placeholder clips named prefix_0 .. prefix_(count-1): the game has no sound files here.
        /// </summary>
        public static AudioClip[] Clips(string prefix, int count) =>
            Enumerable.Range(0, count).Select(i => new AudioClip { name = prefix + "_" + i }).ToArray();
    }
}
