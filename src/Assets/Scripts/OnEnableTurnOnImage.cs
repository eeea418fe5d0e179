using UnityEngine;
using UnityEngine.UI;

public class OnEnableTurnOnImage : MonoBehaviour
{
    public void OnEnable()
    {

        // Set the animator to not playing

        transform.parent.GetComponent<Animator>().enabled =false;
        // turn on image component
        GetComponent<Image>().enabled =true;

    }

}
