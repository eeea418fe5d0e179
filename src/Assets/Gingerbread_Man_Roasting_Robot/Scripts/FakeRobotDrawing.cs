/*
 * Turns a button press into a fake robot drawing. The press punches the button, then a coroutine
 * queues a LeanTween sequence that sweeps Arm back and forth in stepped lines and returns it to
 * where it started. Awake must run first, because it caches the children, the arm's start position
 * and the arm's AudioSource. After a short wait, the coroutine hides the button, destroys shadow
 * and arrow, and restarts the sound while growing hidePatch.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class FakeRobotDrawing : MonoBehaviour, IPointerDownHandler
{
    // - - - - - -
    // References
    // - - - - - -
    public Sprite playButton;
    public Sprite stopButton;
    Image buttonImage;

    // - - - - - - - - -
    // Coroutine Variables
    // - - - - - - - - -
    public System.Collections.IEnumerator LineSequenceCoroutine;

    // - - - - - - - - -
    // GameObject Variables
    // - - - - - - - - -
    GameObject button;
    GameObject shadow;
    GameObject arrow;
    public GameObject Arm;
    AudioSource audioSource;
    public RectTransform hidePatch;

    // - - - - - - -
    // Vector Points
    // - - - - - - -
    Vector3 armStartingPosition;

    public void Awake()
    {
        // Children are found by index, so the first three children must stay as shadow, button and
        // arrow, in that order.
        shadow = transform.GetChild(0).gameObject;
        button = transform.GetChild(1).gameObject;
        arrow = transform.GetChild(2).gameObject;
        buttonImage = button.GetComponent<Image>();

        armStartingPosition = Arm.transform.position;

        audioSource = Arm.GetComponent<AudioSource>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // With raycasts off, the button image no longer catches pointer hits, so a second press
        // cannot start a second drawing.
        buttonImage.raycastTarget = false;
        StartButtonPressed();

        // Play animations
        LeanTween.scale(button, Vector3.one * 0.8f, 0.3f).setEasePunch();
        LeanTween.scale(shadow, Vector3.one * 0.9f, 0.3f).setEasePunch();
        LeanTween.alpha(shadow.transform as RectTransform, 1f, 0.3f).setEasePunch();
    }

    // - - - - - - - - - - - - - -
    // Name: StartButtonPressed
    // Desc: Animations that are
    //       run when button is pressed
    // - - - - - - - - - - - - - -
    public void StartButtonPressed() {
        StartCoroutine(RobotDrawing_coroutine());
        audioSource.Play();
    }

    private System.Collections.IEnumerator RobotDrawing_coroutine() {
        LTSeq lt = LeanTween.sequence(true);
        lt.append(LeanTween.moveLocal(Arm, Vector3.zero, 0.6f).setEaseOutCirc());

        // i is the Y target. Each pass drops 10, sweeps to X 430, drops 10 more and sweeps back to
        // 0, so 20 passes put the last line at -390.
        float i = 0;
        // Robot moves until it reaches its destination

        for(int j = 0; j < 20; j++) {
            // Line
            lt.append(LeanTween.moveLocalY(Arm, i, 0.02f).setEaseOutCirc());
            lt.append(LeanTween.moveLocalX(Arm, 430f, 0.2f).setEaseOutCirc());
            i = i - 10f;

            // line
            lt.append(LeanTween.moveLocalY(Arm, i, 0.02f).setEaseOutCirc());
            lt.append(LeanTween.moveLocalX(Arm, 0f, 0.2f).setEaseOutCirc());
            i = i - 10f;
        }

        // Pen goes up
        lt.append(LeanTween.move(Arm, armStartingPosition, 0.6f).setEaseInCirc());


        yield return null;

        yield return new WaitForSeconds(0.4f);

        buttonImage.color = Color.clear;
        Destroy(shadow);
        Destroy(arrow);

        // There are 37 steps of about 0.22 s. Each restarts the sound and cuts hidePatch's height
        // by 10, which is 370 in total.
        for (int j = 0; j < 37; j++) { 
            yield return new WaitForSeconds(0.2f);
            audioSource.Stop();
            audioSource.Play();
            hidePatch.sizeDelta += Vector2.down * 10;
            yield return new WaitForSeconds(0.02f);
        }
    }

    void ScaleImage(float val) {
    }
}
