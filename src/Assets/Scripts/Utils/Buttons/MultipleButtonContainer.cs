/*
 * Holds inspector data for a titled group of buttons: their transforms and total height and
 * length.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class MultipleButtonsTogether : MonoBehaviour
{
    public int ComponentsTotalHeight;
    public int ComponentsTotalLength;

    public TMP_Text titleText;
    public List<Transform> buttonList;
}
