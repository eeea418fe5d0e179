// Stand-in for the Unity engine: the type declarations of the stand-in, one place for all.
// Each type's members are written in partial parts in the other files of stubs/.
// Namespaces that the scripts only name in `using` lines hold a placeholder so that they exist.
namespace ReadWriteCsv { internal static class NamespacePlaceholder { } }
namespace UIEffectNamespace { internal static class NamespacePlaceholder { } }
namespace Mkey { internal static class NamespacePlaceholder { } }
namespace LTRectExt { internal static class NamespacePlaceholder { } }
namespace UnityEngine.SocialPlatforms { internal static class NamespacePlaceholder { } }
namespace UnityEngine.Serialization { internal static class NamespacePlaceholder { } }
namespace UnityEngine.Rendering { internal static class NamespacePlaceholder { } }
namespace UnityEngine.Playables { internal static class NamespacePlaceholder { } }

namespace UnityEngine
{
    // objects and components (Core.cs)
    public partial class Object { }
    public partial class GameObject : Object { }
    public partial class Component : Object { }
    public partial class Behaviour : Component { }
    public partial class MonoBehaviour : Behaviour { }
    public partial class Transform : Component { }
    public partial class RectTransform : Transform { }
    public partial class ScriptableObject : Object { }
    public partial class YieldInstruction { }
    public partial class WaitForSeconds : YieldInstruction { }
    public partial class WaitForSecondsRealtime : CustomYieldInstruction { }
    public partial class WaitForEndOfFrame : YieldInstruction { }
    public partial class WaitForFixedUpdate : YieldInstruction { }
    public abstract partial class CustomYieldInstruction { }
    public partial class WaitUntil : CustomYieldInstruction { }
    public partial class WaitWhile : CustomYieldInstruction { }
    public partial class Coroutine : YieldInstruction { }
    public partial class AsyncOperation : YieldInstruction { }
    public static partial class Time { }
    public static partial class Debug { }
    public static partial class Mathf { }
    public static partial class Random { }
    public partial struct Vector2 { }
    public partial struct Vector3 { }
    public partial struct Vector4 { }
    public partial struct Vector2Int { }
    public partial struct Quaternion { }
    public partial struct Color { }
    public partial struct Color32 { }
    public partial struct Rect { }
    public partial struct Bounds { }
    public partial struct Matrix4x4 { }
    public partial struct LayerMask { }
    public partial struct Keyframe { }
    public partial class AnimationCurve { }

    // UI, input and physics (UI.cs, Input.cs)
    public partial class Camera : Behaviour { }
    public partial class Canvas : Behaviour { }
    public partial class CanvasGroup : Behaviour { }
    public partial class CanvasRenderer : Component { }
    public static partial class Input { }
    public static partial class Cursor { }
    public static partial class RectTransformUtility { }
    public static partial class Physics { }
    public static partial class Physics2D { }
    public partial struct RaycastHit { }
    public partial struct RaycastHit2D { }
    public partial struct Ray { }
    public partial class Collider : Component { }
    public partial class Collider2D : Behaviour { }
    public partial class BoxCollider2D : Collider2D { }
    public partial class PolygonCollider2D : Collider2D { }
    public static partial class Gizmos { }

    // media and services (Media.cs, Services.cs)
    public partial class AudioClip : Object { }
    public partial class AudioSource : Behaviour { }
    public partial class AudioListener : Behaviour { }
    public partial class Animator : Behaviour { }
    public partial class Animation : Behaviour { }
    public partial class Texture : Object { }
    public partial class Texture2D : Texture { }
    public partial class RenderTexture : Texture { }
    public partial class Sprite : Object { }
    public partial class Material : Object { }
    public partial class Mesh : Object { }
    public partial class TextAsset : Object { }
    public partial class Renderer : Component { }
    public partial class SpriteRenderer : Renderer { }
    public partial class MeshRenderer : Renderer { }
    public partial class LineRenderer : Renderer { }
    public static partial class Resources { }
    public static partial class PlayerPrefs { }
    public static partial class Application { }
    public static partial class Screen { }
    public static partial class QualitySettings { }
    public static partial class SystemInfo { }
    public partial class Display { }
    public static partial class Microphone { }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    /// <summary>
    /// Unity also declares UnityAction with three and four arguments. This stub stops at two, so
    /// only listeners with zero, one or two arguments compile against it.
    /// </summary>
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public abstract partial class UnityEventBase { }
    public partial class UnityEvent : UnityEventBase { }
    public partial class UnityEvent<T0> : UnityEventBase { }
}

