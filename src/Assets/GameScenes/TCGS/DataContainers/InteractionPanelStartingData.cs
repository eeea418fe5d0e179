/*
 * Editor-creatable asset that pairs starting states with interaction-panel button names.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class InteractionPanelStartingData : ScriptableObject
{
    /// <summary>
    /// Holds 18 entries, all 1, matching the 18 names below position for position.
    /// </summary>
    public List<int> interactiveButtonStartingState = new List<int>{
        1,
        1,
        1,
        1,
        1,
        1,
        1,
        1,
        1,
        1,
        1,
        1,
        1,
        1,
        1,
        1,
        1,
        1,
        }; 
    /// <summary>
    /// Changing the order or count here shifts which state each name lines up with.
    /// </summary>
    public List<string> interactiveButtonName = new List<string>{
        "Home",
        "GoUp",
        "Back",
        "Next",
        "BookType",
        "Reset",
        "Check",
        "ShowAll",
        "ShowMore",
        "WordSearch",
        "WordList", 
        "GrammarReference",
        "ShowVideo",
        "Timer",
        "Captions",
        "Play", 
        "Pause", 
        "Stop",
        };

}
