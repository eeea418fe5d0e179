/*
 * On Awake, drops the button 120 units and tweens it up to finalY over 1.4 s with an ease-out; a
 * pointer-down finds the object tagged GameMaster and asks it to load the next scene.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(HandCursorUI2))]
public class NextTaskSoloButton : MonoBehaviour, UnityEngine.EventSystems.IPointerDownHandler
{
    public float finalY = 10.26f;
    GameMaster master;
    private Vector2 EndPosition;


    private void Awake()
    {
        EndPosition = (transform as RectTransform).anchoredPosition;
        (transform as RectTransform).anchoredPosition += Vector2.down * 120f;
        LeanTween.moveY(transform as RectTransform, finalY, 1.4f).setEaseOutCirc();
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        // Looked up on each press rather than cached in Awake.
        master = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
        master.LoadNextScene();
    }
}
