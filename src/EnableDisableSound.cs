/*
 * Shows a localized sound label and the current on/off state, refreshing that state text whenever
 * the object is enabled and after each toggle, which also plays a click.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnableDisableSound : MonoBehaviour
{
    public Text soundText;
    public Text soundTextOnOff;

    void OnEnable()
    {
        setSoundText();
        soundText.text = LocalizedStrings.GetString("Options", "Sound");
    }
    
    void setSoundText()
    {
        if (SoundScript.isSoundOn())
            soundTextOnOff.text = LocalizedStrings.GetString("Options", "SoundOn");
        else
            soundTextOnOff.text = LocalizedStrings.GetString("Options", "SoundOff");
    }

    public void toggleSound()
    {
        SoundScript.toggleSound();
        SoundScript.instance.playClickedButton();
        // Re-reads the state after toggling so the label matches it.
        setSoundText();
    }
}
