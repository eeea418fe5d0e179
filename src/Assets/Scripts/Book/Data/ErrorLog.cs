/*
 * Asset of three lists holding an error message, script name and line number.
 */
using System.Collections.Generic;
using UnityEngine;

public class ErrorLog : ScriptableObject
{
    public List<string> ErrorMessage = new List<string>();
    public List<string> ScriptName = new List<string>();
    public List<int> LineNumber = new List<int>();
}
