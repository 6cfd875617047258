// Stand-in for Unity's events and Input System, which can't be had here: only what is called.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        private Action listeners;

        public void AddListener(Action call) => listeners += call;

        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.InputSystem
{
    public class InputAction(string control)
    {
        private static readonly HashSet<InputAction> enabledActions = new();
        private readonly string control = control;

        public event Action<CallbackContext> started, performed, canceled;

        public void Enable() => enabledActions.Add(this);

        public void Disable() => enabledActions.Remove(this);

        // The device side: a control's value at rest fires canceled, any other started and performed.
        public static void Set(string control, object value)
        {
            foreach (InputAction action in enabledActions.Where(a => a.control == control))
            {
                (value.Equals(0f) || value.Equals(Vector2.zero) ? action.canceled : action.started + action.performed)?.Invoke(new CallbackContext(value));
            }
        }

        public record struct CallbackContext(object value)
        {
            public T ReadValue<T>() => (T)value;
        }
    }
}
