/*
 * Drives a save dialog and a load dialog for whiteboard drawings stored under
 * persistentDataPath/Saved Files, one subfolder per drawing. SaveRequest and LoadRequest enable
 * the canvas, show the matching panel (child 1 or 2 of the first child), reset the cursor and
 * rebuild the list of saved names from disk into reusable entry rows. The OK handlers check the
 * typed name against FileNames: saving asks for overwrite confirmation on a match, and loading
 * shows a warning when there is none. The actual writing and reading go through
 * WhiteboardInteraction.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using TMPro;
using UnityEngine;

public class SaveLoadDrawingManager : MonoBehaviour
{
    /// <summary>
    /// Names of saved drawings as found by GetFilesFromFolder; the OK handlers match typed text
    /// against this list exactly.
    /// </summary>
    public List<string> FileNames = new List<string>();
    public WhiteboardInteraction whiteboardInteraction;
    public GameObject savedEntryPrefab;
    public Transform SavedFiles_Content_container;
    public Transform LoadedFiles_Content_container;
    public TMP_InputField inputField;
    public TMP_InputField loadingName;

    public GameObject SaveConfirmationPanel;
    public GameObject LoadingErrorWarning;

    public void SaveRequest()
    {
        if(!Directory.Exists(Application.persistentDataPath + "/Saved Files/"))
		{
            Directory.CreateDirectory(Application.persistentDataPath + "/Saved Files/");
		}

        GetComponent<Canvas>().enabled = true;
        transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        GenerateSavedFilesList(true);
    }

    public void GenerateSavedFilesList(bool isSaving)
	{
        inputField.text = string.Empty;
        loadingName.text = string.Empty;
        GetFilesFromFolder();
        CreateEntries(isSaving);
    }

    void CreateEntries(bool isSaving)
    {
        Transform container;
        if (isSaving) { container = SavedFiles_Content_container; }
        else { container = LoadedFiles_Content_container; }

        // Reuses existing rows by index and instantiates only the missing ones. New rows get their
        // FileNameClicked wired to the save or load input field, so a clicked name fills the
        // active dialog.
        for (int i = 0; i < FileNames.Count;i++)
		{
            GameObject currentEntry;
            if (container.childCount > i) { currentEntry = container.GetChild(i).gameObject; }
            else { currentEntry = Instantiate(savedEntryPrefab, container);
                if (isSaving) currentEntry.GetComponent<FileNameClicked>().myInput = inputField;
                else currentEntry.GetComponent<FileNameClicked>().myInput = loadingName;
            }
            currentEntry.transform.GetChild(0).GetComponent<TMP_Text>().text = FileNames[i];
            
        }
        // Surplus rows are removed from the end. Destroy is deferred to the end of the frame, so
        // childCount and the indices stay stable during this loop. Example: 5 rows and 3 names
        // destroy children 4 and 3.
        if (container.childCount > FileNames.Count)
            for (int i = container.childCount - 1; i >= FileNames.Count; i--)
                Destroy(container.GetChild(i).gameObject);
    }
    public void GetFilesFromFolder()
    {
        FileNames.Clear();

        string mainFolderPath = Application.persistentDataPath + "/Saved Files/";
        if (!Directory.Exists(mainFolderPath))
            return;

        string[] folders = Directory.GetDirectories(mainFolderPath);

		foreach (var folder in folders)
		{
            // Only the first .xml file of each subfolder counts, and folders without one are
            // skipped; files lying directly in the main folder are ignored.
            var list = Directory.GetFiles(folder, "*.xml");
            if (list.Length != 0)
            {
                // Strips the directory part and then the four-character .xml extension, e.g.
                // .../Saved Files/Boat/Boat.xml gives Boat.
                int lastIndex = list[0].LastIndexOf(Path.DirectorySeparatorChar) + 1;
                string temp = list[0].Substring(lastIndex, list[0].Length - lastIndex);
                temp = temp.Substring(0, temp.Length - 4);
                FileNames.Add(temp);
            }
        }
	}
    
    public void saveFileCancelButtonPressed()
    {
        GetComponent<Canvas>().enabled = false;
        transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
    }

    public void SaveFileOKButtonPressed()
    {
        // If the name is taken, ask before overwriting; ConfirmationOKPressed then continues with
        // the same inputField text.
        int doesContain = FileNames.IndexOf(inputField.text);

        if (doesContain != -1)
        {
            PopUpConfimationWindow(inputField.text);
            return;
        }

        GetComponent<Canvas>().enabled = false;
        transform.GetChild(0).GetChild(1).gameObject.SetActive(false);

        StartCoroutine(whiteboardInteraction.StorePageToXMLAndThenSave(true, inputField.text));
    }

    void PopUpConfimationWindow(string name)
    {
        SaveConfirmationPanel.transform.GetChild(0).GetComponent<TMP_Text>().text = " A file with the name <b> " + name + "</b> already exists." +
            System.Environment.NewLine + System.Environment.NewLine + "Would you like to overwrite it?";
        SaveConfirmationPanel.SetActive(true);

    }
    public void ConfirmationOKPressed()
    {
        GetComponent<Canvas>().enabled = false;
        transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
        StartCoroutine(whiteboardInteraction.StorePageToXMLAndThenSave(true, inputField.text));
    }

    public void LoadRequest()
    {
        GetComponent<Canvas>().enabled = true;
        transform.GetChild(0).GetChild(2).gameObject.SetActive(true);
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        GenerateSavedFilesList(false);
    }

    public void OkButtonpressedForLoading()
    {
        // Only a name present in the list built by LoadRequest is passed on to Load; anything else
        // shows the warning and leaves the dialog open.
        int doesContain = FileNames.IndexOf(loadingName.text);

        if (doesContain == -1)
        {
            LoadingErrorWarning.SetActive(true);
            return;
        }

        whiteboardInteraction.Load(loadingName.text);

        GetComponent<Canvas>().enabled = false;
        transform.GetChild(0).GetChild(2).gameObject.SetActive(false);
    }

    public void CancelButtonpressedForLoading()
    {
        GetComponent<Canvas>().enabled = false;
        transform.GetChild(0).GetChild(2).gameObject.SetActive(false);
    }

}
