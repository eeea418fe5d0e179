/*
 * Turns an eye toward the mouse. Enabling starts a coroutine that polls the mouse every 0.05 s.
 * Only when the mouse has moved does it convert the position to world space and set the eye's
 * local Z rotation. Disabling stops that same coroutine instance. The public lid methods tween the
 * two lid objects and rescale the eye's first child to give expressions.
 */
using System.Collections;
using UnityEngine;

public class FollowingEyes : MonoBehaviour
{
    IEnumerator FollowMouseCoroutine;

    Vector3 mousePos;
    Vector3 objectPos;

    float xFactor;
    float yFactor;
    float eyeAngle;


    WaitForSeconds qSec = new WaitForSeconds(0.05f);
    WaitForSeconds sixtySec = new WaitForSeconds(60f);


#pragma warning disable
    public GameObject topEyeLid;
    public GameObject bottomEyeLid;
#pragma warning restore
    public void OnEnable()
    {
        FollowMouseCoroutine = FollowMouse_coroutine();
        StartCoroutine(FollowMouseCoroutine);
    }
#pragma warning disable
    public void OnDisable()
    {
        StopCoroutine(FollowMouseCoroutine);
    }

    IEnumerator FollowMouse_coroutine()
    {
        while (true)
        {
            Vector3 newMousePos = Input.mousePosition;
            // Skipping unchanged positions avoids a camera conversion and a rotation write while
            // the mouse is idle.
            if (newMousePos != mousePos)
            {
                mousePos = newMousePos;
                objectPos = Camera.main.ScreenToWorldPoint(mousePos);
                xFactor = transform.position.x - objectPos.x;
                yFactor = transform.position.y - objectPos.y;
                // The factor converts radians to degrees. Atan only returns -90 to 90, so this
                // result covers half a turn.
                eyeAngle = 90 - (Mathf.Atan((transform.position.y - objectPos.y) / (transform.position.x - objectPos.x)) * 57.29578f);

                // A negative xFactor means the mouse is right of the eye, so the angle is moved
                // into the other half turn. A mouse straight right gives eyeAngle 90 and Z -90;
                // straight left gives Z 90.
                if (xFactor < 0)
                {
                    transform.localEulerAngles = new Vector3(0f, 0f, -180 + eyeAngle);
                }
                else
                {
                    transform.localEulerAngles = new Vector3(0f, 0f, eyeAngle);
                }
            }

            yield return qSec;
        }

    }

    public void CloseEyeLids()
    {
        LeanTween.moveLocalY(topEyeLid, 0.642f, 0.1f);
        LeanTween.moveLocalY(bottomEyeLid, -0.853f, 0.1f);
    }

    public void OpenEyeLids()
    {
        LeanTween.moveLocalY(topEyeLid, 1.04f, 0.1f);
        LeanTween.moveLocalY(bottomEyeLid, -1.13f, 0.1f);
        transform.GetChild(0).localScale = new Vector3(0.6f, 0.6f, 1);
    }
    public void SleepyEyes()
    {
        LeanTween.moveLocalY(topEyeLid, 0.63f, 1.6f);
        transform.GetChild(0).localScale = new Vector3(0.56f, 0.56f, 1);
    }

    public void WideOpen()
    {
        LeanTween.moveLocalY(topEyeLid, 1.2f, 0.1f);
        LeanTween.moveLocalY(bottomEyeLid, -1.26f, 0.1f);
        transform.GetChild(0).localScale = new Vector3(0.7f, 0.7f, 1);
    }

#pragma warning restore
}
