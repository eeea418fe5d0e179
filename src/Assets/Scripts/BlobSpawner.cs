using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BlobSpawner : MonoBehaviour
{
    public GameObject PaintBlob;

    public Transform whiteBackground;

    public Transform spawningPoint;

    public ColorInManager colorInManager;

    //so that we dont spam blobs so much
    public bool clearToGo = true;

   

    public void SpawnBlob()
    {
        if (clearToGo)
        {
            StartCoroutine(DelayNextSpawn());
        

            //make an instance, position it and set its parent to this object
            GameObject blob = Instantiate(PaintBlob, transform);
            blob.transform.position = spawningPoint.position + new Vector3(-0.4f, .3f, 0);

            //start animation for the current example we get a random new point on the background for it to go towards and afterwards delete it
            StartCoroutine(blob.GetComponent<PaintBlob>().BlobsLife(spawningPoint.position + new Vector3(Random.Range(-1.1f, 1.1f), Random.Range(-1.1f, 1.1f), 0), whiteBackground, colorInManager.RequestingSelectedColor()));
        }
        
    }

    public IEnumerator DelayNextSpawn()
    {
        clearToGo = false;
        yield return new WaitForSeconds(Random.Range(.1f,.6f));
        clearToGo = true;
    }


}
