using UnityEngine;

public class FaceController: MonoBehaviour
{
    public MonsterLogic logic;
    public ThrowAwayFaceItem throwAwayFaceItem;
    GameObject grabbedGameObject;

    // - - - - - -
    // Variables
    // - - - - - -
    public bool inArea;

    // - - - - - -
    // Point Variables
    // - - - - - -
    public Transform nosePoint;
    public Transform mouthPoint;
    public Transform earPoint;

    // - - - - - -
    // Scripts
    // - - - - - -
    public MultipleEyeController multipleEyeController;
    public SpriteRenderer spriteRenderer;

    // --------------------------------------------
    // Name: OnMouseEnter
    // Desc: Collider detects if mouse has entered
    //       the object's circle collider
    // --------------------------------------------
    public void OnMouseEnter()
    {
        inArea = true;
        spriteRenderer.enabled = true;
    }

    public void OnMouseExit()
    {
        inArea = false;
        spriteRenderer.enabled = false;
    }

    // --------------------------------------------
    // Name: ItemReleased
    // Desc: Item type is checked for if it is
    //       the correct type
    // --------------------------------------------
    public void ItemReleased(ItemType faceType)
    {
        if (inArea)
        {
            if (logic.askingItem == faceType.thisItem)
            {
                logic.CorrectItemSelected();
                LockInPlace(faceType);
            }
            else
            {
                // Indicate that this item was given to the monster
                logic.WrongItemSelected(faceType.isLeft);

                // Set it button's to globalized variable
                // inside 2D GameObject
                throwAwayFaceItem.thelastUsedItem = faceType;
            }
        }
    }

    // --------------------------------------------
    // Name: LockInPlace
    // Desc: Locks gameobject to avoid gameobject
    // --------------------------------------------
    void LockInPlace(ItemType faceType)
    {
        grabbedGameObject = faceType.gameObject;
        // Check if GameObject is the same as the type of
        // GameObject the user must pick
        switch (faceType.thisItem)
        {
            case FaceItems.Eyes:
                multipleEyeController.GenerateEyes(faceType.number);
                Destroy(faceType.gameObject);
                break;

            case FaceItems.Nose:

                // If the child of nosePoint is 1, then remove it
                if (nosePoint.childCount == 1)
                {
                    Destroy(nosePoint.GetChild(0).gameObject);
                }
                faceType.transform.SetParent(nosePoint);
                faceType.transform.localPosition = Vector3.zero;
                faceType.transform.localEulerAngles = Vector3.back * 90f;
                Destroy(faceType.GetComponent<BoxCollider2D>());
                break;

            case FaceItems.Mouth:
                // If the child of mouthPoint is 1, then remove it
                if (mouthPoint.childCount == 1)
                {
                    Destroy(mouthPoint.GetChild(0).gameObject);
                }
                faceType.transform.SetParent(mouthPoint);
                faceType.transform.localPosition = Vector3.zero;
                faceType.transform.localEulerAngles = Vector3.back * 90f;
                Destroy(faceType.GetComponent<BoxCollider2D>());
                break;

            case FaceItems.Ears:
                faceType.transform.SetParent(earPoint);
                faceType.transform.localPosition = Vector3.zero;
                faceType.transform.GetChild(0).position += Vector3.left * 1.18f;
                faceType.transform.GetChild(1).position += Vector3.right * 1.18f;
                faceType.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 2; 
                faceType.transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 2;

                Destroy(faceType.GetComponent<BoxCollider2D>());
                break;
        }
    }
}
