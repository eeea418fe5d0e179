/*
 * Manages a multi-page notepad drawn on a single RawImage. The raw image's texture is the live
 * drawing surface. Each page keeps a pixel copy in notePadPages and a child container holding that
 * page's Image items. pageIndex is 1-based and also indexes the drawable's notepadBlocks, which
 * hold per-page undo state. Switching or adding a page first saves the current one with
 * StoreExistingPage and MoveAllChildrenToContainer, then swaps container visibility and copies the
 * target pixels in with LoadPageTexture. InstantiateNotePad must run first, since every other
 * method indexes the lists it fills.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using TMPro;
using Extensions;
using FreeDraw;

public class NotePadManager : MonoBehaviour
{

    public TMP_Text  pageCounter;

    /// <summary>
    /// Saved pixels per page at index pageIndex - 1; entry 0 starts as the live texture itself and
    /// becomes a copy the first time StoreExistingPage runs on page 1.
    /// </summary>
    public List<Texture2D> notePadPages = new List<Texture2D>();

    /// <summary>
    /// One container per page, parented under the raw image; only the current page's container is
    /// kept active, so items in the others are hidden.
    /// </summary>
    public List<Transform> ListOfItemContainers = new List<Transform>();

    public Sprite EnabledArrowNext;
    public Sprite DisabledArrowNext;
    public Sprite EnabledArrowPrevious;
    public Sprite DisabledArrowPrevious;

    public Image NextPageButton;
    public Image PreviousPageButton;

    public WhiteboardInteraction whiteboardInteraction;

   /// <summary>
   /// 1-based current page number; subtract one for every list and notepadBlocks index.
   /// </summary>
   public int pageIndex = 1;

    public RawImage notePadRawImage;


    /// <summary>
    /// Transparent black, used to blank new pages.
    /// </summary>
    Color32 empty = new Color(0, 0, 0, 0);

    public Canvas ConfirmationCanvas;

    public Image RemoveButton;

    public void InstantiateNotePad()
    {
        // Destroys every container from the last down; Destroy takes effect at the end of the
        // frame, so the list is cleared separately below.
        for (int i = ListOfItemContainers.Count; --i >= 0;)
        {
            Destroy(ListOfItemContainers[i].gameObject);

        }

        //reset the undo steps to the very first page state
        whiteboardInteraction.myDrawable.notepadBlocks[0] = new Drawable2.NotepadBlocks();
        // Undo slot 0 holds the page's starting pixels, so undo can return to the texture as it
        // was at setup.
        whiteboardInteraction.myDrawable.notepadBlocks[0].undoStepsNotePadColor[0] = whiteboardInteraction.myDrawable.notePadTexture.GetPixels32();
        whiteboardInteraction.myDrawable.notepadBlocks[0].stepsTaken = 0;
        whiteboardInteraction.myDrawable.notepadBlocks[0].undoCounter = 0;

        notePadRawImage.texture = whiteboardInteraction.myDrawable.notePadTexture;

        ListOfItemContainers.Clear();
        notePadPages.Clear();
        pageIndex = 1;

        // Page 1 references the live texture rather than a copy.
        notePadPages.Add(notePadRawImage.texture as Texture2D);
        CreateNewItemsContainer();
        // Containers are created inactive by default, so the first one is switched on here.
        ListOfItemContainers[0].gameObject.SetActive(true);

        UpdatePageCounterString();


    }



    public void AddNewPage()
    {


        // Save the current page's pixels and park its loose items in its container before it is
        // hidden.
        StoreExistingPage();
        MoveAllChildrenToContainer(pageIndex);


        ListOfItemContainers[pageIndex - 1].gameObject.SetActive(false);

        AddANewEmptyPage();


        // New pages are always appended, so on page 1 of 3, adding a page jumps to page 4 of 4.
        pageIndex = ListOfItemContainers.Count;
        ListOfItemContainers[pageIndex - 1].gameObject.SetActive(true);

        // Copies the blank pixels into the live texture so drawing continues on an empty page.
        LoadPageTexture(pageIndex - 1);

        //assign the page a first undo/redo step 

        whiteboardInteraction.myDrawable.notepadBlocks[pageIndex - 1] = new Drawable2.NotepadBlocks();
        // Records the blank page as this page's first undo step.
        whiteboardInteraction.myDrawable.notepadBlocks[pageIndex - 1].undoStepsNotePadColor[0] = whiteboardInteraction.myDrawable.notePadTexture.GetPixels32();

        UpdatePageCounterString();

        // There are now at least two pages, so deleting is allowed.
        RemoveButton.raycastTarget = true;

        DesideTheMovementButtons();


    }

    public void AskForDeletionConfirmation()
    {
        ConfirmationCanvas.enabled = true;
        ConfirmationCanvas.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
        // A null texture restores the default system cursor while the dialog is open.
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
       

    }

    public void DeletingPageCanceled()
    {
        ConfirmationCanvas.enabled = false;
        ConfirmationCanvas.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
        

    }


    public void DeletePage()
    {

        ConfirmationCanvas.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
       
        ConfirmationCanvas.enabled = false;


        // Loose items on the raw image belong to the deleted page, so they are destroyed rather
        // than moved.
        DeleteAllItemsInRawImage();

        notePadPages.RemoveAt(pageIndex - 1);
        // Shifts the undo blocks after the deleted page down one slot to keep them aligned with
        // notePadPages. For example, with 3 pages and pageIndex 2, Count is now 2, so one block
        // moves from index 2 to 1.
        System.Array.Copy(whiteboardInteraction.myDrawable.notepadBlocks, pageIndex, whiteboardInteraction.myDrawable.notepadBlocks, pageIndex - 1, notePadPages.Count - pageIndex + 1);
        Destroy(ListOfItemContainers[pageIndex - 1].gameObject);
        ListOfItemContainers.RemoveAt(pageIndex - 1);



        // Deleting the last page falls back to the new last page; otherwise the following page
        // takes the same number.
        if (pageIndex > notePadPages.Count)
        {
            pageIndex--;
        }

        LoadPageTexture(pageIndex - 1);
        ListOfItemContainers[pageIndex - 1].gameObject.SetActive(true);

        // Expects at least two pages on entry; once one remains, the Remove button stops taking
        // clicks.
        if (notePadPages.Count == 1)
        {
            RemoveButton.raycastTarget = false;
        }




        UpdatePageCounterString();


        DesideTheMovementButtons();

    }




    public void GoToNextPage()
    {

        //in loading next page, move to next container

        ListOfItemContainers[pageIndex].gameObject.SetActive(true);

        // The current container is hidden before its items are moved into it, so they disappear
        // with it.
        ListOfItemContainers[pageIndex - 1].gameObject.SetActive(false);

        StoreExistingPage();
        MoveAllChildrenToContainer(pageIndex);


        // Advanced only after storing, since StoreExistingPage writes to notePadPages[pageIndex -
        // 1].
        pageIndex++;
        UpdatePageCounterString();
        LoadPageTexture(pageIndex - 1);



        DesideTheMovementButtons();

    }

    /// <summary>
    /// Needs pageIndex of at least 2; the Previous button is disabled on page 1.
    /// </summary>
    public void GoToPreviousPage()
    {


        ListOfItemContainers[pageIndex - 1].gameObject.SetActive(false);

        ListOfItemContainers[pageIndex - 2].gameObject.SetActive(true);

        //save the existing page elements and move them to their own container

        StoreExistingPage();
        MoveAllChildrenToContainer(pageIndex);


        pageIndex--;
        UpdatePageCounterString();
        LoadPageTexture(pageIndex - 1);



        DesideTheMovementButtons();
    }

    public void UpdatePageCounterString()
    {

        // Shows current/total, e.g. 2/3.
        pageCounter.text = pageIndex.ToString() + "/" + notePadPages.Count.ToString();

    }

    public void StoreExistingPage()
    {


        // Copies the live texture into a new RGBA32 texture without mipmaps, so later drawing does
        // not alter the stored page.
        Texture2D newText = new Texture2D(notePadRawImage.texture.width, notePadRawImage.texture.height, TextureFormat.RGBA32, false);
        newText.name = pageIndex.ToString();
        newText.SetPixels32((notePadRawImage.texture as Texture2D).GetPixels32());
        newText.Apply();

        notePadPages[pageIndex - 1] = newText;

    }



    public void AddANewEmptyPage()
    {

        Texture2D newText = new Texture2D(notePadRawImage.texture.width, notePadRawImage.texture.height, TextureFormat.RGBA32, false);
        newText.name = (notePadPages.Count + 1).ToString();
        newText = ClearTexture(newText);



        notePadPages.Add(newText);

        CreateNewItemsContainer();
    }


    public Texture2D ClearTexture(Texture2D t2d)
    {




        // Sized from the raw image, not from t2d, so t2d must have the raw image's dimensions.
        Color32[] arr = new Color32[notePadRawImage.texture.width * notePadRawImage.texture.height];

        arr.Fill(empty);

        t2d.SetPixels32(arr);
        t2d.Apply();

        return t2d;


    }



    public void LoadPageTexture(int index)
    {
        // Pixels are copied into the existing texture instead of assigning a new one, so the raw
        // image keeps the texture set in InstantiateNotePad.
        Color32[] pixels = notePadPages[index].GetPixels32();

        (notePadRawImage.texture as Texture2D).SetPixels32(pixels);
        (notePadRawImage.texture as Texture2D).Apply();

       


    }

    /// <summary>
    /// Clears the current page's items and undo history; its pixels stay as they are.
    /// </summary>
    public void ResetNotePad()
    {
        DeleteAllItemsInRawImage();


        DeleteItemsInItemContainer();

        DeleteAllPageUndoSteps();



    }


    void DeleteAllPageUndoSteps()
    {

        whiteboardInteraction.myDrawable.notepadBlocks[pageIndex - 1].undoCounter = 0;
        whiteboardInteraction.myDrawable.notepadBlocks[pageIndex - 1].stepsTaken = 0;
       
        // Starts at 1 so slot 0, the page's initial state, survives.
        for (int i = 1; i < whiteboardInteraction.myDrawable.notepadBlocks[pageIndex - 1].undoStepsNotePadColor.Length; i++)
        {
            whiteboardInteraction.myDrawable.notepadBlocks[pageIndex - 1].undoStepsNotePadColor[i] = null;

        }

    }

    void DeleteItemsInItemContainer()
    {

        Transform currentItemContainer = ListOfItemContainers[pageIndex - 1];

        for (int i = currentItemContainer.childCount; --i >= 0;)
        {
            Destroy(currentItemContainer.GetChild(i).gameObject);

        }


    }
    public void CreateNewItemsContainer(bool activate = false)
    {

        // Named by list position, e.g. Items Container 2 for the third page.
        GameObject newItemContainer = new GameObject("Items Container " + ListOfItemContainers.Count.ToString(), typeof(RectTransform));

        newItemContainer.transform.SetParent(notePadRawImage.transform, false);

        RectTransform rec = newItemContainer.GetComponent<RectTransform>();
        rec.sizeDelta = Vector2.zero;

        if (!activate)
        {
            newItemContainer.SetActive(false);

        }

        ListOfItemContainers.Add(newItemContainer.transform);
    }

    public Transform ReturnTransformOfItemContainer()
    {

        return ListOfItemContainers[pageIndex - 1].transform;


    }

    public void MoveAllChildrenToContainer(int containerNumber)
    {

        // Treats 0 as 1 so the index below never becomes -1.
        if (containerNumber == 0)
        {
            containerNumber = 1;
        }

        // Walks backwards because reparenting removes children from this list. Only children with
        // an Image move; containers have just a RectTransform, so they stay.
        for (int i = notePadRawImage.transform.childCount; --i >= 0;)
        {
            if (notePadRawImage.transform.GetChild(i).GetComponent<Image>())
            {
                notePadRawImage.transform.GetChild(i).transform.SetParent(ListOfItemContainers[containerNumber - 1]);
            }


        }
    }
    public void DeleteAllItemsInRawImage()
    {


        // Uses the same Image filter, so item containers survive.
        for (int i = notePadRawImage.transform.childCount; --i >= 0;)
        {
            if (notePadRawImage.transform.GetChild(i).GetComponent<Image>())
            {

                Destroy(notePadRawImage.transform.GetChild(i).gameObject);


            }

        }

    }



    public void DesideTheMovementButtons()
    {

        if (pageIndex == 1)
        {

            PreviousPageButton.sprite = DisabledArrowPrevious;
            PreviousPageButton.raycastTarget = false;
        }
        else
        {

            PreviousPageButton.sprite = EnabledArrowPrevious;
            PreviousPageButton.raycastTarget = true;



        }

        if (pageIndex == ListOfItemContainers.Count)
        {

            NextPageButton.sprite = DisabledArrowNext;
            NextPageButton.raycastTarget = false;

        }
        else
        {
            NextPageButton.sprite = EnabledArrowNext;
            NextPageButton.raycastTarget = true;



        }


        // Lets the whiteboard refresh its undo/redo buttons for this page's 0-based block.
        whiteboardInteraction.DecideTheFateOfDoUndoButtons(pageIndex - 1);


    }


    /// <summary>
    /// Removes only container 0 and empties both lists; pageIndex is unchanged.
    /// </summary>
    public void DeleteTheFirstEntry()
    {

        Destroy(ListOfItemContainers[0].gameObject);
        ListOfItemContainers.Clear();
        notePadPages.Clear();


    }


    public void DecideToOpenTheDeleteButton()
    {


        // Only ever enables the button; DeletePage disables it.
        if (notePadPages.Count > 1)
        {
            RemoveButton.raycastTarget = true;
        }




    }

    public void DissableAllAllItemContainersExceptTheFirst()
    {



        // Starts at 1, so the first container's active state is untouched.
        for (int i = 1; i < ListOfItemContainers.Count; i++)
        {

            if (ListOfItemContainers.Count > 1)
            {
                ListOfItemContainers[i].gameObject.SetActive(false);

            }
        }



    }




}
