/*
 * Defines empty enable and disable hooks, so toggling the object runs no code here.
 */
using UnityEngine;

public class Detective_WhoDissabledMe : MonoBehaviour
{
	public void OnDisable()
	{
	}

	public void OnEnable()
	{
	}

}
