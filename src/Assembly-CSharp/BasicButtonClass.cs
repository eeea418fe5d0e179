/*
 * Pairs a button's GameObject with its title string, with no behaviour.
 */
using UnityEngine;

public class BasicButtonClass
{
    public GameObject Buttongameobject;
    public string Title;
}
