/*
 * Reads the non-empty lines of the text asset as crossword rows, destroys the existing children of
 * CrosswordTransform, and creates one cell per character, with its text set on the cell's first
 * child. The row width is taken from the first line, so a shorter later line throws an index
 * error.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
public class CrosswordsCreator : MonoBehaviour
{
    public TextAsset CrosswordText;
    List<string> CleanEntries = new List<string>();
    public GameObject cellPrefab;
    public Transform CrosswordTransform;
    public void GenerateCrosswordCells()
    {
        ReadTXT();
        CreateTable();
    }
    public void ReadTXT()
    {
        string[] entries = CrosswordText.text.Split(System.Environment.NewLine.ToCharArray());

        CleanEntries.Clear();

        for (int i = 0; i < entries.Length; i++)
         {
            if (entries[i] != string.Empty)
                 CleanEntries.Add(entries[i]);
         }
    }
    public void CreateTable()
    {
        //delete
        for(int i = CrosswordTransform.childCount-1;i>= 0;i--)
        {
            // Destroying from the last child backward keeps the remaining indices valid during the
            // loop.
            DestroyImmediate(CrosswordTransform.GetChild(i).gameObject);
        }
        //inststntiate
        for (int i=0;i < CleanEntries.Count;i++)
        {
            for (int j = 0; j < CleanEntries[0].Length; j++)
            {
                var cell = Instantiate(cellPrefab, CrosswordTransform);
                cell.transform.GetChild(0).GetComponent<TMP_Text>().text = CleanEntries[i][j].ToString();
                // Rows are named by letter from 'a', so row 2, column 5 is named "c5".
                cell.name = char.ConvertFromUtf32(i + 97) + j.ToString();
            }
        }
    }
   
}
