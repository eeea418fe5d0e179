/*
 * Placeholder component whose Start and Update hooks are empty.
 */
using UnityEngine;

public class MainMenuVideoPlayer : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
