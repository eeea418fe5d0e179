using UnityEngine;

public class EyesController : MonoBehaviour
{
    // - - - - - - - - - - - - -
    // Serialize Field Variables
    // - - - - - - - - - - - - -
    [SerializeField] private Transform leftRotator;
    [SerializeField] private Transform rightRotator;

    // - - - - - - - - - -
    // Coroutine Variables
    // - - - - - - - - - -
    private System.Collections.IEnumerator FollowMouseCoroutine;
    private System.Collections.IEnumerator SleepyEyesCountdownCoroutine;

    // - - - - - - - - - - - - -
    // Serialize Field Variables
    // - - - - - - - - - - - - -
    [SerializeField] private bool countdownStarted;
    [SerializeField] private bool eyesAreSleepy;

    // - - - - - - -
    // WaitForSeconds
    // - - - - - - -
    private WaitForSeconds qSec = new WaitForSeconds(0.05f);
    private WaitForSeconds eightSec = new WaitForSeconds(8f);

    // - - - - - - - -
    // Position Points
    // - - - - - - - -
    private Vector3 mousePos;
    private Vector3 newMousePos;
    private Vector3 objectPos;

    // - - - - -
    // Floats
    // - - - - -
    private float leftFactorX;
    private float leftFactorY;
    private float rightFactorX;
    private float rightFactorY;
    private float leftEyeAngle;
    private float rightEyeAngle;

    // - - - - -
    // GameObject
    // - - - - -
    public GameObject leftTopEyeLid;
    public GameObject leftBottomEyeLid;
    public GameObject rightTopEyeLid;
    public GameObject rightBottomEyeLid;


    public void OnEnable() {        
        FollowMouseCoroutine = FollowMouse_coroutine();
        StartCoroutine(FollowMouseCoroutine);
        SleepyEyesCountdownCoroutine = SleepyEyesCountDown_coroutine();
        StartCoroutine(SleepyEyesCountdownCoroutine);
    }

    public void OnDisable() {
        StopCoroutine(FollowMouseCoroutine);
        StopCoroutine(SleepyEyesCountdownCoroutine);
    }

    // --------------------------------------
    // Name: FollowMouse_coroutine
    // Desc: Checks if mouse position has changed
    //       updates object angle 
    //       if eyes havent been sleepy for 8 seconds,
    //       then initiate sleepy eyes function
    // --------------------------------------
    System.Collections.IEnumerator FollowMouse_coroutine()
    {
        // wait for objects that need referencing to get set
        // this avoids bugs in showing eyes up right away
        yield return 4;

        
        while (true) {
            
            newMousePos = Input.mousePosition;
            if (newMousePos != mousePos) {
                if (countdownStarted) {     // if countdown for sleepiness is started, then stoped it, so it wont be counted
                    StopCoroutine(SleepyEyesCountdownCoroutine);
                    countdownStarted = false;
                } else if (eyesAreSleepy) {    // if eyes are closed and timeout has happened, then reopen eyes
                    OpenEyeLids();
                }

                // Position Points Calculations
                mousePos = newMousePos;
                objectPos = Camera.main.ScreenToWorldPoint(mousePos);
                leftFactorX = leftRotator.position.x - objectPos.x;
                leftFactorY = leftRotator.position.y - objectPos.y;
                rightFactorX = rightRotator.position.x - objectPos.x;
                rightFactorY = rightRotator.position.y - objectPos.y;

                // Calculate angle
                leftEyeAngle = 90 - Mathf.Atan(leftFactorY / leftFactorX) * Mathf.Rad2Deg;
                rightEyeAngle = 90 - Mathf.Atan(rightFactorY / rightFactorX) * Mathf.Rad2Deg;

                // Rotate Left eye
                if (leftFactorX < 0) {
                    leftRotator.localEulerAngles = new Vector3(0f, 0f, -180f + leftEyeAngle);
                }
                else
                {
                    leftRotator.localEulerAngles = new Vector3(0f, 0f, leftEyeAngle);
                }

                // Rotate Right eye
                if (rightFactorX < 0) {
                    rightRotator.localEulerAngles = new Vector3(0f, 0f, -180f + rightEyeAngle);
                }
                else
                {
                    rightRotator.localEulerAngles = new Vector3(0f, 0f, rightEyeAngle);
                }

                // Keep iris vertical with respect to the screen
                leftRotator.transform.GetChild(0).GetChild(0).eulerAngles = new Vector3(0f, 0f, 10f);
                rightRotator.transform.GetChild(0).GetChild(0).eulerAngles = new Vector3(0f, 0f, -10f);
            } else if (!countdownStarted) {
                // start sleepyness countdown
                SleepyEyesCountdownCoroutine = SleepyEyesCountDown_coroutine();
                StartCoroutine(SleepyEyesCountdownCoroutine);
            }
            yield return qSec;
        }
    }

