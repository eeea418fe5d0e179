/*
 * Runs the main menu scene by routing clicks on menu items either to another scene through
 * GameMaster or to coroutines that tween the layered background, drone, balloon and eyes between
 * the main, video, celebrations and inside-tent views. myScreenState records the current view, and
 * UpdatePositions reads it to re-place the moving pieces when the screen height changes.
 * lockAllControls is the shared gate: MouseDownOnItem sets it on any accepted click, transitions
 * clear it when they end, and scene loads leave it set. Awake can jump straight to the tent view
 * when a static flag on BookNavigation was set before the scene loaded.
 */
using UnityEngine;
using System.Collections;

public class MainMenuManager : MonoBehaviour
{
    /// <summary>
    /// Found by tag in Start, so it is null until Start has run; MouseDownOnItem needs it for every
    /// scene load.
    /// </summary>
    GameMaster master;
    /// <summary>
    /// Set at the start of each transition coroutine and read by UpdatePositions to choose where
    /// the drone, balloon and eyes go.
    /// </summary>
    public ScreenState myScreenState;
    public Transform CelebrationsEnviroment;
    public EyesController eyesController;
    public GameObject sky, cityLine, cityLine2, cloud1, cloud2;
    public GameObject birdController,drone, ballon, insideTent;
    public Animator insideTentButtonsAnimator;
    public GameObject tentLessons, Level3, Level2, Level1;
    /// <summary>
    /// Set at the start of TurnDayToNight and TurnNightToDay, before their tweens finish.
    /// </summary>
    public bool skyIsBlue = true;
    public GameObject StaticEnviroment, MainMenuEnviroment, myCamera;
    public CameraMainScreenResolution cameraScreenResolution;
    public LeanTweenType myType, myEase;
    public VideoManager videoManager;
    public RectTransform videoLabels;
    /// <summary>
    /// World-space height used as the off-screen Y for tweens; set in Awake on the tent path,
    /// otherwise supplied by UpdatePositions.
    /// </summary>
    private float screenHeight;
    public GameObject posterExitAnimator;
    /// <summary>
    /// While true, MouseDownOnItem ignores clicks.
    /// </summary>
    public bool lockAllControls;

    public void Awake()
    {
        // The static flag outlives the scene load, so it is reset here and the next load of this
        // scene shows the normal menu.
        if(BookNavigation.goStraightToTent)
        {
            BookNavigation.goStraightToTent = false;
            myScreenState = ScreenState.insideTent;
            // Converts the canvas rect height to world units by dividing by 100; a 1080-high
            // canvas gives 10.8, and pieces placed at screenHeight+1 end at Y 11.8.
            screenHeight = ((RectTransform)cameraScreenResolution.canvasForResolutionCheck.GetComponent<RectTransform>()).rect.height/100f;
            GoStraightToTent();
        }
    }
    public void Start()
    {
        // Stores the eyes controller in a static field on MainSceneStaticManager.
        MainSceneStaticManager.eyesController = eyesController;
        master = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
        // Forces the book type button to course book every time this menu starts.
        master.bookTypeButton.GetComponent<MyUIBookTypeButton>().HardSetToCourseBook();
    }

