/*
 * Background selection screen for a one-versus-one fight: it shows the chosen player and opponent
 * figures, cycles through background sprites with wrap-around, and stores the pick before loading
 * the fight scene.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChooseBackgroundManager : MonoBehaviour
{
    public GameObject[] player;
    public GameObject[] ai;
    public GameObject backgroundImage;
    public Sprite[] backgrounds;
    /// <summary>
    /// Index into backgrounds, kept within 0..Length-1 by the arrow handlers.
    /// </summary>
    int x;

    public GameObject loadingText;

    // Use this for initialization
    void Start()
    {
        loadingText.SetActive(false);
        x = 0;

        foreach (GameObject a in player)
        {
            a.SetActive(false);
        }
        foreach (GameObject a in ai)
        {
            a.SetActive(false);
        }

        backgroundImage.GetComponent<Image>().sprite = backgrounds[x];

        // Only the entries matching the indices saved by the character and opponent screens are
        // shown.
        player[PlayerPrefs.GetInt("FighterChoose")].SetActive(true);
        ai[PlayerPrefs.GetInt("FighterOponent")].SetActive(true);

    }
    public void leftbtn()
    {
        x--;
        // Wraps around: stepping left from 0 with 5 backgrounds gives 4.
        if (x < 0)
        {
            x = backgrounds.Length-1;
        }
        backgroundImage.GetComponent<Image>().sprite = backgrounds[x];
    }
    public void rightbtn()
    {
        x++;
        if (x >= backgrounds.Length)
        {
            x = 0;
        }
        backgroundImage.GetComponent<Image>().sprite = backgrounds[x];
    }
    public void playbtn()
    {
        loadingText.SetActive(true);

        if (PlayerPrefs.GetString("ArcadeOrNormal") == "Normal")
        {
            // Only Normal mode saves the choice; GameManager reads the same key in that mode.
            PlayerPrefs.SetInt("Background", x);
        }

        SceneManager.LoadScene("GameScene");
    }
    public void backBtn()
    {
        SceneManager.LoadScene("ChooseOponent");
    }
}
