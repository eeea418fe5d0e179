/*
 * Asset, creatable from the editor's create menu, that gathers the prefabs, feedback sounds,
 * colours and logos used to build book pages.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class PrefabLinks : ScriptableObject
{
    public GameObject ImageButton_container;
    public GameObject Page_image;
    public GameObject ThreeButton_container;
    public GameObject PinButton;
    public GameObject OralButton;
    public GameObject PopUpCanvas;
    public GameObject SAButton;
    public GameObject ShowImageButton;
    public GameObject DragAndDropButton;
    public GameObject Separator;
    public GameObject CD_Icon;
    public GameObject SpeakerButton;
    public GameObject SingleArrow;
    public GameObject DoubleArrow;
    public GameObject Bullet;
    public GameObject Dot;
    public GameObject VerticalScrollBar1;

    /// <summary>
    /// Clips for correct and wrong answers, kept as lists so several can be held for each outcome.
    /// </summary>
    public List<AudioClip> CorrectSounds;
    public List<AudioClip> WrongSounds;

    public Color ValrirexBlueSymbol;
    public Color ValrirexBlueAnswer;
    public Color ValrirexRed;
    public Color ValrirexGreen;
    public Color ValrirexGreenCircle;
    public Color ValrirexOrangeSymbol;
    public Color ValrirexBrown;
    public Color ValrirexMagenta;
    public Color ValrirexTurquaz;
    public Color ValrirexGrey;
    public Color KaraokeBlue;
    public Color ValrirexCyan;
    public Color blue1;
    public Color orange1;
    /// <summary>
    /// Only Black has a default; the other colours start as all-zero, transparent black, until set
    /// in the asset.
    /// </summary>
    public Color Black = Color.black;

    public Sprite IndexLogo;
    public Sprite TaskLogo;


}
