/*
 * 3D menu object that bounces up into place when enabled, grows slightly on hover, and sends the
 * player outside the tent when clicked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackToMainMenu : MonoBehaviour
{
    public MainMenuManager mainMenuManager;
    public void OnEnable()
    {
        // Records the target height, shifts the object 3 units down, then bounces it back up over
        // 2 seconds.
        float Endy = transform.position.y;
        transform.position += Vector3.down * 3;
        LeanTween.moveY(gameObject, Endy, 2).setEaseOutBounce().setDelay(0f);
    }

    public void OnMouseDown()
    {
        mainMenuManager.GoOutsideOfTent();
    }

    public void OnMouseEnter()
    {
        LeanTween.scale(gameObject, Vector3.one * 1.04f, 0.3f);
    }

    /// <summary>
    /// Snaps the scale back at once instead of tweening it down.
    /// </summary>
    public void OnMouseExit()
    {
        transform.localScale = Vector3.one;
    }
}
