// A stand-in for Unity's UI, TextMeshPro and Input System packages, written for this project: not
// Unity's code. It holds only the members that src/ and the example call.
using System;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        private Action calls;

        public void AddListener(Action call)
        {
            calls += call;
        }

        public void Invoke()
        {
            calls?.Invoke();
        }
    }

    public class UnityEvent<T>
    {
        private Action<T> calls;

        public void AddListener(Action<T> call)
        {
            calls += call;
        }

        public void Invoke(T value)
        {
            calls?.Invoke(value);
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Toggle : Component
    {
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        private bool on;

        /// <summary>
        /// A change of value calls the onValueChanged listeners with the new value.
        /// </summary>
        public bool isOn
        {
            get { return on; }
            set
            {
                if (on != value)
                {
                    on = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }

    public class Button : Component
    {
        public UnityEvent onClick = new UnityEvent();
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}

namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        /// <summary>
        /// What an action's callback gets; the host makes one that holds the value.
        /// </summary>
        public struct CallbackContext
        {
            private readonly object value;

            public CallbackContext(object value)
            {
                this.value = value;
            }

            public T ReadValue<T>() where T : struct
            {
                return (T)value;
            }
        }
    }
}
