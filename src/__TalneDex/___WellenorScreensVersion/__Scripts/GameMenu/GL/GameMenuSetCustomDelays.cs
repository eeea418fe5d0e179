/*
 * In game mode, shortens the title delay to 1 s and the other intro delays to 0.5 s.
 */
using UnityEngine;

public class GameMenuSetCustomDelays : MonoBehaviour
{
    public TitleBounce titleBounce;
    public BackToMainMenuButton backToMainMenuButton;
    public void Awake()
    {
        // Outside game mode, the delays already set on each component are kept.
        if (BookNavigation.isGameMode)
        {
            titleBounce.delayTime = 1f;
            // Relies on child order: children 0–2 must carry ChangeImageAlpha and children 3–8
            // SlideImageInPlace, or GetComponent returns null and the assignment throws.
            transform.GetChild(0).GetComponent<ChangeImageAlpha>().delayValue = 0.5f;
            transform.GetChild(1).GetComponent<ChangeImageAlpha>().delayValue = 0.5f;
            transform.GetChild(2).GetComponent<ChangeImageAlpha>().delayValue = 0.5f;

            transform.GetChild(3).GetComponent<SlideImageInPlace>().delayTime = 0.5f;
            transform.GetChild(4).GetComponent<SlideImageInPlace>().delayTime = 0.5f;
            transform.GetChild(5).GetComponent<SlideImageInPlace>().delayTime = 0.5f;
            transform.GetChild(6).GetComponent<SlideImageInPlace>().delayTime = 0.5f;
            transform.GetChild(7).GetComponent<SlideImageInPlace>().delayTime = 0.5f;
            transform.GetChild(8).GetComponent<SlideImageInPlace>().delayTime = 0.5f;
            backToMainMenuButton.delayTime = 0.5f;
        }
    }
}
