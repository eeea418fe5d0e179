/*
 * Removes its own object when more than one scene is loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DestoyMeIfTwoScenesLoaded : MonoBehaviour
{
    public void Awake()
    {
        if (SceneManager.sceneCount > 1)
            Destroy(gameObject);
    }
}
