/*
 * Spawns one to four eye objects under this transform and keeps their pupils turned toward the
 * mouse by polling the cursor every 0.05 s in a coroutine. While the cursor stays still, an
 * eight-second countdown coroutine runs; when it ends, every eye's lids tween half shut and the
 * eyes are flagged sleepy, and later movement cancels the countdown or reopens the lids. The two
 * flags countdownStarted and eyesAreSleepy are shared by the poll loop, the countdown and the lid
 * methods. In the shown code, tracking begins only when GenerateEyes runs, and OnDisable stops
 * both coroutines. The lid methods expect each eye's child 1 to hold the top and bottom lids as
 * its children 0 and 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public class MultipleEyeController : MonoBehaviour
{
    /// <summary>
    /// Cached poll interval, reused on every loop pass instead of allocating a new wait object each
    /// time.
    /// </summary>
    WaitForSeconds qSec = new WaitForSeconds(0.05f);
    /// <summary>
    /// Idle time before the eyes turn sleepy.
    /// </summary>
    WaitForSeconds eightSec = new WaitForSeconds(8f);

    /// <summary>
    /// Overwritten in the poll loop with each eye's child 0, so any inspector value is replaced
    /// once tracking runs.
    /// </summary>
    [SerializeField]
    Transform Rotator;
    public GameObject EyePrefab;

    IEnumerator FollowMouseCoroutine;
    IEnumerator SleepyEyesCountdownCoroutine;
    /// <summary>
    /// Last cursor screen position that was acted on; new samples are compared against it to detect
    /// movement.
    /// </summary>
    Vector3 mousePos;
    Vector3 newMousePos;
    Vector3 objectPos;
    /// <summary>
    /// Set by the countdown on its first step and cleared by movement or OpenEyeLids; it stops the
    /// poll loop from starting duplicate countdowns.
    /// </summary>
    [SerializeField]
    bool countdownStarted;
    [SerializeField]
    bool eyesAreSleepy = false;
    /// <summary>
    /// Offsets from the current eye to the cursor's world point, reused for every eye in turn.
    /// </summary>
    private float leftFactorX;
    private float leftFactorY;
    private float leftEyeAngle;
    /// <summary>
    /// Owned by this component: GenerateEyes destroys and replaces the contents, and every loop
    /// below walks it.
    /// </summary>
    public List<GameObject> eyes = new List<GameObject>();
    public Camera myCamera;

    /// <summary>
    /// Reassigned to each eye's lids in turn inside every lid loop, so after a loop they point at
    /// the last eye's lids.
    /// </summary>
    public GameObject topEyeLid;
    public GameObject bottomEyeLid;



    /// <summary>
    /// Coroutines stopped in OnDisable are not restarted here; only GenerateEyes starts tracking.
    /// </summary>
    public void OnEnable()
    {


    }

    public void OnDisable()
    {
        // The null checks cover disabling before GenerateEyes or before the first idle poll has
        // created the coroutines.
        if (FollowMouseCoroutine != null)
        {
            StopCoroutine(FollowMouseCoroutine);
        }
        if (SleepyEyesCountdownCoroutine != null)
        {
            StopCoroutine(SleepyEyesCountdownCoroutine);
        }

    }


    /// <summary>
    /// Numbers outside 1 to 4 still instantiate that many eyes, but they keep the prefab's own
    /// local position and scale; zero leaves the list empty.
    /// </summary>
    public void GenerateEyes(int numberOfEyes)
    {
        if (eyes.Count > 0)
        {
            for (int i = 0; i < eyes.Count; i++)
            {
                // Destroy takes effect at the end of the frame, so the list is cleared right away
                // to drop the old eyes from tracking now.
                Destroy(eyes[i]);
            }
            eyes.Clear();
        }
        for (int i = 0; i < numberOfEyes; i++)
        {
            eyes.Add(Instantiate(EyePrefab, transform));
        }

        // Eyes are stacked along local y, with the middle ones nudged 0.1 on x.
        switch (numberOfEyes)
        {
            case 1:
                eyes[0].transform.localPosition = Vector3.zero;
                break;
            case 2:
                eyes[0].transform.localPosition = new Vector3(x: 0, y: -0.18f, z: 0);
                eyes[1].transform.localPosition = new Vector3(x: 0, y: 0.18f, z: 0);
                break;
            case 3:
                eyes[0].transform.localPosition = new Vector3(x: 0f, y: -0.3f, z: 0);
                eyes[1].transform.localPosition = new Vector3(x: 0.1f, y: 0, z: 0);
                eyes[2].transform.localPosition = new Vector3(x: 0, y: 0.3f, z: 0);
                break;
            case 4:
                // Four eyes are shrunk to 0.12 so the column from -0.4 to 0.4 fits.
                eyes[0].transform.localScale = Vector3.one * 0.12f;
                eyes[1].transform.localScale = Vector3.one * 0.12f;
                eyes[2].transform.localScale = Vector3.one * 0.12f;
                eyes[3].transform.localScale = Vector3.one * 0.12f;
                eyes[0].transform.localPosition = new Vector3(x: 0, y: -0.4f, z: 0);
                eyes[1].transform.localPosition = new Vector3(x: 0.1f, y: -0.12f, z: 0);
                eyes[2].transform.localPosition = new Vector3(x: 0.1f, y: 0.12f, z: 0);
                eyes[3].transform.localPosition = new Vector3(x: 0f, y: 0.4f, z: 0);
                break;
        }
        // The reference is kept so OnDisable can stop this exact coroutine.
        FollowMouseCoroutine = FollowMouse_coroutine();
        StartCoroutine(FollowMouseCoroutine);
    }

    IEnumerator FollowMouse_coroutine()
    {
        // Yielding a plain value makes Unity resume on the next frame, so the first poll runs one
        // frame after GenerateEyes.
        yield return 4;

        while (true)
        {
            newMousePos = Input.mousePosition;
            // When the cursor has not moved since the last poll, the idle branch below runs
            // instead of rotating.
            if (newMousePos != mousePos)
            {
                // Because the finished countdown leaves countdownStarted true, the first movement
                // after falling asleep only clears the flag; the lids reopen on a later moving
                // poll with no countdown running.
                if (countdownStarted)
                {
                    StopCoroutine(SleepyEyesCountdownCoroutine);
                    countdownStarted = false;
                }
                else if (eyesAreSleepy)
                {
                    OpenEyeLids();
                }
                mousePos = newMousePos;
                // Only x and y of this world point are used below.
                objectPos = myCamera.ScreenToWorldPoint(mousePos);
                for (int i = 0; i < eyes.Count; i++)
                {
                    Rotator = eyes[i].transform.GetChild(0);
                    leftFactorX = Rotator.position.x - objectPos.x;
                    leftFactorY = Rotator.position.y - objectPos.y;
                    // Atan gives the angle of the offset in one half-plane, converted to degrees
                    // by 57.29578 (180/π). Cursor 1 unit left at equal height: dx 1, dy 0, angle
                    // 90, so z = 90. Cursor 1 unit right: dx -1, angle 90, and the branch below
                    // gives z = -90, covering the other half-plane.
                    leftEyeAngle = 90f - Mathf.Atan(leftFactorY / leftFactorX) * 57.29578f;
                    if (leftFactorX < 0f)
                    {
                        Rotator.localEulerAngles = new Vector3(0.0f, 0.0f, -180f + leftEyeAngle);
                    }
                    else
                    {
                        Rotator.localEulerAngles = new Vector3(0.0f, 0.0f, 0f + leftEyeAngle);
                    }
                    // Pins the world z rotation of the rotator's first grandchild to 10°, undoing
                    // the spin just applied to its parents.
                    Rotator.transform.GetChild(0).GetChild(0).eulerAngles = new Vector3(0, 0, 10);
                }
            }

            else
            {
                // StartCoroutine runs the countdown up to its first yield at once, so
                // countdownStarted is already true by the next poll.
                if (!countdownStarted)
                {
                    SleepyEyesCountdownCoroutine = SleepyEyesCountDown_coroutine();
                    StartCoroutine(SleepyEyesCountdownCoroutine);
                }
            }
            yield return qSec;
        }
    }

    IEnumerator SleepyEyesCountDown_coroutine()
    {
        // Set before waiting so the poll loop sees the countdown as running for the full eight
        // seconds.
        countdownStarted = true;
        yield return eightSec;
        SleepyEyes();
    }
    /// <summary>
    /// Shuts every eye's lids over 0.1 s without changing either flag.
    /// </summary>
    public void CloseEyeLids()
    {
        for (int i = 0; i < eyes.Count; i++)
        {
            topEyeLid = eyes[i].transform.GetChild(1).GetChild(0).gameObject;
            bottomEyeLid = eyes[i].transform.GetChild(1).GetChild(1).gameObject;

            LeanTween.moveLocalY(topEyeLid, 0.642f, 0.1f);
            LeanTween.moveLocalY(bottomEyeLid, -0.853f, 0.1f);
        }


    }

    /// <summary>
    /// Reopens the lids over 0.1 s and clears both flags so the next idle spell starts a fresh
    /// countdown; with an empty eyes list the loop never runs and the flags stay as they were.
    /// </summary>
    public void OpenEyeLids()
    {
        for (int i = 0; i < eyes.Count; i++)
        {
            topEyeLid = eyes[i].transform.GetChild(1).GetChild(0).gameObject;
            bottomEyeLid = eyes[i].transform.GetChild(1).GetChild(1).gameObject;

            eyesAreSleepy = false;
            countdownStarted = false;

            LeanTween.moveLocalY(topEyeLid, 1.182f, 0.1f);
            LeanTween.moveLocalY(bottomEyeLid, -1.36f, 0.1f);
        }

    }
    /// <summary>
    /// Slow 1.6 s droop to a half-shut pose; eyesAreSleepy is set inside the loop, so it stays
    /// false when there are no eyes.
    /// </summary>
    public void SleepyEyes()
    {
        for (int i = 0; i < eyes.Count; i++)
        {
            topEyeLid = eyes[i].transform.GetChild(1).GetChild(0).gameObject;
            bottomEyeLid = eyes[i].transform.GetChild(1).GetChild(1).gameObject;
            eyesAreSleepy = true;
            LeanTween.moveLocalY(topEyeLid, 0.63f, 1.6f);
            LeanTween.moveLocalY(bottomEyeLid, -1.13f, 1.6f);
        }
    }
    /// <summary>
    /// Raises the top lid above its normal open height of 1.182 and leaves both flags unchanged.
    /// </summary>
    public void WideOpen()
    {
        for (int i = 0; i < eyes.Count; i++)
        {
            topEyeLid = eyes[i].transform.GetChild(1).GetChild(0).gameObject;
            bottomEyeLid = eyes[i].transform.GetChild(1).GetChild(1).gameObject;

            LeanTween.moveLocalY(topEyeLid, 1.4f, 0.1f);
            LeanTween.moveLocalY(bottomEyeLid, -1.36f, 0.1f);
        }
    }
}
