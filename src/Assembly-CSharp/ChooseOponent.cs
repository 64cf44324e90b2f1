/*
 * Opponent selection screen for Normal mode, built like the character screen: child objects are
 * previews and one is shown at a time. In Normal mode the player's own fighter is read from
 * PlayerPrefs, the first child of that fighter's button is switched on as a marker, and
 * ActivateFighter ignores that index so the opponent differs from the player.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChooseOponent : MonoBehaviour
{
    public GameObject[] objects;
    int x;
    public Sprite[] fighterDesc;
    public GameObject choosefigherimage;
    public Sprite nextBtnPic;
    public GameObject nextBtn;

    public GameObject[] buttons;
    /// <summary>
    /// Index of the player's own fighter; only read from PlayerPrefs in Normal mode.
    /// </summary>
    int playerFighter;
    // Use this for initialization
    void Start()
    {
        x = -1;
        objects = new GameObject[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            objects[i] = transform.GetChild(i).gameObject;
        }
        foreach (GameObject a in objects)
        {
            a.SetActive(false);
        }

        if (PlayerPrefs.GetString("ArcadeOrNormal") == "Normal")
        {
            playerFighter = PlayerPrefs.GetInt("FighterChoose");

            // The button's first child is turned on to mark the player's fighter as unavailable.
            GameObject buttonforbidden = buttons[playerFighter].transform.GetChild(0).gameObject;
            buttonforbidden.SetActive(true);
        }
    }
    void Update()
    {
        if (x >= 0)
        {
            nextBtn.GetComponent<Image>().sprite = nextBtnPic;
        }
    }

    public void ActivateFighter(int x)
    {
        // Picking the player's own fighter is ignored, leaving any previous choice in place.
        if(x!=playerFighter)
        {
            if (this.x != -1)
            {
                objects[this.x].SetActive(false);
            }
            this.x = x;
            objects[x].SetActive(true);

            choosefigherimage.GetComponent<Image>().sprite = fighterDesc[x];
        }
    }
    public void PlayBtn()
    {
        if (x != -1)
        {
            string judge = PlayerPrefs.GetString("ArcadeOrNormal");
            if (judge == "Normal")
            {
                // ChooseBackgroundManager and GameManager read this key back.
                PlayerPrefs.SetInt("FighterOponent", x);
                SceneManager.LoadScene("ChooseBackground");
            }
        }
    }
    public void backBtn()
    {
        // Returns to the character screen, whose Start clears the previous selection.
        SceneManager.LoadScene("ChooseACharacter");        
    }
}
