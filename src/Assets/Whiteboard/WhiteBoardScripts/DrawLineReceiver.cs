/*
 * Component whose Start and Update are empty, so it adds no behaviour.
 */
using UnityEngine;
using FreeDraw;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Events;

public class DrawLineReceiver : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }
}
