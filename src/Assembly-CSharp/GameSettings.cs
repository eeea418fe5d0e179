/*
 * Component holding a BookPreferences reference and a book name; its Awake does nothing.
 */
using UnityEngine;

public class GameSettings : MonoBehaviour
{
    public BookPreferences myBookPreferences;
    public string bookName;

    private void Awake()
    {
    }
}
