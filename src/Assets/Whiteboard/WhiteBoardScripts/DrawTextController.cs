/*
 * Keeps a TMP text and the input field used to edit it matched in font size, colour, font and
 * style, and saves the font size in PlayerPrefs. Before each size, colour or font change the code
 * records whether the input field is active, and afterwards it calls ReactivateInputField on that
 * field's TextInputControls.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class DrawTextController : MonoBehaviour
{
    /// <summary>
    /// Stays at 30 until a saved "fontSize" key exists.
    /// </summary>
    public int fontSize = 30;

    public TMP_Text myText;
    public TMP_InputField myInput, myPanelInput;

    /// <summary>
    /// Indexed by passFont's Id, so an Id outside the array throws.
    /// </summary>
    public TMP_FontAsset[] Fonts = new TMP_FontAsset[3];

    private bool reactivateInputField;

    public void Awake()
    {
        if (PlayerPrefs.HasKey("fontSize"))
        {
            fontSize = PlayerPrefs.GetInt("fontSize");
            myPanelInput.text = fontSize.ToString();            
        }        
    }

    /// <summary>
    /// value is a delta added to the number shown in myPanelInput, not to fontSize. For example,
    /// panel text "30" with value -2 gives 28, which is written back to the panel, applied to both
    /// text components and saved. int.Parse throws if the panel text is not a whole number.
    /// </summary>
    public void ChangeFontSize(int value)
    {
        reactivateInputField = false;
        if (myInput.gameObject.activeInHierarchy)
        {
            reactivateInputField = true;
        }

        fontSize = int.Parse(myPanelInput.text) + value;
        myPanelInput.text = fontSize.ToString();

        if (myInput)
        {
            myText.fontSize = fontSize;
            myInput.pointSize = fontSize;
        }

        PlayerPrefs.SetInt("fontSize", fontSize);

        if (reactivateInputField)
        {
            myInput.GetComponent<TextInputControls>().ReactivateInputField();
        }
    }

    /// <summary>
    /// Colours the nearest Image on the text object or one of its parents.
    /// </summary>
    public void ColorTheFrame(Color color)
    {
        myText.GetComponentInParent<Image>().color = color;
    }

    public void PassColor(Color color)
    {
        reactivateInputField = false;
        if (myInput.gameObject.activeInHierarchy)
        {
            reactivateInputField = true;
        }

        myText.color = color;
        myInput.textComponent.color = color;

        if (reactivateInputField)
        {
            myInput.GetComponent<TextInputControls>().ReactivateInputField();
        }
    }


    public void passFont(int Id)
    {
        reactivateInputField = false;
        if (myInput.gameObject.activeInHierarchy)
        {
            reactivateInputField = true;
        }

        myText.font = Fonts[Id];
        myInput.fontAsset = Fonts[Id];

        if (reactivateInputField)
        {
            myInput.gameObject.SetActive(true);
            myInput.GetComponent<TextInputControls>().ReactivateInputField();
        }

        // Font 0 also resets the style to Normal, which clears any underline or strikethrough set
        // by PassEffect; other fonts keep the current style.
        if (Id == 0)
        {
            myText.fontStyle = FontStyles.Normal;
            myInput.textComponent.fontStyle = FontStyles.Normal;
        }
    }

    /// <summary>
    /// Each effect replaces the whole style rather than combining with it: 0 gives underline, 1
    /// gives strikethrough, and any other id is ignored.
    /// </summary>
    public void PassEffect(int effectID)
    {
        if (effectID == 0)
        {
            var currentStyle = myText.fontStyle;
            myText.fontStyle = FontStyles.Underline;
            myInput.textComponent.fontStyle = FontStyles.Underline;
        }
        if (effectID == 1)
        {
            myText.fontStyle = FontStyles.Strikethrough;
            myInput.textComponent.fontStyle = FontStyles.Strikethrough;
        }
    }
}
