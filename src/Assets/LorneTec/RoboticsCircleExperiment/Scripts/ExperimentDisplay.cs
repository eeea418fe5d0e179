/*
 * Holds a reference to a text element that code can write into.
 */
using UnityEngine;
using TMPro;

public class ExperimentDisplay : MonoBehaviour
{

    public TMP_Text displayText;
}
