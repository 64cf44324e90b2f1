/*
 * Main menu controller. Start spawns three helper objects, hides the about, loading and
 * leaderboard objects, and shows the locked picture on the one-versus-one button unless a nonzero
 * bestscore is stored. The Arcade button sets Arcade mode and goes to the intro or straight to the
 * arcade scene depending on ArcadeChosen. The one-versus-one button either sets Normal mode and
 * opens character selection or, while locked, shows a notice that Update hides after a few
 * seconds. Other handlers toggle panels, load scenes, quit, or store the language choice.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FirstSceneManager : MonoBehaviour {

    public GameObject exitpanel;
    public GameObject LeaderAchievPanel;

    public Sprite campaignnotcomplete;

    public GameObject onevsonebutton;
    public GameObject onevsonetext;
    bool onevsoneenabletext;
    /// <summary>
    /// Seconds the lock notice has been visible; reset to 0 when it hides.
    /// </summary>
    float starttextenable;
    /// <summary>
    /// Update hides the notice once starttextenable reaches this many seconds.
    /// </summary>
    private float textenabletime = 5f;

    public GameObject leaderbord;
    public Button japaneseF;
    public Button usaF;

    public GameObject loadingText;

	// Use this for initialization
	void Start () {
        new GameObject("FB").AddComponent<facebook_analytics>();
        new GameObject("RateUs").AddComponent<RateUs>();
        new GameObject("Adsetus").AddComponent<AdsetusManager>();

        // The About Us object must be active at load, since GameObject.Find returns null for
        // inactive objects.
        GameObject.Find("About Us").SetActive(false);

        loadingText.SetActive(false);
        leaderbord.SetActive(false);
        // One-versus-one stays locked while bestscore is missing or exactly 0.
        if (PlayerPrefs.HasKey("bestscore"))
        {
            if (PlayerPrefs.GetFloat("bestscore") == 0)
            {
                onevsonebutton.GetComponent<Image>().sprite = campaignnotcomplete;
            }

        }
        else
        {
            onevsonebutton.GetComponent<Image>().sprite = campaignnotcomplete;
        }

        onevsoneenabletext = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Accumulates frame time while the notice is up; since the count is reset on hiding, each
        // new notice runs the full five seconds.
        if (onevsoneenabletext)
        {
            onevsonetext.SetActive(true);
            starttextenable += Time.deltaTime;
            if (starttextenable >= textenabletime)
            {
                onevsoneenabletext = false;
                starttextenable = 0;
                onevsonetext.SetActive(false);
            }
        }
    }
    public void ArcadeBtn()
    {
        Adsetus.ShowAd();

        loadingText.SetActive(true);

        // ArcadeChosen is written by the character screen: 1 skips the intro, while 0 or a missing
        // key goes through the intro scene.
        if (PlayerPrefs.HasKey("ArcadeChosen"))
        {
            if (PlayerPrefs.GetInt("ArcadeChosen") == 0)
            {
                PlayerPrefs.SetString("ArcadeOrNormal", "Arcade");
                SceneManager.LoadScene("IntroScene");
                // LoadScene completes on a later frame, so this write still runs before the scene
                // changes.
                PlayerPrefs.SetInt("FirstCampaignScreen", 0);
            }
            else if (PlayerPrefs.GetInt("ArcadeChosen") == 1)
            {
                PlayerPrefs.SetString("ArcadeOrNormal", "Arcade");
                SceneManager.LoadScene("ArcadeScene");
                PlayerPrefs.SetInt("FirstCampaignScreen", 0);
            }
        }
        else
        {
            PlayerPrefs.SetString("ArcadeOrNormal", "Arcade");
            SceneManager.LoadScene("IntroScene");
            PlayerPrefs.SetInt("FirstCampaignScreen", 0);
        }
    }
    public void OneVsOneBTN()
    {
        Adsetus.ShowAd();

        // Same lock rule as Start: the mode opens only with a stored nonzero bestscore.
        if (PlayerPrefs.HasKey("bestscore"))
        {
            if (PlayerPrefs.GetFloat("bestscore") == 0)
            {
                onevsonebutton.GetComponent<Image>().sprite = campaignnotcomplete;
                onevsoneenabletext = true;
            }
            else
            {
                loadingText.SetActive(true);

                PlayerPrefs.SetString("ArcadeOrNormal", "Normal");
                SceneManager.LoadScene("ChooseACharacter");
            }
        }
        else
        {
            onevsonebutton.GetComponent<Image>().sprite = campaignnotcomplete;
            onevsoneenabletext = true;
        }
    }
    public void RecordsBtn()
    {
        
    }

    public void exitBtn()
    {
        if (!exitpanel.activeSelf)
        {
            exitpanel.SetActive(true);
        }
    }
    public void YesExitBtn()
    {
        Application.Quit();
    }
    public void NoExitBtn()
    {
        if (exitpanel.activeSelf)
        {
            exitpanel.SetActive(false);
        }
    }
    public void AboutUsBtn()
    {
        SceneManager.LoadScene("AboutUs");
    }
    public void SettingsBtn()
    {
        SceneManager.LoadScene("Settings");
    }

    public void openLeaderAchiev()
    {
        LeaderAchievPanel.SetActive(true);

    }
    public void closeLeaderAchiev()
    {
        LeaderAchievPanel.SetActive(false);

    }
    /// <summary>
    /// Only 0 and 1 are handled; the chosen language's button is disabled and the other enabled, so
    /// only the unselected language can be picked.
    /// </summary>
    public void setLang(int x)
    {
        if (x == 0)
        {
            PlayerPrefs.SetInt("lang", 0);
            japaneseF.interactable = false;
            usaF.interactable = true;
        }
        else if (x == 1)
        {
            PlayerPrefs.SetInt("lang", 1);
            japaneseF.interactable = true;
            usaF.interactable = false;
        }
    }
}
