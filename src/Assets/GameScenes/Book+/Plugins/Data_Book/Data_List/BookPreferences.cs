/*
 * Per-book settings asset: the book name, pins per page, lists of users and scene paths, and
 * layout values for large and small buttons, top trims and page gaps.
 */
using System.Collections.Generic;
using UnityEngine;

public class BookPreferences : ScriptableObject
{
    public string BookName;
    public int PinsPerPage;
    public List<string> UnityUsers;
    public List<string> ScenePath;
    public float heightToWidthAnalogy = 0.728f;
    public int largeButtonHeight = 721;
    public int smallButtonHeight = 148;
    public float largeTrimFromTop = 2;
    public float smallTrimFromTop = 0.1f;
    public float largeGapBetweenPages = 1f;
    public float smallGapBetweenPages = 0.1f;
}
