/*
 * Replaces the system cursor with a UI image that follows the mouse and forwards colour requests
 * to a blob spawner.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class CursorControllerUI : MonoBehaviour
{
    public Sprite handCursor;
    public Sprite handDragCursor;
    public Sprite selectedCursor;
    public Sprite pen;
    public Sprite marker;
    public Sprite text;
    public Sprite eraser;
    public Sprite magnifier;
    public Sprite peek;
    public Sprite hide;
    public Sprite earth;
    public RectTransform cursorRect;
    public RectTransform brushRect;
    public Image cursorImage;
    private RectTransform CanvasRect;
    public RectTransform targetRect;
    public BlobSpawnerUI blobSpawner;

    public Image brushTipImage;
    public Image hairImage;
    public Image faceImage;

    public Sprite normalBrush;
    public Sprite squishedBrush;

    public Sprite brushFaceIdle;
    public Sprite brushFaceSqueezed;

    void Awake()
    {
        CanvasRect = transform as RectTransform;
        Cursor.visible = false;
        // Hides the OS cursor and registers this controller with CursorControllerStatic so other
        // code can reach it.
        CursorControllerStatic.CreateLink(this);
    }

    void Update()
    {
        // Mouse position comes in screen pixels, and dividing by the canvas X scale converts it to
        // canvas units. For example, at scale 2 a mouse at (800,600) gives (400,300). The X scale
        // is used for both axes.
        targetRect.anchoredPosition = Input.mousePosition * 1 / CanvasRect.localScale.x;
    }

    public void ResizeCursor(int cursorSize)
    {
        cursorRect.sizeDelta = Vector2.one * cursorSize;
    }
    public void RequestingColorInLogic(ColorInLogic colorInLogic)
    {
        // The logic is assigned before SetStartingColor so the spawner reads the new value.
        blobSpawner.colorInLogic = colorInLogic;
        blobSpawner.SetStartingColor();
    }
}
