// Stand-in for the Unity engine: UnityEngine.EventSystems (EventTrigger); the host and tests "click" through its handlers.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems {
    public class BaseEventData { }

    public class PointerEventData : BaseEventData { }

    public enum EventTriggerType {
        PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick
    }

    public class EventTrigger : MonoBehaviour {
        public class TriggerEvent : UnityEvent<BaseEventData> { }

        public class Entry {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers { get; } = new List<Entry>();

        /// <summary>
        /// Only down, up and click have handlers, so PointerEnter and PointerExit entries never
        /// fire here, unlike Unity's EventTrigger, which handles those too.
        /// </summary>
        public virtual void OnPointerDown(PointerEventData eventData) { Execute(EventTriggerType.PointerDown, eventData); }
        public virtual void OnPointerUp(PointerEventData eventData) { Execute(EventTriggerType.PointerUp, eventData); }
        public virtual void OnPointerClick(PointerEventData eventData) { Execute(EventTriggerType.PointerClick, eventData); }

        void Execute(EventTriggerType id, BaseEventData eventData) {
            foreach (var e in triggers.ToArray())
                if (e.eventID == id) e.callback?.Invoke(eventData);
        }
    }
}
