/*
 * Exchanges the parent and sibling slot of each AObjects[i] with BObjects[i]; doing the exchange
 * again restores the layout. The swapped flag lets Swap and BackToNormal each run only in turn.
 * BObjects must be at least as long as AObjects.
 */
using UnityEngine;
using UnityEngine.UI;
public class SwapComponentsParents : MonoBehaviour
{
    public Transform[] AObjects;
    public Transform[] BObjects;

    public bool swapped = false;
    public void Swap()
    {
        if (swapped == false)
        {
            for (int i = 0; i < AObjects.Length; i++)
            {
                // Indices and parents are read before any reparenting, since SetParent changes
                // them. The index is set again afterwards because SetParent places the child last.
                int siblingIndexA = AObjects[i].GetSiblingIndex();
                int siblingIndexB = BObjects[i].GetSiblingIndex();
                Transform aParent = AObjects[i].parent;
                Transform bParent = BObjects[i].parent;

                AObjects[i].SetParent(bParent);
                AObjects[i].SetSiblingIndex(siblingIndexB);

                BObjects[i].SetParent(aParent);
                BObjects[i].SetSiblingIndex(siblingIndexA);

            }
            swapped = true;
        }
    }

    /// <summary>
    /// Same exchange as Swap; doing it a second time returns each object to where it started.
    /// </summary>
    public void BackToNormal()
    {
        if (swapped == true)
        {
            for (int i = 0; i < AObjects.Length; i++)
            {
                int siblingIndexA = AObjects[i].GetSiblingIndex();
                int siblingIndexB = BObjects[i].GetSiblingIndex();
                Transform aParent = AObjects[i].parent;
                Transform bParent = BObjects[i].parent;

                AObjects[i].SetParent(bParent);
                AObjects[i].SetSiblingIndex(siblingIndexB);

                BObjects[i].SetParent(aParent);
                BObjects[i].SetSiblingIndex(siblingIndexA);

            }
            swapped = false;
        }
    }
}
