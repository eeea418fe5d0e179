/*
 * Shows the cursor, removes any ResolutionChecker component, then loads the scene at buildindex.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoToScene : MonoBehaviour
{
    public int buildindex;
    public void GoToSceneID()
    {
        Cursor.visible = true;
        var resolutionCheckerToDestroy = FindObjectOfType<ResolutionChecker>();
        if (resolutionCheckerToDestroy != null)
        {
            // Only the component is destroyed, not its GameObject.
            Destroy(resolutionCheckerToDestroy);
        }
        
        SceneManager.LoadScene(buildindex);
    }
}
