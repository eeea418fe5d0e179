// Stand-in for the Unity engine: UnityEvent, the event system, pointer event data, ExecuteEvents and the
// handler interfaces. The pointer's state and the delivery of pointer events live in EventDelivery (Input.cs).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public abstract partial class UnityEventBase
    {
        /// <summary>
        /// Always 0 here, as the stub has no listeners set in the Inspector. Unity returns the
        /// count of those persistent listeners.
        /// </summary>
        public int GetPersistentEventCount()
        {
            return 0;
        }

        public void RemoveAllListeners()
        {
            ClearListeners();
        }

        protected abstract void ClearListeners();
    }

    public partial class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            listeners.Remove(call);
        }

        protected override void ClearListeners()
        {
            listeners.Clear();
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }

    public partial class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            listeners.Remove(call);
        }

        protected override void ClearListeners()
        {
            listeners.Clear();
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray())
            {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    using UnityEngine.Events;

    public enum EventTriggerType
    {
        PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick, Drag, Drop, Scroll, UpdateSelected,
        Select, Deselect, Move, InitializePotentialDrag, BeginDrag, EndDrag, Submit, Cancel
    }

    public partial class UIBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }

        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }

        public bool IsDestroyed()
        {
            return this == null;
        }
    }

    public partial class EventSystem
    {
        static readonly List<EventSystem> enabledSystems = new List<EventSystem>();
        GameObject selected;

        /// <summary>
        /// Unity makes the earliest-enabled system current and logs an error when given an unknown
        /// one. This stub returns the most recently enabled or assigned system and ignores a value
        /// that is unknown or null.
        /// </summary>
        public static EventSystem current
        {
            get { return enabledSystems.Count > 0 ? enabledSystems[enabledSystems.Count - 1] : null; }
            set
            {
                if (value != null && enabledSystems.Remove(value))
                {
                    enabledSystems.Add(value);
                }
            }
        }

        public int pixelDragThreshold = 10;
        public bool sendNavigationEvents = true;
        public GameObject firstSelectedGameObject;
        public bool alreadySelecting { get; private set; }

        public GameObject currentSelectedGameObject
        {
            get { return selected; }
        }

        protected override void OnEnable()
        {
            enabledSystems.Remove(this);
            enabledSystems.Add(this);
        }

        protected override void OnDisable()
        {
            enabledSystems.Remove(this);
        }

        protected override void Start()
        {
            if (firstSelectedGameObject != null && selected == null)
            {
                SetSelectedGameObject(firstSelectedGameObject);
            }
        }

        public void SetSelectedGameObject(GameObject selectedObject)
        {
            SetSelectedGameObject(selectedObject, new BaseEventData(this));
        }

        /// <summary>
        /// Unity logs an error when this is called while a selection is already under way, and it
        /// fires deselect before it changes the selection. This stub returns silently and changes
        /// the selection first, so deselect handlers already see the new currentSelectedGameObject.
        /// </summary>
        public void SetSelectedGameObject(GameObject selectedObject, BaseEventData pointer)
        {
            if (alreadySelecting || selectedObject == selected)
            {
                return;
            }
            alreadySelecting = true;
            GameObject previous = selected;
            selected = selectedObject;
            if (previous != null)
            {
                ExecuteEvents.Execute(previous, pointer, ExecuteEvents.deselectHandler);
            }
            if (selectedObject != null)
            {
                ExecuteEvents.Execute(selectedObject, pointer, ExecuteEvents.selectHandler);
            }
            alreadySelecting = false;
        }

        public bool IsPointerOverGameObject()
        {
            return EventDelivery.RaycastUI(Input.mousePosition, null) != null;
        }

        /// <summary>
        /// The pointer id is ignored, so this gives the same answer as the mouse-based overload.
        /// Unity asks the current input module about that particular pointer.
        /// </summary>
        public bool IsPointerOverGameObject(int pointerId)
        {
            return IsPointerOverGameObject();
        }

        /// <summary>
        /// Unity fills module, distance, depth and sorting values from every raycaster and sorts
        /// the hits. This stub leaves those values at zero and also stores the screen position as
        /// worldPosition.
        /// </summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            foreach (GameObject hit in EventDelivery.RaycastUIAll(eventData.position, null))
            {
                raycastResults.Add(new RaycastResult { gameObject = hit, screenPosition = eventData.position, worldPosition = eventData.position, index = raycastResults.Count });
            }
        }

        internal static void ResetAll()
        {
            enabledSystems.Clear();
        }
    }

    public partial class BaseEventData
    {
        readonly EventSystem system;

        public BaseEventData(EventSystem eventSystem)
        {
            system = eventSystem;
        }

        public bool used { get; private set; }

        public void Use()
        {
            used = true;
        }

        public void Reset()
        {
            used = false;
        }

        public GameObject selectedObject
        {
            get { return system != null ? system.currentSelectedGameObject : null; }
            set
            {
                if (system != null)
                {
                    system.SetSelectedGameObject(value, this);
                }
            }
        }
    }

    public partial class PointerEventData
    {
        public enum InputButton { Left = 0, Right = 1, Middle = 2 }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        public int pointerId = -1;
        public Vector2 position;
        public Vector2 delta;
        public Vector2 pressPosition;
        public Vector2 scrollDelta;
        public InputButton button;
        public int clickCount;
        public float clickTime;
        public bool eligibleForClick;
        public bool useDragThreshold = true;
        public bool dragging;
        public RaycastResult pointerCurrentRaycast;
        public RaycastResult pointerPressRaycast;
        public GameObject pointerEnter;
        public GameObject lastPress;
        public GameObject rawPointerPress;
        public GameObject pointerDrag;
        public GameObject pointerClick;
        public List<GameObject> hovered = new List<GameObject>();

        GameObject press;

        public GameObject pointerPress
        {
            get { return press; }
            set
            {
                if (press != value)
                {
                    lastPress = press;
                    press = value;
                }
            }
        }

        /// <summary>
        /// Always null in this stub. Unity returns the event camera of the raycaster behind the
        /// current or press raycast, which is null for screen-space overlay canvases or when no
        /// raycaster hit.
        /// </summary>
        public Camera enterEventCamera => null;
        public Camera pressEventCamera => null;

        public bool IsPointerMoving()
        {
            return delta.sqrMagnitude > 0f;
        }

        public bool IsScrolling()
        {
            return scrollDelta.sqrMagnitude > 0f;
        }

        public override string ToString()
        {
            return "position " + position + " delta " + delta + " button " + button + " press " + (pointerPress != null ? pointerPress.name : "none");
        }
    }

    public partial struct RaycastResult
    {
        public GameObject gameObject;
        public float distance;
        public float index;
        public int depth;
        public int sortingOrder;
        public Vector3 worldPosition;
        public Vector3 worldNormal;
        public Vector2 screenPosition;

        public bool isValid
        {
            get { return gameObject != null; }
        }

        /// <summary>
        /// Resets every field to its default, so worldNormal becomes zero, whereas Unity's Clear
        /// sets it to Vector3.up.
        /// </summary>
        public void Clear()
        {
            this = default(RaycastResult);
        }
    }

    public partial class EventTrigger : IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler,
        IPointerClickHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IDropHandler, IScrollHandler,
        IInitializePotentialDragHandler, ISelectHandler, IDeselectHandler
    {
        public class TriggerEvent : UnityEvent<BaseEventData> { }

        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        /// <summary>
        /// Unity's EventTrigger also handles update-selected, move, submit and cancel events. This
        /// stub implements none of those interfaces, so entries with UpdateSelected, Move, Submit
        /// or Cancel never fire.
        /// </summary>
        public List<Entry> triggers = new List<Entry>();

        void Fire(EventTriggerType id, BaseEventData eventData)
        {
            foreach (Entry entry in triggers.ToArray())
            {
                if (entry.eventID == id && entry.callback != null)
                {
                    entry.callback.Invoke(eventData);
                }
            }
        }

        public virtual void OnPointerEnter(PointerEventData eventData) { Fire(EventTriggerType.PointerEnter, eventData); }
        public virtual void OnPointerExit(PointerEventData eventData) { Fire(EventTriggerType.PointerExit, eventData); }
        public virtual void OnPointerDown(PointerEventData eventData) { Fire(EventTriggerType.PointerDown, eventData); }
        public virtual void OnPointerUp(PointerEventData eventData) { Fire(EventTriggerType.PointerUp, eventData); }
        public virtual void OnPointerClick(PointerEventData eventData) { Fire(EventTriggerType.PointerClick, eventData); }
        public virtual void OnBeginDrag(PointerEventData eventData) { Fire(EventTriggerType.BeginDrag, eventData); }
        public virtual void OnDrag(PointerEventData eventData) { Fire(EventTriggerType.Drag, eventData); }
        public virtual void OnEndDrag(PointerEventData eventData) { Fire(EventTriggerType.EndDrag, eventData); }
        public virtual void OnDrop(PointerEventData eventData) { Fire(EventTriggerType.Drop, eventData); }
        public virtual void OnScroll(PointerEventData eventData) { Fire(EventTriggerType.Scroll, eventData); }
        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { Fire(EventTriggerType.InitializePotentialDrag, eventData); }
        public virtual void OnSelect(BaseEventData eventData) { Fire(EventTriggerType.Select, eventData); }
        public virtual void OnDeselect(BaseEventData eventData) { Fire(EventTriggerType.Deselect, eventData); }
    }

    public partial interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public partial interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public partial interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public partial interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public partial interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public partial interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public partial interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public partial interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
    public partial interface IDropHandler { void OnDrop(PointerEventData eventData); }
    public partial interface IScrollHandler { void OnScroll(PointerEventData eventData); }
    public partial interface IInitializePotentialDragHandler { void OnInitializePotentialDrag(PointerEventData eventData); }
    public partial interface ISelectHandler { void OnSelect(BaseEventData eventData); }
    public partial interface IDeselectHandler { void OnDeselect(BaseEventData eventData); }

    public static partial class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static readonly EventFunction<IPointerEnterHandler> pointerEnterHandler = (h, d) => h.OnPointerEnter(ValidateEventData<PointerEventData>(d));
        public static readonly EventFunction<IPointerExitHandler> pointerExitHandler = (h, d) => h.OnPointerExit(ValidateEventData<PointerEventData>(d));
        public static readonly EventFunction<IPointerDownHandler> pointerDownHandler = (h, d) => h.OnPointerDown(ValidateEventData<PointerEventData>(d));
        public static readonly EventFunction<IPointerUpHandler> pointerUpHandler = (h, d) => h.OnPointerUp(ValidateEventData<PointerEventData>(d));
        public static readonly EventFunction<IPointerClickHandler> pointerClickHandler = (h, d) => h.OnPointerClick(ValidateEventData<PointerEventData>(d));
        public static readonly EventFunction<IInitializePotentialDragHandler> initializePotentialDrag = (h, d) => h.OnInitializePotentialDrag(ValidateEventData<PointerEventData>(d));
        public static readonly EventFunction<IBeginDragHandler> beginDragHandler = (h, d) => h.OnBeginDrag(ValidateEventData<PointerEventData>(d));
        public static readonly EventFunction<IDragHandler> dragHandler = (h, d) => h.OnDrag(ValidateEventData<PointerEventData>(d));
        public static readonly EventFunction<IEndDragHandler> endDragHandler = (h, d) => h.OnEndDrag(ValidateEventData<PointerEventData>(d));
        public static readonly EventFunction<IDropHandler> dropHandler = (h, d) => h.OnDrop(ValidateEventData<PointerEventData>(d));
        public static readonly EventFunction<IScrollHandler> scrollHandler = (h, d) => h.OnScroll(ValidateEventData<PointerEventData>(d));
        public static readonly EventFunction<ISelectHandler> selectHandler = (h, d) => h.OnSelect(d);
        public static readonly EventFunction<IDeselectHandler> deselectHandler = (h, d) => h.OnDeselect(d);

        public static T ValidateEventData<T>(BaseEventData data) where T : class
        {
            T result = data as T;
            if (result == null)
            {
                throw new ArgumentException("Invalid type: " + data.GetType() + " passed to event expecting " + typeof(T));
            }
            return result;
        }

        static List<T> Handlers<T>(GameObject go) where T : IEventSystemHandler
        {
            List<T> result = new List<T>();
            if (go == null || !go.activeInHierarchy)
            {
                return result;
            }
            foreach (Component component in go.GetComponents<Component>())
            {
                if (component is T handler)
                {
                    Behaviour behaviour = component as Behaviour;
                    if (behaviour == null || behaviour.isActiveAndEnabled)
                    {
                        result.Add(handler);
                    }
                }
            }
            return result;
        }

        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            List<T> handlers = Handlers<T>(target);
            foreach (T handler in handlers)
            {
                Component component = handler as Component;
                if (component == null || component.gameObject == null)
                {
                    continue;
                }
                // Unity catches and logs an exception thrown by a handler and goes on to the next
                // one. Here the exception propagates, and the remaining handlers on the object are
                // skipped.
                functor(handler, eventData);
            }
            return handlers.Count > 0;
        }

        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
        {
            for (Transform t = root != null ? root.transform : null; t != null; t = t.parent)
            {
                if (Execute(t.gameObject, eventData, callbackFunction))
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        public static bool CanHandleEvent<T>(GameObject go) where T : IEventSystemHandler
        {
            return Handlers<T>(go).Count > 0;
        }

        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            for (Transform t = root != null ? root.transform : null; t != null; t = t.parent)
            {
                if (CanHandleEvent<T>(t.gameObject))
                {
                    return t.gameObject;
                }
            }
            return null;
        }
    }
}
