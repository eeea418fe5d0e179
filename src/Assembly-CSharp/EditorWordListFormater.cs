/*
 * Rewrites a word list held in a TextAsset and saves the result as a text file under
 * Assets/TextFiles/Raw Wordlist. FormatRawText rearranges each entry's text around its '$' markers
 * and bolds the text before its first '$'. MakeTheEnglishWordBold only wraps the span after the
 * last '$' in bold tags. Both split the text into non-empty lines, leave lines starting with '#'
 * unchanged and overwrite their output file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;

public class EditorWordListFormater : MonoBehaviour
{
    /// <summary>
    /// Working buffer shared by both methods; each clears and refills it, so their results do not
    /// mix.
    /// </summary>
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
        // '\r' is tried before '\r\n', so a CRLF pair splits with an empty piece between, which
        // the check below drops.
        foreach (string input in Regex.Split(this.AllText, "\n|\r|\r\n"))
        {
            if (input != string.Empty)
                this.AllLines.Add(input);
        }
        for (int index = 0; index < this.AllLines.Count; ++index)
        {
            // An empty line never reaches here, so index 0 exists.
            if (this.AllLines[index][0] != '#')
            {
                // Drops the first three characters of the entry before any other work.
                this.AllLines[index] = this.AllLines[index].Substring(3, this.AllLines[index].Length - 3);
                string untaggedLine = this.AllLines[index];
                // Removes each tag from the first '<' to the first '>', so 'a<i>b</i>c' becomes
                // 'ab</i>c', then 'abc'. The line in AllLines keeps its tags.
                while (untaggedLine.IndexOf('<') != -1)
                {
                    int length = untaggedLine.Length;
                    int tagStart = untaggedLine.IndexOf('<');
                    int tagEnd = untaggedLine.IndexOf('>');
                    untaggedLine = untaggedLine.Substring(0, tagStart) + untaggedLine.Substring(tagEnd + 1, length - (tagEnd + 1));
                }
                // With no '=' present, IndexOf gives -1, so the whole untagged text is taken.
                string translation = untaggedLine.Substring(untaggedLine.IndexOf("=") + 1);
                char previousChar = ' ';
                // Drops leading characters until one has a code above 900 other than the two
                // excluded values. If the character just dropped was '‘' or '(', it is put back.
                // The loop runs at most the line's length times.
                for (int skipped = 0; skipped < this.AllLines[index].Length; ++skipped)
                {
                    if (Convert.ToInt16(translation[0]) > 900 && translation[0] != 8217 && translation[0] != 8216)
                    {
                        if (previousChar == '‘')
                            translation = "‘" + translation;
                        if (previousChar == '(')
                            translation = "(" + translation;
                        break;
                    }
                    previousChar = translation[0];
                    translation = translation.Substring(1, translation.Length - 1);
                }
                int atIndex = translation.IndexOf("@");
                string pattern = atIndex == -1 ? translation : translation.Substring(0, atIndex);
                // The pattern is searched in the still-tagged line, so text broken by a tag is not
                // found and stays in place.
                this.AllLines[index] = this.ReplaceFirst(this.AllLines[index], pattern, string.Empty);
                int lastDollar = this.AllLines[index].LastIndexOf('$');
                // The removed text is moved to just before the last '$'.
                this.AllLines[index] = this.AllLines[index].Insert(lastDollar, pattern);
                // Trims any trailing '@', '=' or spaces the move left behind.
                while (this.AllLines[index][this.AllLines[index].Length - 1] == '@' || this.AllLines[index][this.AllLines[index].Length - 1] == '=' || this.AllLines[index][this.AllLines[index].Length - 1] == ' ')
                {
                    this.AllLines[index] = this.AllLines[index].Substring(0, this.AllLines[index].Length - 1);
                }
                // The untagged text before the first '$', plus a space, is set in bold right after
                // the last '$'.
                string englishWord = untaggedLine.Substring(0, untaggedLine.IndexOf('$')) + " ";
                int afterLastDollar = this.AllLines[index].LastIndexOf('$') + 1;
                this.AllLines[index] = this.AllLines[index].Insert(afterLastDollar, "<b>" + englishWord + "</b>");
            }
        }
        // A relative path, resolved against the working directory. Any existing file is deleted
        // and rewritten, and errors are caught and printed with Console.WriteLine rather than
        // thrown.
        FileInfo fileInfo = new FileInfo("Assets/TextFiles/Raw Wordlist/" + this.newFileName);
        try
        {
            if (fileInfo.Exists)
                fileInfo.Delete();
            using (StreamWriter streamWriter = fileInfo.CreateText())
            {
                for (int index = 0; index < this.AllLines.Count; ++index)
                {
                    streamWriter.WriteLine(this.AllLines[index]);
                }
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex.ToString());
        }
    }

    public void WhatLetter()
    {
    }

    /// <summary>
    /// Only the first match is replaced, and text comes back unchanged when search is absent. An
    /// empty search matches at 0, so replace goes in front.
    /// </summary>
    public string ReplaceFirst(string text, string search, string replace)
    {
        int position = text.IndexOf(search);
        if (position < 0)
            return text;
        return text.Substring(0, position) + replace + text.Substring(position + search.Length);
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
                int lastDollar = this.AllLines[index].LastIndexOf("$");
                int tagIndex = -1;
                // Looks for the first '<' within 200 characters from the last '$'.
                for (int offset = 0; offset < 200; ++offset)
                {
                    if (this.AllLines[index][lastDollar + offset] == '<')
                    {
                        tagIndex = lastDollar + offset;
                        break;
                    }
                }
                // The later position is filled first so the earlier index stays valid; the '$'
                // itself ends up inside the bold tags.
                this.AllLines[index] = this.AllLines[index].Insert(tagIndex, "</b>");
                this.AllLines[index] = this.AllLines[index].Insert(lastDollar, "<b>");
            }
        }
        // The output name is fixed here, whereas FormatRawText uses newFileName.
        FileInfo fileInfo = new FileInfo("Assets/TextFiles/Raw Wordlist/sortedWordlist2.txt");
        try
        {
            if (fileInfo.Exists)
                fileInfo.Delete();
            using (StreamWriter streamWriter = fileInfo.CreateText())
            {
                for (int index = 0; index < this.AllLines.Count; ++index)
                {
                    streamWriter.WriteLine(this.AllLines[index]);
                }
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex.ToString());
        }
    }
}
