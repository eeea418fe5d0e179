/*
 * A press fades the listed images to zero over 0.3 s and stops them taking clicks. A coroutine
 * then waits for the LineAnimationPlayer on this object to finish, shows the replacement images,
 * destroys the listed objects, and tweens the pallet in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TraceAndDissapear : MonoBehaviour, IPointerDownHandler
{
    public List <Image> imagesToDissappear = new List<Image>();
    public List<Image> imagesToAppear = new List<Image>();
    public List<GameObject> gameObjectsToDestroy = new List<GameObject>();
    public RectTransform PalletRect;
    public Vector2 palletPosition;
    public bool switchToBrushWhenPalletComesIn = true;
    public void OnPointerDown(PointerEventData eventData)
    {
        for(int i = 0; i < imagesToDissappear.Count; i++)
        {
            imagesToDissappear[i].raycastTarget = false;
            imagesToDissappear[i].CrossFadeAlpha(0, 0.3f, true);
        }

        StartCoroutine(WaitForEnd_coroutine());
    }

    IEnumerator WaitForEnd_coroutine()
    {
        // Waits a fixed 2 seconds first, then polls every 0.1 s until LineSequenceCoroutine is
        // null.
        yield return new WaitForSeconds(2);
       
        while(GetComponent<LineAnimationPlayer>().LineSequenceCoroutine != null)
        yield return new WaitForSeconds(0.1f);

        for(int i = 0; i < imagesToAppear.Count; i++)
        {
            imagesToAppear[i].enabled = true;
        }

        for (int i = 0; i < gameObjectsToDestroy.Count; i++)
        {
            Destroy(gameObjectsToDestroy[i]);
        }
        if(PalletRect != null)
        {
            LeanTween.move(PalletRect, palletPosition, 1f).setEaseInOutCubic();
            // The cursor switches only when a pallet is set and the flag allows it.
            if (switchToBrushWhenPalletComesIn)
                CursorControllerStatic.CursorToPaintBrush();
        }

    }
}
