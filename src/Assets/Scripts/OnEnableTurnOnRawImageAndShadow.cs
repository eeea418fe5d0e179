using UnityEngine;
using UnityEngine.UI;

public class OnEnableTurnOnRawImageAndShadow : MonoBehaviour
{
    public void OnEnable()
    {

        // Set the animator to not playing

        transform.parent.GetComponent<Animator>().enabled =false;
        // turn on image component
        GetComponent<RawImage>().enabled =true;
        GetComponent<Shadow>().enabled=true;
    }

}
