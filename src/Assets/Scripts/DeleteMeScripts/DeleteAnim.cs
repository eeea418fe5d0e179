/*
 * Moves this object to the endpoint's anchored position over four seconds, after a two-second
 * delay, with easing taken from the curve.
 */
using UnityEngine;

public class DeleteAnim : MonoBehaviour
{
	public RectTransform endpoint;
	public AnimationCurve curve;

	private void Start()
	{
		LeanTween.moveLocal(gameObject, endpoint.anchoredPosition, 4.0f).setDelay(2.0f).setEase(curve);
	}

}
