/*
 * Each time this object is enabled, its fourth child's sprite fades from opaque to transparent
 * over one second.
 */
using UnityEngine;

public class InsideTentController : MonoBehaviour
{
    public GameObject outsideEnviroment;

    private void OnEnable()
    {
        LeanTween.value(gameObject, setSpriteAlpha, 1f, 0f, 1f);

    }

    public void setSpriteAlpha(float val)
    {
        transform.GetChild(3).GetComponent<SpriteRenderer>().color = new Color(0.498f, 0f, 0.2078f, val);
    }
    
}
