/*
 * Shows the tutorial panel only until closeTutorial stores a completion flag in PlayerPrefs; a
 * missing key reads as 0, so a first launch shows it.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour
{
    public static bool tutorialCompleted;
    public GameObject tutorialPanel;

    void Awake()
    {
        tutorialCompleted = PlayerPrefs.GetInt("tutorialCompleted") == 1;
        tutorialPanel.SetActive(!tutorialCompleted);
    }

    public void closeTutorial()
    {
        tutorialPanel.SetActive(false);
        PlayerPrefs.SetInt("tutorialCompleted", 1);
        tutorialCompleted = true;
    }
}
