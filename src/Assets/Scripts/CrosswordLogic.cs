/*
 * Draws highlight bars over a grid of 35-unit cells. A press snaps the pointer to a cell and
 * spawns a highlight there with a top-left pivot, and dragging stretches it along whichever axis
 * moved further. Areas keeps one highlight per press, and ID indexes the newest one, which OnDrag
 * resizes. Release only clears isMouseDown, which ends the waiting TrackHighLight loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

public class CrosswordLogic : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
    public GameObject HighlightedAreaPrefab;
    public Transform HighLightAreasContainer;
    public Transform CrosswordTransform;

    public List<GameObject> Areas = new List<GameObject>();

    public bool isMouseDown = false;

    public Vector2 StartingPoint;

    public int ID;
    public float distance;
    public Vector2 Center;
    public void OnPointerDown(PointerEventData eventData)
    {
        Vector2 localPoint;
        // A null camera is the form used for Screen Space Overlay canvases; the pointer is read
        // from Input.mousePosition rather than eventData.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(this.GetComponent<RectTransform>(), Input.mousePosition, null, out localPoint);

        GameObject highlight = Instantiate(HighlightedAreaPrefab, HighLightAreasContainer);

        // Integer casts truncate toward zero: x 80 gives 2 and snaps to 70, y -50 gives -1 and
        // snaps to -35, and values between -35 and 35 all snap to 0.
        int localX = (int)((int)((int)localPoint.x / 35) * 35) / 35;
        int LocalY = (int)((int)((int)localPoint.y / 35) * 35) / 35;
        StartingPoint = new Vector2((int)((int)((int)localPoint.x / 35) * 35), (int)((int)((int)localPoint.y / 35) * 35));
        highlight.GetComponent<RectTransform>().anchoredPosition = StartingPoint;
        // Takes a row-major grid 10 cells wide with rows running down as y goes negative; localX 2
        // and LocalY -1 give child index 12, and that index must exist.
        int index = -10 * LocalY + localX;
        Areas.Add(highlight);
        ID = Areas.Count - 1;
        Areas[ID].GetComponent<RectTransform>().pivot = new Vector2(0, 1);
        Center = highlight.GetComponent<RectTransform>().anchoredPosition;

        var c = CrosswordTransform.GetChild(index).GetComponent<TMP_Text>().text[0];

        isMouseDown = true;

        StartCoroutine(TrackHighLight());
    }
    IEnumerator TrackHighLight() {
        while (isMouseDown) {
            yield return new WaitForSeconds(.5f);
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        isMouseDown = false;
    }

    public void OnDrag(PointerEventData eventData)
    {
        Vector2 localPoint;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(this.GetComponent<RectTransform>(), Input.mousePosition, null, out localPoint);
        Vector2 point = new Vector2((int)((int)((int)localPoint.x / 35) * 35), (int)((int)((int)localPoint.y / 35) * 35));
        RectTransform area = Areas[ID].GetComponent<RectTransform>();
        // Ties go horizontal; starting at (70,-35) and dragging to (175,-70) gives dx 105 and dy
        // 35, so the bar starts at x 70 and is 140 wide.
        if (Mathf.Abs(point.x - StartingPoint.x) >= Mathf.Abs(point.y - StartingPoint.y))
        {
            distance = point.x - StartingPoint.x;
            area.anchoredPosition = new Vector2(Mathf.Min(StartingPoint.x, point.x), StartingPoint.y);
            area.sizeDelta = new Vector2(Mathf.Abs(distance) + 35, 35);
        }
        else
        {
            distance = point.y - StartingPoint.y;
            // y grows upward, so Max picks the top cell, which matches the top-left pivot.
            area.anchoredPosition = new Vector2(StartingPoint.x, Mathf.Max(StartingPoint.y, point.y));
            area.sizeDelta = new Vector2(35, Mathf.Abs(distance) + 35);
        }
    }
}
