/*
 * Holds a TextMeshPro text reference assigned in the Inspector.
 */
using UnityEngine;
using TMPro;

public class WarmUpComponent : MonoBehaviour
{
    public TMP_Text entry;

}
