// Stand-in for the game engine's UI components (UnityEngine.UI), holding only what the scripts in
// src/ read and write; nothing is drawn.
using System;

namespace UnityEngine.UI
{
    public class Text : Component { public string text = ""; }

    public class Image : Component
    {
        public Sprite sprite;
        public Transform rectTransform => transform;
    }

    /// <summary>Setting value calls onValueChanged, as a slider wired in the scene does.</summary>
    public class Slider : Component
    {
        float current;
        public Action<float> onValueChanged;

        public float value
        {
            get => current;
            set { current = value; onValueChanged?.Invoke(value); }
        }
    }

    /// <summary>image is the Image on the button's own object.</summary>
    public class Button : Component
    {
        public Image image => GetComponent<Image>();
    }
}
