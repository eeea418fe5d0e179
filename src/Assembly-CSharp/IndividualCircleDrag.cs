/*
 * A component holding only an AnswerTextLength integer, with no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class IndividualCircleDrag : MonoBehaviour
{
    public int AnswerTextLength;
}
