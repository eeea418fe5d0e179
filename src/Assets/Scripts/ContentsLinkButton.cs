/*
 * A contents entry. A press records lessonIndex in BookNavigation and asks the scene's GameMaster
 * to load linkedScenePath. Hovering shows the image at alpha 0.8, and leaving sets it to alpha 0.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ContentsLinkButton : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
    public string linkedScenePath;
    public int lessonIndex;

    Image myImage;
    public void Awake()
    {
        myImage = GetComponent<Image>();
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        // Set before the load call, so it already holds this lesson when loading begins.
        BookNavigation.lessonIndexOfLastTask = lessonIndex;
        FindObjectOfType<GameMaster>().LoadSceneByPath(linkedScenePath);
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        Color tempColor = myImage.color;
        tempColor.a = 0.8f;
        myImage.color = tempColor;
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        Color tempColor = myImage.color;
        tempColor.a = 0f;
        myImage.color = tempColor;
    }
}
