using UnityEngine;
using UnityEngine.UI;

public static class CursorControllerStatic
{
    public static CursorControllerUI CCUI;

    //when using the whiteboard, each tool has a tiny differnt cursor, assigned in the editor
    // but those are copied here to be a 1d array
    static Sprite[] whiteboardCursors;
    public static bool isCursorBrush = false;
    static Transform PARENT;

    public static void StoreWhiteboardCursors() 
    {
        whiteboardCursors = new Sprite[8];
        whiteboardCursors[0] = CCUI.pen;
        whiteboardCursors[1] = CCUI.marker;
        whiteboardCursors[2] = CCUI.text;
        whiteboardCursors[3] = CCUI.eraser;
        whiteboardCursors[4] = CCUI.magnifier;
        whiteboardCursors[5] = CCUI.peek;
        whiteboardCursors[6] = CCUI.hide;
        whiteboardCursors[7] = CCUI.earth;
    }
    public static void CreateLink(CursorControllerUI _cursorControllerUI)
    {
        CCUI = _cursorControllerUI;
        PARENT = CCUI.gameObject.transform;
        StoreWhiteboardCursors();
    }
// when cursors are set, they all snap to the top right corner
    // this is to correct for that, as the images are made with the tip of the cursor being the anchor point
    public static void SetSelectedCursor(Sprite image)
    {
        CCUI.selectedCursor = image;
        CCUI.cursorImage.sprite = CCUI.selectedCursor;
        CCUI.cursorImage.GetComponent<RectTransform>().pivot = CCUI.selectedCursor.pivot.normalized;
        CCUI.cursorImage.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
    }

    public static void CursorToFinger() //finger that grads documents
    {
        CCUI.cursorImage.sprite = CCUI.handCursor;
        CCUI.cursorImage.GetComponent<RectTransform>().pivot = CCUI.handCursor.pivot.normalized;
        CCUI.cursorImage.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
    }
    public static void CursorToDragHand() //finger that opens when click and hold over draggable area
    {
        CCUI.cursorImage.sprite = CCUI.handDragCursor;
        CCUI.cursorImage.GetComponent<RectTransform>().pivot = CCUI.handDragCursor.pivot.normalized;
        CCUI.cursorImage.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
    }
    public static void CursorToDefault() //its just the cute airplanes
    {
        CCUI.cursorImage.sprite = CCUI.selectedCursor;
        CCUI.cursorImage.GetComponent<RectTransform>().pivot = CCUI.selectedCursor.pivot.normalized;
        CCUI.cursorImage.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
    }
    public static void CursorToDefaultButCheckForPaintBrush()
    {
        if (isCursorBrush)
            CursorToPaintBrush();
        else
            CursorToDefault();
    }
    public static void CursorToPaintBrush()//the paintbrush at your cursor, used for changing the hair and face of the paint brush
{
        isCursorBrush = true;
        PARENT.GetChild(0).GetChild(0).gameObject.SetActive(false);
        PARENT.GetChild(0).GetChild(1).gameObject.SetActive(true);
        PARENT.GetChild(1).gameObject.SetActive(false);
    }
    public static void PaintBrushToCursor()// puts the cursor back to standard (airplanes)
{
        isCursorBrush = false;
        PARENT.GetChild(0).GetChild(0).gameObject.SetActive(true);
        PARENT.GetChild(0).GetChild(1).gameObject.SetActive(false);
        PARENT.GetChild(1).gameObject.SetActive(true);
        RestoreAwesomeFromTempDisableCursor();
    }
    public static void Hide()
    {
        CCUI.cursorImage.CrossFadeAlpha(0, 1, true);
        CCUI.cursorImage.transform.GetChild(0).gameObject.SetActive(false);
    }
    public static void Show()
    {
        CCUI.cursorImage.CrossFadeAlpha(1, 0.5f, true);
        CCUI.cursorImage.transform.GetChild(0).gameObject.SetActive(true);
    }
    public static void ActivateCoolCursor()//this acivates the cool image that is the parent of all the cursors, which allows for particles and other cool juice emitting from the cursor graphics
    {
        CCUI.cursorImage.transform.parent.parent.gameObject.SetActive(true);
        CursorToDefault();
    }
    public static void TurnOnParticles() //similar to ActivateCoolCursor but only activates the cursor particles
    {
        CCUI.cursorImage.transform.GetChild(0).gameObject.SetActive(true);
    }
    public static void TurnOffParticles()//similar to ActivateCoolCursor but on ly deactivates the cursor particles
    {
        CCUI.cursorImage.transform.GetChild(0).gameObject.SetActive(false);
    }
    public static void RestoreAwesomeFromTempDisableCursor()
    {
        CCUI.cursorImage.transform.parent.parent.gameObject.SetActive(true);
    }
    public static Sprite ReturnSelectedCursor()
    {
        return CCUI.selectedCursor;
    }
    public static void ShowSquishedBrush()//this is when the face is squished and the hair has spase around it
    {
        CCUI.brushTipImage.enabled = false;
        CCUI.hairImage.sprite = CCUI.squishedBrush;
        CCUI.faceImage.sprite = CCUI.brushFaceSqueezed;
    }
    public static void ShowNormalBrush()// this is when the face is not sqished, and there is full hair
    {
        CCUI.brushTipImage.enabled = true;
        CCUI.hairImage.sprite = CCUI.normalBrush;
        CCUI.faceImage.sprite = CCUI.brushFaceIdle;
    }
    public static void ChangeBrushTipColor(Color newColor)//this changes the paint color of the brush tip
    {
        CCUI.brushTipImage.color = newColor;
    }
    public static void SetToMagnifier()//the magnifier
    {
        CCUI.cursorImage.sprite = whiteboardCursors[4];
        CCUI.cursorImage.GetComponent<RectTransform>().pivot = whiteboardCursors[4].pivot.normalized;
        CCUI.cursorImage.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
    }
    public static void SetToWhiteBoardCursor(int cursorType)//used by whiteboard, takes int casted to whiteboard
    {
        if (cursorType != (int)WhiteboardCursors.squishedPaintBrush)
        {
            CCUI.cursorImage.sprite = whiteboardCursors[cursorType-1];
            CCUI.cursorImage.GetComponent<RectTransform>().pivot = whiteboardCursors[cursorType-1].pivot.normalized;
            CCUI.cursorImage.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;

            if (isCursorBrush)
            {
                PARENT.GetChild(0).GetChild(0).gameObject.SetActive(true);
                PARENT.GetChild(0).GetChild(1).gameObject.SetActive(false);
                PARENT.GetChild(1).gameObject.SetActive(true);
            }
        }
    }
}
