// Stand-in for UnityEngine.UI and UnityEngine.Events: the widgets' state and events, nothing drawn.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    /// <summary>A call set in a layout: a method by name ("Method", or "Type.Method") of one of the
    /// target's components, the first that has it, with an object as its argument if one is set.</summary>
    [Serializable]
    public class PersistentCall
    {
        public GameObject target;
        public string method;
        public object argument;
    }

    [Serializable]
    public class UnityEventBase
    {
        public List<PersistentCall> calls = new List<PersistentCall>();

        /// <summary>Runs the layout's calls; one with no argument of its own gets the event's.</summary>
        protected void InvokeCalls(object arg)
        {
            foreach (var c in calls)
                if (c.target)
                {
                    var parts = c.method.Split('.');
                    foreach (var m in c.target.GetComponents<MonoBehaviour>())
                        if ((parts.Length == 1 || m.GetType().Name == parts[0]) && Messages.Send(m, parts[parts.Length - 1], c.argument != null ? c.argument : arg))
                            break;
                }
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        [NonSerialized] readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        public void Invoke()
        {
            InvokeCalls(null);
            foreach (var l in listeners.ToArray())
                l();
        }
    }

    [Serializable]
    public class UnityEvent<T> : UnityEventBase
    {
        [NonSerialized] readonly List<Action<T>> listeners = new List<Action<T>>();

        public void AddListener(Action<T> call)
        {
            listeners.Add(call);
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        public void Invoke(T arg)
        {
            InvokeCalls(arg);
            foreach (var l in listeners.ToArray())
                l(arg);
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public Material material;

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }

        public virtual void SetVerticesDirty()
        {
        }

        public virtual void SetLayoutDirty()
        {
        }
    }

    public class Text : Graphic
    {
        [SerializeField] protected string m_Text = "";
        public Font font;
        public TextAnchor alignment;
        public int fontSize = 14;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;

        /// <summary>
        /// This stub leaves sizeDelta unchanged. Unity resizes the rect to the sprite's native
        /// size.
        /// </summary>
        public void SetNativeSize()
        {
        }
    }

    public class InputField : Selectable
    {
        [Serializable]
        public class SubmitEvent : Events.UnityEvent<string>
        {
        }

        public string text = "";
        public SubmitEvent onEndEdit = new SubmitEvent();
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ToggleEvent : Events.UnityEvent<bool>
        {
        }

        [SerializeField] bool m_IsOn;
        public ToggleEvent onValueChanged = new ToggleEvent();

        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value)
                    return;
                m_IsOn = value;
                onValueChanged.Invoke(value);
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (enabled && gameObject.activeInHierarchy && interactable)
                isOn = !isOn;
        }
    }

    public class Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            public string text;
        }

        [Serializable]
        public class DropdownEvent : Events.UnityEvent<int>
        {
        }

        public List<OptionData> options = new List<OptionData>();
        public Text captionText;

        /// <summary>Closes the option list (nothing is drawn here).</summary>
        public void Hide()
        {
        }
        [SerializeField] int m_Value;
        public DropdownEvent onValueChanged = new DropdownEvent();

        public int value
        {
            get { return m_Value; }
            set
            {
                value = Math.Max(0, Math.Min(value, options.Count - 1));
                if (m_Value == value)
                    return;
                m_Value = value;
                if (captionText != null && options.Count > 0)
                    captionText.text = options[value].text;
                onValueChanged.Invoke(value);
            }
        }
    }

    public struct SpriteState
    {
        public Sprite pressedSprite;
    }

    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public bool interactable = true;
        public SpriteState spriteState;

        public virtual void OnPointerDown(PointerEventData eventData)
        {
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ButtonClickedEvent : Events.UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (isActiveAndEnabled() && interactable)
                onClick.Invoke();
        }

        bool isActiveAndEnabled()
        {
            return enabled && gameObject.activeInHierarchy;
        }
    }

    /// <summary>An outline effect on a graphic: its colour only, nothing is drawn.</summary>
    public class Outline : UIBehaviour
    {
        public Color effectColor;
    }

    public class Slider : Selectable
    {
        public float minValue;
        public float maxValue = 1f;
        [SerializeField] float m_Value;

        public float value
        {
            get { return m_Value; }
            // This stub fires no event on set. Unity's Slider invokes onValueChanged when the
            // value changes.
            set { m_Value = Mathf.Clamp(value, minValue, maxValue); }
        }
    }
}
