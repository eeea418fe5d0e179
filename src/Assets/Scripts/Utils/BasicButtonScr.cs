/*
 * When the pointer goes down, asks the scene's GameMaster to load linkedScenePath. The
 * clickedBefore flag lets this happen once per instance, so repeated presses start no extra loads.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;


public class BasicButtonScr : MonoBehaviour, IPointerDownHandler
{
    [SerializeField]
    public string linkedScenePath;

    bool clickedBefore = false;

    public void Goto()
    {
        if (!clickedBefore)
        {
            FindObjectOfType<GameMaster>().LoadSceneByPath(linkedScenePath);
            clickedBefore = true;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Goto();
    }
}
