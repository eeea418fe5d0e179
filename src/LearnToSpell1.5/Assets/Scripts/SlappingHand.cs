/*
 * Animates a hand that reveals a group of nine posters one at a time. Awake caches the first nine
 * children of each poster group, and Start runs the sequence for group 0 alongside a watcher that
 * sends the hand away when the lesson tab changes. HandSlapCoroutine holds the running sequence so
 * ActivateSlappingHand and ReturnHandbackToPointZero can stop it. allPosterVisible turns true only
 * when a sequence reaches its end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SlappingHand : MonoBehaviour
{
    public List<Vector3> taskLocations2 = new List<Vector3>();
   
    public CanvasGroup PosterGroup0;
    public CanvasGroup PosterGroup1;
    /// <summary>
    /// Holds two groups; Awake requires each poster container to have at least nine children.
    /// </summary>
    public GameObject[][] PosterGroups = new GameObject[2][];

    public IEnumerator HandSlapCoroutine = null;
    IEnumerator DetectPageChangeCoroutine = null;
    public AudioSource audioSource;
    public AudioClip clip;
    public bool allPosterVisible = false;

    public void Awake()
    {


        PosterGroups[0] = new GameObject[9];
        for (int i = 0; i < 9; i++)
        {
            PosterGroups[0][i] = PosterGroup0.transform.GetChild(i).gameObject;
        }

        PosterGroups[1] = new GameObject[9];
        for (int i = 0; i < 9; i++)
        {
            PosterGroups[1][i] = PosterGroup1.transform.GetChild(i).gameObject;
        }
    }
    public void Start()
    {       
        HandSlapCoroutine = HandSlap_coroutine(0);
        DetectPageChangeCoroutine = DetectPageChange_coroutine();      
        StartCoroutine(HandSlapCoroutine);
        StartCoroutine(DetectPageChangeCoroutine);
    }


    public void ActivateSlappingHand(int index)
    {
        // Stopping the previous sequence keeps two sequences from moving the hand at once.
        if (HandSlapCoroutine != null)
        {
            StopCoroutine(HandSlapCoroutine);
        }
              
        HandSlapCoroutine = HandSlap_coroutine(index);
        StartCoroutine(HandSlapCoroutine);
    }

    private IEnumerator HandSlap_coroutine(int groupIndex)
    {
        allPosterVisible = false;
        yield return new WaitForSeconds(.1f);
        taskLocations2.Clear();

        // All posters are hidden and their positions recorded before the hand starts moving.
        for (int i = 0; i < PosterGroups[groupIndex].Length; i++)
        {
            PosterGroups[groupIndex][i].SetActive(false);
            taskLocations2.Add(PosterGroups[groupIndex][i].transform.position);            
        }

        for (int i = 0; i < taskLocations2.Count; i++)
        {
            LeanTween.move(gameObject, taskLocations2[i], 0.35f).setEaseInOutQuart();
            LeanTween.scale(gameObject, Vector3.one * 0.9f, 0.4f).setDelay(0.35f).setEasePunch();
            LeanTween.move(transform.GetChild(0).GetComponent<RectTransform>(), Vector3.zero, 0.45f).setDelay(0.35f).setEasePunch();

            // Each poster takes 0.4 seconds, so nine posters finish about 3.7 seconds after the
            // call, counting the first 0.1-second wait.
            yield return new WaitForSeconds(0.4f);

            // Random pitch and volume vary each slap; both are reset to 1 when the sequence ends
            // or is cut short.
            audioSource.pitch = Random.Range(0.6f, 1.4f);
            audioSource.volume = Random.Range(0.6f, 1f);
            PosterGroups[groupIndex][i].SetActive(true);

            audioSource.PlayOneShot(clip);
        }

        LeanTween.move(gameObject, Vector3.one * -300, .6f);

        StopCoroutine(DetectPageChangeCoroutine);
        audioSource.pitch = 1;
        audioSource.volume = 1;
        HandSlapCoroutine = null;
        allPosterVisible = true;
    }

    private IEnumerator DetectPageChange_coroutine()
    {
        yield return new WaitForSeconds(1f);

        LessonIndexTabController lessonIndexTabController = FindObjectOfType<LessonIndexTabController>();

        if (lessonIndexTabController != null)
        {
            int startingTab = lessonIndexTabController.newSelectedTab;

            // Polls every frame until the selected tab differs from the one seen after the first
            // second. If no controller exists, the watcher just ends.
            while (lessonIndexTabController.newSelectedTab == startingTab)
            {
                yield return null;
            }
            //Quick Return hand to position
            ReturnHandbackToPointZero();
            
        }
    } 

    public void ReturnHandbackToPointZero()
    {
        // Cutting the sequence short leaves unrevealed posters hidden and allPosterVisible false.
        StopCoroutine(HandSlapCoroutine);
        LeanTween.move(gameObject, Vector3.one * -300, .6f);
        audioSource.pitch = 1;
        audioSource.volume = 1;
        HandSlapCoroutine = null;
    }
}
