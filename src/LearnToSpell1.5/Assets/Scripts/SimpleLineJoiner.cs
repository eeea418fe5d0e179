/*
 * Joins dots of two groups with lines, using a two-click selection kept in lastClickedDot.
 * Clicking the same dot again cancels the selection, clicking another dot of the same group takes
 * it over, and clicking a dot of the other group connects the pair. DrawLine instantiates the line
 * prefab under lineContainer, links it to both dots through SimpleDotLink.lineConnected, rotates
 * it toward the receiver and tweens its width through LineIncrease.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SimpleLineJoiner : MonoBehaviour
{
    public List<GameObject> GroupA = new List<GameObject>();
    public bool allowMultiplesInGroupA = true;
    public List<GameObject> GroupB = new List<GameObject>();
    public List<GameObject> Lines = new List<GameObject>();
    [HideInInspector] public GameObject lastClickedDot;
    public Transform lineContainer;
    public GameObject DrawLinePrefab;
    public Transform CanvasTransform;
    public GameObject newLine;
    public IEnumerator LineCreatorCoroutine = null;


    public void PointClicked(GameObject point)
    {
        
        if (lastClickedDot == null)
        {
               lastClickedDot = point;

            // Only a group-B dot loses its line as soon as it is picked first; a group-A dot keeps
            // its line until a new connection is made.
            if (point.GetComponent<SimpleDotLink>().lineConnected != null && !point.GetComponent<SimpleDotLink>().isGroupA)
            {
                Destroy(point.GetComponent<SimpleDotLink>().lineConnected);
            }

            SelectItem(point);
        }
        else if (lastClickedDot == point)
        {
            DeselectItem(point);

            // Cancelling a selection also removes the line attached to that dot, whichever group
            // it is in.
            if (lastClickedDot.GetComponent<SimpleDotLink>().lineConnected != null)
            {
                Destroy(lastClickedDot.GetComponent<SimpleDotLink>().lineConnected);
            }
            
            lastClickedDot = null;
       }
        else if (point.GetComponent<SimpleDotLink>().isGroupA == lastClickedDot.GetComponent<SimpleDotLink>().isGroupA)
        {
            SelectItem(point);
            DeselectItem(lastClickedDot);
            lastClickedDot = point;
        }
        else
        {
                        
            // Whichever of the two dots is in group B has its existing line destroyed, so a
            // group-B dot is attached to one line at a time.
            if (!point.GetComponent<SimpleDotLink>().isGroupA)
            {
                if (point.GetComponent<SimpleDotLink>().lineConnected != null)
                {
                    Destroy(point.GetComponent<SimpleDotLink>().lineConnected);
                    }
            }
            else
            {
                if (lastClickedDot.GetComponent<SimpleDotLink>().lineConnected != null)
                {
                    Destroy(lastClickedDot.GetComponent<SimpleDotLink>().lineConnected);
                   
                }
            }

            LineCreatorCoroutine = DrawLine(lastClickedDot.GetComponent<SimpleDotLink>(), point.GetComponent<SimpleDotLink>(), false); 
            StartCoroutine(LineCreatorCoroutine);

            DeselectItem(lastClickedDot);
            lastClickedDot = null;
        }
   }

    private void SelectItem(GameObject point)
    {       
        point.transform.GetChild(0).localScale = Vector2.one * 2f;
    }

    private void DeselectItem(GameObject point)
    {
        point.transform.GetChild(0).localScale = Vector2.one;
    }

    public IEnumerator DrawLine(SimpleDotLink _sender, SimpleDotLink _receiver, bool isTemporaryLine)
    {
     
        Transform a = _sender.transform;
        Transform b = _receiver.transform;
        
        newLine = Instantiate(DrawLinePrefab, lineContainer);
        Lines.Add(newLine);
        newLine.transform.position = a.position;
        // Nothing in this class removes entries from Lines, so names keep counting up: the first
        // line is "Line0" and the third is "Line2".
        newLine.name = "Line" + (Lines.Count - 1).ToString();

        if(isTemporaryLine == false)
        {
            _sender.lineConnected = newLine;
            _receiver.lineConnected = newLine;
        }


        // Direction and length come from anchored positions. For example, a receiver 100 right and
        // 100 up of the sender gives an angle of 45 degrees and a target width of about 141.
        Vector2 dir = (b.GetComponent<RectTransform>().anchoredPosition - a.GetComponent<RectTransform>().anchoredPosition).normalized;
        float dist = Vector2.Distance(a.GetComponent<RectTransform>().anchoredPosition, b.GetComponent<RectTransform>().anchoredPosition);
        Vector2 dir2 = (b.position - a.position).normalized;
        Vector2 dir3 = (a.position);
        float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
        newLine.transform.localEulerAngles = new Vector3(0, 0, angle);

        
        // The tween grows the width from 0 to dist over 0.2 seconds, independently of this
        // coroutine.
        LeanTween.value(newLine, 0, dist,0.2f).setOnUpdate(LineIncrease);

        yield return null;
    }

    public void LineIncrease(float width)
    {
        // Resizes whichever line newLine currently holds, at a fixed height of 10.
        newLine.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 10);
    }
}
