using UnityEngine;
using UnityEngine.EventSystems;

public class FolowThePage : MonoBehaviour
{
    public GameObject hidder;
    void LateUpdate() //LateUpdate() is called once per frame
    {
        hidder.transform.position = gameObject.transform.position; //transform.position defines position in world / returns vector3
    }
}
