/*
 * On press, and only while the cursor is the brush, fills the Image with a colour from
 * ColorInLogic, using the per-ID colour when SetID was called and the shared colour otherwise,
 * then squeezes the brush. The press is reported to specialColorCheck, when that is assigned,
 * whatever the cursor is. Release restores the normal brush.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ColoredObjectUI : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
   
    public ColorInLogic colorInLogic;
    /// <summary>
    /// -1 means SetID was never called, so the shared selected colour is used.
    /// </summary>
    private int ID = -1;

    Image myImage;

    public void Awake(){
      this.myImage = this.GetComponent<Image>();
    }

    public void SetID(int _id){
        ID = _id;
    }
    
    public void OnPointerDown(PointerEventData eventData)
    {
      if(CursorControllerStatic.isCursorBrush){
        if(ID == -1){
          myImage.color = colorInLogic.RequestingSelectedColor();
        }
        else{
          myImage.color = colorInLogic.RequestingSelectedColor(ID);
        }
        CursorControllerStatic.ShowSquishedBrush();
      }
      // Unity's object truthiness: true only when a component is assigned and not destroyed.
      if(colorInLogic.specialColorCheck){
        colorInLogic.specialColorCheck.ColorObjectPressed(ID, myImage.color);
      }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
      if(CursorControllerStatic.isCursorBrush){
        CursorControllerStatic.ShowNormalBrush();
      }
    }

    private void Start()
    {
      myImage.alphaHitTestMinimumThreshold = 0.1f;
    }
}
