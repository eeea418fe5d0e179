/*
 * Writes the operating system description into this TMP_Text once, prefixed with "OP: ".
 */
using UnityEngine;
using TMPro;
public class SystemDisplay : MonoBehaviour
{
    void Start()
    {
        GetComponent<TMP_Text>().text = ("OP: " + SystemInfo.operatingSystem);
    }
}
