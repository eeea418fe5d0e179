using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RefreshTitle : MonoBehaviour
{

    /// <summary>
    /// This takes the title and forces the recaluation of text, height, etc. since we 
    /// may have dynamically change the title.
    /// </summary>

    private void Awake()
    {
        GetComponent<TMP_Text>().ForceMeshUpdate();
        LayoutRebuilder.ForceRebuildLayoutImmediate(GetComponent<RectTransform>());
    }
}
