using UnityEngine;

public class SpeakerAnimation : MonoBehaviour
{

    public LeanTweenType easetype;
    public float animationTime;

    // Start is called before the first frame update
    public void Start()
    {
        SpeakerAnimation1();
    }

    public void SpeakerAnimation1()
    {        
        LeanTween.rotateZ(gameObject, -30, animationTime).setLoopPingPong().setEase(easetype);
    }
}
