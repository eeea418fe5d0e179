/*
 * Closes the eyelids of the EyesController two parents up while the pointer is over this object,
 * and reopens them when the pointer leaves.
 */
using UnityEngine;

public class FingerInEye : MonoBehaviour
{

	public void OnMouseOver()
	{
		transform.parent.parent.GetComponent<EyesController>().CloseEyeLids();
	}

	public void OnMouseExit()
	{
		transform.parent.parent.GetComponent<EyesController>().OpenEyeLids();
	}
}
