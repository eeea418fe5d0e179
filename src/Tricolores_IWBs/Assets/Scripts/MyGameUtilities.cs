/*
 * Offers static helpers on a MonoBehaviour. They draw distinct random integers from a shrinking
 * pool, count or locate a character in a string, search a transform hierarchy depth-first for a
 * named object, and copy a directory tree recursively. The methods don't call one another, and the
 * descendant search is the only one that writes shared static state.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

//this class is a helper class that could be used with or without instance
public class MyGameUtilities : MonoBehaviour
{
    /// <summary>
    /// Picks come from the pool 0 to Range-1 and each is removed once drawn, so no value repeats.
    /// For example, Range 5 and listSize 3 give three distinct values from 0–4. If listSize exceeds
    /// Range, indexing the emptied pool throws.
    /// </summary>
    public static List<int> GenerateRandomList(int Range, int listSize)
    {
        List<int> tempList = new List<int>();
        List<int> ReturnedList = new List<int>();

        for (int i = 0; i < Range; i++)
        {
            tempList.Add(i);
        }

        for (int i = listSize; i > 0; i--)
        {
            // The int overload of Random.Range excludes its maximum, so the index stays valid
            // while the pool is non-empty.
            int auxIndex = Random.Range(0, tempList.Count);
            ReturnedList.Add(tempList[auxIndex]);
            tempList.RemoveAt(auxIndex);
        }

        return ReturnedList;
    }

    public static int CountCharsInPath(string text, char characterInSearch)
    {
        int counter = 0;
        foreach (char c in text)
        {
            if (c == characterInSearch)
            {
                counter++;
            }            
        }
        return counter;
    }

    /// <summary>
    /// Returns the index of the TimesX-th match. For example, "a/b/c" with '/' and 2 breaks at i=3
    /// and returns 3. With fewer matches it returns the last index, and an empty string gives 0.
    /// </summary>
    public static int GetIndexOfAtTimesX(string Text, char CharacterInSearch, int TimesX)
    {
        int index = 0;
        
        for (int i = 0; i < Text.Length; i++)
        {
            index = i;
            if (Text[i] == CharacterInSearch)
            {
                TimesX--;
            }
            if (TimesX == 0)
                break;
        }
        return index;
    }

    /// <summary>
    /// Set only on a successful match and never cleared, so after a failed search it still holds an
    /// earlier result.
    /// </summary>
    public static GameObject descendant;
    /// <summary>
    /// Searches pre-order: each child is checked and then its subtree, so a deep match under an
    /// earlier child wins over a later sibling. The parent itself is never compared.
    /// </summary>
    public static GameObject ReturnDecendantOfParent(GameObject parent, string descendantName)
    {
        foreach (Transform child in parent.transform)
        {
            if (child.name == descendantName)
            {
                descendant = child.gameObject;                
                return descendant;
            }
            GameObject deeper = ReturnDecendantOfParent(child.gameObject, descendantName);
            if (deeper != null)
                return deeper;
        }
        return null;
    }

    public static void Copy(string sourceDirectory, string targetDirectory)
    {
        DirectoryInfo diSource = new DirectoryInfo(sourceDirectory);
        DirectoryInfo diTarget = new DirectoryInfo(targetDirectory);

        CopyAll(diSource, diTarget);
    }

    public static void CopyAll(DirectoryInfo source, DirectoryInfo target)
    {
        // Succeeds when the target already exists, so copying into an existing tree works.
        Directory.CreateDirectory(target.FullName);

        // Copy each file into the new directory.
        foreach (FileInfo fi in source.GetFiles())
        {            
            // The overwrite flag replaces same-named files in the target.
            fi.CopyTo(Path.Combine(target.FullName, fi.Name), true);
        }

        // Copy each subdirectory using recursion.
        foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
        {
            DirectoryInfo nextTargetSubDir =
                target.CreateSubdirectory(diSourceSubDir.Name);
            CopyAll(diSourceSubDir, nextTargetSubDir);
        }
    }

    public static List<int> ReturnXNumbers(int lengthOfnumbers, int numberOfnumbers)
    {
        List<int> tempList = new List<int>();
        List<int> ReturnedList = new List<int>();

        for (int i = 0; i < lengthOfnumbers; i++)
        {
            tempList.Add(i);
        }

        for (int i = 0; i < numberOfnumbers; i++)
        {
            int auxIndex = Random.Range(0, tempList.Count);
            int number = tempList[auxIndex];                     
            ReturnedList.Add(number);
            tempList.RemoveAt(auxIndex);            
        }
        return ReturnedList;
    }

    public static List<int> ReturnXNumbers(List<int> listOfNumbers, int numberOfnumbers)
    {
        // The input is copied into the pool so the caller's list is left unchanged. Duplicate
        // input values can be returned more than once.
        List<int> tempList = new List<int>();
        List<int> ReturnedList = new List<int>();

        for (int i = 0; i < listOfNumbers.Count; i++)
        {
            tempList.Add(listOfNumbers[i]);
        }

        for (int i = 0; i < numberOfnumbers; i++)
        {
            int auxIndex = Random.Range(0, tempList.Count);
            int number = tempList[auxIndex];
            ReturnedList.Add(number);
            tempList.RemoveAt(auxIndex);
        }
        return ReturnedList;
    }
}
