/*
 * Animates a swarm of UI star images and an underscore bar around a target RectTransform.
 * SetTarget swaps the target and may speed up the tweens' multiplier. SwarmTarget then scatters
 * twelve stars to random points around the target's edges with LeanTween, optionally spinning
 * them. One frame later it slides the underscore beneath the target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StarMovement : MonoBehaviour{

    public GameObject[] Stars = new GameObject[10];

    public RectTransform target;

    private float x;
    private float y;
    private float time;

    private const int NormalUnderScoreWidth = 174;

    private int randomSign;

    public GameObject underScore;
    private RectTransform underScoreRect;

    public float fixxedMultiplier = 1f;
    /// <summary>
    /// Scales tween durations and spin amounts in SwarmTarget. Only SetTarget changes it, setting
    /// it to fixxedMultiplier times 1.5.
    /// </summary>
    private float multiplier = 1f;

    public float distanceFromNewTarget;

    public bool isRotateOn = true;

    /// <summary>
    /// Distance is measured in world x before the target is replaced. Example: old x 100, new x 500
    /// gives 400, which is over 300, so with fixxedMultiplier 1 the multiplier becomes 1.5. When
    /// the jump is 300 or less, the multiplier keeps its previous value.
    /// </summary>
    public void SetTarget(RectTransform _target) {
        distanceFromNewTarget = _target.position.x - target.position.x;
        if (Mathf.Abs(distanceFromNewTarget) > 300) {
            multiplier = fixxedMultiplier * 1.5f;
        }
        target = _target;
    }

    public void Awake() {
        underScoreRect = underScore.GetComponent<RectTransform>();
    }

    public void SwarmTarget() {
        // Stars must hold at least twelve entries, or indexing throws.
        for (int i = 0; i < 12; i++) {

            // The integer overload excludes 6, so this gives 1 to 5. Cases 1 to 3 all pick a point
            // above the target, which is three chances in five. Case 4 picks the right edge and
            // case 5 the left.
            randomSign = Random.Range(1, 6);

            switch (randomSign) {
                case 1:
                    x = target.anchoredPosition.x + Random.Range(-120, 120);
                    y = target.anchoredPosition.y + (target.rect.height / 2 + Random.Range(0, 20));
                    break;
                case 2:
                    x = target.anchoredPosition.x + Random.Range(-120, 120);
                    y = target.anchoredPosition.y + (target.rect.height / 2 + Random.Range(0, 20));
                    break;
                case 3:
                    x = target.anchoredPosition.x + Random.Range(-120, 120);
                    y = target.anchoredPosition.y + (target.rect.height / 2 + Random.Range(0, 20));
                    break;
                case 4:
                    x = target.anchoredPosition.x + Random.Range(target.rect.width / 2, target.rect.width / 2 + 20);
                    y = target.anchoredPosition.y + Random.Range(-25, 25);
                    break;
                case 5:
                    x = target.anchoredPosition.x - Random.Range(target.rect.width / 2, target.rect.width / 2 + 20);
                    y = target.anchoredPosition.y + Random.Range(-25, 25);
                    break;
            }

            // A base of 0.4 to 0.8 seconds becomes 0.6 to 1.2 seconds when the multiplier is 1.5.
            time = Random.Range(0.4f, 0.8f) * multiplier;

            LeanTween.move(Stars[i].transform as RectTransform, new Vector2(x, y), time).setDelay(Random.Range(0.1f, 0.3f));

            if (isRotateOn) {
                LeanTween.rotateAround(Stars[i].transform as RectTransform, Vector3.forward, (multiplier)*Random.Range(800, 1500), time + 0.2f);
            }
            
        }

        StartCoroutine(MoveUnderScore_coroutine());
    }



    /// <summary>
    /// The one-frame wait lets the current target's layout settle before its position and height
    /// are read. The underscore lands 20 units below the bottom edge. For a target 60 high, that is
    /// an offset of -50.
    /// </summary>
    private IEnumerator MoveUnderScore_coroutine() {

        yield return null;

        LeanTween.move(underScoreRect, target.anchoredPosition + new Vector2(0f, -20 - target.rect.height / 2f), 0.4f).setEaseInOutExpo();
        
    }



}
