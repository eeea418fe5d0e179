using System.Collections;
using UnityEngine;

// the face-match monster: asks for one face part after another, takes the right one,
// shakes its head at a wrong one and holds it until the throw-away button sends it back
public class MonsterLogic : MonoBehaviour
{
    public FaceItems askingItem;
    public FaceController faceController;
    public ThrowAwayFaceItem throwAwayFaceItem;

    // what the monster shows and says for each face part, in the order of FaceItems
    public SpriteRenderer askingBubble;
    public Sprite[] askingSprites;
    public AudioSource audioSource;
    public AudioClip[] askingClips;
    public AudioClip correctClip;
    public AudioClip wrongClip;
    public float throwDelay = 0.5f;
    public float askDelay = 1f;
    Vector3 startScale;

    public void Start()
    {
        startScale = transform.localScale;
        ItemType[] items = FindObjectsOfType<ItemType>();
        for (int i = 0; i < items.Length; i++)
        {
            items[i].SetTheFaceController(faceController);
            items[i].GoBackToPositionAtStart();
        }
        AskForItem();
    }

    void AskForItem()
    {
        askingBubble.sprite = askingSprites[(int)askingItem];
        audioSource.PlayOneShot(askingClips[(int)askingItem]);
    }

    public void CorrectItemSelected()
    {
        audioSource.PlayOneShot(correctClip);
        LeanTween.scale(gameObject, startScale * 1.1f, 0.4f).setEasePunch();
        askingItem = (FaceItems)(((int)askingItem + 1) % System.Enum.GetValues(typeof(FaceItems)).Length);
        StartCoroutine(AskAfterDelay_coroutine());
    }

    IEnumerator AskAfterDelay_coroutine()
    {
        yield return new WaitForSeconds(askDelay);
        AskForItem();
    }

    public void WrongItemSelected(bool isLeft)
    {
        audioSource.PlayOneShot(wrongClip);
        LeanTween.rotateZ(gameObject, isLeft ? 15f : -15f, throwDelay).setEasePunch();
        StartCoroutine(TakeItem_coroutine(isLeft));
    }

    // the face hands the wrong item to the throw-away button right after telling the monster: the monster holds it
    // on that side until the button throws it back
    IEnumerator TakeItem_coroutine(bool isLeft)
    {
        yield return null;
        LeanTween.move(throwAwayFaceItem.thelastUsedItem.gameObject, transform.position + (isLeft ? Vector3.left : Vector3.right) * 1.5f, throwDelay);
    }
}
