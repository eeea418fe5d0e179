using UnityEngine;
using TMPro;

public class ScreenHeight : MonoBehaviour
{
    public TMP_Text height;

    // Update is called once per frame
    void Update()
    {
        height.text = Screen.height.ToString();
    }
}
