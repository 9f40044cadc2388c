/*
 * A stand-in for Unity's event system (UnityEngine.EventSystems), not the engine: the selected
 * object, and the pointer down and up listeners that a scene gives a button.
 */
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current = new EventSystem();

        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected)
        {
            currentSelectedGameObject = selected;
        }
    }

    public class PointerEventData
    {
    }

    public enum EventTriggerType
    {
        PointerDown,
        PointerUp
    }

    public class EventTrigger : Component
    {
        public class Entry
        {
            public EventTriggerType eventID;
            public UnityEvent callback = new UnityEvent();
        }

        public List<Entry> triggers = new List<Entry>();

        public void OnPointerDown(PointerEventData eventData)
        {
            triggers.FindAll(entry => entry.eventID == EventTriggerType.PointerDown).ForEach(entry => entry.callback.Invoke());
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            triggers.FindAll(entry => entry.eventID == EventTriggerType.PointerUp).ForEach(entry => entry.callback.Invoke());
        }
    }
}
