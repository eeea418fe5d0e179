using UnityEngine;
using UnityEngine.EventSystems;

// --------------------------------------------------
// Name: EnlargeSpriteButton
// Desc: Enlarges the gameobject when the mouse cursor
//       is over it
// --------------------------------------------------
public class EnlargeSpriteButton : MonoBehaviour
{
    // Variables
    private float multiplier = 1.14f;

    // ----------------------------
    // Name: OnMouseEnter
    // Desc: Called when the mouse
    //       cursor enteres the
    //       object's collider
    // ----------------------------
    public void OnMouseEnter() {
        if (!EventSystem.current.IsPointerOverGameObject()) {
            CursorControllerStatic.CursorToFinger();
            this.transform.localScale = Vector3.one * multiplier;
        }
    }

    // ----------------------------
    // Name: OnMouseExit
    // Desc: Called when the mouse
    //       cursor exits the
    //       object's collider
    // ----------------------------
    public void OnMouseExit() {
        if (!EventSystem.current.IsPointerOverGameObject()) {
            CursorControllerStatic.CursorToDefault();
            this.transform.localScale = Vector3.one;
        }
    }
}
