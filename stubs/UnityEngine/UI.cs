// Stand-in for the Unity engine: UnityEngine.UI. Graphics keep what is set (nothing is drawn; CrossFade* fades the
// CanvasRenderer's colour in simulated time, as Unity does); the selectables react to the pointer events that
// EventDelivery hands them as Unity's do. No layout engine: layout calls are accepted and change nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Imitates the uGUI components. Graphics, images, text and layout components keep the settings
    /// they are given. The selectables change their values from the pointer events, key presses and
    /// typed characters that reach them, and report each change through their UnityEvents. While
    /// enabled, a ScrollRect listens to its scrollbars' value events, and its LateUpdate writes
    /// their size and value back whenever the view, content or position has changed. An InputField
    /// keeps its text, caret, selection and focus in a TextEditing helper, which the field's Update
    /// feeds with the current frame's input.
    /// </summary>
    public enum CanvasUpdate { Prelayout = 0, Layout = 1, PostLayout = 2, PreRender = 3, LatePreRender = 4, MaxUpdateValue = 5 }

    public partial class VertexHelper : IDisposable
    {
        readonly List<Vector3> positions = new List<Vector3>();
        readonly List<Color32> colors = new List<Color32>();
        readonly List<Vector2> uvs = new List<Vector2>();
        readonly List<int> indices = new List<int>();

        public int currentVertCount => positions.Count;
        public int currentIndexCount => indices.Count;

        public void Clear()
        {
            positions.Clear();
            colors.Clear();
            uvs.Clear();
            indices.Clear();
        }

        public void AddVert(Vector3 position, Color32 color, Vector2 uv0)
        {
            positions.Add(position);
            colors.Add(color);
            uvs.Add(uv0);
        }

        public void AddTriangle(int idx0, int idx1, int idx2)
        {
            indices.Add(idx0);
            indices.Add(idx1);
            indices.Add(idx2);
        }

        public void Dispose()
        {
            Clear();
        }
    }

    public abstract partial class Graphic
    {
        Color m_Color = Color.white;
        bool m_RaycastTarget = true;
        Material m_Material;
        Coroutine fade;

        public virtual Color color
        {
            get => m_Color;
            set
            {
                m_Color = value;
                SetVerticesDirty();
            }
        }

        public virtual bool raycastTarget
        {
            get => m_RaycastTarget;
            set => m_RaycastTarget = value;
        }

        public virtual Material material
        {
            get => m_Material;
            set
            {
                m_Material = value;
                SetMaterialDirty();
            }
        }

        public virtual Material materialForRendering => material;
        public virtual Texture mainTexture => null;
        public RectTransform rectTransform => transform as RectTransform;
        public Canvas canvas => GetComponentInParent<Canvas>();
        /// <summary>
        /// Always -1 here, whereas Unity reports the CanvasRenderer's absolute depth once the
        /// graphic has been drawn.
        /// </summary>
        public int depth => -1;

        public CanvasRenderer canvasRenderer
        {
            get
            {
                CanvasRenderer renderer = GetComponent<CanvasRenderer>();
                return renderer != null ? renderer : gameObject.AddComponent<CanvasRenderer>();
            }
        }

        public virtual void SetAllDirty()
        {
            SetLayoutDirty();
            SetVerticesDirty();
            SetMaterialDirty();
        }

        /// <summary>
        /// These dirty hooks are empty here, so nothing is queued for a rebuild. In Unity they
        /// register the graphic with the canvas update registry and fire the dirty callbacks.
        /// </summary>
        public virtual void SetLayoutDirty() { }
        public virtual void SetVerticesDirty() { }
        public virtual void SetMaterialDirty() { }
        public virtual void SetNativeSize() { }

        /// <summary>
        /// The quad built here is thrown away and never reaches the CanvasRenderer, unlike Unity,
        /// where a PreRender rebuild uploads the dirty geometry and material.
        /// </summary>
        public virtual void Rebuild(CanvasUpdate update)
        {
            if (update == CanvasUpdate.PreRender)
            {
                VertexHelper vh = new VertexHelper();
                OnPopulateMesh(vh);
            }
        }

        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            RectTransform rect = rectTransform;
            if (rect == null)
            {
                return;
            }
            Rect r = rect.rect;
            Color32 c = color;
            vh.AddVert(new Vector3(r.xMin, r.yMin), c, new Vector2(0f, 0f));
            vh.AddVert(new Vector3(r.xMin, r.yMax), c, new Vector2(0f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMax), c, new Vector2(1f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMin), c, new Vector2(1f, 0f));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }

        /// <summary>
        /// Only the rect is tested here. Unity's Graphic.Raycast does not test the rect (its
        /// GraphicRaycaster does that). It instead consults raycast filters such as an Image's
        /// alpha threshold or a Mask, and CanvasGroups that block raycasts.
        /// </summary>
        public virtual bool Raycast(Vector2 sp, Camera eventCamera)
        {
            return isActiveAndEnabled && rectTransform != null && RectTransformUtility.RectangleContainsScreenPoint(rectTransform, sp, eventCamera);
        }

        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
        {
            CrossFadeColor(targetColor, duration, ignoreTimeScale, useAlpha, true);
        }

        // Fades the CanvasRenderer's colour (the graphic's own colour stays), as Unity's tween runner does.
        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
        {
            if (!useRGB && !useAlpha)
            {
                return;
            }
            CanvasRenderer renderer = canvasRenderer;
            Color start = renderer.GetColor();
            if (fade != null)
            {
                StopCoroutine(fade);
                fade = null;
            }
            if (start == targetColor)
            {
                return;
            }
            Color target = useRGB && useAlpha ? targetColor
                : useRGB ? new Color(targetColor.r, targetColor.g, targetColor.b, start.a)
                : new Color(start.r, start.g, start.b, targetColor.a);
            if (duration <= 0f || !gameObject.activeInHierarchy)
            {
                renderer.SetColor(target);
                return;
            }
            fade = StartCoroutine(Fade(renderer, start, target, duration, ignoreTimeScale));
        }

        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            CrossFadeColor(new Color(1f, 1f, 1f, alpha), duration, ignoreTimeScale, true, false);
        }

        IEnumerator Fade(CanvasRenderer renderer, Color start, Color target, float duration, bool ignoreTimeScale)
        {
            float elapsed = 0f;
            while (elapsed < duration)
            {
                elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
                renderer.SetColor(Color.Lerp(start, target, Mathf.Clamp01(elapsed / duration)));
                yield return null;
            }
            renderer.SetColor(target);
            fade = null;
        }
    }

    public abstract partial class MaskableGraphic
    {
        public bool maskable = true;
        public bool isMaskingGraphic;
    }

    public partial class Image
    {
        public enum Type { Simple = 0, Sliced = 1, Tiled = 2, Filled = 3 }
        public enum FillMethod { Horizontal = 0, Vertical = 1, Radial90 = 2, Radial180 = 3, Radial360 = 4 }
        public enum OriginHorizontal { Left = 0, Right = 1 }
        public enum OriginVertical { Bottom = 0, Top = 1 }
        public enum Origin90 { BottomLeft = 0, TopLeft = 1, TopRight = 2, BottomRight = 3 }
        public enum Origin180 { Bottom = 0, Left = 1, Top = 2, Right = 3 }
        public enum Origin360 { Bottom = 0, Right = 1, Top = 2, Left = 3 }

        Sprite m_Sprite;
        Sprite m_OverrideSprite;
        float m_FillAmount = 1f;

        public Type type = Type.Simple;
        public bool preserveAspect;
        public bool fillCenter = true;
        public FillMethod fillMethod = FillMethod.Radial360;
        public bool fillClockwise = true;
        public int fillOrigin;
        public float alphaHitTestMinimumThreshold;
        public bool useSpriteMesh;
        public float pixelsPerUnitMultiplier = 1f;

        public Sprite sprite
        {
            get => m_Sprite;
            set
            {
                if (m_Sprite != value)
                {
                    m_Sprite = value;
                    SetAllDirty();
                }
            }
        }

        public Sprite overrideSprite
        {
            get => activeSprite;
            set => m_OverrideSprite = value;
        }

        Sprite activeSprite => m_OverrideSprite != null ? m_OverrideSprite : m_Sprite;

        public float fillAmount
        {
            get => m_FillAmount;
            set => m_FillAmount = Mathf.Clamp01(value);
        }

        public override Texture mainTexture => activeSprite != null ? activeSprite.texture : null;

        public float pixelsPerUnit
        {
            get
            {
                float spritePixelsPerUnit = activeSprite != null ? activeSprite.pixelsPerUnit : 100f;
                Canvas c = canvas;
                float reference = c != null ? c.referencePixelsPerUnit : 100f;
                return spritePixelsPerUnit / reference;
            }
        }

        public override void SetNativeSize()
        {
            Sprite s = activeSprite;
            RectTransform rect = rectTransform;
            if (s == null || rect == null)
            {
                return;
            }
            float ppu = pixelsPerUnit * pixelsPerUnitMultiplier;
            rect.anchorMax = rect.anchorMin;
            rect.sizeDelta = new Vector2(s.rect.width / ppu, s.rect.height / ppu);
        }
    }

    public partial class RawImage
    {
        Texture m_Texture;

        public Texture texture
        {
            get => m_Texture;
            set
            {
                if (m_Texture != value)
                {
                    m_Texture = value;
                    SetAllDirty();
                }
            }
        }

        public Rect uvRect = new Rect(0f, 0f, 1f, 1f);

        public override Texture mainTexture => m_Texture;

        public override void SetNativeSize()
        {
            RectTransform rect = rectTransform;
            if (m_Texture == null || rect == null)
            {
                return;
            }
            rect.anchorMax = rect.anchorMin;
            // The size is not rounded here, whereas Unity rounds each side with Mathf.RoundToInt.
            rect.sizeDelta = new Vector2(m_Texture.width * uvRect.width, m_Texture.height * uvRect.height);
        }
    }

    public partial class Text
    {
        string m_Text = "";

        public virtual string text
        {
            get => m_Text;
            set => m_Text = value ?? "";
        }

        public int fontSize = 14;
        public bool supportRichText = true;
        public bool resizeTextForBestFit;
        public int resizeTextMinSize = 10;
        public int resizeTextMaxSize = 40;
        public float lineSpacing = 1f;
        public bool alignByGeometry;
    }

    public partial class Shadow
    {
        public Color effectColor = new Color(0f, 0f, 0f, 0.5f);
        public Vector2 effectDistance = new Vector2(1f, -1f);
        public bool useGraphicAlpha = true;

        public Graphic graphic => GetComponent<Graphic>();
    }

    public partial class ContentSizeFitter
    {
        public enum FitMode { Unconstrained = 0, MinSize = 1, PreferredSize = 2 }

        public FitMode horizontalFit = FitMode.Unconstrained;
        public FitMode verticalFit = FitMode.Unconstrained;

        public void SetLayoutHorizontal() { }
        public void SetLayoutVertical() { }
    }

    // No layout engine: rebuilds are accepted and change nothing.
    public static partial class LayoutRebuilder
    {
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
        public static void MarkLayoutForRebuild(RectTransform rect) { }
    }

    public partial class Selectable : IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
    {
        public enum Transition { None = 0, ColorTint = 1, SpriteSwap = 2, Animation = 3 }

        bool m_Interactable = true;
        public Graphic targetGraphic;
        /// <summary>
        /// Transition is only stored. No pointer, selection or interactable change tints, swaps or
        /// animates targetGraphic here, unlike Unity, which cross-fades it through the colour block
        /// or swaps sprites on each state change.
        /// </summary>
        public Transition transition = Transition.ColorTint;

        protected bool isPointerInside { get; set; }
        protected bool isPointerDown { get; set; }
        protected bool hasSelection { get; set; }

        public bool interactable
        {
            get => m_Interactable;
            set
            {
                if (m_Interactable == value)
                {
                    return;
                }
                m_Interactable = value;
                if (!m_Interactable && EventSystem.current != null && EventSystem.current.currentSelectedGameObject == gameObject)
                {
                    EventSystem.current.SetSelectedGameObject(null);
                }
            }
        }

        public Image image
        {
            get => targetGraphic as Image;
            set => targetGraphic = value;
        }

        // Interactable, and no CanvasGroup above says otherwise.
        public virtual bool IsInteractable()
        {
            if (!m_Interactable)
            {
                return false;
            }
            for (Transform t = transform; t != null; t = t.parent)
            {
                bool stop = false;
                foreach (CanvasGroup group in t.GetComponents<CanvasGroup>())
                {
                    if (!group.enabled)
                    {
                        continue;
                    }
                    if (!group.interactable)
                    {
                        return false;
                    }
                    if (group.ignoreParentGroups)
                    {
                        stop = true;
                    }
                }
                if (stop)
                {
                    break;
                }
            }
            return true;
        }

        // Slider and Scrollbar follow a left-button drag while usable.
        internal bool MayDrag(PointerEventData eventData)
        {
            return IsActive() && IsInteractable() && eventData.button == PointerEventData.InputButton.Left;
        }

        protected override void OnDisable()
        {
            isPointerInside = false;
            isPointerDown = false;
            hasSelection = false;
        }

        public virtual void Select()
        {
            if (EventSystem.current == null || EventSystem.current.alreadySelecting)
            {
                return;
            }
            EventSystem.current.SetSelectedGameObject(gameObject);
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }
            // Selection here ignores navigation, whereas Unity does not select a Selectable whose
            // navigation mode is None.
            if (IsInteractable() && EventSystem.current != null)
            {
                EventSystem.current.SetSelectedGameObject(gameObject, eventData);
            }
            isPointerDown = true;
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left)
            {
                isPointerDown = false;
            }
        }

        public virtual void OnPointerEnter(PointerEventData eventData)
        {
            isPointerInside = true;
        }

        public virtual void OnPointerExit(PointerEventData eventData)
        {
            isPointerInside = false;
        }

        public virtual void OnSelect(BaseEventData eventData)
        {
            hasSelection = true;
        }

        public virtual void OnDeselect(BaseEventData eventData)
        {
            hasSelection = false;
        }
    }

    public partial class Button : IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        void Press()
        {
            if (!IsActive() || !IsInteractable())
            {
                return;
            }
            onClick.Invoke();
        }

        /// <summary>
        /// Only a left click presses here. Unity's Button also presses when a submit event reaches
        /// it while it is selected.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left)
            {
                Press();
            }
        }
    }

    public partial class Toggle : IPointerClickHandler
    {
        public enum ToggleTransition { None = 0, Fade = 1 }
        public class ToggleEvent : UnityEvent<bool> { }

        public ToggleTransition toggleTransition = ToggleTransition.Fade;
        public Graphic graphic;
        public ToggleEvent onValueChanged = new ToggleEvent();
        ToggleGroup m_Group;
        bool m_IsOn;

        public ToggleGroup group
        {
            get => m_Group;
            set => SetToggleGroup(value, true);
        }

        public bool isOn
        {
            get => m_IsOn;
            set => Set(value, true);
        }

        public void SetIsOnWithoutNotify(bool value)
        {
            Set(value, false);
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            SetToggleGroup(m_Group, false);
            PlayEffect(true);
        }

        protected override void OnDisable()
        {
            SetToggleGroup(null, false);
            base.OnDisable();
        }

        void SetToggleGroup(ToggleGroup newGroup, bool setMemberValue)
        {
            if (m_Group != null)
            {
                m_Group.UnregisterToggle(this);
            }
            if (setMemberValue)
            {
                m_Group = newGroup;
            }
            if (newGroup != null && IsActive())
            {
                newGroup.RegisterToggle(this);
            }
            if (newGroup != null && m_IsOn && IsActive())
            {
                newGroup.NotifyToggleOn(this);
            }
        }

        void Set(bool value, bool sendCallback)
        {
            if (m_IsOn == value)
            {
                return;
            }
            m_IsOn = value;
            if (m_Group != null && m_Group.isActiveAndEnabled && IsActive())
            {
                if (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff))
                {
                    m_IsOn = true;
                    m_Group.NotifyToggleOn(this, sendCallback);
                }
            }
            PlayEffect(toggleTransition == ToggleTransition.None);
            if (sendCallback)
            {
                onValueChanged.Invoke(m_IsOn);
            }
        }

        void PlayEffect(bool instant)
        {
            if (graphic != null)
            {
                graphic.CrossFadeAlpha(m_IsOn ? 1f : 0f, instant ? 0f : 0.1f, true);
            }
        }

        void InternalToggle()
        {
            if (!IsActive() || !IsInteractable())
            {
                return;
            }
            isOn = !isOn;
        }

        /// <summary>
        /// As with Button, Unity's Toggle also flips on a submit event, which this one does not
        /// handle.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left)
            {
                InternalToggle();
            }
        }
    }

    public partial class ToggleGroup
    {
        readonly List<Toggle> m_Toggles = new List<Toggle>();
        public bool allowSwitchOff;

        protected override void Start()
        {
            EnsureValidState();
        }

        protected override void OnEnable()
        {
            EnsureValidState();
        }

        public void RegisterToggle(Toggle toggle)
        {
            if (!m_Toggles.Contains(toggle))
            {
                m_Toggles.Add(toggle);
            }
        }

        public void UnregisterToggle(Toggle toggle)
        {
            m_Toggles.Remove(toggle);
        }

        /// <summary>
        /// A toggle that is not registered in the group is accepted here, whereas Unity throws an
        /// ArgumentException.
        /// </summary>
        public void NotifyToggleOn(Toggle toggle, bool sendCallback = true)
        {
            foreach (Toggle other in m_Toggles.ToArray())
            {
                if (other == toggle)
                {
                    continue;
                }
                if (sendCallback)
                {
                    other.isOn = false;
                }
                else
                {
                    other.SetIsOnWithoutNotify(false);
                }
            }
        }

        public void EnsureValidState()
        {
            if (!allowSwitchOff && !AnyTogglesOn() && m_Toggles.Count != 0)
            {
                m_Toggles[0].isOn = true;
                NotifyToggleOn(m_Toggles[0]);
            }
        }

        public bool AnyTogglesOn()
        {
            return m_Toggles.Exists(t => t.isOn);
        }

        public IEnumerable<Toggle> ActiveToggles()
        {
            return m_Toggles.FindAll(t => t.isOn);
        }

        public Toggle GetFirstActiveToggle()
        {
            return m_Toggles.Find(t => t.isOn);
        }

        public void SetAllTogglesOff(bool sendCallback = true)
        {
            bool oldAllowSwitchOff = allowSwitchOff;
            allowSwitchOff = true;
            foreach (Toggle toggle in m_Toggles.ToArray())
            {
                if (sendCallback)
                {
                    toggle.isOn = false;
                }
                else
                {
                    toggle.SetIsOnWithoutNotify(false);
                }
            }
            allowSwitchOff = oldAllowSwitchOff;
        }
    }

    public partial class Slider : IDragHandler, IInitializePotentialDragHandler
    {
        public enum Direction { LeftToRight = 0, RightToLeft = 1, BottomToTop = 2, TopToBottom = 3 }
        public class SliderEvent : UnityEvent<float> { }

        public RectTransform fillRect;
        public RectTransform handleRect;
        public SliderEvent onValueChanged = new SliderEvent();
        Direction m_Direction = Direction.LeftToRight;
        float m_MinValue;
        float m_MaxValue = 1f;
        bool m_WholeNumbers;
        float m_Value;

        public Direction direction
        {
            get => m_Direction;
            set
            {
                m_Direction = value;
                UpdateVisuals();
            }
        }

        public float minValue
        {
            get => m_MinValue;
            set
            {
                m_MinValue = value;
                Set(m_Value);
                UpdateVisuals();
            }
        }

        public float maxValue
        {
            get => m_MaxValue;
            set
            {
                m_MaxValue = value;
                Set(m_Value);
                UpdateVisuals();
            }
        }

        public bool wholeNumbers
        {
            get => m_WholeNumbers;
            set
            {
                m_WholeNumbers = value;
                Set(m_Value);
                UpdateVisuals();
            }
        }

        public virtual float value
        {
            get => m_WholeNumbers ? Mathf.Round(m_Value) : m_Value;
            set => Set(value);
        }

        public float normalizedValue
        {
            get => Mathf.Approximately(m_MinValue, m_MaxValue) ? 0f : Mathf.InverseLerp(m_MinValue, m_MaxValue, value);
            set => this.value = Mathf.Lerp(m_MinValue, m_MaxValue, value);
        }

        public virtual void SetValueWithoutNotify(float input)
        {
            Set(input, false);
        }

        float ClampValue(float input)
        {
            float newValue = Mathf.Clamp(input, m_MinValue, m_MaxValue);
            return m_WholeNumbers ? Mathf.Round(newValue) : newValue;
        }

        protected virtual void Set(float input, bool sendCallback = true)
        {
            float newValue = ClampValue(input);
            if (m_Value == newValue)
            {
                return;
            }
            m_Value = newValue;
            UpdateVisuals();
            if (sendCallback)
            {
                onValueChanged.Invoke(newValue);
            }
        }

        int axis => m_Direction == Direction.LeftToRight || m_Direction == Direction.RightToLeft ? 0 : 1;
        bool reverseValue => m_Direction == Direction.RightToLeft || m_Direction == Direction.TopToBottom;

        void UpdateVisuals()
        {
            float normalized = normalizedValue;
            if (fillRect != null)
            {
                Image fillImage = fillRect.GetComponent<Image>();
                if (fillImage != null && fillImage.type == Image.Type.Filled)
                {
                    fillImage.fillAmount = normalized;
                }
                else
                {
                    Vector2 anchorMin = Vector2.zero;
                    Vector2 anchorMax = Vector2.one;
                    if (reverseValue)
                    {
                        anchorMin[axis] = 1f - normalized;
                    }
                    else
                    {
                        anchorMax[axis] = normalized;
                    }
                    fillRect.anchorMin = anchorMin;
                    fillRect.anchorMax = anchorMax;
                }
            }
            if (handleRect != null)
            {
                Vector2 anchorMin = Vector2.zero;
                Vector2 anchorMax = Vector2.one;
                anchorMin[axis] = anchorMax[axis] = reverseValue ? 1f - normalized : normalized;
                handleRect.anchorMin = anchorMin;
                handleRect.anchorMax = anchorMax;
            }
        }

        // The value under the pointer along the slider's own rect.
        void UpdateDrag(PointerEventData eventData)
        {
            // There is no grab offset here, so a press that lands on the handle away from its
            // centre makes the value jump to the pointer. Unity measures along the handle's or
            // fill's parent rect and keeps the pointer's offset from the handle's centre.
            RectTransform clickRect = transform as RectTransform;
            if (clickRect == null || clickRect.rect.size[axis] <= 0f)
            {
                return;
            }
            Vector2 local = EventDelivery.ToLocal(clickRect, eventData.position);
            Rect r = clickRect.rect;
            float normalized = Mathf.Clamp01((local[axis] - r.min[axis]) / r.size[axis]);
            normalizedValue = reverseValue ? 1f - normalized : normalized;
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            if (!MayDrag(eventData))
            {
                return;
            }
            base.OnPointerDown(eventData);
            UpdateDrag(eventData);
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (MayDrag(eventData))
            {
                UpdateDrag(eventData);
            }
        }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData)
        {
            eventData.useDragThreshold = false;
        }
    }

    public partial class Scrollbar : IBeginDragHandler, IDragHandler, IInitializePotentialDragHandler
    {
        public enum Direction { LeftToRight = 0, RightToLeft = 1, BottomToTop = 2, TopToBottom = 3 }
        public class ScrollEvent : UnityEvent<float> { }

        public RectTransform handleRect;
        public ScrollEvent onValueChanged = new ScrollEvent();
        Direction m_Direction = Direction.LeftToRight;
        float m_Value;
        float m_Size = 0.2f;
        int m_NumberOfSteps;

        public Direction direction
        {
            get => m_Direction;
            set
            {
                m_Direction = value;
                UpdateVisuals();
            }
        }

        public float value
        {
            get
            {
                float v = m_Value;
                if (m_NumberOfSteps > 1)
                {
                    v = Mathf.Round(v * (m_NumberOfSteps - 1)) / (m_NumberOfSteps - 1);
                }
                return v;
            }
            set => Set(value);
        }

        public float size
        {
            get => m_Size;
            set
            {
                m_Size = Mathf.Clamp01(value);
                UpdateVisuals();
            }
        }

        public int numberOfSteps
        {
            get => m_NumberOfSteps;
            set
            {
                m_NumberOfSteps = value;
                Set(m_Value);
                UpdateVisuals();
            }
        }

        public virtual void SetValueWithoutNotify(float input)
        {
            Set(input, false);
        }

        void Set(float input, bool sendCallback = true)
        {
            float current = value;
            m_Value = Mathf.Clamp01(input);
            if (current == value)
            {
                return;
            }
            UpdateVisuals();
            if (sendCallback)
            {
                onValueChanged.Invoke(value);
            }
        }

        int axis => m_Direction == Direction.LeftToRight || m_Direction == Direction.RightToLeft ? 0 : 1;
        bool reverseValue => m_Direction == Direction.RightToLeft || m_Direction == Direction.TopToBottom;

        void UpdateVisuals()
        {
            if (handleRect == null)
            {
                return;
            }
            Vector2 anchorMin = Vector2.zero;
            Vector2 anchorMax = Vector2.one;
            float movement = Mathf.Clamp01(value) * (1f - m_Size);
            if (reverseValue)
            {
                anchorMin[axis] = 1f - movement - m_Size;
                anchorMax[axis] = 1f - movement;
            }
            else
            {
                anchorMin[axis] = movement;
                anchorMax[axis] = movement + m_Size;
            }
            handleRect.anchorMin = anchorMin;
            handleRect.anchorMax = anchorMax;
        }

        // The handle's centre follows the pointer along the bar's own rect.
        void UpdateDrag(PointerEventData eventData)
        {
            // Unity measures along the handle's parent rect and keeps the offset at which the
            // handle was grabbed. Here the handle's centre snaps to the pointer at drag start.
            RectTransform container = transform as RectTransform;
            if (container == null)
            {
                return;
            }
            Rect r = container.rect;
            float remaining = r.size[axis] * (1f - m_Size);
            if (remaining <= 0f)
            {
                return;
            }
            Vector2 local = EventDelivery.ToLocal(container, eventData.position);
            float position = local[axis] - r.min[axis] - r.size[axis] * m_Size * 0.5f;
            float normalized = Mathf.Clamp01(position / remaining);
            Set(reverseValue ? 1f - normalized : normalized);
        }

        // A press on the bar beside the handle moves one page (the handle's size) towards the pointer.
        public override void OnPointerDown(PointerEventData eventData)
        {
            if (!MayDrag(eventData))
            {
                return;
            }
            base.OnPointerDown(eventData);
            if (handleRect != null && RectTransformUtility.RectangleContainsScreenPoint(handleRect, eventData.position))
            {
                return;
            }
            RectTransform container = transform as RectTransform;
            if (container == null)
            {
                return;
            }
            Rect r = container.rect;
            Vector2 local = EventDelivery.ToLocal(container, eventData.position);
            float pointer = (local[axis] - r.min[axis]) / Mathf.Max(r.size[axis], 0.0001f);
            float handleCentre = (reverseValue ? 1f - value : value) * (1f - m_Size) + m_Size * 0.5f;
            float step = (pointer < handleCentre ? -1f : 1f) * (reverseValue ? -1f : 1f) * Mathf.Max(m_Size, 0.1f);
            // A single page step per press here. Unity keeps stepping every frame while the press
            // is held beside the handle.
            Set(Mathf.Clamp01(value + step));
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (MayDrag(eventData))
            {
                UpdateDrag(eventData);
            }
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (MayDrag(eventData))
            {
                UpdateDrag(eventData);
            }
        }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData)
        {
            eventData.useDragThreshold = false;
        }
    }

    public partial class ScrollRect : IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IScrollHandler
    {
        public enum MovementType { Unrestricted = 0, Elastic = 1, Clamped = 2 }
        public enum ScrollbarVisibility { Permanent = 0, AutoHide = 1, AutoHideAndExpandViewport = 2 }
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        public RectTransform content;
        public RectTransform viewport;
        public bool horizontal = true;
        public bool vertical = true;
        public MovementType movementType = MovementType.Elastic;
        public float elasticity = 0.1f;
        public bool inertia = true;
        public float decelerationRate = 0.135f;
        public float scrollSensitivity = 1f;
        public ScrollbarVisibility horizontalScrollbarVisibility;
        public ScrollbarVisibility verticalScrollbarVisibility;
        public float horizontalScrollbarSpacing;
        public float verticalScrollbarSpacing;
        public ScrollRectEvent onValueChanged = new ScrollRectEvent();

        Scrollbar m_HorizontalScrollbar;
        Scrollbar m_VerticalScrollbar;
        Vector2 m_Velocity;
        bool m_Dragging;
        bool m_Scrolling;
        Vector2 m_PointerStartLocalCursor;
        Vector2 m_ContentStartPosition;
        Vector2 m_PrevPosition;
        Bounds m_PrevContentBounds;
        Bounds m_PrevViewBounds;
        bool m_HasPrev;

        public Vector2 velocity
        {
            get => m_Velocity;
            set => m_Velocity = value;
        }

        public Scrollbar horizontalScrollbar
        {
            get => m_HorizontalScrollbar;
            set
            {
                if (m_HorizontalScrollbar != null)
                {
                    m_HorizontalScrollbar.onValueChanged.RemoveListener(SetHorizontalNormalizedPosition);
                }
                m_HorizontalScrollbar = value;
                if (m_HorizontalScrollbar != null && isActiveAndEnabled)
                {
                    m_HorizontalScrollbar.onValueChanged.AddListener(SetHorizontalNormalizedPosition);
                }
            }
        }

        public Scrollbar verticalScrollbar
        {
            get => m_VerticalScrollbar;
            set
            {
                if (m_VerticalScrollbar != null)
                {
                    m_VerticalScrollbar.onValueChanged.RemoveListener(SetVerticalNormalizedPosition);
                }
                m_VerticalScrollbar = value;
                if (m_VerticalScrollbar != null && isActiveAndEnabled)
                {
                    m_VerticalScrollbar.onValueChanged.AddListener(SetVerticalNormalizedPosition);
                }
            }
        }

        protected override void OnEnable()
        {
            if (m_HorizontalScrollbar != null)
            {
                m_HorizontalScrollbar.onValueChanged.AddListener(SetHorizontalNormalizedPosition);
            }
            if (m_VerticalScrollbar != null)
            {
                m_VerticalScrollbar.onValueChanged.AddListener(SetVerticalNormalizedPosition);
            }
        }

        protected override void OnDisable()
        {
            if (m_HorizontalScrollbar != null)
            {
                m_HorizontalScrollbar.onValueChanged.RemoveListener(SetHorizontalNormalizedPosition);
            }
            if (m_VerticalScrollbar != null)
            {
                m_VerticalScrollbar.onValueChanged.RemoveListener(SetVerticalNormalizedPosition);
            }
            m_Dragging = false;
            m_Scrolling = false;
            m_HasPrev = false;
            m_Velocity = Vector2.zero;
        }

        RectTransform viewRect => viewport != null ? viewport : transform as RectTransform;

        Bounds ViewBounds()
        {
            return viewRect != null ? EventDelivery.WorldBounds(viewRect) : new Bounds();
        }

        // The content's bounds, grown to the view's size about the content's pivot when smaller (as Unity does).
        Bounds ContentBounds(Vector2 shift)
        {
            Bounds b = EventDelivery.WorldBounds(content);
            Vector3 scale = ParentScale();
            b.center += new Vector3(shift.x * scale.x, shift.y * scale.y, 0f);
            Vector3 size = b.size;
            Vector3 center = b.center;
            Vector3 viewSize = ViewBounds().size;
            Vector2 pivot = content.pivot;
            for (int axis = 0; axis < 2; axis++)
            {
                float excess = viewSize[axis] - size[axis];
                if (excess > 0f)
                {
                    center[axis] -= excess * (pivot[axis] - 0.5f);
                    size[axis] = viewSize[axis];
                }
            }
            return new Bounds(center, size);
        }

        Vector3 ParentScale()
        {
            Vector3 scale = content != null && content.parent != null ? content.parent.lossyScale : Vector3.one;
            return new Vector3(scale.x == 0f ? 1f : scale.x, scale.y == 0f ? 1f : scale.y, 1f);
        }

        // How far the content must move (in its anchored units) to stay inside the view.
        Vector2 CalculateOffset(Vector2 delta)
        {
            Vector2 offset = Vector2.zero;
            if (content == null || movementType == MovementType.Unrestricted)
            {
                return offset;
            }
            Bounds c = ContentBounds(delta);
            Bounds view = ViewBounds();
            Vector3 scale = ParentScale();
            if (horizontal)
            {
                float minOffset = view.min.x - c.min.x;
                float maxOffset = view.max.x - c.max.x;
                if (minOffset < -0.001f)
                {
                    offset.x = minOffset / scale.x;
                }
                else if (maxOffset > 0.001f)
                {
                    offset.x = maxOffset / scale.x;
                }
            }
            if (vertical)
            {
                float minOffset = view.min.y - c.min.y;
                float maxOffset = view.max.y - c.max.y;
                if (maxOffset > 0.001f)
                {
                    offset.y = maxOffset / scale.y;
                }
                else if (minOffset < -0.001f)
                {
                    offset.y = minOffset / scale.y;
                }
            }
            return offset;
        }

        public Vector2 normalizedPosition
        {
            get => new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition);
            set
            {
                SetNormalizedPosition(value.x, 0);
                SetNormalizedPosition(value.y, 1);
            }
        }

        public float horizontalNormalizedPosition
        {
            get => GetNormalizedPosition(0);
            set => SetNormalizedPosition(value, 0);
        }

        public float verticalNormalizedPosition
        {
            get => GetNormalizedPosition(1);
            set => SetNormalizedPosition(value, 1);
        }

        float GetNormalizedPosition(int axis)
        {
            if (content == null)
            {
                return 0f;
            }
            Bounds c = ContentBounds(Vector2.zero);
            Bounds view = ViewBounds();
            if (c.size[axis] <= view.size[axis] || Mathf.Approximately(c.size[axis], view.size[axis]))
            {
                return view.min[axis] > c.min[axis] ? 1f : 0f;
            }
            return (view.min[axis] - c.min[axis]) / (c.size[axis] - view.size[axis]);
        }

        void SetHorizontalNormalizedPosition(float value)
        {
            SetNormalizedPosition(value, 0);
        }

        void SetVerticalNormalizedPosition(float value)
        {
            SetNormalizedPosition(value, 1);
        }

        protected virtual void SetNormalizedPosition(float value, int axis)
        {
            if (content == null)
            {
                return;
            }
            Bounds c = ContentBounds(Vector2.zero);
            Bounds view = ViewBounds();
            float hiddenLength = c.size[axis] - view.size[axis];
            float contentMinPosition = view.min[axis] - value * hiddenLength;
            Vector2 anchored = content.anchoredPosition;
            float newAnchoredPosition = anchored[axis] + (contentMinPosition - c.min[axis]) / ParentScale()[axis];
            if (Mathf.Abs(anchored[axis] - newAnchoredPosition) > 0.01f)
            {
                anchored[axis] = newAnchoredPosition;
                content.anchoredPosition = anchored;
                m_Velocity[axis] = 0f;
            }
        }

        protected virtual void SetContentAnchoredPosition(Vector2 position)
        {
            if (!horizontal)
            {
                position.x = content.anchoredPosition.x;
            }
            if (!vertical)
            {
                position.y = content.anchoredPosition.y;
            }
            if (position != content.anchoredPosition)
            {
                content.anchoredPosition = position;
            }
        }

        public virtual void StopMovement()
        {
            m_Velocity = Vector2.zero;
        }

        public virtual void OnScroll(PointerEventData data)
        {
            if (!IsActive() || content == null)
            {
                return;
            }
            Vector2 delta = data.scrollDelta;
            delta.y *= -1;
            if (vertical && !horizontal)
            {
                if (Mathf.Abs(delta.x) > Mathf.Abs(delta.y))
                {
                    delta.y = delta.x;
                }
                delta.x = 0;
            }
            if (horizontal && !vertical)
            {
                if (Mathf.Abs(delta.y) > Mathf.Abs(delta.x))
                {
                    delta.x = delta.y;
                }
                delta.y = 0;
            }
            if (data.IsScrolling())
            {
                m_Scrolling = true;
            }
            Vector2 position = content.anchoredPosition + delta * scrollSensitivity;
            if (movementType == MovementType.Clamped)
            {
                position += CalculateOffset(position - content.anchoredPosition);
            }
            SetContentAnchoredPosition(position);
        }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left)
            {
                m_Velocity = Vector2.zero;
            }
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || content == null || viewRect == null)
            {
                return;
            }
            m_PointerStartLocalCursor = EventDelivery.ToLocal(viewRect, eventData.position);
            m_ContentStartPosition = content.anchoredPosition;
            m_Dragging = true;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive() || content == null)
            {
                return;
            }
            Vector2 local = EventDelivery.ToLocal(viewRect, eventData.position);
            Vector2 position = m_ContentStartPosition + (local - m_PointerStartLocalCursor);
            Vector2 offset = CalculateOffset(position - content.anchoredPosition);
            position += offset;
            if (movementType == MovementType.Elastic)
            {
                Vector3 viewSize = ViewBounds().size;
                if (offset.x != 0)
                {
                    position.x -= RubberDelta(offset.x, viewSize.x);
                }
                if (offset.y != 0)
                {
                    position.y -= RubberDelta(offset.y, viewSize.y);
                }
            }
            SetContentAnchoredPosition(position);
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left)
            {
                m_Dragging = false;
            }
        }

        // Critically damped spring towards the target (the elastic return), as Unity's Mathf.SmoothDamp.
        static float SmoothDamp(float current, float target, ref float velocity, float smoothTime, float deltaTime)
        {
            smoothTime = Mathf.Max(0.0001f, smoothTime);
            float omega = 2f / smoothTime;
            float x = omega * deltaTime;
            float exp = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
            float change = current - target;
            float temp = (velocity + omega * change) * deltaTime;
            velocity = (velocity - omega * temp) * exp;
            float output = target + (change + temp) * exp;
            if ((target - current > 0f) == (output > target))
            {
                output = target;
                velocity = (output - target) / deltaTime;
            }
            return output;
        }

        static float RubberDelta(float overStretching, float viewSize)
        {
            if (viewSize <= 0f)
            {
                return 0f;
            }
            return (1 - (1 / ((Mathf.Abs(overStretching) * 0.55f / viewSize) + 1))) * viewSize * Mathf.Sign(overStretching);
        }

        protected virtual void LateUpdate()
        {
            if (content == null)
            {
                return;
            }
            // A zero frame time is not guarded here. Unity skips the movement and velocity updates
            // when unscaledDeltaTime is 0.
            float deltaTime = Time.unscaledDeltaTime;
            Vector2 offset = CalculateOffset(Vector2.zero);
            if (!m_Dragging && (offset != Vector2.zero || m_Velocity != Vector2.zero))
            {
                Vector2 position = content.anchoredPosition;
                for (int axis = 0; axis < 2; axis++)
                {
                    if (movementType == MovementType.Elastic && offset[axis] != 0)
                    {
                        float speed = m_Velocity[axis];
                        float smoothTime = m_Scrolling ? elasticity * 3f : elasticity;
                        position[axis] = SmoothDamp(content.anchoredPosition[axis], content.anchoredPosition[axis] + offset[axis], ref speed, smoothTime, deltaTime);
                        if (Mathf.Abs(speed) < 1)
                        {
                            speed = 0;
                        }
                        m_Velocity[axis] = speed;
                    }
                    else if (inertia)
                    {
                        m_Velocity[axis] *= Mathf.Pow(decelerationRate, deltaTime);
                        if (Mathf.Abs(m_Velocity[axis]) < 1)
                        {
                            m_Velocity[axis] = 0;
                        }
                        position[axis] += m_Velocity[axis] * deltaTime;
                    }
                    else
                    {
                        m_Velocity[axis] = 0;
                    }
                }
                if (movementType == MovementType.Clamped)
                {
                    position += CalculateOffset(position - content.anchoredPosition);
                }
                SetContentAnchoredPosition(position);
            }
            if (m_Dragging && inertia && m_HasPrev)
            {
                Vector2 newVelocity = (content.anchoredPosition - m_PrevPosition) / deltaTime;
                m_Velocity = Vector2.Lerp(m_Velocity, newVelocity, deltaTime * 10);
            }
            Bounds view = ViewBounds();
            Bounds c = ContentBounds(Vector2.zero);
            if (!m_HasPrev || view.center != m_PrevViewBounds.center || view.size != m_PrevViewBounds.size
                || c.center != m_PrevContentBounds.center || c.size != m_PrevContentBounds.size || content.anchoredPosition != m_PrevPosition)
            {
                UpdateScrollbars(offset);
                onValueChanged.Invoke(normalizedPosition);
                UpdatePrevData();
            }
            UpdateScrollbarVisibility();
            m_Scrolling = false;
        }

        void UpdatePrevData()
        {
            m_PrevPosition = content.anchoredPosition;
            m_PrevViewBounds = ViewBounds();
            m_PrevContentBounds = ContentBounds(Vector2.zero);
            m_HasPrev = true;
        }

        void UpdateScrollbars(Vector2 offset)
        {
            Bounds c = ContentBounds(Vector2.zero);
            Bounds view = ViewBounds();
            if (m_HorizontalScrollbar != null)
            {
                m_HorizontalScrollbar.size = c.size.x > 0 ? Mathf.Clamp01((view.size.x - Mathf.Abs(offset.x)) / c.size.x) : 1f;
                m_HorizontalScrollbar.value = horizontalNormalizedPosition;
            }
            if (m_VerticalScrollbar != null)
            {
                m_VerticalScrollbar.size = c.size.y > 0 ? Mathf.Clamp01((view.size.y - Mathf.Abs(offset.y)) / c.size.y) : 1f;
                m_VerticalScrollbar.value = verticalNormalizedPosition;
            }
        }

        /// <summary>
        /// Here AutoHideAndExpandViewport only hides the bar, whereas Unity also grows the viewport
        /// into the freed space. Permanent leaves the bar as it is, whereas Unity shows it exactly
        /// when its axis is enabled.
        /// </summary>
        void UpdateScrollbarVisibility()
        {
            Bounds c = EventDelivery.WorldBounds(content);
            Bounds view = ViewBounds();
            if (m_HorizontalScrollbar != null && horizontalScrollbarVisibility != ScrollbarVisibility.Permanent)
            {
                bool needed = c.size.x > view.size.x + 0.01f;
                if (m_HorizontalScrollbar.gameObject.activeSelf != needed)
                {
                    m_HorizontalScrollbar.gameObject.SetActive(needed);
                }
            }
            if (m_VerticalScrollbar != null && verticalScrollbarVisibility != ScrollbarVisibility.Permanent)
            {
                bool needed = c.size.y > view.size.y + 0.01f;
                if (m_VerticalScrollbar.gameObject.activeSelf != needed)
                {
                    m_VerticalScrollbar.gameObject.SetActive(needed);
                }
            }
        }

        public virtual void Rebuild(CanvasUpdate executing)
        {
            if (executing == CanvasUpdate.PostLayout && content != null)
            {
                UpdateScrollbars(Vector2.zero);
                UpdatePrevData();
            }
        }
    }

    public partial class InputField : IPointerClickHandler
    {
        public enum ContentType { Standard = 0, Autocorrected = 1, IntegerNumber = 2, DecimalNumber = 3, Alphanumeric = 4, Name = 5, EmailAddress = 6, Password = 7, Pin = 8, Custom = 9 }
        public enum LineType { SingleLine = 0, MultiLineSubmit = 1, MultiLineNewline = 2 }
        public class OnChangeEvent : UnityEvent<string> { }
        public class SubmitEvent : UnityEvent<string> { }
        public class EndEditEvent : UnityEvent<string> { }

        public Text textComponent;
        public Graphic placeholder;
        public ContentType contentType = ContentType.Standard;
        public LineType lineType = LineType.SingleLine;
        public bool readOnly;
        public int characterLimit;
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public EndEditEvent onEndEdit = new EndEditEvent();
        public SubmitEvent onSubmit = new SubmitEvent();
        readonly TextEditing editing = new TextEditing();

        public string text
        {
            get => editing.text;
            set => SetText(value, true);
        }

        public void SetTextWithoutNotify(string input)
        {
            SetText(input, false);
        }

        void SetText(string value, bool sendCallback)
        {
            // Single-line fields keep any newlines and tabs set through text here, whereas Unity
            // removes them for LineType.SingleLine.
            if (editing.SetText(value, characterLimit, Validation))
            {
                UpdateLabel();
                if (sendCallback)
                {
                    onValueChanged.Invoke(editing.text);
                }
            }
        }

        /// <summary>
        /// Name and EmailAddress fields accept any character here, whereas Unity applies its Name
        /// and EmailAddress character validation to them.
        /// </summary>
        char Validation => contentType == ContentType.IntegerNumber || contentType == ContentType.Pin ? 'i'
            : contentType == ContentType.DecimalNumber ? 'd' : contentType == ContentType.Alphanumeric ? 'a' : ' ';

        void UpdateLabel()
        {
            if (textComponent != null)
            {
                textComponent.text = editing.Label(contentType == ContentType.Password || contentType == ContentType.Pin);
            }
            editing.ShowPlaceholder(placeholder);
        }

        public bool isFocused => editing.focused;
        public bool multiLine => lineType != LineType.SingleLine;

        public int caretPosition
        {
            get => editing.caret;
            set => editing.Caret = value;
        }

        public int selectionAnchorPosition
        {
            get => editing.anchor;
            set => editing.Anchor = value;
        }

        public int selectionFocusPosition
        {
            get => editing.caret;
            set => caretPosition = value;
        }

        /// <summary>
        /// Focus takes effect at once here, whereas Unity's ActivateInputField defers activation to
        /// the field's next update.
        /// </summary>
        public void ActivateInputField()
        {
            editing.Activate(this);
        }

        public void DeactivateInputField()
        {
            if (editing.focused)
            {
                editing.focused = false;
                onEndEdit.Invoke(editing.text);
            }
        }

        public void MoveTextEnd(bool shift)
        {
            editing.MoveTo(editing.text.Length, shift);
        }

        public void MoveTextStart(bool shift)
        {
            editing.MoveTo(0, shift);
        }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            ActivateInputField();
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            DeactivateInputField();
            base.OnDeselect(eventData);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left)
            {
                ActivateInputField();
            }
        }

        protected override void OnDisable()
        {
            DeactivateInputField();
            base.OnDisable();
        }

        // Keys and characters typed this frame reach the focused field.
        protected virtual void Update()
        {
            if (!editing.focused || readOnly)
            {
                return;
            }
            TextEditing.Outcome outcome = editing.ProcessInput(lineType == LineType.MultiLineNewline, out string newText);
            if (newText != null)
            {
                SetText(newText, true);
            }
            if (outcome == TextEditing.Outcome.Submit)
            {
                onSubmit.Invoke(editing.text);
                DeactivateInputField();
            }
            else if (outcome == TextEditing.Outcome.Cancel)
            {
                // Escape keeps the edited text here, whereas Unity restores the text the field
                // held when it gained focus.
                DeactivateInputField();
            }
        }
    }

    // The editing state shared by InputField and TMP_InputField: text, caret, selection, focus, typed input.
    internal class TextEditing
    {
        public enum Outcome { None, Submit, Cancel }

        public string text = "";
        public int caret;
        public int anchor;
        public bool focused;
        public bool selectAllOnFocus = true;
        public string originalText = "";

        public int Caret
        {
            set => caret = Mathf.Clamp(value, 0, text.Length);
        }

        public int Anchor
        {
            set => anchor = Mathf.Clamp(value, 0, text.Length);
        }

        public string Label(bool masked)
        {
            return masked ? new string('*', text.Length) : text;
        }

        public void ShowPlaceholder(Graphic placeholder)
        {
            if (placeholder != null)
            {
                placeholder.enabled = text.Length == 0;
            }
        }

        public void MoveTo(int position, bool shift)
        {
            caret = position;
            if (!shift)
            {
                anchor = caret;
            }
        }

        // Sets the text (limited and validated); true when it changed.
        public bool SetText(string value, int characterLimit, char validation)
        {
            value = (value ?? "").Replace("\0", "");
            if (validation != ' ')
            {
                System.Text.StringBuilder valid = new System.Text.StringBuilder();
                foreach (char c in value)
                {
                    if (Accepts(valid.ToString(), c, validation))
                    {
                        valid.Append(c);
                    }
                }
                value = valid.ToString();
            }
            if (characterLimit > 0 && value.Length > characterLimit)
            {
                value = value.Substring(0, characterLimit);
            }
            if (value == text)
            {
                return false;
            }
            text = value;
            caret = Mathf.Clamp(caret, 0, text.Length);
            anchor = Mathf.Clamp(anchor, 0, text.Length);
            return true;
        }

        static bool Accepts(string before, char c, char validation)
        {
            switch (validation)
            {
                case 'i': return char.IsDigit(c) || (c == '-' && before.Length == 0);
                case 'd': return char.IsDigit(c) || (c == '-' && before.Length == 0) || ((c == '.' || c == ',') && before.IndexOf('.') < 0 && before.IndexOf(',') < 0);
                case 'a': return char.IsLetterOrDigit(c);
                default: return true;
            }
        }

        // Focuses the field (if it can take input) and makes it the selected object.
        public void Activate(Selectable field)
        {
            if (!field.isActiveAndEnabled || !field.IsInteractable() || focused)
            {
                return;
            }
            originalText = text;
            focused = true;
            caret = text.Length;
            anchor = selectAllOnFocus ? 0 : caret;
            if (EventSystem.current != null && EventSystem.current.currentSelectedGameObject != field.gameObject)
            {
                EventSystem.current.SetSelectedGameObject(field.gameObject);
            }
        }

        // Applies this frame's typed characters and editing keys; newText is the edited text (null if none).
        public Outcome ProcessInput(bool newlineOnReturn, out string newText)
        {
            newText = null;
            string edited = text;
            int c = caret;
            int a = anchor;
            bool changed = false;
            foreach (char typed in Input.inputString)
            {
                if (typed == '\b')
                {
                    if (a != c)
                    {
                        Cut(ref edited, ref c, ref a);
                    }
                    else if (c > 0)
                    {
                        edited = edited.Remove(c - 1, 1);
                        c--;
                        a = c;
                    }
                    changed = true;
                }
                else if (typed == '\n' || typed == '\r')
                {
                    if (!newlineOnReturn)
                    {
                        Commit(edited, c, a, changed, out newText);
                        return Outcome.Submit;
                    }
                    Insert(ref edited, ref c, ref a, '\n');
                    changed = true;
                }
                else if (typed >= ' ')
                {
                    Insert(ref edited, ref c, ref a, typed);
                    changed = true;
                }
            }
            if (Input.GetKeyDown(KeyCode.Delete))
            {
                if (a != c)
                {
                    Cut(ref edited, ref c, ref a);
                }
                else if (c < edited.Length)
                {
                    edited = edited.Remove(c, 1);
                }
                changed = true;
            }
            // Arrows, Home and End always collapse the selection here, and each fires once per key
            // press. Unity extends the selection with Shift, repeats held keys and handles Ctrl
            // shortcuts such as copy, paste and select-all.
            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                c = a = Mathf.Max(0, Mathf.Min(c, a) - (a == c ? 1 : 0));
            }
            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                c = a = Mathf.Min(edited.Length, Mathf.Max(c, a) + (a == c ? 1 : 0));
            }
            if (Input.GetKeyDown(KeyCode.Home))
            {
                c = a = 0;
            }
            if (Input.GetKeyDown(KeyCode.End))
            {
                c = a = edited.Length;
            }
            Commit(edited, c, a, changed, out newText);
            return Input.GetKeyDown(KeyCode.Escape) ? Outcome.Cancel : Outcome.None;
        }

        void Commit(string edited, int c, int a, bool changed, out string newText)
        {
            newText = changed ? edited : null;
            caret = c;
            anchor = a;
        }

        static void Cut(ref string s, ref int c, ref int a)
        {
            int start = Mathf.Min(c, a);
            int end = Mathf.Max(c, a);
            s = s.Remove(start, end - start);
            c = a = start;
        }

        static void Insert(ref string s, ref int c, ref int a, char ch)
        {
            if (a != c)
            {
                Cut(ref s, ref c, ref a);
            }
            s = s.Insert(c, ch.ToString());
            c++;
            a = c;
        }
    }
}