    /// <summary>
    /// CelebrationsEnviroment is always put one screen height above its parent's origin; the rest
    /// depends on the current view.
    /// </summary>
    public void UpdatePositions(float cameraOffsetY, float _screenHeight)
    {
        screenHeight = _screenHeight;
        CelebrationsEnviroment.localPosition = new Vector3(0,_screenHeight,0);
        switch (myScreenState)
        {
            case ScreenState.main:
                ballon.GetComponent<BallonCelebrationsActions>().ChangeInScreenSize(screenHeight);
                drone.GetComponent<DroneVideoActions>().ChangeInScreenSize(screenHeight);
                // orthographicSize is half the visible height, so this local Y puts the eyes on
                // the top edge when their parent is centred on the view; Z stays 20 in every case.
                eyesController.gameObject.transform.localPosition = new Vector3(0,myCamera.GetComponent<Camera>().orthographicSize, 20);
                break;
            case ScreenState.video:
                // Parks the drone at X 14 and 1.4 screen heights up, e.g. a height of 10.8 gives Y
                // 15.12.
                drone.transform.localPosition = new Vector3(14, screenHeight*1.4f, 0);
                eyesController.gameObject.transform.localPosition = new Vector3(eyesController.gameObject.transform.localPosition.x, myCamera.GetComponent<Camera>().orthographicSize,20);
                break;
            case ScreenState.celebrations:
                // Parents the eyes to the camera just long enough to set a camera-relative
                // position (the bottom edge, -orthographicSize), then detaches them so they stay
                // put while the camera moves.
                eyesController.transform.parent = myCamera.transform;
                eyesController.gameObject.transform.localPosition = new Vector3(0, -myCamera.GetComponent<Camera>().orthographicSize,20);
                eyesController.transform.parent = null;
                ballon.GetComponent<BallonCelebrationsActions>().ChangeInScreenSize(screenHeight);
                drone.GetComponent<DroneVideoActions>().ChangeInScreenSize(screenHeight);
                break;
            case ScreenState.insideTent:
                    // World positions one unit above screenHeight, the same height
                    // ShowInsideOfTent_coroutine flies these three to.
                    drone.transform.position = new Vector3(7.45f, screenHeight+1, 0);
                    ballon.transform.position = new Vector3(-7.7f, screenHeight+1, 0);
                    eyesController.transform.position = new Vector3(0, screenHeight + 1, 20);
                break;
        }
    }
    public void MouseExitItem(SelectableItems selectedItem)
    {
    }

    /// <summary>
    /// The first accepted click locks further clicks; for scene loads the lock is never cleared
    /// here, and SignStories clears it at once because it starts nothing.
    /// </summary>
    public void MouseDownOnItem(SelectableItems selectedItem)
    {
        if(lockAllControls)
        {
            return;
        }
        else
        {
            lockAllControls = true;
        }
        switch(selectedItem)
        {
            case SelectableItems.LargeTentLesson:
                StartCoroutine(ShowInsideOfTent_coroutine());
                break;
            case SelectableItems.DroneVideos:
                StartCoroutine(GoToVideoScene_coroutine());
                break;
            case SelectableItems.CarouselPhonics:
                master.LoadSceneByPath("Assets/Scenes/Prejunior/Phonics.unity");
                break;
            case SelectableItems.SmallTentGames:
                master.LoadSceneByPath("Assets/Scenes/Prejunior/Games.unity");
                break;
            case SelectableItems.CartFlashCards:
                master.LoadSceneByPath("Assets/Scenes/Prejunior/Flashcards.unity");
                break;
            case SelectableItems.BoxPosters:
                // Handed to GameMaster before the load is requested.
                master.AnimatorOfSpecificSceneAnimator = posterExitAnimator;
                master.LoadSceneByPath("Assets/Scenes/Prejunior/Posters.unity");
                break;
            case SelectableItems.BallonCelebrations:
                // The balloon toggles: with isHigh set the click returns to the main view,
                // otherwise it starts the celebrations transition.
                if(ballon.GetComponent<BallonCelebrationsActions>().isHigh)
                {
                    StartCoroutine(ReturnToMainMenuFromCelebrations_coroutine());
                }
                else
                {
                    StartCoroutine(GoToCelebrationsScene_coroutine());
                }
                break;
            case SelectableItems.SignStories:
                lockAllControls = false;
                break;
        }
    }

    public void MouseOverItem(SelectableItems selectedItem)
    {
    }

    /// <summary>
    /// The sky goes orange in 0.7 s, then the delayed tween takes it to dark red over the next 0.7
    /// s, while the city lines turn orange over the full 1.4 s. The clouds fade out in 0.7 s and
    /// are deactivated after that fade, so the coroutine ends while sky and city are still
    /// tweening.
    /// </summary>
    public IEnumerator TurnDayToNight()
    {
        skyIsBlue = false;
        LeanTween.color(sky, new Color(1, .57f, 0, 1), 0.7f);
        LeanTween.color(sky, new Color(.56f, 0, 0, 1), 0.7f).setDelay(0.7f);

        LeanTween.color(cityLine, new Color(1, .57f, 0, 1), 1.4f);
        LeanTween.color(cityLine2, new Color(1, .57f, 0, 1), 1.4f);

        LeanTween.alpha(cloud1, 0, 0.7f);
        LeanTween.alpha(cloud2, 0, 0.7f);
        yield return new WaitForSeconds(0.7f);
        cloud1.SetActive(false);
        cloud2.SetActive(false);
    }
    /// <summary>
    /// Clouds are reactivated before fading in so the alpha tween is visible; white removes the
    /// colour tint the night tweens applied.
    /// </summary>
    public IEnumerator TurnNightToDay()
    {
        skyIsBlue = true;
        LeanTween.color(sky, Color.white, 0.7f);

        LeanTween.color(cityLine, Color.white, 1.4f);
        LeanTween.color(cityLine2, Color.white, 1.4f);

        cloud1.SetActive(true);
        cloud2.SetActive(true);
        LeanTween.alpha(cloud1, 1, 0.7f);
        LeanTween.alpha(cloud2, 1, 0.7f);
        yield return new WaitForSeconds(0.7f);
    }

