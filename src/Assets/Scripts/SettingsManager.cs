/*
 * Settings screen that toggles sound and vibration flags, kept as "ON"/"OFF" strings in
 * PlayerPrefs, and redraws both labels at Start and after every toggle.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SettingsManager : MonoBehaviour
{
    public Text soundText;
    public Text vibrateText;

    void Start()
    {
        showSettings();
    }

    public void SoundBtn()
    {
        switchSetting("SoundOFFON");
    }

    public void VibrateBtn()
    {
        switchSetting("VibrateOFFON");
    }

    public void backBtn()
    {
        SceneManager.LoadScene("FirstScene");
    }

    // Both settings are ON until they are first switched.
    string getSetting(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key);
        }
        return "ON";
    }

    void switchSetting(string key)
    {
        // Any stored value other than "ON", e.g. "OFF" or an unexpected string, switches to "ON".
        if (getSetting(key) == "ON")
        {
            PlayerPrefs.SetString(key, "OFF");
        }
        else
        {
            PlayerPrefs.SetString(key, "ON");
        }
        showSettings();
    }

    void showSettings()
    {
        // Labels read e.g. "Vibrate OFF" after one press of VibrateBtn on a fresh install.
        soundText.text = "Sound " + getSetting("SoundOFFON");
        vibrateText.text = "Vibrate " + getSetting("VibrateOFFON");
    }
}
