using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

// the games menu's way back to the main menu: it slides in from the left after delayTime, and leaves game mode
public class BackToMainMenuButton : MonoBehaviour, IPointerDownHandler
{
    public float delayTime;
    GameMaster master;

    public void Start()
    {
        StartCoroutine(SlideIn_coroutine());
    }

    IEnumerator SlideIn_coroutine()
    {
        RectTransform myRect = (RectTransform)transform;
        float finalX = myRect.anchoredPosition.x;
        myRect.anchoredPosition += Vector2.left * 600;

        yield return new WaitForSeconds(delayTime);
        LeanTween.moveX(myRect, finalX, 1.4f).setEaseOutCirc();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        BookNavigation.isGameMode = false;
        master = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
        master.LoadSceneByPath(SceneUtility.GetScenePathByBuildIndex(2));
    }
}
