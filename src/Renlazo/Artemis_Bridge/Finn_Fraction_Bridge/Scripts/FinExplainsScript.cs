/*
 * Holds an inspector-editable list of text lines, which starts empty.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class FinExplainsScript : MonoBehaviour
{
    public List<string> FinnsText = new List<string>();
}
