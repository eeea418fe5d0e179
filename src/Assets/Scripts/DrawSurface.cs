/*
 * Lets the user draw on this surface with a pen, a highlight marker or an eraser while the pointer
 * is held down. OnPointerDown picks a coroutine from selectedDrawTool and starts it, and
 * OnPointerUp stops it, so each press and release frames one stroke. Every frame the running
 * coroutine reads the mouse through renderCamera and either extends a new LineRenderer child or
 * shifts nearby points of existing lines. Pen and marker strokes are appended to drawingLinesList,
 * which the eraser scans and the pen release step reads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class DrawSurface : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public List<GameObject> drawingLinesList = new List<GameObject>();
    public DrawTypes selectedDrawTool;
    public List<Material> penMaterial = new List<Material>();
    public List<Material> markerMaterial = new List<Material>();
    public int SelectedSizeIndex;
    public float[] PenSizes = new float[] { 4, 8, 12, 16, 20 };
    public float[] MarkerCursorScale = new float[] { 1f, 1.8f, 2.5f, 17f, 18f };
    public int SelectedColorIndex;
    private IEnumerator drawCoroutine;
    public GameObject drawLinePrefab;
    public Camera renderCamera;
    [Range(0.3f, 20f)]
    public float markerWidth = 18f;
    private float eternalY;

    public GameObject highlightMarkerCursor;
    private Vector3 lastPosition = Vector3.zero;
    private Vector3 newPosition = Vector3.zero;
    public Vector3 offsetV;
    /// <summary>
    /// Each press overwrites drawCoroutine, and the release handler stops only the coroutine stored
    /// here.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        switch (selectedDrawTool)
        {
            case DrawTypes.Pen:
                drawCoroutine = Pen_coroutine();
                break;
            case DrawTypes.HighlightMarker:
                drawCoroutine = HighlightMarker_coroutine();
                break;
            case DrawTypes.Erasor:
                drawCoroutine = Eraser_coroutine();
                break;
        }

        StartCoroutine(drawCoroutine);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        StopCoroutine(drawCoroutine);

        if (selectedDrawTool == DrawTypes.Pen)
        {
            // The last list entry is the stroke just drawn, because the pen coroutine appends its
            // line when it starts; Simplify(2f) thins its points with a tolerance of 2 units.
            drawingLinesList[drawingLinesList.Count - 1].GetComponent<LineRenderer>().Simplify(2f);
        }
    }

    private IEnumerator Pen_coroutine()
    {
        GameObject drawLine = Instantiate(drawLinePrefab, gameObject.transform);
        // Moving the new line to the first sibling slot leaves childCount unchanged, so with 3
        // existing children the new line is named "line4".
        drawLine.transform.SetAsFirstSibling();
        drawLine.name = "line" + gameObject.transform.childCount;

        int counter = 0;
        LineRenderer lineRenderer = drawLine.GetComponent<LineRenderer>();
        // Raising sortingOrder by the child count makes each later stroke sort above earlier ones.
        lineRenderer.sortingOrder += gameObject.transform.childCount;

        drawingLinesList.Add(drawLine);
        lineRenderer.material = penMaterial[SelectedColorIndex];

        lineRenderer.startWidth = this.PenSizes[SelectedSizeIndex];
        lineRenderer.endWidth = this.PenSizes[SelectedSizeIndex];

        // counter holds the next free index and is kept in step with positionCount, which grows by
        // one before each SetPosition.
        lineRenderer.positionCount++;

        lastPosition = MyPenPosition();
        lineRenderer.SetPosition(counter, lastPosition);
        counter++;

        while (true)
        {
            newPosition = MyPenPosition();

            // A point is added only after the pointer has moved more than 1 world unit from the
            // last stored point, so a still pointer adds nothing.
            if (Vector3.Distance(lastPosition, newPosition) > 1f)
            {
                lineRenderer.positionCount++;

                lastPosition = newPosition;
                lineRenderer.SetPosition(counter, lastPosition);
                counter++;

            }

            yield return null;
        }
    }

    private IEnumerator HighlightMarker_coroutine()
    {

        GameObject drawLine = Instantiate(drawLinePrefab, gameObject.transform);
        drawLine.transform.SetAsFirstSibling();
        drawLine.name = "line" + gameObject.transform.childCount;


        int counter = 0;
        LineRenderer lineRenderer = drawLine.GetComponent<LineRenderer>();
        lineRenderer.sortingOrder += gameObject.transform.childCount;

        drawingLinesList.Add(drawLine);
        lineRenderer.material = markerMaterial[SelectedColorIndex];

        lineRenderer.startWidth = this.PenSizes[SelectedSizeIndex];
        lineRenderer.endWidth = this.PenSizes[SelectedSizeIndex];

        // With zero corner and cap vertices the marker band gets square ends and sharp joins.
        lineRenderer.numCornerVertices = 0;
        lineRenderer.numCapVertices = 0;
        lineRenderer.positionCount++;

        // The y at press time is kept for the whole stroke, so the marker draws a horizontal band.
        eternalY = renderCamera.ScreenToWorldPoint(Input.mousePosition).y;

        lastPosition = MyMarkerPosition();
        lineRenderer.SetPosition(counter, lastPosition);
        counter++;

        while (true)
        {
            newPosition = MyMarkerPosition();

            // Only rightward movement adds points; moving left or staying still leaves the band
            // unchanged.
            if (newPosition.x - lastPosition.x > 0f)
            {
                lineRenderer.positionCount++;

                lastPosition = newPosition;
                lineRenderer.SetPosition(counter, lastPosition);
                counter++;
            }

            yield return null;
        }
    }

    private IEnumerator Eraser_coroutine()
    {
        lastPosition = MyPenPosition();

        while (true)
        {
            newPosition = MyPenPosition();

            for (int indexSegment = 0; indexSegment < drawingLinesList.Count; indexSegment++)
            {

                {
                    LineRenderer lineRenderer = drawingLinesList[indexSegment].GetComponent<LineRenderer>();

                    for (int indexPoint = 0; indexPoint < lineRenderer.positionCount; indexPoint++)
                    {
                        // Points within 200 units of the pointer are pushed 30 units toward
                        // negative z every frame they stay in range, rather than being removed.
                        if (Vector3.Distance(lineRenderer.GetPosition(indexPoint), newPosition) < 200)
                        {
                            lineRenderer.SetPosition(indexPoint, lineRenderer.GetPosition(indexPoint) + Vector3.back * 30f);
                        }
                    }
                }

            }
            lastPosition = newPosition;

            yield return null;
        }
    }

    public Vector3 MyPenPosition()
    {
        // Adding Vector3.forward raises z by 1 from the camera's converted point.
        return renderCamera.ScreenToWorldPoint(Input.mousePosition) + Vector3.forward;
    }

    public Vector3 MyMarkerPosition()
    {
        // The marker's z is fixed at -6, and x follows the pointer while y stays at eternalY.
        return new Vector3(renderCamera.ScreenToWorldPoint(Input.mousePosition).x, eternalY, -5 - 1);
    }
}
