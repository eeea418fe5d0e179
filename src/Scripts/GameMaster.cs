/*
 * Loads each book page as an additive scene behind a transition animation, then rewires the shared
 * toolbar UI to whatever module that scene contains. A navigation call picks a build index through
 * the static BookNavigation helpers and starts SceneLoading_coroutine. The coroutine plays the
 * enter animation, loads the new scene, unloads the scene at BookNavigation.LoadedModulePath, and
 * searches the new scene's root objects for its PageManager and Game_canvas. It then hands itself
 * to the module's logic and sound components, updates every toolbar button, and shows or hides the
 * navigation and whiteboard panels. LoadingPageComplete blocks a second load from starting until
 * the current one finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;


/// <summary>
/// Reads WhiteboardInteraction with GetComponent on its own GameObject, so both components must sit
/// on the same object.
/// </summary>
public class GameMaster : MonoBehaviour
{

    /// <summary>
    /// Public backing field: assigning it directly skips the setter's blocker and canvas side
    /// effects below.
    /// </summary>
    public VisibleWindows _visibleWindow;
    public VisibleWindows VisibleWindow
    {
        // Returns the stored window without side effects.
        get
        {
            return _visibleWindow;
        }
        // Side effects run only when the window actually changes, but the field is stored either
        // way.
        set
        {
            if (value != _visibleWindow)
            {
                switch (value)
                {
                    // Returning to the module hides the painting blocker and re-enables the
                    // module's canvas if one was found during the last load.
                    case VisibleWindows.Module:
                        if (PaintingPanelBlocker.activeInHierarchy) PaintingPanelBlocker.SetActive(false);

                        // When leaving Painting, UIPanelBlocker stays up until any scene load in
                        // progress has finished (see WaitForSceneToBeReady).
                        if (_visibleWindow == VisibleWindows.Painting)
                            StartCoroutine(WaitForSceneToBeReady());
                        if (GameCanvas)
                        {
                            GameCanvas.enabled = true;
                        }

                        break;
                    // Entering Painting covers the module UI with UIPanelBlocker and asks
                    // WhiteboardInteraction to put its panels back into draw mode.
                    case VisibleWindows.Painting:
                        UIPanelBlocker.SetActive(true);
                        GetComponent<WhiteboardInteraction>().RestorePanelsToDrawMode();
                        break;
                }
            }
            _visibleWindow = value;
        }
    }

    public LoadingAnimationIndicator loadingAnimationIndicator;
    /// <summary>
    /// Kept so the delayed loading-sign coroutine can be stopped if the scene finishes loading
    /// before the sign appears.
    /// </summary>
    IEnumerator LoadingMessageCoroutine;

    /// <summary>
    /// Used once per load: SceneLoading_coroutine passes it to the transition and then resets it to
    /// None.
    /// </summary>
    public SpecialAnimationTransitions specialAnimationTransition;
    /// <summary>
    /// When set, overrides specialAnimationTransition for the next load only and is cleared once
    /// used.
    /// </summary>
    public GameObject AnimatorOfSpecificSceneAnimator;
    public IInteractiveModuleLogic moduleLogic;
    public PageManager pageManager;
    public Scene newlyLoadedScene;
    public string scenename;
    public Scene ModuleScene;
    /// <summary>
    /// Recomputed on each load from PageManager.IsTask; most toolbar decisions branch on it.
    /// </summary>
    public bool isSceneATask;
    /// <summary>
    /// UnToggle only visits entries from index 7 onward.
    /// </summary>
    public List<GameObject> InteractionButtons = new List<GameObject>();
    /// <summary>
    /// DissableOrEnableExcerciseControls reads only index 0 to decide whether the sockets are
    /// already shown, so the list must hold at least one entry.
    /// </summary>
    public List<GameObject> InteractionSockets = new List<GameObject>();


    /// <summary>
    /// Flipped by LoadTheOtherBookTypeScene and set back to true by NavigateHome.
    /// </summary>
    public bool isBookTypeCourseBook = true;
    public GameObject BookTypeSocket;
    public GameObject toggleWhiteboardSocket;
    public Canvas TimerCanvas;
    public GameObject homeButton;
    public GameObject goUpButton;
    public GameObject backButton;
    public GameObject nextButton;
    public GameObject bookTypeButton;
    public GameObject resetButton;
    public GameObject checkButton;
    public GameObject showAllButton;
    public GameObject timerButton;
    public Canvas GameCanvas;
    public CanvasGroup navigationCanvasGroup;
    public CanvasGroup whiteboardCanvasGroup;
    public TMP_Text UpwardsInfo;
    public TMP_Text homeInfo;


    WhiteboardInteraction whiteboardInteraction;
    public SAMasterPrejunior soundManager;
    public SceneTransition sceneTransition;
    public Image backgroundWhitePanel;
    public AudioSource audioSource;


    public GameObject UIPanelBlocker;
    public GameObject PaintingPanelBlocker;
    public GameObject PaintingPanelBlockerPartA;
    public GameObject PaintingPanelBlockerPartB;

    /// <summary>
    /// The user's choice to see the whiteboard tools; isWhiteboardVisible tracks whether the panel
    /// is actually on screen.
    /// </summary>
    public bool isWhiteboardPanelSelectedToBeVisible;
    public RectTransform whiteBoardPanelRect;
    public RectTransform uiInteractionGroupRect;
    public RectTransform ToggleWhiteBoardbutton;
    public bool isUIVisible;
    public bool isWhiteboardVisible;


    public Canvas audioPlayerCanvas;
    public AudioPlayerController audioPlayerController;
    public AudioPlayerInfoBubble audioPlayerInfoBubble;

    /// <summary>
    /// Load guard: false from the moment a load starts until SceneLoading_coroutine has wired the
    /// new scene.
    /// </summary>
    public bool LoadingPageComplete = true;

    public int targetFrame = 100;

    float startTime;
    float endTime;
    /// <summary>
    /// Runs before any load, so whiteboardInteraction and audioPlayerController are set before the
    /// first navigation call. The controller is always taken from the first child of
    /// audioPlayerCanvas, replacing any value set in the Inspector.
    /// </summary>
    public void Awake()
    {
        QualitySettings.vSyncCount = 1;
        Application.targetFrameRate = targetFrame;
        whiteboardInteraction = GetComponent<WhiteboardInteraction>();
        audioPlayerController = audioPlayerCanvas.transform.GetChild(0).GetComponent<AudioPlayerController>();
    }

    /// <summary>
    /// Public entry point. A call made while another load is running is dropped, not queued.
    /// </summary>
    public void LoadSceneByPath(string scenePath)
    {
        if (LoadingPageComplete)
        {
            LoadingPageComplete = false;
            StartCoroutine(SceneLoading_coroutine(scenePath));
        }
    }
    /// <summary>
    /// Order matters here. The old scene is unloaded only after the enter animation has covered the
    /// screen. The new scene's objects are searched only after both the load and the unload have
    /// finished. References to the old scene are cleared before the search so none survive if the
    /// new scene lacks them.
    /// </summary>
    IEnumerator SceneLoading_coroutine(string scenePath)
    {
        startTime = Time.time;

        // Puts the brush cursor back to normal before the page changes.
        if (CursorControllerStatic.isCursorBrush) CursorControllerStatic.PaintBrushToCursor();
        if (soundManager)
        {
            soundManager.StopMedia();
            audioPlayerController.Reset();
        }
        if (AnimatorOfSpecificSceneAnimator != null)
        {
            sceneTransition.LoadSceneSpecificAnimation(AnimatorOfSpecificSceneAnimator);
            AnimatorOfSpecificSceneAnimator = null;
        }
        else
        {
            sceneTransition.LoadAnimation(specialAnimationTransition);
        }

        specialAnimationTransition = SpecialAnimationTransitions.None;
        sceneTransition.PlayTransitionAnimationEnter();
        yield return null;
        // With allowSceneActivation false, Unity holds progress at 0.9 and leaves isDone false
        // until activation is allowed, so the new scene cannot appear before the enter animation
        // is done.
        AsyncOperation newSceneLoading = SceneManager.LoadSceneAsync(scenePath, LoadSceneMode.Additive);
        newSceneLoading.allowSceneActivation = false;
        yield return null;
        yield return new WaitForSeconds(sceneTransition.ReturnLengthOfEnterAnimation());

        whiteboardInteraction.ResetZoomPanel();
        // Starts unloading the page that was showing. LoadedModulePath is then moved to the new
        // scene, so it always names the page being shown or about to be shown.
        AsyncOperation sceneUnloading = SceneManager.UnloadSceneAsync(BookNavigation.LoadedModulePath);
        BookNavigation.LoadedModulePath = scenePath;

        // The sign waits for the enter-animation length plus 0.4 s, counted from this point. If
        // the enter animation takes 1.2 s, the sign appears 1.6 s after this call, and only if the
        // load has not finished and stopped it first.
        LoadingMessageCoroutine = StartLoadingSignAnimation_coroutine(sceneTransition.ReturnLengthOfEnterAnimation());
        StartCoroutine(LoadingMessageCoroutine);
        while (!newSceneLoading.isDone)
        {
            // Progress is a 0 to 1 fraction; 0.45 shows as 45. The display stops at 90 until
            // activation is allowed, then rises.
            loadingAnimationIndicator.SetPercentage((int)(newSceneLoading.progress * 100));
            if (newSceneLoading.progress >= 0.9f)
            {
                newSceneLoading.allowSceneActivation = true;

            }

            yield return null;
        }

        if (LoadingMessageCoroutine != null)
        {
            StopCoroutine(LoadingMessageCoroutine);
            LoadingMessageCoroutine = null;
        }
        loadingAnimationIndicator.EndAnimation();
        sceneTransition.PlayTransitionAnimationExit();

        while (!sceneUnloading.isDone)
        {
            yield return null;
        }

        // Looked up by path only after the unload finishes, so the search below sees only the new
        // scene.
        newlyLoadedScene = SceneManager.GetSceneByPath(scenePath);

        GameObject[] rootObjects;
        rootObjects = newlyLoadedScene.GetRootGameObjects();
        pageManager = null;
        GameCanvas = null;
        audioPlayerController.master = null;
        // The loop ends as soon as Game_canvas is found. PageManager is picked up only if it comes
        // earlier among the root objects or is Game_canvas itself.
        for (int i = 0; i < rootObjects.Length; i++)
        {
            if (rootObjects[i].name == "PageManager")
            {
                pageManager = rootObjects[i].GetComponent<PageManager>();
                if (pageManager.IsTask)
                {
                    isSceneATask = true;
                }
                else
                {
                    isSceneATask = false;
                }
            }

            if (rootObjects[i].name == "Game_canvas")
            {
                GameCanvas = rootObjects[i].GetComponent<Canvas>();
                break;

            }
        }

        moduleLogic = null;
        if (pageManager != null)
        {
            // ModuleOfTask must carry an IInteractiveModuleLogic, because PassGameMaster is called
            // on it below without a check.
            moduleLogic = pageManager.ModuleOfTask.GetComponent<IInteractiveModuleLogic>();
            audioPlayerController.master = pageManager.ModuleOfTask.GetComponent<SAMasterPrejunior>();
            // A module with no SAMasterPrejunior has no audio, so the audio player canvas is
            // hidden. Otherwise the master and the controller are linked to each other.
            if (audioPlayerController.master == null)
            {
                audioPlayerCanvas.enabled = false;
            }
            else
            {
                audioPlayerCanvas.enabled = true;
                audioPlayerController.master.audioPlayerController = audioPlayerController;
                // Scenes with a build index below 41 show the audio player info bubble; scenes
                // from 41 upward do not.
                if (SceneUtility.GetBuildIndexByScenePath(scenePath) < 41)
                {
                    audioPlayerInfoBubble.shouldShowInfo = true;
                }
                else
                {
                    audioPlayerInfoBubble.shouldShowInfo = false;
                }
            }

            moduleLogic.PassGameMaster(this);
            ShowMoreGrammarReferenceVideoLinks moduleLinks = pageManager.ModuleOfTask.GetComponent<ShowMoreGrammarReferenceVideoLinks>();
            if (moduleLinks) moduleLinks.SetupModuleLinks(this);
            // Kept so the next load can stop this module's media before switching.
            soundManager = pageManager.ModuleOfTask.GetComponent<SAMasterPrejunior>();
            if (soundManager) soundManager.gameMaster = this;
            // Going through the property here restores the module canvas and blockers if the user
            // was in Painting mode.
            VisibleWindow = VisibleWindows.Module;
            if (isSceneATask) whiteboardInteraction.WhiteBoardToolBarTasks();
            NewModuleLoaded();
            ShowOrHideNavigationAndWhiteboardToolbars();
        }
        else
        {
            // A scene with no PageManager gets no toolbars and no audio player, and moduleLogic
            // stays null.
            audioPlayerCanvas.enabled = false;
            isSceneATask = false;
            HideNavigationAndWhiteboardToolbars();
            moduleLogic = null;
        }

        // Cleared only here, so an exception earlier in the coroutine leaves every guarded
        // navigation method blocked until Reset is called.
        LoadingPageComplete = true;

        endTime = Time.time;
        Debug.Log("sceneLoading time is " + (endTime - startTime));
    }

    /// <summary>
    /// Starts the loading sign only if it is still running after the delay. SceneLoading_coroutine
    /// stops it once the load completes.
    /// </summary>
    public IEnumerator StartLoadingSignAnimation_coroutine(float animationEnterTime)
    {
        yield return new WaitForSeconds(animationEnterTime + 0.4f);
        loadingAnimationIndicator.BeginLoadingAnimation();

    }

    /// <summary>
    /// Needs pageManager, GameCanvas and moduleLogic already set, which SceneLoading_coroutine does
    /// before calling it. It finishes by unloading unused assets and forcing a garbage collection,
    /// so the previous page's memory is freed straight after the switch.
    /// </summary>
    public void NewModuleLoaded()
    {

        if (pageManager.IsTask)
        {
            isSceneATask = true;
        }
        else
        {
            isSceneATask = false;
        }
        InteractiveToolbarTasks();
        StartCoroutine(whiteboardInteraction.ExecuteTasksForNewScene(isSceneATask, pageManager.ShowToolBars));
        if (isSceneATask && pageManager.ShowToolBars)
        {
            // Points the DraggableZoom on the canvas's first grandchild at the parent of the
            // page's scrollable draw area, so zooming pans over this page's content.
            GameCanvas.transform.GetChild(0).GetChild(0).GetComponent<DraggableZoom>().contentContainerRect = pageManager.DrawAreaScrolable.transform.parent.GetComponent<RectTransform>();
            if (PaintingPanelBlockerPartA.activeInHierarchy)
            {
                PaintingPanelBlockerPartA.SetActive(false);
                PaintingPanelBlockerPartB.SetActive(false);
            }
            

            // Bottom offsets of 36 with the tools hidden and 115.5 with them shown. These match
            // the values ToggleWhiteboardPanel uses, so a new page starts consistent with the
            // user's choice.
            if (!isWhiteboardPanelSelectedToBeVisible)
            {
                GameCanvas.transform.GetChild(0).GetComponent<RectTransform>().offsetMin = new Vector2(GameCanvas.transform.GetChild(0).GetComponent<RectTransform>().offsetMin.x, 36f);
            }
            else
            {
                GameCanvas.transform.GetChild(0).GetComponent<RectTransform>().offsetMin = new Vector2(GameCanvas.transform.GetChild(0).GetComponent<RectTransform>().offsetMin.x, 115.5f);
            }

        }
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    /// <summary>
    /// Every step reads isSceneATask, pageManager or moduleLogic, so these must be current before
    /// this runs.
    /// </summary>
    public void InteractiveToolbarTasks()
    {
        DissableOrEnabLeToggleWhiteboardButton();
        DisableOrEnableHomeButton();
        DisableOrEnableGoUpButton();
        DisableOrEnableNextButtonIfAtLastPage();
        DisableOrEnableBackButtonIfAtFirstPage();
        EnableBookTypeButton();
        DissableOrEnableExcerciseControls();
        RenameUpwardsInfo();
    }

    void DissableOrEnabLeToggleWhiteboardButton()
    {
        if (isSceneATask)
        {
            toggleWhiteboardSocket.SetActive(true);
        }
        else
        {
            toggleWhiteboardSocket.SetActive(false);
        }
    }

    /// <summary>
    /// Task pages set both labels and return early. For other pages, UpwardsInfo changes only for
    /// index and grammar-reference modules; any other module keeps the text from the previous page.
    /// </summary>
    public void RenameUpwardsInfo()
    {
        if (isSceneATask)
        {
            UpwardsInfo.text = "Back to" + System.Environment.NewLine + "Lesson";
            homeInfo.text = "Lesson Menu";
            return;
        }
        else
        {
            homeInfo.text = "Main Menu";
        }

        IInteractiveModuleLogic x = pageManager.ModuleOfTask.GetComponent<IInteractiveModuleLogic>();
        if (x.ReturnModuleType() == Modules.LessonIndex ||
            x.ReturnModuleType() == Modules.ReviewIndex || x.ReturnModuleType() == Modules.GrammarReference)
        {
            UpwardsInfo.text = "Lesson Menu";
        }
    }

    /// <summary>
    /// On a task page, the painting blocker is removed, the check button is reset silently and
    /// turned off, and show-all is enabled only if the module supports it. On any other page, the
    /// blocker returns and every interaction socket is hidden.
    /// </summary>
    void DissableOrEnableExcerciseControls()
    {
        if (isSceneATask)
        {
            if (PaintingPanelBlocker.activeInHierarchy)
            {
                PaintingPanelBlocker.SetActive(false);
            }

            checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
            DisableButton(checkButton);
            if (!moduleLogic.hasShowAll())
            {

                DisableButton(showAllButton);
            }
            else
            {
                EnableButton(showAllButton);
                showAllButton.GetComponent<MyUIToggle>().SillentyUntoggle();
            }
            if (!InteractionSockets[0].activeInHierarchy)
            {
                for (int i = 0; i < InteractionSockets.Count; i++)
                {
                    InteractionSockets[i].SetActive(true);
                }
            }
        }
        else
        {
            if (!PaintingPanelBlocker.activeInHierarchy)
            {
                PaintingPanelBlocker.SetActive(true);
            }
            for (int i = 0; i < InteractionSockets.Count; i++)
            {
                InteractionSockets[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Clears review mode and loads build index 2. goStraightToTent is cleared only when leaving a
    /// LessonIndex page. The book-type toggle and its label are reset to the Activity Book state,
    /// in step with isBookTypeCourseBook being set to true.
    /// </summary>
    public void NavigateHome() //method triggered by button navigating to the Tent - main page 
    {
        if (LoadingPageComplete)
        {
            BookNavigation.isReviewMode = false;
            if (moduleLogic.ReturnModuleType() == Modules.LessonIndex) BookNavigation.goStraightToTent = false;
            LoadAndUnload(SceneUtility.GetScenePathByBuildIndex(2));
            bookTypeButton.GetComponent<MyUIBookTypeButton>().SillentyUntoggle();
            bookTypeButton.GetComponent<MyUIBookTypeButton>().InfoBubble.transform.GetChild(0).GetComponent<TMP_Text>().text = "Activity" + System.Environment.NewLine + "Book";
            isBookTypeCourseBook = true;
        }
    }
    /// <summary>
    /// buildIndex stays -1 when no upward target applies, and the method then returns without
    /// loading. In review mode, a task returns to the Coursebook or the Workbook reviews scene,
    /// chosen by whether the loaded path contains "Coursebook". A non-task LessonIndex page goes to
    /// build index 2.
    /// </summary>
    public void GoUp()
    {
        if (LoadingPageComplete)
        {
            int buildIndex = -1;
            if (pageManager != null && pageManager.IsTask)
            {
                if (!BookNavigation.isReviewMode)
                {
                    buildIndex = BookNavigation.LoadGoUpSceneFromTask(pageManager);
                }
                else
                {
                    if (BookNavigation.LoadedModulePath.Contains("Coursebook"))
                    {
                        buildIndex = SceneUtility.GetBuildIndexByScenePath("Assets/Scenes/Prejunior/Reviews/Coursebook/Coursebook Reviews.unity");
                    }
                    else
                    {
                        buildIndex = SceneUtility.GetBuildIndexByScenePath("Assets/Scenes/Prejunior/Reviews/Workbook/Workbook Reviews.unity");
                    }

                }
            }
            else if (pageManager != null)
            {
                if (moduleLogic.ReturnModuleType() == Modules.LessonIndex)
                {
                    buildIndex = 2;
                }
            }
            if (buildIndex == -1) return;
            LoadAndUnload(SceneUtility.GetScenePathByBuildIndex(buildIndex));
        }
    }
    /// <summary>
    /// Uses whatever BookNavigation.GetNextScene returns without a -1 check. The next button is
    /// turned off when that value is -1.
    /// </summary>
    public void LoadNextScene()
    {
        if (LoadingPageComplete)
        {
            int buildIndex = BookNavigation.GetNextScene();
            LoadAndUnload(SceneUtility.GetScenePathByBuildIndex(buildIndex));
        }
    }
    public void LoadPreviousScene()
    {
        if (LoadingPageComplete)
        {
            int buildIndex = BookNavigation.GetPreviousScene();
            LoadAndUnload(SceneUtility.GetScenePathByBuildIndex(buildIndex));
        }
    }

    /// <summary>
    /// The BookTypeSwitch transition is set before loading so the coroutine plays it.
    /// isBookTypeCourseBook flips at once, before the new scene has loaded.
    /// </summary>
    public void LoadTheOtherBookTypeScene()
    {
        if (LoadingPageComplete)
        {
            int buildIndex = BookNavigation.GetTheOtherBookTypeScene(pageManager);
            specialAnimationTransition = SpecialAnimationTransitions.BookTypeSwitch;
            LoadAndUnload(SceneUtility.GetScenePathByBuildIndex(buildIndex));
            isBookTypeCourseBook = !isBookTypeCourseBook;
        }
    }
    /// <summary>
    /// Sets the guard itself but does not test it, so callers must check LoadingPageComplete first.
    /// </summary>
    void LoadAndUnload(string newScene)
    {
        LoadingPageComplete = false;
        StartCoroutine(SceneLoading_coroutine(newScene));

    }
    /// <summary>
    /// Forces the guard open, so the current page reloads even if another load is running. The
    /// reset button punch-rotates to 45 over 1.6 s and is turned back on when the tween completes.
    /// Its first child is hidden and its x scale is squashed to 0.
    /// </summary>
    public void Reset()
    {
        LoadingPageComplete = true;
        LeanTween.rotateZ(resetButton, 45, 1.6f).setEasePunch().setOnComplete(resetButton.GetComponent<MyUIButton>().TurnOnButton);
        resetButton.transform.GetChild(0).gameObject.SetActive(false);
        LeanTween.scaleX(resetButton.transform.GetChild(0).gameObject, 0, 0.01f);
        LoadSceneByPath(BookNavigation.LoadedModulePath);
        checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
        VisibleWindow = VisibleWindows.Module;
    }
    /// <summary>
    /// Passes the check toggle's current on/off state to the module, so one call both shows and
    /// clears the check.
    /// </summary>
    public void Check(bool playSound = true)
    {
        moduleLogic.Check(checkButton.GetComponent<IInteractiveButton>().isToggleOn(), playSound);
    }


    /// <summary>
    /// Turning show-all on reveals the answers and turns off the check button. Turning it off
    /// restores the player's own answers. If check was on, it re-runs a silent Check and restores
    /// the toggle; otherwise the module decides whether check becomes usable again.
    /// </summary>
    public void ShowAll()
    {
        if (showAllButton.GetComponent<IInteractiveButton>().isToggleOn())
        {
            moduleLogic.ShowAll(true);
            checkButton.GetComponent<IInteractiveButton>().TurnOffButton();
        }
        else
        {
            moduleLogic.ReInstatePlayerSelections();
            if (checkButton.GetComponent<IInteractiveButton>().isToggleOn())
            {
                Check(false);
                checkButton.GetComponent<MyUIToggle>().TurnOnButton();
                checkButton.GetComponent<MyUIToggle>().SillentyToggle();
            }
            else if (moduleLogic.ShouldCheckReActivate())
            {
                checkButton.GetComponent<MyUIToggle>().TurnOnButton();
            }
        }

    }

    public void EnableBookTypeButton()
    {
        BookTypeSocket.SetActive(true);
        EnableButton(bookTypeButton);
    }

    /// <summary>
    /// Turned off only on the Tent module.
    /// </summary>
    public void DisableOrEnableHomeButton()
    {
        if (pageManager.ModuleOfTask.GetComponent<IInteractiveModuleLogic>().ReturnModuleType() == Modules.Tent)
        {
            DisableButton(homeButton);
        }
        else
        {
            EnableButton(homeButton);
        }
    }
    public void DisableOrEnableGoUpButton()
    {
        Modules moduleType = pageManager.ModuleOfTask.GetComponent<IInteractiveModuleLogic>().ReturnModuleType();
        // Turned off on Tent, UnitIndex and ReviewIndex. For GrammarReference and Contents, it is
        // turned off only when CountCharsInPath returns 4 for the scene path and '/'.
        if (moduleType == Modules.Tent || moduleType == Modules.UnitIndex || moduleType == Modules.ReviewIndex)
        {
            DisableButton(goUpButton);
        }else if (moduleType == Modules.GrammarReference || moduleType == Modules.Contents)
        {
            if (MyGameUtilities.CountCharsInPath(pageManager.gameObject.scene.path, '/') == 4)
            {
                DisableButton(goUpButton);
            }
            else
            {
                EnableButton(goUpButton);
            }

        }
        else
        {
            EnableButton(goUpButton);
        }
    }

    /// <summary>
    /// With the timer running, this moves the clock between the toolbar and the panel, shifts the
    /// button, and widens the socket to 406 or narrows it to 202.5 over 0.3 s. With the timer
    /// stopped, it only shows or hides the timer canvas and its raycast blocking.
    /// </summary>
    public void ToggleTimer()
    {
        if (TimerCanvas.enabled)
        {
            if (TimerCanvas.GetComponent<Timer>().isTimerOn)
            {
                TimerCanvas.GetComponent<Timer>().AnimateClockToToolBar();
                LeanTween.moveLocalX(timerButton, -106.5f, 1f);
                LeanTween.value(timerButton.transform.parent.GetComponent<RectTransform>().sizeDelta.x, 406, 0.3f).setOnUpdate(ResizeSocket);
            }
            else
            {
                TimerCanvas.enabled = false;
                TimerCanvas.GetComponent<CanvasGroup>().blocksRaycasts = false;
            }
        }
        else
        {
            if (TimerCanvas.GetComponent<Timer>().isTimerOn)
            {
                TimerCanvas.GetComponent<Timer>().AnimateClockToTimerPanel();
                LeanTween.moveLocalX(timerButton, 0f, 0.3f);
                LeanTween.value(timerButton.transform.parent.GetComponent<RectTransform>().sizeDelta.x, 202.5f, 0.3f).setOnUpdate(ResizeSocket);
            }
            else
            {
                TimerCanvas.enabled = true;
                TimerCanvas.GetComponent<CanvasGroup>().blocksRaycasts = true;
            }
        }

    }

    /// <summary>
    /// LeanTween update callback: sets the socket's width and keeps its height at 158.
    /// </summary>
    public void ResizeSocket(float val)
    {
        timerButton.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(val, 158);
    }

    private void DisableOrEnableNextButtonIfAtLastPage()
    {
        // A -1 from BookNavigation is taken to mean there is no next page.
        if (BookNavigation.GetNextScene() == -1)
        {
            DisableButton(nextButton);
        }
        else
        {
            EnableButton(nextButton);
        }


    }

    private void DisableOrEnableBackButtonIfAtFirstPage()
    {
        // A -1 from BookNavigation is taken to mean there is no previous page.
        if (BookNavigation.GetPreviousScene() == -1)
        {
            DisableButton(backButton);
        }
        else
        {
            EnableButton(backButton);
        }

    }

    /// <summary>
    /// Both helpers activate the button's GameObject first, so a turned-off button stays visible;
    /// only its IInteractiveButton state changes.
    /// </summary>
    public void DisableButton(GameObject Button)
    {
        if (!Button.activeInHierarchy) Button.SetActive(true);
        Button.transform.GetComponent<IInteractiveButton>().TurnOffButton();
    }

    public void EnableButton(GameObject Button)
    {
        if (!Button.activeInHierarchy) Button.SetActive(true);
        Button.transform.GetComponent<IInteractiveButton>().TurnOnButton();
    }

    /// <summary>
    /// Only UIButton.Check is handled; any other value does nothing.
    /// </summary>
    public void SwitchButtonState(UIButton ButtonType)
    {
        switch (ButtonType)
        {
            case UIButton.Check:
                checkButton.GetComponent<IInteractiveButton>().ActivateOrDeactivateButton();
                break;
        }
    }

    /// <summary>
    /// Only buttons from index 7 onward that are toggled on are untoggled, silently. The check
    /// button is then turned off.
    /// </summary>
    public void UnToggle()
    {
        for (int i = 7; i < InteractionButtons.Count; i++)
        {
            if (InteractionButtons[i].GetComponent<IInteractiveButton>().isToggleOn())
            {
                InteractionButtons[i].GetComponent<MyUIToggle>().SillentyUntoggle();
            }
        }
        checkButton.GetComponent<MyUIToggle>().TurnOffButton();
    }

    public void ChangeToGrab()
    {
    }
    public void ChangeToGrabbed()
    {
    }

    /// <summary>
    /// Polls once per frame until the current load finishes, then drops UIPanelBlocker. If no load
    /// is running, the blocker is removed immediately.
    /// </summary>
    public IEnumerator WaitForSceneToBeReady()
    {
        if (!LoadingPageComplete)
        {
            while (true)
            {
                if (LoadingPageComplete) break;
                yield return null;
            }
            UIPanelBlocker.SetActive(false);
        }
        else
        {
            UIPanelBlocker.SetActive(false);
        }

    }

    /// <summary>
    /// Sets the preference directly rather than flipping it, then shows the whiteboard toggle as
    /// on.
    /// </summary>
    public void ToggleWhiteBoardPanelFromSettings()
    {
        isWhiteboardPanelSelectedToBeVisible = true;
        toggleWhiteboardSocket.transform.GetChild(0).GetComponent<MyUIToggleWhiteBoardButton>().SetButtonToOn();
    }

    /// <summary>
    /// Flips the preference and moves the panels at once: the whiteboard goes to 0 or -100, and the
    /// UI group to 66.65967 or -11. The bottom offsets of the page canvas differ by page kind.
    /// Tasks use 115.5/149.5 shown and 36/72 hidden; Contents pages use 115.5/149.5 shown and 50/72
    /// hidden.
    /// </summary>
    public void ToggleWhiteboardPanel()
    {
        isWhiteboardPanelSelectedToBeVisible = !isWhiteboardPanelSelectedToBeVisible;
        if (isWhiteboardPanelSelectedToBeVisible)
        {
            ToggleWhiteBoardbutton.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = "Hide Tools";
            whiteBoardPanelRect.anchoredPosition = Vector2.zero;
            uiInteractionGroupRect.anchoredPosition = Vector2.up * 66.65967f;
            whiteboardCanvasGroup.blocksRaycasts = true;

            whiteboardCanvasGroup.LeanAlpha(1, 0f);

            isWhiteboardVisible = true;
            if (GameCanvas != null)
            {
                if (isSceneATask)
                {
                    pageManager.GameCanvasScrollBar.GetComponent<RectTransform>().offsetMin = new Vector2(pageManager.GameCanvasScrollBar.GetComponent<RectTransform>().offsetMin.x, 149.5f);
                    GameCanvas.transform.GetChild(0).GetComponent<RectTransform>().offsetMin = new Vector2(GameCanvas.transform.GetChild(0).GetComponent<RectTransform>().offsetMin.x, 115.5f);
                }
                else if (moduleLogic.ReturnModuleType() == Modules.Contents)
                {
                    GameCanvas.transform.GetChild(0).GetComponent<RectTransform>().offsetMin = new Vector2(GameCanvas.transform.GetChild(0).GetComponent<RectTransform>().offsetMin.x, 115.5f);
                    if (GameCanvas.transform.childCount > 1)
                        GameCanvas.transform.GetChild(1).GetComponent<RectTransform>().offsetMin = new Vector2(GameCanvas.transform.GetChild(1).GetComponent<RectTransform>().offsetMin.x, 149.5f);
                }
            }
            else
            {
                // Without a Game_canvas, the panel is moved but isWhiteboardVisible is reset to
                // false.
                isWhiteboardVisible = false;
                if (moduleLogic != null && moduleLogic.ReturnModuleType() == Modules.Contents)
                {
                    // Relies on the third root object of the page scene having a RectTransform on
                    // its first child. Its bottom offset is 166 with the tools shown and 92.5 with
                    // them hidden.
                    RectTransform backButtonPateChrildTransfo = pageManager.gameObject.scene.GetRootGameObjects()[2].transform.GetChild(0).GetComponent<RectTransform>();
                    backButtonPateChrildTransfo.offsetMin = new Vector2(backButtonPateChrildTransfo.offsetMin.x, 166f);
                }
            }
        }
        else
        {
            ToggleWhiteBoardbutton.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = "Show Tools";
            whiteBoardPanelRect.anchoredPosition = Vector2.down * 100;
            uiInteractionGroupRect.anchoredPosition = Vector2.down * 11;
            if (GameCanvas != null)
            {

                if (isSceneATask)
                {
                    pageManager.GameCanvasScrollBar.GetComponent<RectTransform>().offsetMin = new Vector2(pageManager.GameCanvasScrollBar.GetComponent<RectTransform>().offsetMin.x, 72f);
                    GameCanvas.transform.GetChild(0).GetComponent<RectTransform>().offsetMin = new Vector2(GameCanvas.transform.GetChild(0).GetComponent<RectTransform>().offsetMin.x, 36f);
                }
                else if (moduleLogic.ReturnModuleType() == Modules.Contents)
                {
                    GameCanvas.transform.GetChild(0).GetComponent<RectTransform>().offsetMin = new Vector2(GameCanvas.transform.GetChild(0).GetComponent<RectTransform>().offsetMin.x, 50f);
                    if (GameCanvas.transform.childCount > 1)
                        GameCanvas.transform.GetChild(1).GetComponent<RectTransform>().offsetMin = new Vector2(GameCanvas.transform.GetChild(1).GetComponent<RectTransform>().offsetMin.x, 72f);
                }
            }
            else if (moduleLogic != null && moduleLogic.ReturnModuleType() == Modules.Contents)
            {
                RectTransform backButtonPateChrildTransfo = pageManager.gameObject.scene.GetRootGameObjects()[2].transform.GetChild(0).GetComponent<RectTransform>();
                backButtonPateChrildTransfo.offsetMin = new Vector2(backButtonPateChrildTransfo.offsetMin.x, 92.5f);
            }

        }

    }

    /// <summary>
    /// Target positions are: whiteboard at -200 hidden and 0 shown; UI group at -100 hidden, -11
    /// alone, and 66.65967 above a visible whiteboard. A task page that asks for no toolbars hides
    /// both. Non-task pages never keep the whiteboard, and show the navigation group only if the
    /// page asks for toolbars.
    /// </summary>
    public void ShowOrHideNavigationAndWhiteboardToolbars()
    {
        if (isSceneATask)
        {
            if (pageManager.ShowToolBars)
            {
                // The panel slides in only if the user chose to see the tools and it is not
                // already showing, so repeated calls do not restart the tween.
                if (isWhiteboardPanelSelectedToBeVisible && !isWhiteboardVisible)
                {
                    isWhiteboardVisible = true;
                    whiteBoardPanelRect.anchoredPosition = new Vector2(0, -200);
                    LeanTween.moveY(whiteBoardPanelRect, 0, 0.4f).setEaseInOutSine();
                    whiteboardCanvasGroup.blocksRaycasts = true;
                    whiteboardCanvasGroup.interactable = true;
                    whiteboardCanvasGroup.LeanAlpha(1f, 0);
                    if (isUIVisible)
                    {
                        LeanTween.moveY(uiInteractionGroupRect, 66.65967f, 0.4f).setEaseOutSine();
                    }
                }
                // The group is placed at -100 before sliding up, so it always enters from below
                // the screen.
                if (!isUIVisible)
                {

                    uiInteractionGroupRect.anchoredPosition = new Vector2(0, -100);
                    isUIVisible = true;
                    navigationCanvasGroup.blocksRaycasts = true;
                    navigationCanvasGroup.interactable = true;
                    navigationCanvasGroup.LeanAlpha(1f, 0);

                    if (isWhiteboardVisible)
                    {
                        LeanTween.moveY(uiInteractionGroupRect, 66.65967f, 0.4f).setEaseOutSine();
                    }
                    else
                    {
                        LeanTween.moveY(uiInteractionGroupRect, -11, 0.4f).setEaseOutSine();
                    }
                }
            }
            else
            {
                Debug.Log("force hide");
                HideNavigationAndWhiteboardToolbars();
                return;
            }

        }
        else
        {
            if (pageManager.ShowToolBars)
            {
                if (!isUIVisible)
                {
                    uiInteractionGroupRect.anchoredPosition = new Vector2(0, -100);
                    isUIVisible = true;
                    navigationCanvasGroup.blocksRaycasts = true;
                    navigationCanvasGroup.interactable = true;
                    navigationCanvasGroup.LeanAlpha(1f, 0);
                }
                LeanTween.moveY(uiInteractionGroupRect, -11, 0.4f).setEaseOutSine();
            }
            else
            {
                if (isUIVisible)
                {
                    isUIVisible = false;
                    navigationCanvasGroup.blocksRaycasts = false;
                    navigationCanvasGroup.interactable = false;
                    navigationCanvasGroup.LeanAlpha(0f, 0);
                    uiInteractionGroupRect.anchoredPosition = new Vector2(0, -100);
                }
            }

            if (isWhiteboardVisible)
            {
                isWhiteboardVisible = false;
                LeanTween.moveY(whiteBoardPanelRect, -200, 0.2f).setEaseInSine();
                whiteboardCanvasGroup.blocksRaycasts = false;
                whiteboardCanvasGroup.interactable = false;
                whiteboardCanvasGroup.LeanAlpha(0f, 1f);
            }
        }
    }
    /// <summary>
    /// Each panel slides down over 0.2 s and fades over 1 s, and its raycasts and interaction are
    /// turned off at once. The flags prevent running the tweens twice for a panel already hidden.
    /// </summary>
    public void HideNavigationAndWhiteboardToolbars()
    {
        print("isUIVisible= " + isUIVisible);
        print("isWhiteboardVisible= " + isWhiteboardVisible);
        if (isUIVisible)
        {
            isUIVisible = false;
            LeanTween.moveY(uiInteractionGroupRect, -100, 0.2f).setEaseInSine();
            navigationCanvasGroup.blocksRaycasts = false;
            navigationCanvasGroup.interactable = false;
            navigationCanvasGroup.LeanAlpha(0f, 1f);
        }
        if (isWhiteboardVisible)
        {
            isWhiteboardVisible = false;
            LeanTween.moveY(whiteBoardPanelRect, -200, 0.2f).setEaseInSine();
            whiteboardCanvasGroup.blocksRaycasts = false;
            whiteboardCanvasGroup.interactable = false;
            whiteboardCanvasGroup.LeanAlpha(0f, 1f);
        }
    }
}
