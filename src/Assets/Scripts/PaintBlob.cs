/*
 * Animates a single paint blob through a short life and then destroys it. It moves, swaps through
 * frame sprites F1, F2 and a random F3, grows, parents to the background and fades out. BlobsLife
 * works in world space on a SpriteRenderer, and BlobsLifeUI works on a UI Image. Both are
 * coroutines and must be run with StartCoroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class PaintBlob: MonoBehaviour
{

    public List<Sprite> F3 = new List<Sprite>();

    SpriteRenderer myRenderer;

    Image image;

    public Sprite F1;
    public Sprite F2;

    public IEnumerator BlobsLife(Vector3 targetPosition, Transform whiteBackground, Color blobColor)
    {
        myRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();


        // Computed from the start position, so the later nudge overshoots the target by 20% of the
        // path; from (0,0,0) to (5,0,0) the blob ends at (6,0,0).
        Vector3 diff = (targetPosition - (Vector3)transform.position)* 0.2f;



        LeanTween.move(this.gameObject, targetPosition, 1.0f);


        myRenderer.color = blobColor;


        // Frame swaps land at 0.33, 0.70 and 1.0 seconds, the last as the 1-second move ends.
        yield return new WaitForSeconds(0.33f);
        myRenderer.sprite = F1;



        yield return new WaitForSeconds(0.37f);
        myRenderer.sprite = F2;

        yield return new WaitForSeconds(0.3f);



        // The int overload excludes the upper bound, so any F3 index can be picked; F3 needs at
        // least one sprite.
        int random = Random.Range(0, F3.Count);
        myRenderer.sprite = F3[random];


        transform.localScale = Vector3.one;

        LeanTween.scale(this.gameObject, Vector3.one * 2.5f, 0.25f);

        LeanTween.move(this.gameObject, targetPosition + diff, 0.25f);

        yield return new WaitForSeconds(0.25f);
        transform.SetParent(whiteBackground);

        yield return new WaitForSeconds(0.25f);
        LeanTween.alpha(this.gameObject.transform.GetChild(0).gameObject, 0, 0.4f);

        // Waits just past the 0.4-second fade so the blob is invisible when destroyed; its total
        // life is about 1.9 seconds.
        yield return new WaitForSeconds(0.41f);

        Destroy(this.gameObject);


    }
	
	
	public IEnumerator BlobsLifeUI(Vector2 Direction, Transform whiteBackground, Color blobColor)
    {

        transform.SetParent(whiteBackground);


        // Moves the anchored position back by twice Direction over 0.45 seconds.
        LeanTween.move(transform as RectTransform, (transform as RectTransform).anchoredPosition - Direction*2, 0.45f);


        image = transform.GetChild(0).GetComponent<Image>();

        image.color = blobColor;

        yield return new WaitForSeconds(0.15f);
        image.sprite = F1;
        // Resizes the Image to the new sprite's pixel size; the F3 sprite gets no resize, so it
        // keeps F2's size.
        image.SetNativeSize();


        yield return new WaitForSeconds(0.15f);
        image.sprite = F2;
        image.SetNativeSize();
        yield return new WaitForSeconds(0.15f);



        int random = Random.Range(0, F3.Count);
        image.sprite = F3[random];


        transform.localScale = Vector3.one;

        LeanTween.scale(this.gameObject, Vector3.one *1.5f, 0.25f);

     
        yield return new WaitForSeconds(0.2f);

      

        yield return new WaitForSeconds(0.25f);
        LeanTween.alpha(transform.GetChild(0).transform as RectTransform, 0, 0.6f);

        yield return new WaitForSeconds(0.61f);

        Destroy(this.gameObject);


    }


}
