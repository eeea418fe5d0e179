/*
 * Offers a static LoadNextScene entry point whose body does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class StaticPageManager : MonoBehaviour
{
    public static void LoadNextScene()
    {
    }
}
