/*
 * Holds Inspector-set references for a page: header canvas, task module, unit and lesson indices,
 * lesson path, toolbar flag, and drawing and scroll areas.
 */
using UnityEngine;

public class PageManager : MonoBehaviour
{    
    public GameObject HeaderCanvas;

    //is Task
    public GameObject ModuleOfTask;
    public bool IsTask = true;

    // lesson of tasks
    public int UnitIndex;
    public int LessonIndex;

    public string TasksLessonPath;

    public bool ShowToolBars = true;

    public GameObject DrawAreaScrolable;

    public GameObject DrawAreaStatic;
    public GameObject GameCanvasScrollBar;
    public RectTransform ScrollAreaRect;
}
