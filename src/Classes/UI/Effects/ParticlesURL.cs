/*
 * Emits pooled UI image particles at this object's position as the mouse moves. Each spawn takes
 * the last object from storedParticles, gives it a random sprite, and pushes it by the mouse axes
 * while it shrinks and fades over lifeTime. After lifeTime it goes back into the list. FixedUpdate
 * spawns when the mouse moved over 16 pixels since the previous step, and SpawnByMovement is a
 * per-frame loop with a 10-pixel threshold.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ParticleEmiterUI : MonoBehaviour
{
    public Sprite[] ListOfSprites;
    public List<GameObject> storedParticles = new List<GameObject>();
    public float lifeTime = 1.0f;
    Vector2 LastMousePosition;

    public void Start()
    {
        LastMousePosition = Input.mousePosition;
    }

    public IEnumerator SpawnParticle()
    {
        // With an empty pool nothing spawns, so the pool size caps how many particles are live at
        // once.
        if (storedParticles.Count > 0)
        {
            GameObject newParticle = storedParticles[storedParticles.Count - 1];
            storedParticles.RemoveAt(storedParticles.Count - 1);
            newParticle.transform.position = transform.position;
            newParticle.transform.localScale = Vector3.one;

            // Sets alpha back to full instantly, since a reused particle was faded to zero.
            LeanTween.alpha(newParticle, 1f, 0f);

            RectTransform newParticleRect = (RectTransform)newParticle.transform;
            newParticle.GetComponent<UnityEngine.UI.Image>().sprite = ListOfSprites[UnityEngine.Random.Range(0, ListOfSprites.Length)];

            // The absolute value makes particles always drift down, while X follows the sign of
            // the motion. For example, a Mouse Y of -0.5 moves a particle 70 units down.
            LeanTween.moveY(newParticleRect, newParticleRect.anchoredPosition.y  - 140 * Mathf.Abs(Input.GetAxis("Mouse Y")) , 0.4f);
            LeanTween.moveX(newParticleRect, newParticleRect.anchoredPosition.x  + 140 * Input.GetAxis("Mouse X"), 0.4f);

            // scale down to zero
            LeanTween.scale(newParticleRect, Vector3.zero, lifeTime);
            LeanTween.alpha(newParticle, 0f, lifeTime);

            yield return new WaitForSeconds(lifeTime);

            storedParticles.Add(newParticle);
        }
    }

    public IEnumerator SpawnByMovement()
    {
        while (true)
        {
            if (Vector2.Distance(LastMousePosition, Input.mousePosition) > 10f)
            {
                StartCoroutine(SpawnParticle());
                LastMousePosition = Input.mousePosition;
            }

            yield return null;
        }
    }

    public void FixedUpdate()
    {
        if (Vector2.Distance(LastMousePosition, Input.mousePosition) > 16f)
        {
            StartCoroutine(SpawnParticle());
        }
        // The position is stored every step, so the threshold measures movement per step, not
        // accumulated movement.
        LastMousePosition = Input.mousePosition;
    }
}
