/*
 * Animates a sprite drone: a coroutine flips through four blade sprites while a looping LeanTween
 * ping-pong bobs it vertically. Hovering shows the glow, stops the bob and speeds up the blades. A
 * click flies the drone off toward the upper right, then restarts the bob after 5.4 seconds and
 * re-enables the collider. OnEnable puts the drone back at its start point and eases it in.
 * performingManouver blocks hover handling during the flight.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class DroneVideosController : MonoBehaviour
{
    public SpriteRenderer glow;
    /// <summary>
    /// Holds the id of the latest bob tween; each restart overwrites it, so cancel always targets
    /// the newest one.
    /// </summary>
    int DroneFlightProgramID;

    private IEnumerator DroneBladeRotationCoroutine;

    public List<Sprite> droneSprites;
    private SpriteRenderer droneRenderer;

    /// <summary>
    /// Seconds between blade frames: 0.2 when idle and 0.04 when hovered, which is five times
    /// faster.
    /// </summary>
    private float bladeSpeed = 0.2f;

    private bool performingManouver;
    public RectTransform CinemaButtons;

    public void OnEnable()
    {
        // Stopping the previous coroutine leaves only one loop swapping sprites.
        if (DroneBladeRotationCoroutine != null)
        {
            StopCoroutine(DroneBladeRotationCoroutine);
        }
        LeanTween.cancel(DroneFlightProgramID);
        GetComponent<PolygonCollider2D>().enabled = true;

        transform.position = new Vector3(9.45f, 6.5f, 0f);

        LeanTween.move(gameObject,  new Vector3(7.45f, 3.5f, 0f), 4f).setEaseInOutQuad();

        DroneBladeRotationCoroutine = BladeRotation_coroutine();
        StartCoroutine(DroneBladeRotationCoroutine);

        // The 4 s delay matches the 4 s fly-in, so the bob starts only after the drone arrives.
        DroneFlightProgramID =  LeanTween.moveY(gameObject, 3.2f, 4f).setEaseInOutQuad().setLoopPingPong().setDelay(4f).id;
    }

    public void Awake()
    {
        droneRenderer = GetComponent<SpriteRenderer>();

        // On first activation OnEnable runs after Awake, so it cancels this tween and starts its
        // own fly-in.
        DroneFlightProgramID = LeanTween.moveY(gameObject, 3.2f, 4f).setEaseInOutQuad().setLoopPingPong().id;

        DroneBladeRotationCoroutine = BladeRotation_coroutine();
        StartCoroutine(DroneBladeRotationCoroutine);
    }

    public void OnMouseEnter()
    {
        if (!performingManouver)
        {
            glow.enabled = true;

            LeanTween.cancel(DroneFlightProgramID);
            bladeSpeed = 0.04f;
        }
    }

    public void OnMouseExit()
    {
        if (!performingManouver)
        {
            glow.enabled = false;

            bladeSpeed = 0.2f;
            DroneFlightProgramID = LeanTween.moveY(gameObject, 3.2f, 4f).setEaseInOutQuad().setLoopPingPong().id;
        }
    }

    public IEnumerator BladeRotation_coroutine()
    {
        var counter = 0;
        while (true)
        {
            // The wrap after 3 cycles indices 0, 1, 2, 3, so droneSprites needs at least four
            // entries.
            if (counter > 3)
            {
                counter = 0;
            }
            droneRenderer.sprite = droneSprites[counter];

            counter++;

            // bladeSpeed is read on every pass, so a hover change takes effect from the next
            // frame.
            yield return new WaitForSeconds(bladeSpeed);
        }
    }

    /// <summary>
    /// Returning IEnumerator makes Unity run this handler as a coroutine, so the wait below does
    /// not block.
    /// </summary>
    public IEnumerator OnMouseDown()
    {
        glow.enabled = false;

        PerformFlightToVideoMenu();

        yield return new WaitForSeconds(5.4f);
        DroneFlightProgramID =  LeanTween.moveY(gameObject, 3.2f, 4f).setEaseInOutQuad().setLoopPingPong().id;

        // Stops the blade animation, leaving the last sprite shown.
        StopCoroutine(DroneBladeRotationCoroutine);

        performingManouver = false;
        GetComponent<PolygonCollider2D>().enabled = true;

    }


    private void PerformFlightToVideoMenu()
    {
        // The flag and the disabled collider together block hover and click handling until
        // OnMouseDown finishes its wait.
        performingManouver = true;
        GetComponent<PolygonCollider2D>().enabled = false;

        // The tilt runs for 0.5 s, while the ease-in move to (14, 9) starts after 0.4 s and lasts
        // 1 s.
        LeanTween.rotateZ(gameObject, -11f, 0.5f);

        LeanTween.move(gameObject, new Vector3(14f, 9, 0f), 1f).setEaseInCubic().setDelay(0.4f);

    }

}
