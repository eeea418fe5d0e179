/*
 * On Start, reads the text asset, keeps the full text and a per-line list, and writes the whole
 * text as UTF-16 little-endian bytes to Abba.bin in the working directory, replacing any existing
 * file.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
public class ConvertTxtToBinary : MonoBehaviour
{
    public TextAsset txtFile;
    public string AllTheText;
    public List<string> textLine = new List<string>();
    private void Start()
    {
        Convert();
    }
    public void Convert()
    {
        ReadTXT();
        SaveBinary();
    }
    void SaveBinary()
    {
        BinaryWriter bw = new BinaryWriter(File.Open("Abba.bin", FileMode.Create));
        byte[] bytes = System.Text.Encoding.Unicode.GetBytes(AllTheText);
        bw.Write(bytes);
        bw.Close();
    }
    void ReadTXT()
    {
        textLine.Clear();
        AllTheText = txtFile.text;
        // Split with string separators takes the first one listed when they overlap, so "\r\n"
        // counts as one break, not two.
        string[] lines = txtFile.text.Split(new string[] { "\r\n", "\r", "\n" }, System.StringSplitOptions.None);
        for (var i = 0u; i < lines.Length; i++)
        {
            textLine.Add(lines[i]);
        }
    }
}
