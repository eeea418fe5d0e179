/*
 * Button that slides in from the left when created and, when pressed, asks the tagged GameMaster
 * to go up a level.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(HandCursorUI2))]
public class BackToLessonSoloButton : MonoBehaviour, IPointerDownHandler
{
    GameMaster master;
    Vector2 EndPosition;
    public float finalX;

    /// <summary>
    /// Runs once when the component loads, so the slide-in plays only on creation, not on every
    /// enable.
    /// </summary>
    private void Awake()
    {
        //move off screen
        EndPosition = ((RectTransform)transform).anchoredPosition;
        ((RectTransform)transform).anchoredPosition += Vector2.left * 300;

        //move button to final position
        LeanTween.moveX(((RectTransform)transform), finalX, 1.4f).setEaseOutCirc();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // The GameMaster is found by tag on every press, so an object tagged "GameMaster" with
        // that component must exist at that moment.
        master = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
        master.GoUp();
    }
}
