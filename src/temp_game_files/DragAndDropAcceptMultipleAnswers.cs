using UnityEngine;

// a drag and drop slot that also accepts a second answer ("A / B" when the correct answers are shown)
public class DragAndDropAcceptMultipleAnswers : MonoBehaviour
{
    public int additionalCorrectAnswer = -1;
    public bool includeMeInShowAll = true;
}
