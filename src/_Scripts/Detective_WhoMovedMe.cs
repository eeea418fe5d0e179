using UnityEngine;

public class Detective_WhoMovedMe : MonoBehaviour
{

    // Update is called once per frame
    void Update()
    {
    }
}
