using UnityEngine;

public class BounceOnAwake : MonoBehaviour
{

    public int targetY = 1;//in units
    public float animationTime = 0.6f;//in seconds
    public int repeats = -1;//-1 means infinite repeats


    // Use this for initialization
    void Start()
    {
        LeanTween.moveLocalY(gameObject, targetY, animationTime).setLoopPingPong(repeats).setEaseInOutQuad();
    }

    public void DestroyMe()
    {
        LeanTween.cancel(gameObject);
        Destroy(gameObject);
    }

}
