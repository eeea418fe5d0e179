/*
 * Reads SoloCheckButton.isSelected on this object at press time. When selected, it draws each line
 * in turn if the parent CircleComponent reports the selection correct. When not selected, it stops
 * the sequence and destroys every child object under every line point, clearing anything drawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class TraceIfCircleCorrect : MonoBehaviour , IPointerDownHandler
{
    IEnumerator mySequenceCoroutine;
    public List<LineRendererUI> lineRenderersUI = new List<LineRendererUI>();

    public IEnumerator lineCoroutine;

    public void OnPointerDown(PointerEventData eventData)
    {

        if(GetComponent<SoloCheckButton>().isSelected == true)
        {
            mySequenceCoroutine = MySequence_coroutine();
            StartCoroutine(mySequenceCoroutine);
        }
        else 
        { 
            
            if(mySequenceCoroutine != null)
            {
                StopCoroutine(mySequenceCoroutine);
            }

            for(int i = 0; i < lineRenderersUI.Count; i++)
            {
                for(int j = 0; j < lineRenderersUI[i].Points.Count; j++)
                {
                    if(lineRenderersUI[i].Points[j].transform.childCount > 0)
                    {
                        for(int k = 0; k < lineRenderersUI[i].Points[j].transform.childCount; k++)
                        {
                            Destroy(lineRenderersUI[i].Points[j].transform.GetChild(k).gameObject);
                        }
                    }
                }
                
            }
        }
    }



    IEnumerator MySequence_coroutine()
    {
        // An incorrect selection draws nothing; the coroutine just clears its handle.
        if(transform.parent.GetComponent<CircleComponent>().AreTheSelectedCorrect())
        { 
        for (int i = 0; i < lineRenderersUI.Count; i++)
        {
            lineCoroutine = lineRenderersUI[i].LineCreationWithNoPen_Coroutine();
            StartCoroutine(lineCoroutine);

            // Lines start one second apart, and each one animates in its own coroutine.
            yield return new WaitForSeconds(1);

        }
        }
        // A null handle tells the deselect branch there is no sequence left to stop.
        mySequenceCoroutine = null;
    }

  
}
