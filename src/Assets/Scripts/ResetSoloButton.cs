using UnityEngine;
using UnityEngine.EventSystems;

public class ResetSoloButton : MonoBehaviour, IPointerDownHandler
{
    /// <summary>
    /// This slides the button up from below and resets the game when pressed.
    /// </summary>
    private GameMaster master;
    private Vector2 EndPosition;
    public float finalY = 95.14606f;

    private void Awake()
    {
        EndPosition = (transform as RectTransform).anchoredPosition;
        (transform as RectTransform).anchoredPosition += Vector2.down * 120f;
        LeanTween.moveY(transform as RectTransform, finalY, 1.4f).setEaseOutCirc();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        master = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
        master.Reset();
    }
}
