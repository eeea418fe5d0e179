/*
 * Holds a reference to a text element for a celebration message.
 */
using UnityEngine;
using TMPro;

public class FindItCelebration : MonoBehaviour
{
    public TMP_Text messageTXT;

}
