/*
 * While the pointer is held, a coroutine moves this handle to the mouse each frame and sizes
 * PanelRect from the handle's anchored position. On release, focus returns to InputField.
 * mouseDown must come before MouseUp, because MouseUp stops the coroutine that mouseDown stored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class ResizePanel : MonoBehaviour
{
    /// <summary>
    /// This changes the size of panels during the timeline markings, so that charts can be zoomed.
    /// </summary>
    IEnumerator ResizePanelCoroutine;
    public Vector3 StartingMousePosition;

    public RectTransform PanelRect;
    public RectTransform myRect;
    public TMP_InputField InputField;

    public void mouseDown()
    {
        StartingMousePosition = Input.mousePosition;
        ResizePanelCoroutine = ResizePanel_coroutine();
        StartCoroutine(ResizePanelCoroutine);
    }

    public void MouseUp()
    {
        StopCoroutine(ResizePanelCoroutine);
        if (InputField != null)
        {
            InputField.Select();
            InputField.ActivateInputField();
        }
    }

    IEnumerator ResizePanel_coroutine()
    {
        while (true)
        {
            transform.position = Input.mousePosition;
            // Y is negated because dragging down gives a negative anchored y: a handle at (300,
            // -200) sets the size to (300, 200).
            PanelRect.sizeDelta = new Vector2(myRect.anchoredPosition.x, -myRect.anchoredPosition.y);

            yield return null;
        }
    }
}
