/*
 * Serializable record of two title strings and an integer starting page.
 */
using System;
using UnityEngine;

[Serializable]
public class ThreeInputButton
{
    public string FirstTitle;
    public string SecondTitle;
    public int Startingpage;
}
