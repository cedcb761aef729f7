// Part of the plain stand-in for the Unity engine, written from the game's callers:
// the UI components (Text, Image, Button, Slider, InputField, Toggle, ToggleGroup, Dropdown,
// GridLayoutGroup). They hold what is shown; the player program reads and drives them.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>
    /// Something drawn: an object with a Graphic is hit by EventSystem.RaycastAll.
    /// </summary>
    public abstract class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        /// <summary>
        /// A click by the player: fires the listeners only when the button is active in the
        /// hierarchy, enabled and interactable. A listener's exception is logged.
        /// </summary>
        public void Click()
        {
            if (gameObject is not null && gameObject.activeInHierarchy && enabled && interactable)
            {
                Engine.Guard(onClick.Invoke);
            }
        }
    }

    /// <summary>
    /// The value is kept within [minValue, maxValue] (0 to 1 until the scene sets them).
    /// </summary>
    public class Slider : Selectable
    {
        private float _minValue;
        private float _maxValue = 1f;
        private float _value;

        public float minValue
        {
            get => _minValue;
            set
            {
                _minValue = value;
                this.value = _value;
            }
        }

        public float maxValue
        {
            get => _maxValue;
            set
            {
                _maxValue = value;
                this.value = _value;
            }
        }

        public float value
        {
            get => _value;
            set => _value = Mathf.Clamp(value, _minValue, _maxValue);
        }
    }

    public class InputField : Selectable
    {
        public string text { get; set; } = "";
    }

    /// <summary>
    /// Turning on a toggle of a group turns the group's other toggles off.
    /// </summary>
    public class Toggle : Selectable
    {
        private bool _isOn;

        public ToggleGroup group { get; set; }

        public bool isOn
        {
            get => _isOn;
            set
            {
                if (_isOn == value)
                {
                    return;
                }

                _isOn = value;
                if (value && group is not null)
                {
                    group.TurnOthersOff(this);
                }
            }
        }
    }

    /// <summary>
    /// Its toggles are the scene's toggles whose group is this one.
    /// </summary>
    public class ToggleGroup : MonoBehaviour
    {
        public IEnumerable<Toggle> ActiveToggles()
        {
            return Members().FindAll(toggle => toggle.isOn);
        }

        internal void TurnOthersOff(Toggle on)
        {
            foreach (var toggle in Members())
            {
                if (!ReferenceEquals(toggle, on))
                {
                    toggle.isOn = false;
                }
            }
        }

        private List<Toggle> Members()
        {
            var members = new List<Toggle>();
            foreach (var go in Engine.SceneObjects())
            {
                foreach (var component in go.Components)
                {
                    if (component is Toggle toggle && ReferenceEquals(toggle.group, this))
                    {
                        members.Add(toggle);
                    }
                }
            }

            return members;
        }
    }

    /// <summary>
    /// Setting value to a new index fires onValueChanged; AddOptions does not.
    /// </summary>
    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public OptionData()
            {
            }

            public OptionData(string text)
            {
                this.text = text;
            }

            public string text { get; set; }
        }

        public class DropdownEvent : UnityEvent<int>
        {
        }

        private int _value;

        public List<OptionData> options { get; set; } = new List<OptionData>();

        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();

        public int value
        {
            get => _value;
            set
            {
                var index = Math.Max(0, Math.Min(value, options.Count - 1));
                if (index == _value)
                {
                    return;
                }

                _value = index;
                Engine.Guard(() => onValueChanged.Invoke(index));
            }
        }

        public void AddOptions(List<OptionData> options)
        {
            this.options.AddRange(options);
        }

        internal override void AfterClone()
        {
            options = new List<OptionData>(options);
        }
    }

    public class GridLayoutGroup : MonoBehaviour
    {
        public Vector2 cellSize { get; set; } = new Vector2(100f, 100f);
    }
}
