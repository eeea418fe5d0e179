using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BallonCelebrationsActions : MonoBehaviour, IObjectSpecificActions
{
    public BallonStates myBallonState
    {
        get
        {
            return theBallonState;
        }
        set
        {
            //if the object is active change the state (not needed, but for ease of canceling coroutines)
            if (transform.gameObject.activeInHierarchy)
            {
                theBallonState = value;

                //stops the last running coroutine, if there is one, before starting a new one
                if (ballonMovementCoroutine != null)
                    StopCoroutine(ballonMovementCoroutine);

                ballonMovementCoroutine = ChangeInFlight_coroutine();
                StartCoroutine(ballonMovementCoroutine);

            }
        }

    }

    //the current var and state of the balloon, you can change it manually in the inspector for it to behave that way
    [SerializeField]
    BallonStates theBallonState = BallonStates.HoveringDown;

    //dubugging varations
    int ballonFlightProgramID1;
    int ballonFlightProgramID2;
    IEnumerator ballonMovementCoroutine;

    //list of sprites that correspond to different balloon skins
    public List<Sprite> ballonSprites;
    //thell my ballon renderer
    SpriteRenderer ballonRenderer;

    //a ref to my canvas for Aspect Ratio perposes
    public GameObject canvasForResolutionCheck;

    //ref to flame to turn it on and off when performing the flight program
    SpriteRenderer flameRenderer;

    //ref to my audio source
    AudioSource audioSourse;

    //is the ballon in high position?
    //should it climb or decend?
    public bool isHigh = false;

    /// <summary>
    /// ref to the screen height
    /// </summary>
    float screenHeight;

    /// <summary>
    /// This is called whenever the screen size is changed.
    /// Its broadcasted from a master script on the canvas
    /// </summary>
    /// <param name="_screenHeight">Current screen height of the canvas</param>
    public void ChangeInScreenSize(float _screenHeight)
    {
        //change the screens height var
        screenHeight = _screenHeight;

        //position the ballon again acording to the new screen size set
        if (isHigh)
        {
            myBallonState = BallonStates.goingUp;            
        }
        else
        {
            myBallonState = BallonStates.goingDown;
        }        
    }


    /// <summary>
    /// the main state controler of the balloon in here you basically set a defiend state to the 
    /// class and this coroutine changes its behaviour 'DYNAMICLY', thats how you get balloon sortof acting
    /// alive
    /// </summary>
    /// <returns></returns>
    IEnumerator ChangeInFlight_coroutine()
    {
        CancelMovement();

        switch (theBallonState)
        {
            case BallonStates.HoveringDown:

                ballonFlightProgramID1 = LeanTween.move(transform.gameObject, new Vector3(-7.7f, screenHeight * 0.296f - 1, 0), 4f).setEaseInOutQuad().id;
                ballonFlightProgramID2 = LeanTween.move(transform.gameObject, new Vector3(-7f, screenHeight * 0.296f, 0), 16f).setEaseInOutQuad().setLoopPingPong().setDelay(4f).id;

                break;

            case BallonStates.goingUp:

                ballonFlightProgramID1 = LeanTween.move(transform.gameObject, new Vector3(-7.7f, screenHeight * 1.35f, 0), 7f).setEaseInOutQuad().id;

                flameRenderer.enabled = true;
                audioSourse.Play();
                yield return new WaitForSeconds(1.8f);

                flameRenderer.enabled = false;
                yield return new WaitForSeconds(5.3f);             

                myBallonState = BallonStates.HoveringUp;
                GetComponent<PolygonCollider2D>().enabled = true;

                break;

            case BallonStates.HoveringUp:

                ballonFlightProgramID1 = LeanTween.move(transform.gameObject, new Vector3(-7.7f, screenHeight * 1.35f - 1f, 0), 4f).setEaseInOutQuad().id;
                ballonFlightProgramID2 = LeanTween.move(transform.gameObject, new Vector3(-7f, screenHeight * 1.35f, 0), 16f).setEaseInOutQuad().setLoopPingPong().setDelay(4f).id;
                
                break;

            case BallonStates.goingDown:

                ballonFlightProgramID1 = LeanTween.move(transform.gameObject, new Vector3(-7.7f, screenHeight * 0.296f, 0), 7f).setEaseInOutQuad().id;

                yield return new WaitForSeconds(7.1f);

                myBallonState = BallonStates.HoveringDown;
                GetComponent<PolygonCollider2D>().enabled = true;

                break;

            case BallonStates.GoOffScreen:

                GetComponent<PolygonCollider2D>().enabled = false;
                LeanTween.move(transform.gameObject, new Vector3(-11.1f, screenHeight * 0.296f, 20f), 4f).setEaseInQuad().setDelay(0.4f);

                yield return new WaitForSeconds(4.4f);

                transform.gameObject.SetActive(false);

                break;

            case BallonStates.ComeOnScreen:

                transform.gameObject.transform.position = new Vector3(-11.1f, screenHeight * 0.296f, 0f);
                transform.gameObject.SetActive(true);
                LeanTween.move(transform.gameObject, new Vector3(-7.7f, screenHeight * 0.296f-1, 0), 4f).setEaseOutQuad().setDelay(3f);
                yield return new WaitForSeconds(7f);
                GetComponent<PolygonCollider2D>().enabled = true;
                myBallonState = BallonStates.HoveringDown;

                break;
        }
    }

    /// <summary>
    /// Do exaclty what the name says lul
    /// This si here to make the code shorter and cleaner
    /// </summary>
    public void CancelMovement()
    {
        LeanTween.cancel(ballonFlightProgramID1);
        LeanTween.cancel(ballonFlightProgramID2);
    }


    public void OnDisable()
    {
        CancelMovement();

        //stops the last running coroutine, if there is one
        if (ballonMovementCoroutine != null)
            StopCoroutine(ballonMovementCoroutine);
    }

    /// <summary>
    /// get my references before loop is stared
    /// </summary>
    public void Awake()
    {
        //my audio source reference
        audioSourse = GetComponent<AudioSource>();
        //get the ref to flames renderer so I can turn it on and off in given times.
        flameRenderer = transform.GetChild(1).GetComponent<SpriteRenderer>();
        //ballon renderer for the ballon skin script            
        ballonRenderer = GetComponent<SpriteRenderer>();
        screenHeight = canvasForResolutionCheck.GetComponent<RectTransform>().rect.height / 100;        
    }

    #region IObjectSpecificActions

    public IEnumerator ActionsToPerformOnMouseDown()
    {
        //cancel any movement the ball had in mind
        CancelMovement();

        //quickly disbale collider to disable sudden stop
        GetComponent<PolygonCollider2D>().enabled = false;

        //start the movement 
        if (isHigh)
        {
            myBallonState = BallonStates.goingDown;            
        }
        else
        {            
            myBallonState = BallonStates.goingUp;
        }

        //change truth value
        isHigh = !isHigh;
        yield return null;
    }

    public IEnumerator ActionsToPerformOnMouseEnter()
    {
        if (myBallonState != BallonStates.goingDown && myBallonState != BallonStates.HoveringDown)
        {
            CancelMovement();
        }
        yield return null;
    }

    public IEnumerator ActionsToPerformOnMouseExit()
    {
        yield return null;
        yield return null;

        if (GetComponent<PolygonCollider2D>().enabled)
        {
            if (myBallonState != BallonStates.goingDown && myBallonState != BallonStates.HoveringDown)
            {
                if (isHigh)
                {
                    myBallonState = BallonStates.HoveringUp;
                }
                else
                {
                    myBallonState = BallonStates.HoveringDown;
                }
            }
        }

        yield return null;
    }

    #endregion


    private IEnumerator PerformFlightToMainMenu_coroutine()
    {
        theBallonState = BallonStates.goingDown;

        GetComponent<PolygonCollider2D>().enabled = false;

        LeanTween.moveY(transform.gameObject, 3.5f, 10f).setEaseInOutCubic();

        yield return new WaitForSeconds(10f);

        GetComponent<PolygonCollider2D>().enabled = true;
    }

    /// <summary>
    /// makes the ballon fly to a defined position in a defined way
    /// </summary>
    /// <returns></returns>
    private IEnumerator PerformFlightToCelebrationsMenu_coroutine()
    {
        theBallonState = BallonStates.goingUp;
        GetComponent<PolygonCollider2D>().enabled = false;

        LeanTween.move(transform.gameObject, new Vector3(-7.7f, 7.82f, 0), 5).setEaseInOutCubic().setDelay(0.4f);
        LeanTween.move(transform.gameObject, new Vector3(-7.96f, 13.89f, 0f), 6f).setEaseInOutCubic().setDelay(5.4f);

        yield return new WaitForSeconds(0.8f);

        flameRenderer.enabled = true;
        audioSourse.Play();
        yield return new WaitForSeconds(1.8f);

        flameRenderer.enabled = false;
        yield return new WaitForSeconds(3.7f);
        flameRenderer.enabled = true;
        audioSourse.Play();
        yield return new WaitForSeconds(1.8f);

        flameRenderer.enabled = false;
        yield return new WaitForSeconds(3f);

        GetComponent<PolygonCollider2D>().enabled = true;
    }
}
