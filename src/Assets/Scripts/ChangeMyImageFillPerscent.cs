/*
 * Component whose Start and Update methods are empty, so it does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeMyImageFillPerscent : MonoBehaviour
{
    void Start()
    {

    }
    
    void Update()
    {

    }
}
