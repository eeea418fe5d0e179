using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;

public class EditorWordListFormater : MonoBehaviour
{
    public List<string> AllLines = new List<string>();
    public TextAsset RawText;
    private string AllText;
    public string newFileName = "sortedWordlist.txt";
    public char What;
    public TextAsset sortedWordListNew;

    public void FormatRawText()
    {
        this.AllLines.Clear();
        this.AllText = this.RawText.text;
        foreach (string input in Regex.Split(this.AllText, "\n|\r|\r\n"))
        {
            if (input != string.Empty)
                this.AllLines.Add(input);
        }
        for (int index = 0; index < this.AllLines.Count; ++index)
        {
            if (this.AllLines[index][0] != '#')
            {
                this.AllLines[index] = this.AllLines[index].Substring(3, this.AllLines[index].Length - 3);
                string input1 = this.AllLines[index];
                while (input1.IndexOf('<') != -1)
                {
                    int length = input1.Length;
                    int startIndex1 = input1.IndexOf('<');
                    int index1 = input1.IndexOf('>');
                    input1 = input1.Substring(0, startIndex1) + input1.Substring(index1 + 1, length - (index1 + 1));
                }
                string str1 = input1;
                int num1 = input1.IndexOf("=");
                string str2 = input1.Substring(num1 + 1);
                char ch = ' ';
                for (int index2 = 0; index2 < this.AllLines[index].Length; ++index2)
                {
                    if ((int) Convert.ToInt16(str2[0]) > 900 && (int) str2[0] != 8217 && (int) str2[0] != 8216)
                    {
                        if (ch == '‘')
                            str2 = "‘" + str2;
                        if (ch == '(')
                            str2 = "(" + str2;
                        break;
                    }
                    ch = str2[0];
                    str2 = str2.Substring(1, str2.Length - 1);
                }
                int startIndex2 = str2.IndexOf("@");
                string pattern = startIndex2 == -1 ? str2 : str2.Substring(0, startIndex2);
                this.AllLines[index] = this.ReplaceFirst(this.AllLines[index], pattern, string.Empty);
                int startIndex3 = this.AllLines[index].LastIndexOf('$');
                this.AllLines[index] = this.AllLines[index].Insert(startIndex3, pattern);
                while (this.AllLines[index][this.AllLines[index].Length - 1] == '@' || this.AllLines[index][this.AllLines[index].Length - 1] == '=' || this.AllLines[index][this.AllLines[index].Length - 1] == ' ')
                {
                    this.AllLines[index] = this.AllLines[index].Substring(0, this.AllLines[index].Length - 1);
                }
                int startIndex4 = str1.IndexOf('$');
                str1 = str1.Substring(0, startIndex4) + " ";
                int startIndex5 = this.AllLines[index].LastIndexOf('$') + 1;
                this.AllLines[index] = this.AllLines[index].Insert(startIndex5, "<b>" + str1 + "</b>");
            }
        }
        FileInfo fileInfo = new FileInfo("Assets/TextFiles/Raw Wordlist/" + this.newFileName);
        try
        {
            if (((FileSystemInfo) fileInfo).Exists)
                ((FileSystemInfo) fileInfo).Delete();
            using (StreamWriter streamWriter = fileInfo.CreateText())
            {
                for (int index = 0; index < this.AllLines.Count; ++index)
                {
                    ((TextWriter) streamWriter).WriteLine(this.AllLines[index]);
                }
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine(((object) ex).ToString());
        }
    }

    public void WhatLetter()
    {
    }

    public string ReplaceFirst(string text, string search, string replace)
    {
        int length = text.IndexOf(search);
        if (length < 0)
            return text;
        return text.Substring(0, length) + replace + text.Substring(length + search.Length);
    }

    public void MakeTheEnglishWordBold()
    {
        this.AllLines.Clear();
        this.AllText = this.sortedWordListNew.text;
        foreach (string input in Regex.Split(this.AllText, "\n|\r|\r\n"))
        {
            if (input != string.Empty)
                this.AllLines.Add(input);
        }
        for (int index = 0; index < this.AllLines.Count; ++index)
        {
            if (this.AllLines[index][0] != '#')
            {
                int startIndex1 = this.AllLines[index].LastIndexOf("$");
                int index1 = -1;
                for (int startIndex2 = 0; startIndex2 < 200; ++startIndex2)
                {
                    if (this.AllLines[index][startIndex1 + startIndex2] == '<')
                    {
                        index1 = startIndex1 + startIndex2;
                        break;
                    }
                }
                this.AllLines[index] = this.AllLines[index].Insert(index1, "</b>");
                this.AllLines[index] = this.AllLines[index].Insert(startIndex1, "<b>");
            }
        }
        FileInfo fileInfo = new FileInfo("Assets/TextFiles/Raw Wordlist/sortedWordlist2.txt");
        try
        {
            if (((FileSystemInfo) fileInfo).Exists)
                ((FileSystemInfo) fileInfo).Delete();
            using (StreamWriter streamWriter = fileInfo.CreateText())
            {
                for (int index = 0; index < this.AllLines.Count; ++index)
                {
                    ((TextWriter) streamWriter).WriteLine(this.AllLines[index]);
                }
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine(((object) ex).ToString());
        }
    }
}
