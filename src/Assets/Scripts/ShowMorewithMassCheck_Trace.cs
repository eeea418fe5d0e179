using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShowMorewithMassCheck_Trace : MonoBehaviour
{
    public List<LineRendererUI> lineRenderersUI = new List<LineRendererUI>();
    private CircleLogic circleLogic;

    private IEnumerator mySequenceCoroutine;
    public IEnumerator lineCoroutine;

    void Start()
    {
        circleLogic = GetComponent<CircleLogic>();

        circleLogic.MassChecklSubscription += ExtraCheckEnabled;
        circleLogic.MassUncheckSubscription += ExtraUncheckDisabled;
    }

    public void ExtraCheckEnabled()
    {
        mySequenceCoroutine = MySequence_coroutine();
        StartCoroutine(mySequenceCoroutine);
    }

    public void ExtraUncheckDisabled()
    {
        // The field is null once a sequence has finished, because the coroutine clears it on exit.
        if (mySequenceCoroutine != null)
        {
            StopCoroutine(mySequenceCoroutine);
        }
        for (int j = 0; j < lineRenderersUI.Count; j++)
        {
            for (int k = 0; k < lineRenderersUI[j].Points.Count; k++)
            {
                if (lineRenderersUI[j].Points[k].childCount > 0)
                {
                    // Destroy takes effect only at the end of the frame, so childCount stays the
                    // same during this loop and every child gets destroyed.
                    for (int l = 0; l < lineRenderersUI[j].Points[k].childCount; l++)
                    {
                        Destroy(lineRenderersUI[j].Points[k].GetChild(l).gameObject);
                    }
                }
            }
        }
    }

    private IEnumerator MySequence_coroutine()
    {
        for (int i = 0; i < circleLogic.circleComponents.Count; i++)
        {
            if (circleLogic.circleComponents[i].AreTheSelectedCorrect())
            {
                int draw_Start = 0;
                int draw_End = 0;

                switch (i)
                {
                    case 0:
                        draw_Start = 0;
                        draw_End = 1;
                        break;
                    case 1:
                        draw_Start = 1;
                        draw_End = 2;
                        break;
                    case 2:
                        draw_Start = 2;
                        draw_End = 3;
                        break;
                    case 3:
                        draw_Start = 3;
                        draw_End = 5;
                        break;
                    default:
                        break;
                }

                for (int j = draw_Start; j < draw_End; j++)
                {
                    lineCoroutine = lineRenderersUI[j].LineCreationWithNoPen_Coroutine();
                    StartCoroutine(lineCoroutine);
                    // Staggers line starts by 0.1 s. lineCoroutine keeps only the most recently
                    // started line.
                    yield return new WaitForSeconds(0.1f);
                }
            }
        }

        mySequenceCoroutine = null;
    }
}
