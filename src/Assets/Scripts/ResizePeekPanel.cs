using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ResizePeekPanel : MonoBehaviour
{

    IEnumerator ResizePanelCoroutine;
    public Vector3 StartingMousePosition;

    public RectTransform PanelRect;
    public RectTransform myRect;
    public PeekCoverScreen peekCoverScreen;

    public void mouseDown()
    {
        StartingMousePosition = Input.mousePosition;
        ResizePanelCoroutine = ResizePanel_coroutine();
        StartCoroutine(ResizePanelCoroutine);
    }

    public void MouseUp()
    {
        StopCoroutine(ResizePanelCoroutine);
        // maske solid object since it has been moved
        peekCoverScreen.MakeHidingAreaSolid();
        // make the masking area panel transparent
        transform.parent.GetComponent<Image>().color = Color.clear;
    }

    IEnumerator ResizePanel_coroutine()
    {
        //make the area inside the masking object tranpserant so it previews what you will end up with.
        peekCoverScreen.MakeHidingAreaSeeThrough();
        // make the orange panel with the resizable arrow visible
        transform.parent.GetComponent<Image>().color = new Color(.95f,.5f,.05f,.5f);
        while (true)
        {
            //constantly wipe the entire screen with a fresh rendertexture and apply the masking since the masking area is moving.
            peekCoverScreen.CoverNonPeekArea();
            transform.position = Input.mousePosition;
            PanelRect.sizeDelta = new Vector2(myRect.anchoredPosition.x, -myRect.anchoredPosition.y);

            yield return null;
        }
    }
}
