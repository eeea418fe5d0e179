/*
 * Closes the last open whiteboard panel through the GameMaster-tagged object, resets the cursor to
 * the system default and destroys this object.
 */
using UnityEngine;

public class HidePanelContols : MonoBehaviour
{
    public void SelfDestruction()
    {
        GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>().GetComponent<WhiteboardInteraction>().CloseLastOpenPanel(true);

        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        Destroy(gameObject);
    }
}
