/*
 * Sets the target object's scale to a fixed 1.153 on every axis, replacing any earlier scale.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DeleteMeScale : MonoBehaviour
{
    public GameObject scrolable;
    public void scaleUP()
    {
        scrolable.transform.localScale = Vector3.one * 1.153f;
    }
}
