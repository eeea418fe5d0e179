/*
 * Animates a hand that stamps each interactive dot in a lesson page in turn, revealing each dot as
 * it is stamped. Start runs two coroutines that share state. HandStamps_coroutine performs the
 * stamping. DetectPageChange_coroutine watches for a tab or module change and cuts the stamping
 * short. Whichever finishes first sends the hand back to the world origin and destroys it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.Video;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class StampingHand : MonoBehaviour {


    public Transform lessonContainer;


    public List<Vector3> taskLocations2 = new List<Vector3>();

    /// <summary>
    /// Assigned in Awake, then re-collected in HandStamps_coroutine after a one-second delay.
    /// DetectPageChange_coroutine reveals whatever this holds at the end.
    /// </summary>
    ChangeImageSprite[] dots;

    public GameObject[] dashes;

    private AudioSource audioSource;

    private System.Collections.IEnumerator HandStampsCoroutine;
    private System.Collections.IEnumerator DetectPageChangeCoroutine;


    public void Awake() {
        audioSource = GetComponent<AudioSource>();

        
        // Dots are hidden immediately so they only appear as the hand stamps them.
        dots = lessonContainer.transform.GetComponentsInChildren<ChangeImageSprite>();
        
        //first turn off all the dots
        for (int i = 0; i < dots.Length; i++) {
            dots[i].GetComponent<Image>().enabled = false;
        }
    }

    public void Start() {
        HandStampsCoroutine = HandStamps_coroutine();
        DetectPageChangeCoroutine = DetectPageChange_coroutine();

        StartCoroutine(HandStampsCoroutine);
        StartCoroutine(DetectPageChangeCoroutine);
    }

    private System.Collections.IEnumerator HandStamps_coroutine() {

        //Find all the interactabe tasks
        yield return new WaitForSeconds(1f);

       
            // Collected again after the wait, since dots created during that second are missed in
            // Awake.
            dots = lessonContainer.transform.GetComponentsInChildren<ChangeImageSprite>();


        taskLocations2.Clear();

        //first turn off all the dots
        for (int i = 0; i < dots.Length; i++) {
            dots[i].GetComponent<Image>().enabled = false;
            taskLocations2.Add(dots[i].transform.position);
        }
        
        //then move the hand to those dots
        for (int i = 0; i < taskLocations2.Count; i++) {

            // Each dot takes about 0.8 seconds: 0.7 to arrive, then 0.1 before the dot shows. Five
            // dots take about 4 seconds after the initial 1-second wait.
            LeanTween.move(gameObject, taskLocations2[i], 0.7f).setEaseInOutQuart();

            //Wiggle the hand

            LeanTween.scale(gameObject, Vector3.one * 0.9f, 0.25f).setDelay(0.45f).setLoopPingPong(1);
            LeanTween.move(transform.GetChild(0).GetComponent<RectTransform>(), Vector3.zero, 0.25f).setDelay(0.45f).setLoopPingPong(1);

            yield return new WaitForSeconds(0.7f);

            audioSource.Play();
            //turn on the dashes
            for (int j = 0; j < dashes.Length; j++) {
                dashes[j].SetActive(true);
            }

            yield return new WaitForSeconds(0.1f);

            dots[i].GetComponent<Image>().enabled = true;
        }

        LeanTween.move(gameObject, Vector3.zero, 0.6f).setOnComplete(DeleteAtEnd);
        // Stopping the detector here keeps it from sending the hand off a second time.
        StopCoroutine(DetectPageChangeCoroutine);

        HandStampsCoroutine = null;
    }

    /// <summary>
    /// Ends the stamping early when the selected tab or the loaded module path changes.
    /// </summary>
    private System.Collections.IEnumerator DetectPageChange_coroutine() {
        //get the start scene name
        string scenePath = BookNavigation.LoadedModulePath;

        yield return new WaitForSeconds(0.1f);

        LessonIndexTabController lessonIndexTabController = FindObjectOfType<LessonIndexTabController>();
        // Uses -1 when no tab controller exists.
        int startingTab = lessonIndexTabController != null ? lessonIndexTabController.newSelectedTab : -1;
        
        yield return new WaitForSeconds(1f);

        if (lessonIndexTabController != null) {
            // Polls once per frame until either the tab or the module path differs from its
            // starting value.
            while (lessonIndexTabController.newSelectedTab == startingTab && scenePath == BookNavigation.LoadedModulePath) {
                yield return null;
            }

            StopCoroutine(HandStampsCoroutine);
            LeanTween.move(gameObject, Vector3.zero, 0.6f).setOnComplete(DeleteAtEnd);
        }


        // Without a tab controller, execution falls straight through. The dots are then all
        // revealed about 1.5 seconds in while the stamping carries on.
        yield return new WaitForSeconds(0.4f);

        for (int i = 0; i < dots.Length; i++) {
            dots[i].GetComponent<Image>().enabled = true;
        }


    }




    private void DeleteAtEnd() {
        Destroy(gameObject);
    }
}
