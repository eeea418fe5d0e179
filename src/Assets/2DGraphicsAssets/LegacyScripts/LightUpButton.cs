/*
 * Start and Update are empty, so this component has no runtime effect.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LightUpButton : MonoBehaviour
{   
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
