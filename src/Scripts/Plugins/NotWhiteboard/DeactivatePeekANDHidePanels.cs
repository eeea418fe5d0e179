/*
 * Controls the sub-elements of a whiteboard peek or hide panel, addressed by child index. Awake
 * looks up the tagged GameMaster and its WhiteboardInteraction, which later calls use. Selecting
 * clears other whiteboard selections, puts the cursor into mouse mode, shows children 1 to 3 and
 * opens the whiteboard panel if it is hidden. DeSelect hides children 2 and 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeactivatePeekANDHidePanels : MonoBehaviour
{

    public GameMaster gameMaster;
    public WhiteboardInteraction whiteboardInteraction;
    public bool isHideComponent = true;
    public void Awake()
    {
        // Requires an object tagged GameMaster with a GameMaster component; WhiteboardInteraction
        // must be on that same object.
        gameMaster = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
        whiteboardInteraction = gameMaster.GetComponent<WhiteboardInteraction>();
    }
    public void Deactivate()
    {
        // Only non-hide panels turn raycasts back on, for the first four children of child 0.
        if (isHideComponent == false)
        {
            transform.GetChild(0).GetChild(0).GetComponent<Image>().raycastTarget = true;
            transform.GetChild(0).GetChild(1).GetComponent<Image>().raycastTarget = true;
            transform.GetChild(0).GetChild(2).GetComponent<Image>().raycastTarget = true;
            transform.GetChild(0).GetChild(3).GetComponent<Image>().raycastTarget = true;
        }
    }
    public void DeSelect()
    {
        transform.GetChild(2).gameObject.SetActive(false);
        transform.GetChild(3).gameObject.SetActive(false);
    }
    public void Activate()
    {
        transform.GetChild(1).gameObject.SetActive(true);
        transform.GetChild(2).gameObject.SetActive(true); 
        // Passes false to CloseLastOpenPanel after showing children 1 and 2.
        whiteboardInteraction.CloseLastOpenPanel(false);       
    }
    public void SelectedItem()
    {

        // Clears other selections and the brush before this panel's controls appear.
        whiteboardInteraction.DeselectAll();
        whiteboardInteraction.DeselectTheLastButtonSelection();
        whiteboardInteraction.whiteboardCursor = WhiteboardCursors.mouse;
        whiteboardInteraction.myDrawable.SetBrushToNothing();

        transform.GetChild(1).gameObject.SetActive(true);
        transform.GetChild(2).gameObject.SetActive(true);
        transform.GetChild(3).gameObject.SetActive(true);

        // Opens the whiteboard panel only when it is not already visible, since the call toggles
        // it.
        if (!gameMaster.isWhiteboardPanelSelectedToBeVisible)
        {
            gameMaster.ToggleWhiteboardPanel();
        }
    }
}
