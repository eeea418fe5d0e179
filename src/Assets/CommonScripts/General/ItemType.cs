/*
 * Moves the item 9 units off to its side on start and later tweens it back to the spot recorded in
 * Awake. Releasing the mouse hands the item to its FaceController.
 */
using UnityEngine;

public class ItemType : MonoBehaviour
{
    public FaceItems thisItem;
    public int number;
    public bool isLeft = true;
    Vector3 startingPosition;

    [SerializeField] FaceController faceController;

    public void Awake()
    {
        startingPosition = transform.position;
    }

    public void Start() {
        if (isLeft)
        {
            transform.position += Vector3.left * 9f;
        }
        else
        {
            transform.position += Vector3.right * 9f;
        }
    }

    public void SetTheFaceController(FaceController _faceController)
    {
        faceController = _faceController;

    }

    public void OnMouseUp()
    {
        faceController.ItemReleased(this);
    }

    public void GoBackToPosition()
    {

        LeanTween.move(gameObject, startingPosition, 1.2f).setEaseOutElastic();
    }

    public void GoBackToPositionAtStart()
    {
        // One random value lengthens both the delay and the duration; 1.0 gives a 2.1-second
        // elastic move after a 6.5-second delay.
        float sound = Random.Range(0.3f, 1.8f);

        LeanTween.move(gameObject, startingPosition, 1.6f + sound / 2).setEaseOutElastic().setDelay(5.5f + sound);
    }
}
