/*
 * On start, loads the scene at build index 1 straight away.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FakeLoader : MonoBehaviour
{
    void Start()
    {
        SceneManager.LoadScene(1);
    }
}
