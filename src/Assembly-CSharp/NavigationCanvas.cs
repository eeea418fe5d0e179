/*
 * Holds the navigation bar's button objects. DisableButton turns one off through its
 * IInteractiveButton component.
 */
using UnityEngine;

public class NavigationCanvas : MonoBehaviour
{
    public GameObject Home;
    public GameObject GoUp;
    public GameObject Back;
    public GameObject Next;
    public GameObject BookType;
    public GameObject WordSearch;
    public GameObject Reset;
    public GameObject Check;
    public GameObject ShowAll;
    public GameObject ShowMore;
    public GameObject WordList;
    public GameObject GramarReference;
    public GameObject ShowVideo;
    public GameObject Timer;
    public GameObject Captions;
    public GameObject Play;
    public GameObject Pause;
    public GameObject Stop;

    /// <summary>
    /// The object must carry an IInteractiveButton component, or the call fails with a null
    /// reference.
    /// </summary>
    public void DisableButton(GameObject Button) => Button.transform.GetComponent<IInteractiveButton>().TurnOffButton();
}
