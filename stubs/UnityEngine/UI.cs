// Stand-in for the Unity engine: the UI components and events the scripts use.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() { foreach (var l in listeners.ToList()) l(); }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class ToggleGroup : Behaviour { }

    public class Toggle : Behaviour
    {
        public ToggleGroup group;
        bool on;
        public bool isOn
        {
            get => on;
            // Setting isOn only sets the value and, when on, clears the rest of the group; Unity's
            // Toggle also raises onValueChanged.
            set
            {
                on = value;
                if (value && group != null)
                    foreach (var t in Engine.all.SelectMany(g => g.GetComponents<Toggle>()))
                        if (t != this && t.group == group) t.on = false;
            }
        }
    }
}
