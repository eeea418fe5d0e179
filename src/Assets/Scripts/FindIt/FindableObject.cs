/*
 * Makes a scene object clickable: a click reports it to the FindItManager three parents up, and
 * hovering shows its first child as a highlight.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FindableObject : MonoBehaviour
{
	private void OnMouseDown()
	{
		transform.parent.parent.parent.GetComponent<FindItManager>().ObjectClicked(gameObject);

	}

	private void OnMouseEnter()
	{
		transform.GetChild(0).gameObject.SetActive(true);
	}

	private void OnMouseExit()
	{
		transform.GetChild(0).gameObject.SetActive(false);
	}

}