namespace UnityEngine.EventSystems
{
    public partial class UIBehaviour : MonoBehaviour { }
    public partial class EventSystem : UIBehaviour { }
    public partial class BaseEventData { }
    public partial class PointerEventData : BaseEventData { }
    public partial struct RaycastResult { }
    public partial class EventTrigger : MonoBehaviour { }
    public static partial class ExecuteEvents { }
    public partial interface IEventSystemHandler { }
    public partial interface IPointerEnterHandler : IEventSystemHandler { }
    public partial interface IPointerExitHandler : IEventSystemHandler { }
    public partial interface IPointerDownHandler : IEventSystemHandler { }
    public partial interface IPointerUpHandler : IEventSystemHandler { }
    public partial interface IPointerClickHandler : IEventSystemHandler { }
    public partial interface IBeginDragHandler : IEventSystemHandler { }
    public partial interface IDragHandler : IEventSystemHandler { }
    public partial interface IEndDragHandler : IEventSystemHandler { }
    public partial interface IDropHandler : IEventSystemHandler { }
    public partial interface IScrollHandler : IEventSystemHandler { }
    public partial interface IInitializePotentialDragHandler : IEventSystemHandler { }
    public partial interface ISelectHandler : IEventSystemHandler { }
    public partial interface IDeselectHandler : IEventSystemHandler { }
}

namespace UnityEngine.UI
{
    public abstract partial class Graphic : UnityEngine.EventSystems.UIBehaviour { }
    public abstract partial class MaskableGraphic : Graphic { }
    public partial class Image : MaskableGraphic { }
    public partial class RawImage : MaskableGraphic { }
    public partial class Text : MaskableGraphic { }
    public partial class Selectable : UnityEngine.EventSystems.UIBehaviour { }
    public partial class Button : Selectable { }
    public partial class Toggle : Selectable { }
    public partial class ToggleGroup : UnityEngine.EventSystems.UIBehaviour { }
    public partial class Slider : Selectable { }
    public partial class Scrollbar : Selectable { }
    public partial class ScrollRect : UnityEngine.EventSystems.UIBehaviour { }
    public partial class InputField : Selectable { }
    public partial class ContentSizeFitter : UnityEngine.EventSystems.UIBehaviour { }
    public partial class Shadow : UnityEngine.EventSystems.UIBehaviour { }
    public static partial class LayoutRebuilder { }
    public partial class VertexHelper { }
}

namespace TMPro
{
    public abstract partial class TMP_Text : UnityEngine.UI.MaskableGraphic { }
    public partial class TextMeshProUGUI : TMP_Text { }
    public partial class TextMeshPro : TMP_Text { }
    public partial class TMP_InputField : UnityEngine.UI.Selectable { }
    public partial class TMP_FontAsset : UnityEngine.Object { }
    public partial class TMP_TextInfo { }
    public partial struct TMP_CharacterInfo { }
    public partial struct TMP_LinkInfo { }
    public static partial class TMP_TextUtilities { }
}

namespace UnityEngine.SceneManagement
{
    public static partial class SceneManager { }
    public partial struct Scene { }
    public static partial class SceneUtility { }
}

namespace UnityEngine.Video
{
    public partial class VideoPlayer : Behaviour { }
    public partial class VideoClip : Object { }
}

namespace UnityEngine.Audio
{
    public partial class AudioMixer : Object { }
    public partial class AudioMixerGroup : Object { }
}

namespace UnityEngine.Windows.Speech
{
    public partial class PhraseRecognizer { }
    public partial class KeywordRecognizer : PhraseRecognizer { }
    public partial struct PhraseRecognizedEventArgs { }
    public static partial class PhraseRecognitionSystem { }
}

namespace UnityEngine.AddressableAssets
{
    public static partial class Addressables { }
    public partial class AssetReference { }
}

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public partial struct AsyncOperationHandle { }
    public partial struct AsyncOperationHandle<TObject> { }
}

namespace Coffee.UIEffects
{
    public partial class UIEffect : UnityEngine.EventSystems.UIBehaviour { }
    public partial class UIShiny : UnityEngine.EventSystems.UIBehaviour { }
    public partial class UIGradient : UnityEngine.EventSystems.UIBehaviour { }
    public partial class UIDissolve : UnityEngine.EventSystems.UIBehaviour { }
}

// LeanTween (stubs/LeanTween/)
public partial class LeanTween : UnityEngine.MonoBehaviour { }
public partial class LTDescr { }
public partial class LTSeq { }
public partial class LTBezierPath { }
