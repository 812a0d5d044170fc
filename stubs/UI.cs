// Stand-in for Unity's UI (UnityEngine.UI): Text, Image and Slider hold their values, and a
// Button calls what the scene binds to it when the host presses it.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }

    public class Slider : Behaviour
    {
        float m_Value;
        float m_Max = 1f;
        public float minValue;

        // The value stays within minValue..maxValue.
        public float value
        {
            get { return m_Value; }
            set { m_Value = Math.Clamp(value, minValue, Math.Max(minValue, m_Max)); }
        }

        public float maxValue
        {
            get { return m_Max; }
            set { m_Max = value; this.value = m_Value; }
        }
    }

    public class Button : Behaviour
    {
        public Action onClick;
    }
}
