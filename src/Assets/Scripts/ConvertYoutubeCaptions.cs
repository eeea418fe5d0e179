/*
 * Splits the caption text into non-empty lines, joins each consecutive pair with '#', and writes
 * the joined pairs to Assets/Videos/Captions under the asset's name. For example, the lines
 * "00:01", "Hi", "00:03", "Bye" become "00:01#Hi" and "00:03#Bye".
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class ConvertYoutubeCaptions : MonoBehaviour {

    public TextAsset TxTFileToConvert;
    List<string> CleanEntries = new List<string>();
    public void ConvertUtubeCaptions() {
        // Each character of NewLine acts as its own separator, so a "\r\n" pair leaves an empty
        // entry, which the loop below drops.
        string[] entries = TxTFileToConvert.text.Split(System.Environment.NewLine.ToCharArray());

        CleanEntries.Clear();

        for (int i = 0; i < entries.Length; i++)
        {
            if (entries[i] != string.Empty)
                CleanEntries.Add(entries[i]);
        }

        List<string> WrittenOut = new List<string>();

        for (int i = 0; i < CleanEntries.Count-1; i+=2)
        {
            WrittenOut.Add(CleanEntries[i] + "#" + CleanEntries[i+1]);
        }
        StreamWriter sw = new StreamWriter("Assets/Videos/Captions/" + TxTFileToConvert.name + ".txt");
        if (!File.Exists("Assets/Videos/Captions/" + TxTFileToConvert.name + ".txt"))
        {
            File.Create("Assets/Videos/Captions/" + TxTFileToConvert.name + ".txt");
        }
        for (int i = 0; i < WrittenOut.Count; i++)
        {
            sw.WriteLine(WrittenOut[i]);
        }
        sw.Close();
    }
}
