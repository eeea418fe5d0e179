using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class FileNameClicked : MonoBehaviour, IPointerDownHandler
{
    public TMP_InputField myInput;

    // Function for when the clone gets clicks
    public void OnPointerDown(PointerEventData eventData) {
        myInput.text = transform.GetChild(0).GetComponent<TMP_Text>().text;
    }
}