    /// <summary>
    /// Sets the tent view at once: the tent buttons' Animator and AudioSource are disabled
    /// (GoOutsideOfTent_coroutine re-enables them), drone, balloon and eyes are hidden, and
    /// MainMenuEnviroment is scaled by 20 and shifted. The nine buttons are then tweened over 1 s
    /// into a 3x3 grid with columns at X -5.3, 0, 5.3 and rows at Y 1.36, -0.44, -2.44; in the
    /// first row child 2 takes the centre and child 1 the right.
    /// </summary>
    void GoStraightToTent()
    {
        insideTentButtonsAnimator.enabled = false;
        insideTentButtonsAnimator.GetComponent<AudioSource>().enabled = false;
        // Pending movement is cancelled before the objects are deactivated.
        drone.GetComponent<DroneVideoActions>().CancelMovement();
        ballon.GetComponent<BallonCelebrationsActions>().CancelMovement();
        drone.SetActive(false);
        ballon.SetActive(false);
        eyesController.gameObject.SetActive(false);
        insideTent.SetActive(true);
        Level1.transform.GetChild(0).gameObject.SetActive(false);
        StaticEnviroment.SetActive(false);
        MainMenuEnviroment.transform.localScale = Vector3.one * 20;
        MainMenuEnviroment.transform.position = new Vector3(-15.44f, -15.44f, 0);

        LeanTween.moveLocal(insideTentButtonsAnimator.transform.GetChild(0).gameObject, new Vector3(-5.3f, 1.36f, 0), 1f);
        LeanTween.moveLocal(insideTentButtonsAnimator.transform.GetChild(2).gameObject, new Vector3(0, 1.36f, 0), 1f);
        LeanTween.moveLocal(insideTentButtonsAnimator.transform.GetChild(1).gameObject, new Vector3(5.3f, 1.36f, 0), 1f);

        LeanTween.moveLocal(insideTentButtonsAnimator.transform.GetChild(3).gameObject, new Vector3(-5.3f, -0.44f, 0), 1f);
        LeanTween.moveLocal(insideTentButtonsAnimator.transform.GetChild(4).gameObject, new Vector3(0, -0.44f, 0), 1f);
        LeanTween.moveLocal(insideTentButtonsAnimator.transform.GetChild(5).gameObject, new Vector3(5.3f, -0.44f, 0), 1f);

        LeanTween.moveLocal(insideTentButtonsAnimator.transform.GetChild(6).gameObject, new Vector3(-5.3f, -2.44f, 0), 1f);
        LeanTween.moveLocal(insideTentButtonsAnimator.transform.GetChild(7).gameObject, new Vector3(0, -2.44f, 0), 1f);
        LeanTween.moveLocal(insideTentButtonsAnimator.transform.GetChild(8).gameObject, new Vector3(5.3f, -2.44f, 0), 1f);
    }
    /// <summary>
    /// Flies drone, balloon and eyes to one unit above screenHeight over 2 s, waits 2.01 s so those
    /// tweens have finished, hides them, then after a further 0.8 s shows the tent interior.
    /// lockAllControls is left set; GoOutsideOfTent_coroutine clears it.
    /// </summary>
    public IEnumerator ShowInsideOfTent_coroutine()
    {
        drone.GetComponent<DroneVideoActions>().CancelMovement();
        ballon.GetComponent<BallonCelebrationsActions>().CancelMovement();
        LeanTween.moveY(drone, screenHeight+1, 2f).setEase(myType);
        LeanTween.moveY(ballon, screenHeight+1, 2f).setEase(myType);
        LeanTween.moveY(eyesController.gameObject, screenHeight+1, 2f).setEase(myType);
        yield return new WaitForSeconds(2.01f);
        drone.SetActive(false);
        ballon.SetActive(false);
        eyesController.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.8f);
        insideTent.SetActive(true);
        Level1.transform.GetChild(0).gameObject.SetActive(false);
        StaticEnviroment.SetActive(false);
    }

    public void GoOutsideOfTent()
    {
        StartCoroutine(GoOutsideOfTent_coroutine());
    }

    /// <summary>
    /// Restores the scenery, returns Level1's first child to scale 1 at (0, -4.37) over 2 s, and
    /// sets the drone and balloon states so their own scripts bring them back.
    /// </summary>
    public IEnumerator GoOutsideOfTent_coroutine()
    {
        Level1.transform.GetChild(0).gameObject.SetActive(true);
        StaticEnviroment.SetActive(true);
        eyesController.gameObject.SetActive(true);
        insideTent.SetActive(false);

        LeanTween.scale(Level1.transform.GetChild(0).gameObject, Vector3.one, 2f).setEaseOutCubic();
        LeanTween.move(Level1.transform.GetChild(0).gameObject, new Vector3(0,-4.37f,0), 2f).setEaseOutCubic();
        drone.SetActive(true);
        ballon.SetActive(true);
        ballon.GetComponent<BallonCelebrationsActions>().myBallonState = BallonStates.goingDown;
        drone.GetComponent<DroneVideoActions>().myDroneState = DroneStates.flyToHoveringPoint;
        // The 2 s delay starts the eye drop as the Level1 tweens end, so it runs from 2 s to 4 s.
        LeanTween.moveLocalY(eyesController.gameObject, myCamera.GetComponent<Camera>().orthographicSize, 2f).setEaseOutElastic().setDelay(2f);
        yield return null;

        yield return new WaitForSeconds(2f);
        tentLessons.GetComponent<PolygonCollider2D>().enabled = true;
        // Unlocks about 2 s in, while the eyes are still dropping.
        lockAllControls = false;

        // Re-enables what GoStraightToTent disabled.
        insideTentButtonsAnimator.enabled = true;
        insideTentButtonsAnimator.GetComponent<AudioSource>().enabled = true;
    }

    /// <summary>
    /// Slides the three layers left over 7 s after a 0.4 s delay, Level3 to -1.5, Level2 to -10.2
    /// and Level1 furthest to -19.1, while the video labels slide in at the same pace. The 7.4 s
    /// wait equals delay plus duration, after which scenery left behind is hidden.
    /// </summary>
    public IEnumerator GoToVideoScene_coroutine()
    {
        myScreenState = ScreenState.video;
        lockAllControls = true;
        // The labels' parent is activated first so the tweened children are visible.
        videoLabels.transform.parent.gameObject.SetActive(true);
        LeanTween.moveX((RectTransform)videoLabels.parent.GetChild(0), 444f, 7f).setEase(myType).setDelay(0.4f);
        LeanTween.moveX((RectTransform)videoLabels.parent.GetChild(1), 3f, 7f).setEase(myType).setDelay(0.4f);
        LeanTween.moveX(videoLabels,0f, 7f).setEase(myType).setDelay(0.4f);
        LeanTween.moveX((RectTransform)videoLabels.parent.GetChild(3), 0f, 7f).setEase(myType).setDelay(0.4f);

        Level1.transform.GetChild(1).gameObject.SetActive(true);
        LeanTween.moveX(Level3,-1.5f,7f).setEase(myType).setDelay(0.4f);
        LeanTween.moveX(Level2,-10.2f,7f).setEase(myType).setDelay(0.4f);
        LeanTween.moveX(Level1,-19.1f,7f).setEase(myType).setDelay(0.4f);
        LeanTween.moveLocalX(eyesController.gameObject, -14.5f, 7f).setEase(myType).setDelay(0.4f);
        // The balloon leaves through its own state machine instead of a tween here.
        ballon.GetComponent<BallonCelebrationsActions>().myBallonState = BallonStates.GoOffScreen;

        yield return new WaitForSeconds(7.4f);
        Level1.transform.GetChild(0).gameObject.SetActive(false);
        Level2.transform.GetChild(0).gameObject.SetActive(false);
        birdController.SetActive(false);
        eyesController.gameObject.SetActive(false);
        // Waits one more frame before unlocking.
        yield return null;
        lockAllControls = false;
    }

    /// <summary>
    /// The eyes are detached before the camera moves so they stay behind; after 7.4 s the main-menu
    /// scenery and the drone are hidden and controls unlock.
    /// </summary>
    public IEnumerator GoToCelebrationsScene_coroutine()
    {
        myScreenState = ScreenState.celebrations;
        lockAllControls = true;
        CelebrationsEnviroment.gameObject.SetActive(true);
        eyesController.transform.parent = null;
        cameraScreenResolution.CameraMoveToCelebrations();
        yield return new WaitForSeconds(7.4f);
        Level1.transform.GetChild(0).gameObject.SetActive(false);
        Level2.SetActive(false);
        Level3.SetActive(false);
        drone.SetActive(false);
        birdController.SetActive(false);
        yield return null;
        lockAllControls = false;
    }
    /// <summary>
    /// Unlocks at once rather than after the camera move; only after 7 s is the celebrations
    /// environment hidden and the eyes re-parented so they follow the camera again.
    /// </summary>
    public IEnumerator ReturnToMainMenuFromCelebrations_coroutine()
    {
        myScreenState = ScreenState.main;
        cameraScreenResolution.CameraMoveToBase();
        Level1.transform.GetChild(0).gameObject.SetActive(true);
        Level2.SetActive(true);
        Level3.SetActive(true);
        drone.SetActive(true);
        lockAllControls = false;
        yield return new WaitForSeconds(7);
        CelebrationsEnviroment.gameObject.SetActive(false);
        eyesController.transform.parent = myCamera.transform;
    }


    /// <summary>
    /// Undoes GoToVideoScene_coroutine: layers and eyes tween back to X 0 and labels out to X 1920
    /// over 7 s after a 0.5 s delay; the wait starts immediately, so the cleanup runs at 7 s.
    /// </summary>
    public IEnumerator ReturnToMainMenuFromVideo_coroutine()
    {
        myScreenState = ScreenState.main;
        // Calls VideoManager.OnDisable directly instead of disabling the component.
        videoManager.OnDisable();
        ballon.SetActive(true);
        ballon.GetComponent<BallonCelebrationsActions>().myBallonState = BallonStates.goingDown;
        // Level1's second child stays visible during the slide back and is hidden at the end.
        Level1.transform.GetChild(1).gameObject.SetActive(true);
        eyesController.gameObject.SetActive(true);
        drone.SetActive(true);
        drone.GetComponent<DroneVideoActions>().myDroneState = DroneStates.flyingFromVideoToMenu;
        Level1.transform.GetChild(0).gameObject.SetActive(true);
        Level2.transform.GetChild(0).gameObject.SetActive(true);
        LeanTween.moveX(videoLabels, 1920, 7f).setEase(myType).setDelay(0.5f);
        LeanTween.moveX((RectTransform)videoLabels.parent.GetChild(0), 1920, 7f).setEase(myType).setDelay(0.5f);
        LeanTween.moveX((RectTransform)videoLabels.parent.GetChild(1), 1920, 7f).setEase(myType).setDelay(0.5f);
        LeanTween.moveX((RectTransform)videoLabels.parent.GetChild(3), 1920, 7f).setEase(myType).setDelay(0.5f);
        LeanTween.moveX(Level3, 0f, 7f).setEase(myType).setDelay(0.5f);
        LeanTween.moveX(Level2, 0f, 7f).setEase(myType).setDelay(0.5f);
        LeanTween.moveX(Level1, 0f, 7f).setEase(myType).setDelay(0.5f);
        LeanTween.moveX(eyesController.gameObject,0f, 7f).setEase(myType).setDelay(0.5f);
        ballon.SetActive(true);
        // Rotates this object's Z angle back to 0 over 4 s.
        LeanTween.rotateZ(this.gameObject, 0, 4f);
        yield return new WaitForSeconds(7);
        videoLabels.transform.parent.gameObject.SetActive(false);
        Level1.transform.GetChild(1).gameObject.SetActive(false);
        lockAllControls = false;
    }
}