    // --------------------------------------
    // Name: SleepyEyesCountDown_coroutine
    // Desc: Initiates the sleepy eyes function
    //       after the countdown finishes
    // --------------------------------------
    System.Collections.IEnumerator SleepyEyesCountDown_coroutine()
    {
        countdownStarted = true;
        yield return eightSec;
        SleepyEyes();
    }


    // --------------------------------------
    // Name: CloseEyeLids
    // Desc: Closes eye lids in order to hide 
    //       the eye
    // --------------------------------------
    public void CloseEyeLids()
    {
        LeanTween.moveLocalY(leftTopEyeLid, 0.642f, 0.1f);
        LeanTween.moveLocalY(leftBottomEyeLid, -0.853f, 0.1f);
        LeanTween.moveLocalY(rightTopEyeLid, 0.642f, 0.1f);
        LeanTween.moveLocalY(rightBottomEyeLid, -0.853f, 0.1f);
    }

    // --------------------------------------
    // Name: OpenEyeLids
    // Desc: Opens eye lids in order to view
    //       the eye
    // --------------------------------------
    public void OpenEyeLids()
    {
        eyesAreSleepy = false;
        countdownStarted = false;

        LeanTween.moveLocalY(leftTopEyeLid, 1.182f, 0.1f);
        LeanTween.moveLocalY(leftBottomEyeLid, -1.36f, 0.1f);
        LeanTween.moveLocalY(rightTopEyeLid, 1.182f, 0.1f);
        LeanTween.moveLocalY(rightBottomEyeLid, -1.36f, 0.1f);

        // Bring eyes back to normal size foo seeing fine details
        leftRotator.GetChild(0).GetChild(0).localScale = Vector3.one * 3f;
        rightRotator.GetChild(0).GetChild(0).localScale = Vector3.one * 3f;
    }

    // --------------------------------------
    // Name: SleepyEyes
    // Desc: Function to initiate sleepy eyes
    //       function closing eye lids, and 
    //       changing eye size
    // --------------------------------------
    public void SleepyEyes()
    {
        eyesAreSleepy = true;

        // Close the eye lids
        LeanTween.moveLocalY(leftTopEyeLid, 0.63f, 1.6f);
        LeanTween.moveLocalY(rightTopEyeLid, 0.63f, 1.6f);
        LeanTween.moveLocalY(leftBottomEyeLid, -1.13f, 1.6f);
        LeanTween.moveLocalY(rightBottomEyeLid, -1.13f, 1.6f);

        // make eyes look smaller
        leftRotator.GetChild(0).GetChild(0).localScale = Vector3.one * 2f;
        rightRotator.GetChild(0).GetChild(0).localScale = Vector3.one * 2f;
    }

    // --------------------------------------
    // Name: WideOpen
    // Desc: Function to make the look puzzled
    // --------------------------------------
    public void WideOpen()
    {
        // Open eye lids
        LeanTween.moveLocalY(leftTopEyeLid, 1.4f, 0.1f);
        LeanTween.moveLocalY(leftBottomEyeLid, -1.36f, 0.1f);
        LeanTween.moveLocalY(rightTopEyeLid, 1.4f, 0.1f);
        LeanTween.moveLocalY(rightBottomEyeLid, -1.36f, 0.1f);

        // Make Eyes bigger
        LeanTween.scale(leftRotator.GetChild(0).GetChild(0).gameObject, Vector3.one * 3.4f, 0.3f);
        LeanTween.scale(rightRotator.GetChild(0).GetChild(0).gameObject, Vector3.one * 3.4f, 0.3f);
    }
}
