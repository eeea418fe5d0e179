/*
 * Clicking this object's collider, when the pointer is not over UI, stores the tab index in
 * BookNavigation and asks the GameMaster to load the linked scene.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SetLessonindexTab : MonoBehaviour
{
    [SerializeField] private int             tabIndexToSet  = -1;
    [SerializeField] private string          linkedScenePath;

    private void OnMouseDown()
    {
        if (!EventSystem.current.IsPointerOverGameObject())
        {
            BookNavigation.lessonIndexOfLastTask = tabIndexToSet;
            FindObjectOfType<GameMaster>().LoadSceneByPath(linkedScenePath);
        }
    }
}
