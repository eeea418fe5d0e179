using UnityEngine;
using UnityEngine.EventSystems;

public class ReloadSceneSoloButton : MonoBehaviour, IPointerDownHandler
{
    /// <summary>
    /// This slides the button in from the left and resets the game when pressed.
    /// </summary>
    private GameMaster master;
    private Vector2 EndPosition;
    public float finalX = -1200f;

    private void Awake()
    {
        EndPosition = (transform as RectTransform).anchoredPosition;
        (transform as RectTransform).anchoredPosition += Vector2.left * 300f;
        LeanTween.moveX(transform as RectTransform, finalX, 1.4f).setEaseOutCirc();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        master = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
        master.Reset();
    }
}
