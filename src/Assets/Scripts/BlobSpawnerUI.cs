using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BlobSpawnerUI : MonoBehaviour
{
    //prefab of instantiated blob animation that we use to create brush stokes and particle effects
    public GameObject PaintBlob;

    //container that the blobs spawn under
    public Transform blobContainer;

    //spawn point of paint
    public Transform spawningPoint;

    //slected direction that blobs are coming from
    public ColorInLogic colorInLogic;

    //so that we dont spam blobs so much when move the mouse towards the canvas
    public bool clearToGo = true;

    public List<Vector3> Limits = new List<Vector3>();

    public List<int> leanTweenID = new List<int>();

    #region Functions

    public void OnEnable()
    {
        Invoke(nameof(SetClearToGo), 1f);
    }

    /// <summary>
    /// sets clear to go variable
    /// </summary>
    private void SetClearToGo()
    {
        clearToGo = true;
    }

    /// <summary>
    /// when template disapears destorys all blobs inside
    /// </summary>
    public void OnDisable()
    {
        for (int i = 0; i < blobContainer.childCount; i++)
        {
            Destroy(blobContainer.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Spawning blobs when user is in drawing mode
    /// </summary>
    /// <param name="direction">Vector that shows direction of user drawing</param>
    public void SpawnBlob(Vector2 direction)
    {
        if (clearToGo && direction.x < 300f && direction.y < 300f) //to not spawn if user is using scrollbar around
        {
            StartCoroutine(DelayNextSpawn());

            //make an instance, position it and set its parent to this object
            GameObject blob = Instantiate(PaintBlob, transform);
            blob.transform.position = spawningPoint.position + new Vector3(-0.4f, .3f, 0);

            //start animation for the current example we get a random new point on the background for it to go towards and afterwards delete it
            StartCoroutine(blob.GetComponent<PaintBlob>().BlobsLifeUI(direction, blobContainer, colorInLogic.RequestingSelectedColor()));
        }
    }

    /// <summary>
    /// Spawning blobs with a delay, so we dont spam a lot of them during fast drawinf
    /// </summary>
    /// <returns>wait for a random interval</returns>
    public IEnumerator DelayNextSpawn()
    {
        clearToGo = false;
        yield return new WaitForSeconds(Random.Range(.1f, .6f));
        clearToGo = true;
    }

    #endregion

    #region Drawing

    private float OldPointX;

    private float OldPointY;

    private Vector3 screenPoint;

    private void Update()
    {
        screenPoint = Input.mousePosition; //sets drawing mouse position with while i cast away many things it is the simplest way
        screenPoint.z = 10;

        AnimateBrush();
    }

    /// <summary>
    /// Called every moment when user is in drawing mode
    /// </summary>
    public void AnimateBrush()
    {
        if (Vector2.Distance(screenPoint, new Vector3(OldPointX, OldPointY)) > 13f)      //distance set for small delay in blob spawning
        {
            Vector2 direction = screenPoint - new Vector3(OldPointX, OldPointY);
            SpawnBlob(direction);
        }

        OldPointX = screenPoint.x;
        OldPointY = screenPoint.y;
    }

    public void SetStartingColor()
    {
        this.GetComponent<Image>().color = colorInLogic.RequestingSelectedColor();
    }

    #endregion
}
