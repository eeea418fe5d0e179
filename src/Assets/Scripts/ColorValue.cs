/*
 * Holds a single colour, set in the inspector, for other code to read.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorValue : MonoBehaviour
{
  public Color myColor;
}
