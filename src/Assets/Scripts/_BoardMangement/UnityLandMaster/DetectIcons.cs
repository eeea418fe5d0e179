using UnityEngine;
public class DetectIcons : MonoBehaviour
{
   public LayerMask iconsLayer;
   public Camera iconsCamera;

    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;

        Physics.Raycast(iconsCamera.ScreenPointToRay(Input.mousePosition), out hit, 200, iconsLayer);
    }
}
