/*
 * A ScriptableObject asset holding string lists of file names, file directories, file creators,
 * and child and father directories.
 */
using System.Collections.Generic;
using UnityEngine;

public class BookLayout : ScriptableObject
{
    public List<string> fileNames = new List<string>();
    public List<string> directoryOfFile = new List<string>();
    public List<string> creatorOfFile = new List<string>();
    public List<string> childDirectories = new List<string>();
    public List<string> fatherDirectories = new List<string>();
}
