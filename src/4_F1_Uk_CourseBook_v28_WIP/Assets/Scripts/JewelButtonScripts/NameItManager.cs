/*
 * Runs the setup and progress display of a voice naming game. Awake shows the OS name and the
 * object counter, and starts a poll that checks the microphone list once a second. The poll acts
 * only when the list flips between empty and non-empty. Before GameStarted, it rewrites the intro
 * text and shows or hides the submit button and mic info; afterwards it only shows or hides the
 * in-game no-mic message. Child NameableObjects report hovers through ShowMyName and ClearName,
 * and ChangeInObjects counts down to a celebration.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class NameItManager : MonoBehaviour
{
    public TMP_Text OSVersionText;
    public TMP_Text descriptionText;
    public TMP_Text MicrophoneConnected;
    public TMP_Text ObjectTextLabel;
    public TMP_Text ObjectsLeftText;
    /// <summary>
    /// Start count, shown by Awake and lowered once per ChangeInObjects call.
    /// </summary>
    public int NumberOfObjects = 0;

    public GameObject submitButton;

    /// <summary>
    /// Followed by the first listed device name in the intro text.
    /// </summary>
    string descriptionPositive1 = "This game uses voice recognition technology, your connected microphone is ";
    string descriptionPositive2 = "<size=50> Say the items you see on the screen loud and clear into your microphone.";
    string descriptionNegative = "This game uses voice recognition technology, you will need a microphone connected to your PC to play.";

    public System.Collections.IEnumerator CheckForMicrophonesCoroutine;

    string[] listOfMicroPhones;

    string TheActiveMicrophone = string.Empty;

    /// <summary>
    /// -1 means not yet polled, 0 no device, 1 at least one; starting at -1 makes the first poll
    /// always count as a change and fill in the UI.
    /// </summary>
    int isMicConnetedOldState = -1;
    int isMicConnetedNewState = -1;

    public bool gameStarted = false;
    public GameObject NoMicInGameMsg;

    public GameObject CelebrationCanvas;
    public GameObject micInfo;


    public void Awake()
    {
        OSVersionText.text = SystemInfo.operatingSystem;
       
        // Reference kept so OnDestroy can stop this poll.
        CheckForMicrophonesCoroutine = CheckForMicrophones_coroutine();
        StartCoroutine(CheckForMicrophonesCoroutine);
        ObjectsLeftText.text = "Objects left " + NumberOfObjects.ToString();
    }

    private System.Collections.IEnumerator CheckForMicrophones_coroutine()
    {
        // Waits one second between polls.
        WaitForSeconds twoSec = new WaitForSeconds(1f);

        while (true)
        {
            // Waiting comes first, so the microphone UI is first filled one second after Awake.
            yield return twoSec;
            listOfMicroPhones = Microphone.devices;

            if(listOfMicroPhones.Length == 0)
            {
                isMicConnetedNewState = 0;
            }
            else
            {
                isMicConnetedNewState = 1;
            }
            // Only a switch between none and some counts: replacing one microphone with another
            // keeps state 1, so the named device in the text is not refreshed.
            if(isMicConnetedNewState != isMicConnetedOldState)
            {
                for (int i = 0; i < listOfMicroPhones.Length; i++)
                {
                    // Takes the first device that is recording; if none is, the previous value is
                    // kept.
                    if (Microphone.IsRecording(listOfMicroPhones[i]))
                    {
                        TheActiveMicrophone = listOfMicroPhones[i];
                        break;
                    }
                }
                // Once the game has started, changes only affect NoMicInGameMsg, and the intro
                // text keeps its last content.
                if (gameStarted == true)
                {
                    if (listOfMicroPhones.Length == 0)
                    {
                        if (NoMicInGameMsg.activeInHierarchy == false)
                        {
                            NoMicInGameMsg.SetActive(true);
                        }
                    }
                    else
                    {
                        if (NoMicInGameMsg.activeInHierarchy == true)
                        {
                            NoMicInGameMsg.SetActive(false);
                        }
                    }
                }
                else
                {
                    if (listOfMicroPhones.Length == 0)
                    {
                        MicrophoneConnected.color = Color.red;
                        MicrophoneConnected.text = "No microphone connected";
                        descriptionText.text = descriptionNegative;

                        submitButton.SetActive(false);
                        micInfo.SetActive(false);
                    }
                    else
                    {
                        // Names listOfMicroPhones[0], the first listed device, wrapped in a
                        // TextMeshPro color tag.
                        descriptionText.text = descriptionPositive1 + "<color=#50A6F3>" + listOfMicroPhones[0] + "</color>." + System.Environment.NewLine +
                            descriptionPositive2;
                        submitButton.SetActive(true);
                        micInfo.SetActive(true);
                        MicrophoneConnected.color = new Color(0.59f, 0.8f, 0);
                        MicrophoneConnected.text = "Microphone connected";
                        // Pulses the label up to 1.4 times its size and back.
                        LeanTween.scale(MicrophoneConnected.gameObject, Vector3.one * 1.4f, .5f).setLoopPingPong(2);
                    }
                }
                // Stored so later polls only react to the next change.
                isMicConnetedOldState = isMicConnetedNewState;
            }
            
        }
        
    }

    /// <summary>
    /// Each call lowers the count by one; only hitting exactly 0 schedules the celebration. With 3
    /// objects, the third call reaches 0 and the canvas appears 2 s later, while further calls go
    /// negative without another celebration.
    /// </summary>
    public void ChangeInObjects()
    {
        NumberOfObjects--;
        ObjectsLeftText.text = "Objects left " + NumberOfObjects.ToString();
        if(NumberOfObjects == 0)
        {
            // Invoke finds the method by this string at runtime, so it must match
            // StartCelebration's name.
            Invoke("StartCelebration", 2f);
        }
    }

    private void StartCelebration()
    {
        CelebrationCanvas.SetActive(true);
    }

    public void ObjectClicked(GameObject _target)
    {

    }

    /// <summary>
    /// Called by NameableObject every frame the cursor is over an object.
    /// </summary>
    public void ShowMyName(string name)
    {
        ObjectTextLabel.text = name;
    }

    public void ClearName()
    {
        ObjectTextLabel.text = string.Empty;
    }
    public void OnDestroy()
    {
        StopCoroutine(CheckForMicrophonesCoroutine);
    }

    /// <summary>
    /// Takes effect at the poll's next state change, since the poll updates nothing while the state
    /// stays the same.
    /// </summary>
    public void GameStarted()
    {
        gameStarted = true;
    }



}
