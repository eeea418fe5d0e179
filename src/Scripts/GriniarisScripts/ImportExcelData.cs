/*
 * Parses a semicolon-separated text asset when the component starts, adding one entry per line
 * with the first column as English text and the second as Greek text, which is cut two characters
 * after its first comma.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// Get data from word list assets
/// </summary>

public class ImportExcelData : MonoBehaviour
{
    public TextAsset xlfile;
    public List<WordListData> DataEntries = new List<WordListData>();

    public List<string> CountriesList = new List<string>();

    public List<bool> subscribed = new List<bool> { true, false };
    public List<Material> Colours = new List<Material>();

    private void Start()
    {
        InportExcelString();
    }
    public void InportExcelString()
    {
        string[] data = xlfile.text.Split(new char[] { '\n' });

        // Skips the header line and the final piece after the last newline.
        for (int i = 1; i < data.Length - 1; i++)
        {
            string[] row = data[i].Split(new char[] { ';' });

            WordListData newData = new WordListData();

            newData.EnglishText = row[0];

            // For example, "3,5" has its comma at index 1 and length 3, so it is kept whole, while
            // "3,14159" becomes "3,14".
            if (row[1].IndexOf(',') < 0 || row[1].Length - row[1].IndexOf(',') <= 2)
            {
                newData.GreekText = row[1];
            }
            else
            {
                newData.GreekText = row[1].Substring(0, row[1].IndexOf(',') + 3);
            }

            DataEntries.Add(newData);
        }

        CountriesList.Sort();
    }
}
