/*
 * On a press, stops this image from taking further clicks, fades it out, plays every explosion
 * sequence, and after 0.1 seconds activates MissingPiece and destroys this object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ShowMissingImage : MonoBehaviour, IPointerDownHandler
{
    public SequenceImages[] explosions;
    public GameObject MissingPiece;
    
	public void OnPointerDown(PointerEventData eventData)
	{
        GetComponent<Image>().raycastTarget = false;
        GetComponent<Image>().CrossFadeAlpha(0, 0.6f, true);

		for (int i = 0; i < explosions.Length; i++)
		{
            explosions[i].PlaySequence();
        }

        Invoke("ActivateMissingPiece", 0.1f);

    }

	private void ActivateMissingPiece()
	{
        MissingPiece.SetActive(true);
        Destroy(gameObject);
    }
}
