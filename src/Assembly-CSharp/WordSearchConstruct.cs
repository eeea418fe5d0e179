/*
 * A component implementing IModules whose Setup ignores its flag and does nothing.
 */
using ReadWriteCsv;
using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class WordSearchConstruct : MonoBehaviour, IModules
{
    public void Setup(bool isAutoCreation)
    {
    }
}
