/*
 * Moves a world-space brush to the mouse each frame and bends its bones to one of three poses. The
 * pose depends on whether the mouse moved left, moved right or stayed still horizontally since the
 * last frame. A new pose tween starts only when that state changes. A blob is spawned whenever the
 * mouse moved more than 13 pixels in a frame.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
///  this script controls the animation and movement of the paintbrush to make it look like it pressed down and dragged the green paint in the paintbrush down onto the white background
///  It also handles the instantiation of the paintblobs 
/// </summary>

public class PaintBrushControls : MonoBehaviour
{
    public Camera myCamera;
    public List<Transform> Bones = new List<Transform>();

    float OldPointX;
    float OldPointY;

    /// <summary>
    /// Per-bone Z angles: x for moving left, y for still, z for moving right. Limits and
    /// leanTweenID must have at least as many entries as Bones.
    /// </summary>
    public List<Vector3> Limits = new List<Vector3>();
    public List<int> leanTweenID = new List<int>();


   Vector3 screenPoint;

    public BlobSpawner blobSpawner;


    [SerializeField]PaintbrushDirection direction;


    public void Start()
    {
        Cursor.visible = false;


        // Seeds the last position so the first frame does not count as movement.
        OldPointX = Input.mousePosition.x;
        OldPointY = Input.mousePosition.y;
            
    }


    private void Update()
    {
        screenPoint = Input.mousePosition;

        // Places the brush 10 units in front of the camera.
        screenPoint.z = 10;

        // Runs before OldPoint is overwritten, so it compares this frame's mouse with the last.
        AnimateBrush();

        transform.position = myCamera.ScreenToWorldPoint(screenPoint);


    }

    public void AnimateBrush()
    {


        if (OldPointX == screenPoint.x)
        {
            if (direction != PaintbrushDirection.none)
            {

                for (int i=0;i<Bones.Count;i++)
                {

                    // Cancels the bone's previous tween by stored id so only the newest pose tween
                    // runs.
                    LeanTween.cancel(leanTweenID[i]);
                    leanTweenID[i] = LeanTween.rotateZ(Bones[i].gameObject, Limits[i].y, 0.8f).id;


                }

                direction = PaintbrushDirection.none;

            }

        }
        else if (OldPointX > screenPoint.x)
        {
            if (direction != PaintbrushDirection.smaller)
            {

                for (int i = 0; i < Bones.Count; i++)
                {

                    LeanTween.cancel(leanTweenID[i]);
                    leanTweenID[i] = LeanTween.rotateZ(Bones[i].gameObject, Limits[i].x, 0.8f).id;


                }

                direction = PaintbrushDirection.smaller;

            }
        }

        else if (OldPointX < screenPoint.x)
        {
            if (direction != PaintbrushDirection.bigger)
            {

                for (int i = 0; i < Bones.Count; i++)
                {

                    LeanTween.cancel(leanTweenID[i]);
                    leanTweenID[i] = LeanTween.rotateZ(Bones[i].gameObject, Limits[i].z, 0.8f).id;


                }

                direction = PaintbrushDirection.bigger;
            }
        }
		
		
		
		
		// Compares screen pixels; moving from (100,100) to (110,110) covers about 14.1, so a blob
		// spawns.
		if(Vector2.Distance(screenPoint, new Vector2(OldPointX, OldPointY))>13)
		{
			blobSpawner.SpawnBlob();
		}

        OldPointX = screenPoint.x;

        OldPointY = screenPoint.y;
    }


}
