using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PhonicsSelectionManager : MonoBehaviour
{
    //Reference of all phonics scriptable objects
    public string[] listOfStringNames;
    public AssetReference[] referenceList;

    //The purpose of handles is to store the reference of each phonics item so that we can release this once
    //the player is done with these items
    AsyncOperationHandle[] handles;

    //Pass them from the Inspector
    public TextAsset categoriesByDifficulty;
    public TextAsset categoriesByVowel;

    public TMP_Text selectedWordsTxt;

    //Pass the sprites from the Inspector
    public Sprite yellowButton;
    public Sprite greenButton;
    public Sprite redButton;

    //where the text starts (index = 0) in the text box (x and y point only)
    public Vector3 textStartingPoint;

    //reference of the categories both by difficulty and by vowel sound
    public int[][] difficultyCategories;
    public int[][] vowelCategories;

    //A reference of all the selected indexes
    public List<int> selectedIndexes = new List<int>();

    //The speed that the letters move to the textbox
    //Other parameters that affect the speed of the movement of letters is their size and distance from textbox
    public float speed = 20;

    public RectTransform PhonicsTitleRect;

    //this is used to flip the letter buttons to RED/GREEN states once the player has visited that tab
    public Transform buttonsContentContainer;

    //Once this scene is loaded we create an array of Asset References called handle
    //so that the selected Phonics scriptable objects can be loaded asynchronously later on
    public void Awake()
    {
        handles = new AsyncOperationHandle[referenceList.Length];

        StartCoroutine(LoadPhonics_coroutine());
    }

    IEnumerator LoadPhonics_coroutine()
    {
        yield return null;
    }


    // Start is called before the first frame update
    public void Start()
    {
        LeanTween.move(PhonicsTitleRect, Vector3.down * 16f, 0.8f).setEaseOutBounce();
        //Write down the starting position of the caret in the Text Box
        textStartingPoint = (Vector3)selectedWordsTxt.rectTransform.anchoredPosition + new Vector3(-selectedWordsTxt.rectTransform.sizeDelta.x / 2, selectedWordsTxt.rectTransform.sizeDelta.y / 2, 0);

        //break down the categories and their indexes

        //We break down the Difficulty categories line by line first
        string[] theLines = categoriesByDifficulty.text.Split('\n');

        //initialise the 2d array
        difficultyCategories = new int[theLines.Length][];

        //Go through it line by line and for each line get the individual numbers and input them in the 2d array
        for (int i = 0; i < theLines.Length; i++)
        {
            string[] indexes = theLines[i].Split('$');

            //initialise the difficultyCategories row (second array of jagged)
            difficultyCategories[i] = new int[indexes.Length];

            for (int t = 0; t < indexes.Length; t++)
            {
                //Parse the string as an int number and add it to the difficultyCategories array
                difficultyCategories[i][t] = int.Parse(indexes[t]);
            }
        }

        //We do the above again for the Vowel Categories
        //We break down the Vowel categories line by line first
        theLines = categoriesByVowel.text.Split('\n');

        //initialise the 2d array
        vowelCategories = new int[theLines.Length][];

        //Go through it line by line and for each line get the individual numbers and input them in the 2d array
        for (int i = 0; i < theLines.Length; i++)
        {
            string[] indexes = theLines[i].Split('$');

            vowelCategories[i] = new int[indexes.Length];
            for (int t = 0; t < indexes.Length; t++)
            {
                //Parse the string as an int number and add it to the vowelCategories array
                vowelCategories[i][t] = int.Parse(indexes[t]);
            }
        }
    }


    //Category button has been pressed either Difficulty or Vowel, the button belongs to
    //Valid entries for category are category = 0 for Difficulty, category = 1 for Vowel
    public Sprite CategoryButtonPressed(int categoryIndex, int category)
    {
        //If the buttons belongs to the Difficulty category
        if (category == 0)
        {
            //Go through the 2d array difficultyCategories and add these indexes to our selectedIndexes list
            //we first indentify which difficulty category was pressed via the 1st dimensions of the array by the categoryIndex
            //then we select all the words that belong to this category by doing a for with the 2nd dimension of this array
            for (int i = 0; i < difficultyCategories[categoryIndex].Length; i++)
            {
                //Get this index from the given category
                int wordIndex = difficultyCategories[categoryIndex][i];

                //the IndexOf command will return -1 if the index does not exist, if the index does not exist then add it
                //to the selected words in the textBox, if the index exists then ignore the command
                if (selectedIndexes.IndexOf(wordIndex) == -1)
                {
                    selectedWordsTxt.text += listOfStringNames[wordIndex] + " ";

                    //Add this index to our selectedIndexes list
                    selectedIndexes.Add(wordIndex);
                }
            }
        }
        else
        {
            //Go through the 2d array vowelCategories and add these indexes to our selectedIndexes list
            //we first indentify which vowel category was pressed via the 1st dimensions of the array by the categoryIndex
            //then we select all the words that belong to this category by doing a for with the 2nd dimension of this array
            for (int i = 0; i < vowelCategories[categoryIndex].Length; i++)
            {
                //Get this index from the given category
                int wordIndex = vowelCategories[categoryIndex][i];

                //the IndexOf command will return -1 if the index does not exist, if the index does not exist then add it
                //to the selected words in the textBox, if the index exists then ignore the command
                if (selectedIndexes.IndexOf(wordIndex) == -1)
                {
                    //add this index to the text box
                    selectedWordsTxt.text += listOfStringNames[wordIndex] + " ";

                    //Add this index to our selectedIndexes list
                    selectedIndexes.Add(wordIndex);
                }
            }
        }

        return redButton;
    }

    //Category button has been unselected either Difficulty or Vowel, the button belongs to
    //Valid entries for category are category = 0 for Difficulty, category = 1 for Vowel
    public Sprite CategoryButtonUnselected(int categoryIndex, int category)
    {
        //If the buttons belongs to the Difficulty category
        if (category == 0)
        {
            //Go through the 2d array difficultyCategories and remove these indexes from our selectedIndexes list
            //we do this only if the index exists in the other words it will not try to remove something that does not already exist
            //in the list, we first indentify which difficulty category was pressed via the 1st dimensions of the array by the categoryIndex
            //then we select all the words that belong to this category by doing a for with the 2nd dimension of this array

            for (int i = 0; i < difficultyCategories[categoryIndex].Length; i++)
            {
                //Get this index from the given category
                int wordIndex = difficultyCategories[categoryIndex][i];

                if (selectedIndexes.IndexOf(wordIndex) != -1)
                {
                    //Remove this from the text box
                    selectedWordsTxt.text = selectedWordsTxt.text.Replace(listOfStringNames[wordIndex] + " ", string.Empty);

                    //Remove this index from our selectedIndexes list
                    selectedIndexes.RemoveAt(selectedIndexes.IndexOf(wordIndex));
                }
            }
        }
        else
        {
            //Go through the 2d array vowelCategories and remove these indexes to our selectedIndexes list
            //we do this only if the index exists in the other words it will not try to remove something that does not already exist
            //in the list, we first indentify which vowel category was pressed via the 1st dimensions of the array by the categoryIndex
            //then we select all the words that belong to this category by doing a for with the 2nd dimension of this array

            for (int i = 0; i < vowelCategories[categoryIndex].Length; i++)
            {
                //Get this index from the given category
                int wordIndex = vowelCategories[categoryIndex][i];

                if (selectedIndexes.IndexOf(wordIndex) != -1)
                {
                    //Remove this from the text box
                    selectedWordsTxt.text = selectedWordsTxt.text.Replace(listOfStringNames[wordIndex] + " ", string.Empty);

                    //Remove this index from our selectedIndexes list
                    selectedIndexes.RemoveAt(selectedIndexes.IndexOf(wordIndex));
                }
            }
        }

        return greenButton;
    }

    //Individual word button has been pressed that it should be added to the text box
    public Sprite IndividualWordButtonPressed(Transform buttonTransform)
    {
        //Get the index of the word pressed via the sibling index
        int wordIndex = buttonTransform.GetSiblingIndex();

        //Add this index to our selectedIndexes list
        selectedIndexes.Add(wordIndex);

        //update the TextMeshPro text mesh so that the length of the text is initialised, this is done so that we can calculate the
        //last caret location
        selectedWordsTxt.ForceMeshUpdate();
        //get the length of the string input by the user so far
        int stringLength = selectedWordsTxt.textInfo.characterCount;

        //We find out the coordinates of the last letter in the string so that we know where to put the new string
        //the given coordinates are the bottom left coordinates of the last letter
        Vector3 newLastCharacterPosition;
        //If it has characters add the new text in the coordinates of the last caret displayed
        if (stringLength != 0)
        {
            newLastCharacterPosition = selectedWordsTxt.textInfo.characterInfo[stringLength - 1].bottomLeft;
        }
        else
        {
            //If it does not have any characters add it to where the text starts, so we pass that (-60) so we can add it to the
            //top left of the screen
            newLastCharacterPosition = textStartingPoint - Vector3.up * (textStartingPoint.y - 60);
        }

        //Instantiate a clone of the letter that the player clicked and animate it towards the textBox
        //We take the parent, which is the actual button, and then take just the text because we do not need
        //to show the 3d button
        GameObject newClone = Instantiate(buttonTransform.GetChild(0).gameObject, this.transform);

        //For some reason after instantiating the text has moved a bit to the right and down this fixes it
        newClone.transform.position = buttonTransform.GetChild(0).transform.position;

        //We calculate the screen distance between the letter and the box and the time it will take to reach it
        //we get the speed from a variable
        float time = (Vector3.Distance(newClone.transform.position, newLastCharacterPosition) / speed);

        //Use LeanTween to animate the clone towards the text box coordinates
        LeanTween.move(newClone.GetComponent<RectTransform>(), newLastCharacterPosition + Vector3.up * (textStartingPoint.y - 70), time);

        //Add the text to the textbox, but add the alpha     tags so that it become invisible
        selectedWordsTxt.text += "<alpha=#00>" + listOfStringNames[wordIndex] + " ";

        //Once the time ends, destroy the letter that was animating towards the textbox and reveal it
        //putting also a space after it
        StartCoroutine(AddTextAndDestroyClone_coroutine(time, newClone, listOfStringNames[wordIndex] + " "));


        return redButton;
    }

    //Wait for time, remove the alpha   
    public IEnumerator AddTextAndDestroyClone_coroutine(float time, GameObject clone, string text)
    {
        yield return new WaitForSeconds(time);
        Destroy(clone);
        selectedWordsTxt.text = selectedWordsTxt.text.Replace("<alpha=#00>" + text, text);
        selectedWordsTxt.ForceMeshUpdate();
    }

    //Individual word button has been deselected so it should be removed from the text box
    public Sprite IndividualWordButtonDeselected(Transform buttonTransform)
    {
        int wordIndex = buttonTransform.GetSiblingIndex();

        //Remove the index of the word from our selectedIndexes list
        selectedIndexes.RemoveAt(selectedIndexes.IndexOf(wordIndex));

        //Remove the text from the textBox always, even if it does not exist
        selectedWordsTxt.text = selectedWordsTxt.text.Replace(listOfStringNames[wordIndex] + " ", string.Empty);

        return yellowButton;
    }

    public void MarkIndividualWordsRed()
    {
        //go through all selected words indexes and mark the letter button as RED if the index exists
        //otherwise leave that button as yellow
        for (int i = 0; i < buttonsContentContainer.childCount; i++)
        {
            int index = selectedIndexes.IndexOf(i);
            if (index == -1)
            {
                buttonsContentContainer.GetChild(i).GetComponent<PhonicsWordButton>().SetToUnselected(yellowButton);
            }
            else
            {
                buttonsContentContainer.GetChild(i).GetComponent<PhonicsWordButton>().SetToPressed(redButton);
            }
        }
    }

    //go through all selected words indexes and mark the categories buttons as RED if all their indexes are selected
    //category = 0 to flip the difficulty category buttons and category = 1 to flip the vowels category buttons
    public void MarkCategoriesRed(int category)
    {
        //change only the Difficulty categories
        if (category == 0)
        {
            for (int i = 0; i < difficultyCategories.Length; i++)
            {
                bool buttonIsAllRed = true;
                for (int t = 0; t < difficultyCategories[i].Length; t++)
                {
                    //check if this specific integer index can be found in the selectedIndexs list
                    //if it returns -1 then it does not exist and we should stop checking this particular categories button
                    int index = selectedIndexes.IndexOf(difficultyCategories[i][t]);
                    if (index == -1)
                    {
                        buttonIsAllRed = false;
                        break;
                    }
                }

                if (buttonIsAllRed)
                {
                    transform.GetChild(0).GetChild(i).GetComponent<PhonicsCategoriesButton>().SetToPressed(redButton);
                }
                else
                {
                    transform.GetChild(0).GetChild(i).GetComponent<PhonicsCategoriesButton>().SetToUnselected(greenButton);
                }
            }

            return;
        }
        else //change only the Vowel categories
        {
            for (int i = 0; i < vowelCategories.Length; i++)
            {
                bool buttonIsAllRed = true;
                for (int t = 0; t < vowelCategories[i].Length; t++)
                {
                    //check if this specific integer index can be found in the selectedIndexs list
                    //if it returns -1 then it does not exist and we should stop checking this particular categories button
                    int index = selectedIndexes.IndexOf(vowelCategories[i][t]);
                    if (index == -1)
                    {
                        buttonIsAllRed = false;
                        break;
                    }
                }

                if (buttonIsAllRed)
                {
                    transform.GetChild(1).GetChild(i).GetComponent<PhonicsCategoriesButton>().SetToPressed(redButton);
                }
                else
                {
                    transform.GetChild(1).GetChild(i).GetComponent<PhonicsCategoriesButton>().SetToUnselected(greenButton);
                }
            }

            return;
        }
    }

    //If the user has selected more than one index then start loading the phonics
    //And slide out the scene
    public void SubmitButtonPressed()
    {
        if (selectedIndexes.Count != 0)
        {
            StartCoroutine(VanishThreeContainers_coroutine());
            StartCoroutine(LoadTheSOPhonics());
        }
    }

    IEnumerator LoadTheSOPhonics()
    {
        handles[selectedIndexes[0]] = referenceList[selectedIndexes[0]].LoadAssetAsync<Phonics>();
        while (!handles[selectedIndexes[0]].IsDone)
        {
            yield return null;
        }

        StartCoroutine(StartThePhonics());

        //go through all selected letter and load their SO's
        for (int i = 1; i < selectedIndexes.Count; i++)
        {
            handles[selectedIndexes[i]] = referenceList[selectedIndexes[i]].LoadAssetAsync<Phonics>();
        }

        yield return null;
    }

    IEnumerator VanishThreeContainers_coroutine()
    {
        transform.parent.GetChild(3).GetChild(0).GetComponent<Image>().raycastTarget = false;
        yield return null;
        Vector3 currentPos = PhonicsTitleRect.transform.position;
        PhonicsTitleRect.anchorMin = Vector3.up;
        PhonicsTitleRect.anchorMax = Vector3.up;
        PhonicsTitleRect.transform.position = currentPos;
        LeanTween.move(PhonicsTitleRect, new Vector3(-30 + PhonicsTitleRect.rect.width / 2, -10, 0), 1f).setEaseInOutSine();
        //animate the title to scale for its width of the title
        LeanTween.scale(PhonicsTitleRect, Vector3.one * 0.7f, 1).setEaseInOutSine();

        LeanTween.moveLocalY(gameObject, -800, 1f).setDelay(0.2f).setEaseInExpo();
        LeanTween.moveLocalY(transform.parent.GetChild(0).gameObject, -800, 0.8f).setEaseInExpo();
        LeanTween.moveLocalY(transform.parent.GetChild(2).gameObject, -800, 0.6f).setDelay(0.1f).setEaseInExpo();
        LeanTween.moveLocalY(transform.parent.GetChild(3).gameObject, -800, 0.7f).setEaseInSine();
    }

    IEnumerator StartThePhonics()
    {
        yield return new WaitForSeconds(1.2f);

        transform.parent.GetChild(4).gameObject.SetActive(true);
    }

    //clean the resources of the SO's
    public void OnDestroy()
    {
        //Release unused resources
        //This is the handles scriptable objects that were loaded this time only
        for (int i = 0; i < handles.Length; i++)
        {
            if (handles[i].IsValid())
            {
                Addressables.ReleaseInstance(handles[i]);
            }
        }
    }
}
