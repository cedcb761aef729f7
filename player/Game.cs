/*
 * Drives the engine from typed text commands. Start installs the scene builder, loads the entry
 * scene and runs one frame. Execute parses a line, acts on the live object tree and then advances
 * at least one frame. Objects are addressed by slash-separated paths that Find resolves from a
 * name anywhere in the scene down through direct children. The value commands (type, toggle,
 * choose) go through WithPath, which splits the words into a path and a value by trying the
 * longest path first. All a command reports is gathered in one StringBuilder and returned as text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Player
{
    /// <summary>
    /// The engine player's part: loads the entry scene, runs one frame after each command and turns
    /// typed commands into what a user does on the screen. No game logic lives here.
    /// </summary>
    public static class Game
    {
        public const string EntryScene = "LogIn";
        /// <summary>
        /// Seconds per simulated frame; wait converts seconds to frames with it, so wait 1 runs 50
        /// frames before the trailing frame every command gets.
        /// </summary>
        private const float FrameTime = 0.02f;

        public static void Start()
        {
            // Assigned before the first LoadScene call, so the builder is already in place when
            // the entry scene loads.
            Engine.SceneBuilder = Scenes.Build;
            Engine.LoadScene(EntryScene);
            Engine.Frame(FrameTime);
        }

        /// <summary>
        /// Runs one command and then one frame; returns what the command prints.
        /// </summary>
        public static string Execute(string line)
        {
            var output = new StringBuilder();
            // Split drops empty entries, so runs of spaces collapse; a blank line gives no words
            // and reaches the empty case, which does nothing but still advances a frame below.
            var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // arg is everything after the first word with its inner spacing kept, e.g. "click
            // Canvas/Button_Menu" gives "Canvas/Button_Menu"; since the line is trimmed, the first
            // word starts at index 0 and Substring cuts exactly past it.
            var arg = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : string.Empty;
            switch (words.Length == 0 ? string.Empty : words[0])
            {
                case "":
                    break;
                case "scene":
                    Application.LoadLevel(arg);
                    break;
                case "show":
                    Show(arg, output);
                    break;
                case "click":
                    Click(Find(arg), arg, output);
                    break;
                case "type":
                    // These pass the split words instead of arg so WithPath can find where the
                    // path ends and the value begins; the value comes back rejoined with single
                    // spaces.
                    WithPath(words, 1, output, (go, rest) => go.GetComponent<InputField>().text = rest);
                    break;
                case "toggle":
                    // Only the exact value "on" switches the toggle on; any other value switches
                    // it off.
                    WithPath(words, 1, output, (go, rest) => go.GetComponent<Toggle>().isOn = rest == "on");
                    break;
                case "choose":
                    WithPath(words, 1, output, (go, rest) => go.GetComponent<Dropdown>().value = int.Parse(rest));
                    break;
                case "tap":
                    // Invariant culture makes a dot the decimal separator whatever the machine's
                    // locale.
                    Tap(float.Parse(words[1], CultureInfo.InvariantCulture),
                        float.Parse(words[2], CultureInfo.InvariantCulture), output);
                    break;
                case "wait":
                    // Seconds divided by FrameTime and rounded; e.g. 0.5 gives 25 frames, all run
                    // before the trailing frame.
                    var frames = (int) Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / FrameTime);
                    for (var i = 0; i < frames; i++)
                    {
                        Engine.Frame(FrameTime);
                    }
                    break;
                default:
                    output.AppendLine("unknown command: " + words[0]);
                    break;
            }
            var scene = Engine.SceneName;
            Engine.Frame(FrameTime);
            if (Engine.SceneName != scene)
            {
                // A scene loaded at the end of that frame: one more lets its scripts start.
                Engine.Frame(FrameTime);
            }
            return output.ToString();
        }

        /// <summary>
        /// An object by name (an active one first, anywhere in the scene), or by names joined with /
        /// from it; a segment #N is the Nth child.
        /// </summary>
        public static GameObject Find(string path)
        {
            // Only the first segment is searched in the whole tree; each later one is matched
            // among the current object's direct children. Matches prefer an active object and fall
            // back to an inactive one, so hidden windows stay addressable. "#2" picks the third
            // child and gives null when out of range; once current is null the loop stops and null
            // is returned.
            var segments = path.Split('/');
            // Walk lists objects depth-first, parent before children, so among equally named
            // objects the first in that order wins.
            var all = Engine.Roots.SelectMany(Walk).ToList();
            var current = all.FirstOrDefault(go => go.name == segments[0] && go.activeInHierarchy)
                          ?? all.FirstOrDefault(go => go.name == segments[0]);
            for (var i = 1; i < segments.Length && current != null; i++)
            {
                var children = Enumerable.Range(0, current.transform.childCount)
                    .Select(c => current.transform.GetChild(c).gameObject).ToList();
                current = segments[i].StartsWith("#")
                    ? children.ElementAtOrDefault(int.Parse(segments[i].Substring(1)))
                    : children.FirstOrDefault(c => c.name == segments[i] && c.activeSelf)
                      ?? children.FirstOrDefault(c => c.name == segments[i]);
            }
            return current;
        }

        private static IEnumerable<GameObject> Walk(GameObject go)
        {
            yield return go;
            for (var i = 0; i < go.transform.childCount; i++)
            {
                foreach (var child in Walk(go.transform.GetChild(i).gameObject))
                {
                    yield return child;
                }
            }
        }

        /// <summary>
        /// The path is the longest run of leading words that names an object; the rest is the value.
        /// </summary>
        private static void WithPath(string[] words, int from, StringBuilder output, Action<GameObject, string> act)
        {
            // Tries ends from the last word down, so the path is as long as possible and the value
            // keeps at least one word. E.g. "type InputField hello world": end 3 tries "InputField
            // hello", then end 2 finds "InputField" and passes "hello world". With no value word
            // the loop never runs and not found is reported.
            for (var end = words.Length - 1; end > from; end--)
            {
                var go = Find(string.Join(" ", words, from, end - from));
                if (go == null) continue;
                act(go, string.Join(" ", words, end, words.Length - end));
                return;
            }
            output.AppendLine("not found: " + string.Join(" ", words.Skip(from)));
        }

        private static void Click(GameObject go, string path, StringBuilder output)
        {
            // A missing object or one without a Button reports not found; an inactive or
            // non-interactable button reports not clickable and is not pressed.
            var button = go == null ? null : go.GetComponent<Button>();
            if (button == null)
            {
                output.AppendLine("not found: " + path);
            }
            else if (!go.activeInHierarchy || !button.interactable)
            {
                output.AppendLine("not clickable: " + path);
            }
            else
            {
                button.Click();
            }
        }

        /// <summary>
        /// Puts the pointer at screen pixel (x, y) and clicks the first button on or above the
        /// topmost object under it.
        /// </summary>
        private static void Tap(float x, float y, StringBuilder output)
        {
            Input.mousePosition = new Vector3(x, y, 0f);
            var hits = new List<RaycastResult>();
            EventSystem.current.RaycastAll(new PointerEventData(EventSystem.current) { position = Input.mousePosition }, hits);
            // Walks from the first raycast hit up through its parents and presses the first
            // interactable Button, skipping disabled ones, so a tap on a label inside a button
            // presses that button.
            for (var t = hits.Count > 0 ? hits[0].gameObject.transform : null; t != null; t = t.parent)
            {
                var button = t.gameObject.GetComponent<Button>();
                if (button == null || !button.interactable) continue;
                button.Click();
                return;
            }
            output.AppendLine("nothing to tap at " + x + " " + y);
        }

        private static void Show(string path, StringBuilder output)
        {
            // An empty path shows every root, otherwise only the found object's subtree; inactive
            // roots are skipped, and below them only children with activeSelf set are listed.
            var roots = path == string.Empty ? Engine.Roots.ToList() : new List<GameObject> { Find(path) };
            if (roots[0] == null)
            {
                output.AppendLine("not found: " + path);
                return;
            }
            foreach (var root in roots.Where(r => r.activeInHierarchy))
            {
                Show(root, 0, output);
            }
        }

        private static void Show(GameObject go, int depth, StringBuilder output)
        {
            output.Append(new string(' ', 2 * depth)).Append(go.name).Append(Describe(go));
            // Position is scaled by 108 and offset by 960 and 540: a transform at (1, -2) prints
            // @1068,324, one at the origin @960,540.
            var screen = go.transform.position * 108f;
            output.AppendLine(" @" + Math.Round(screen.x + 960f) + "," + Math.Round(screen.y + 540f));
            for (var i = 0; i < go.transform.childCount; i++)
            {
                var child = go.transform.GetChild(i).gameObject;
                if (child.activeSelf) Show(child, depth + 1, output);
            }
        }

        /// <summary>
        /// What a player sees of an object: its text, field, slider, toggle, list, picture and
        /// whether its button can be pressed.
        /// </summary>
        private static string Describe(GameObject go)
        {
            // Each component present adds its own part in this fixed order, so one object can show
            // several, e.g. a picture's sprite name followed by [button].
            var text = new StringBuilder();
            var label = go.GetComponent<Text>();
            if (label != null) text.Append(" \"" + Flat(label.text) + "\"");
            var field = go.GetComponent<InputField>();
            if (field != null) text.Append(" [input \"" + Flat(field.text) + "\"]");
            var slider = go.GetComponent<Slider>();
            if (slider != null) text.Append(" [slider " + slider.value + "/" + slider.maxValue + "]");
            var toggle = go.GetComponent<Toggle>();
            if (toggle != null) text.Append(toggle.isOn ? " [on]" : " [off]");
            var dropdown = go.GetComponent<Dropdown>();
            if (dropdown != null)
                text.Append(" [choice " + dropdown.value + ": " + string.Join(" | ", dropdown.options.Select(o => o.text)) + "]");
            var image = go.GetComponent<Image>();
            if (image != null && image.sprite != null) text.Append(" <" + image.sprite.name + ">");
            var button = go.GetComponent<Button>();
            if (button != null) text.Append(button.interactable ? " [button]" : " [button off]");
            return text.ToString();
        }

        /// <summary>
        /// Null becomes empty and newlines become " | ", so each object stays on one output line.
        /// </summary>
        private static string Flat(string text) => (text ?? string.Empty).Replace("\n", " | ");
    }
}
