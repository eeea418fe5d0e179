/*
 * Shows a slider's value in the label under the second child and stores it in SettingsManager as
 * the ScrollSpeedSetting entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderController : MonoBehaviour
{
    public IWBSettings ScrollSpeedSetting = IWBSettings.ScrollSpeed;
        public string DisplayFormat = "00";
        SettingsManager settingsManager;

       //
       //Cannot Rename- assigned in inspector
       //
       public void ValueChanged(Slider slider)
    {
        // DisplayFormat pads, so 7 shows as "07", while 0 is written as "0" rather than "00".
        if (slider.value != 0)
        {
            transform.GetChild(1).GetChild(0).GetComponent<TMPro.TMP_Text>().text = slider.value.ToString(DisplayFormat);
        }
        else
        {
            transform.GetChild(1).GetChild(0).GetComponent<TMPro.TMP_Text>().text = "0";
        }

        if (settingsManager == null)
        {
            // The SettingsManager on the GameMaster-tagged object is found once and cached.
            settingsManager = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<SettingsManager>();
        }
        settingsManager.ChangeInIWBSettings(ScrollSpeedSetting, slider.value);
       
    }



    public void SetUp(float scrollValue)
    {
        transform.GetChild(0).GetComponent<Slider>().value = scrollValue;
        // Unlike ValueChanged, the label here shows the plain number without DisplayFormat.
        transform.GetChild(1).GetChild(0).GetComponent<TMPro.TMP_Text>().text = transform.GetChild(0).GetComponent<Slider>().value.ToString();
    }
}
