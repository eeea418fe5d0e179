/*
 * Each frame, makes the first child of the Game_canvas root in the most recently loaded scene
 * follow this object's position. Its rotation is set 180 degrees off on every axis. ExecuteAlways
 * makes this run in the editor as well.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


[ExecuteAlways]
public class PageFlipController : MonoBehaviour
{

    private RectTransform PageReveiler;
    private Scene newScene;

    RectTransform myRect;


    public void Awake()
    {
        myRect = GetComponent<RectTransform>();
    }

    public void Start()
    {

        // Uses the last scene in the loaded list, the newest one.
        Scene newL = SceneManager.GetSceneAt(SceneManager.sceneCount - 1);
        GameObject[] roots = newL.GetRootGameObjects();
        
        for (int i = 0; i < roots.Length; i++)
        {
            if (roots[i].name == "Game_canvas")
            {
                PageReveiler = roots[i].transform.GetChild(0).GetComponent<RectTransform>();
            }
        }
    

    }




    /// <summary>
    /// Runs after all Update calls, so it copies this object's final transform for the frame.
    /// </summary>
    private void LateUpdate()
    {
        PageReveiler.transform.position = myRect.gameObject.transform.position;
        PageReveiler.eulerAngles = myRect.eulerAngles - Vector3.one * 180;
    }
}
