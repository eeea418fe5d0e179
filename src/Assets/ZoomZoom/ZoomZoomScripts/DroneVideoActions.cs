/*
 * Animates a clickable drone sprite as a small state machine driven by LeanTween. Assigning
 * myDroneState while the object is active stops the previous movement coroutine and starts
 * ChangeInFlight_coroutine, which cancels old tweens and starts the ones for the new state. The
 * timed states then reassign myDroneState to chain into idle hovering. Separately,
 * BladeRotation_coroutine swaps sprites at the pace held in bladeDelay from OnEnable onward, while
 * the IObjectSpecificActions callbacks switch states on hover and click.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DroneVideoActions : MonoBehaviour, IObjectSpecificActions
{
    /// <summary>
    /// Ids of the tweens driving the current movement; CancelMovement cancels both before each new
    /// state starts.
    /// </summary>
    private int droneFlightProgramID1;
    private int droneFlightProgramID2;

    /// <summary>
    /// The hover point sits at 30% of this height; for example, 16 gives y 4.8.
    /// </summary>
    public float screenHeight = 16f;
    private WaitForSeconds bladeDelay = new WaitForSeconds(0.2f);

    //Drone's state
    public DroneStates myDroneState
    {
        get { return theDroneState; }
        set
        {
            // StartCoroutine cannot run on an inactive object, so while inactive the assignment is
            // ignored and the state does not change. Assigning the same state again still restarts
            // its movement.
            if (gameObject.activeInHierarchy)
            {
                theDroneState = value;

                if (droneMovementCoroutine != null)
                {
                    StopCoroutine(droneMovementCoroutine);
                }

                droneMovementCoroutine = ChangeInFlight_coroutine();

                StartCoroutine(droneMovementCoroutine);
            }
        }
    }


    /// <summary>
    /// Writing this backing field directly, as the inspector does, changes the state without
    /// starting any movement.
    /// </summary>
    [SerializeField]
    private DroneStates theDroneState = DroneStates.flyToHoveringPoint;

    private IEnumerator ChangeInFlight_coroutine()
    {
        // Cancel the previous state's tweens first, so they do not fight the new ones over the
        // position.
        CancelMovement();
        switch (theDroneState)
        {
            case (DroneStates.flyToHoveringPoint):
                GetComponent<PolygonCollider2D>().enabled = true;
                droneFlightProgramID1 = LeanTween.move(gameObject, new Vector3(7.45f, screenHeight * 0.3f, 0f), 4f).setEaseInOutQuad().id;
                yield return new WaitForSeconds(4f);
                // After the 4 s flight, chains into idle hovering, which restarts this coroutine
                // for that state.
                myDroneState = DroneStates.idleHovering;
                break;
            case (DroneStates.idleHovering):
                GetComponent<PolygonCollider2D>().enabled = true;
                droneFlightProgramID1 = LeanTween.move(gameObject, new Vector3(7.45f, screenHeight * 0.3f + .5f, 0f), 4f).setEaseInOutQuad().id;

                // With screenHeight 16, the first tween rises to 5.3 over 4 s, and this looping
                // tween starts 3 s later and swings toward 4.3 and back indefinitely.
                droneFlightProgramID2 = LeanTween.move(gameObject, new Vector3(7.45f, screenHeight * 0.3f - .5f, 0f), 4f).setEaseInOutQuad().setLoopPingPong().setDelay(3f).id;

                break;
            case (DroneStates.selectedHovering):
                GetComponent<PolygonCollider2D>().enabled = true;
                // Hovering while selected jitters ±0.02 around the drone's current height rather
                // than the fixed hover point.
                var yPosition = gameObject.transform.position.y;

                droneFlightProgramID1 = LeanTween.move(gameObject, new Vector3(7.45f, yPosition + .02f, 0f), .5f).setEaseInOutQuad().id;

                droneFlightProgramID2 = LeanTween.move(gameObject, new Vector3(7.47f, yPosition - .02f, 0f), .5f).setEaseInOutQuad().setLoopPingPong().setDelay(.5f).id;

                break;
            case (DroneStates.flyingFromVideoToMenu):
                // The collider is off during this 7 s descent so clicks and hovers are ignored;
                // the tilt is reset after 5 s, then idle hovering resumes and the collider comes
                // back on.
                GetComponent<PolygonCollider2D>().enabled = false;

                droneFlightProgramID1 = LeanTween.move(gameObject, new Vector3(7.45f, screenHeight * 0.3f - 1f, 0f), 7f).setEaseInOutQuad().id;

                LeanTween.rotateZ(gameObject, 0f, 0.5f).setDelay(5f);
                yield return new WaitForSeconds(7f);

                myDroneState = DroneStates.idleHovering;
                performingManouver = false;
                GetComponent<PolygonCollider2D>().enabled = true;
                break;
            case (DroneStates.flyingFromMenuToVideo):
                // performingManouver makes the hover callbacks do nothing during the exit flight.
                performingManouver = true;
                GetComponent<PolygonCollider2D>().enabled = false;

                LeanTween.rotateZ(gameObject, -11f, 0.5f);

                // After a 2 s delay, accelerates up to (14, 1.4 × screenHeight) over 3 s; the 5.1
                // s wait covers that delay and flight.
                droneFlightProgramID1 = LeanTween.move(gameObject, new Vector3(14f, screenHeight * 1.4f, 0f), 3f).setEaseInCubic().setDelay(2).id;
                yield return new WaitForSeconds(5.1f);

                StopCoroutine(droneBladeRotationCoroutine);
                // Deactivating also triggers OnDisable, which cancels the tweens. The collider is
                // then re-enabled so the drone can be clicked when shown again.
                gameObject.SetActive(false);
                GetComponent<PolygonCollider2D>().enabled = true;
                break;
        }
    }

    private void ActivateDrone()
    {
        myDroneState = DroneStates.idleHovering;
        performingManouver = false;
        GetComponent<PolygonCollider2D>().enabled = true;
    }

    public void ChangeInScreenSize(float _screenHeight)
    {
        screenHeight = _screenHeight;

        // When inactive, the drone is placed at the new hover point directly, because the movement
        // coroutine cannot start.
        if (gameObject.activeInHierarchy)
        {
            myDroneState = DroneStates.flyToHoveringPoint;
        }
        else
        {
            gameObject.transform.localPosition = new Vector3(7.45f, screenHeight * 0.3f, 0f);
        }
    }

    //Blade parts of the coroutine and this script
    private IEnumerator droneBladeRotationCoroutine;

    /// <summary>
    /// Cancels tweens and stops both coroutines, so nothing moves the drone while it is hidden.
    /// </summary>
    public void OnDisable()
    {
        CancelMovement();

        if (droneBladeRotationCoroutine != null)
        {
            StopCoroutine(droneBladeRotationCoroutine);
        }

        if (droneMovementCoroutine != null)
        {
            StopCoroutine(droneMovementCoroutine);
        }

    }

    public void OnEnable()
    {
        droneBladeRotationCoroutine = BladeRotation_coroutine();

        StartCoroutine(droneBladeRotationCoroutine);
    }

    public List<Sprite> droneSprites;
    private SpriteRenderer droneRenderer;

    public void Awake()
    {
        droneRenderer = GetComponent<SpriteRenderer>();
    }

    private bool performingManouver;

    //Interface one
    public IEnumerator ActionsToPerformOnMouseDown()
    {
        // The collider is disabled at once to block repeat clicks. The sound plays at 1.6 s, and
        // at 7 s in total the rotation is reset and the drone hidden.
        performingManouver = true;
        GetComponent<PolygonCollider2D>().enabled = false;
        myDroneState = DroneStates.flyingFromMenuToVideo;

        yield return new WaitForSeconds(1.6f);
        GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(5.4f);
        transform.eulerAngles = Vector3.zero;

        gameObject.SetActive(false);
       
        performingManouver = false;

        performingManouver = false;
        GetComponent<PolygonCollider2D>().enabled = true;
    }

    //Interface two
    public IEnumerator ActionsToPerformOnMouseEnter()
    {
        if (!performingManouver)
        {
            // Faster blade frames while hovered; the blade loop yields whatever bladeDelay holds
            // on its next pass.
            bladeDelay = new WaitForSeconds(0.04f);

            myDroneState = DroneStates.selectedHovering;

            yield return null;
        }
    }

    //Interface three
    public IEnumerator ActionsToPerformOnMouseExit()
    {
        if (!performingManouver)
        {
            bladeDelay = new WaitForSeconds(0.2f);

            // Returning to flyToHoveringPoint restores idle bobbing 4 s later through the chained
            // state.
            myDroneState = DroneStates.flyToHoveringPoint;

        }
        yield return null;
    }

    public IEnumerator BladeRotation_coroutine()
    {
        var counter = 0;
        while (true)
        {
            // counter runs 0 to 3, so droneSprites needs at least four entries.
            if (counter > 3)
            {
                counter = 0;
            }
            droneRenderer.sprite = droneSprites[counter];

            counter++;

            yield return bladeDelay;
        }
    }


    private IEnumerator droneMovementCoroutine;

    public void CancelMovement()
    {
        LeanTween.cancel(droneFlightProgramID1);
        LeanTween.cancel(droneFlightProgramID2);
    }

}
