using UnityEngine;
using UnityEngine.UI;

// more images of a match receiver that stop taking clicks while its pair is checked
public class DissableExtra : MonoBehaviour
{
    public Image[] ItemsToDisable;
}
