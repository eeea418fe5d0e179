using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// a UI line through Points, drawn point by point: each piece is an image child of the point it starts from,
// growing towards the next point (erasing the line is destroying those children)
public class LineRendererUI : MaskableGraphic
{
    public List<Transform> Points = new List<Transform>();
    public float thickness = 12f;
    public float drawingSpeed = 600f;

    // the line object itself draws nothing: its colour is the colour of the pieces
    protected override void OnPopulateMesh(VertexHelper vh)
    {
        vh.Clear();
    }

    public IEnumerator LineCreation_Coroutine(LineAnimationPlayer player, Transform pen)
    {
        pen.gameObject.SetActive(true);
        pen.SetParent(transform);
        pen.position = Points[0].position;
        for (int i = 0; i < Points.Count - 1; i++)
        {
            yield return new WaitForSeconds(DrawPiece(i, pen));
        }
        if (player != null) player.lineIsRunning = false;
    }

    public IEnumerator LineCreationWithNoPen_Coroutine(LineAnimationPlayer player = null)
    {
        for (int i = 0; i < Points.Count - 1; i++)
        {
            yield return new WaitForSeconds(DrawPiece(i, null));
        }
        if (player != null) player.lineIsRunning = false;
    }

    // starts the piece from point i to point i + 1 and returns how long it takes to draw
    float DrawPiece(int i, Transform pen)
    {
        Vector3 start = Points[i].position;
        Vector3 direction = Points[i + 1].position - start;
        float length = direction.magnitude;
        float time = length / drawingSpeed;

        RectTransform piece = new GameObject("Line", typeof(RectTransform)).GetComponent<RectTransform>();
        piece.SetParent(Points[i], false);
        piece.pivot = new Vector2(0f, 0.5f);
        piece.localPosition = Vector3.zero;
        piece.localEulerAngles = new Vector3(0f, 0f, Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg);
        piece.sizeDelta = new Vector2(0f, thickness);
        Image image = piece.gameObject.AddComponent<Image>();
        image.color = color;
        image.raycastTarget = false;

        LeanTween.value(piece.gameObject, 0f, length, time).setOnUpdate((float value) =>
        {
            piece.sizeDelta = new Vector2(value, thickness);
            if (pen != null) pen.position = start + direction.normalized * value;
        });
        return time;
    }
}
