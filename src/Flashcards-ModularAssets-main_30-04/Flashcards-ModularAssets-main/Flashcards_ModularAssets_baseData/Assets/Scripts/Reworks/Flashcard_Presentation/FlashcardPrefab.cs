/*
 * This component has an empty Start and Update, so it does nothing at runtime.
 */
using UnityEngine;

public class FlashcardPrefab : MonoBehaviour
{

    void Start()
    {
        
    }

    
    void Update()
    {
        
    }
}
