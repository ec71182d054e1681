// Engine stand-in (not the Unity engine): the UI widgets the scripts use, holding their values.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        float fill = 1f;
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp(value, 0f, 1f); } }
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();
            public void AddListener(Action call) { listeners.Add(call); }
            public void RemoveListener(Action call) { listeners.Remove(call); }
            /// <summary>Runs over a copy, so a listener may remove itself; a listener's exception is reported
            /// and the others still run.</summary>
            public void Invoke()
            {
                foreach (Action a in listeners.ToArray())
                    try { a(); }
                    catch (Exception e) { Host.Report(e); }
            }
        }
    }
}
