/*
 * Fighter selection screen: each child of this object is a fighter preview, and ActivateFighter
 * shows one at a time, swaps in its description sprite and records its index. PlayBtn saves that
 * index under the key for the current mode and loads the next scene, and does nothing until a
 * fighter has been picked.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChooseCharacter : MonoBehaviour
{
    public GameObject[] objects;
    int x;
    public Sprite[] fighterDesc;
    public GameObject choosefigherimage;
    public Sprite nextBtnPic;
    public GameObject nextBtn;

    // Use this for initialization
    void Start()
    {
        // -1 means no fighter chosen yet; Update and PlayBtn check for it.
        x = -1;
        // Replaces any array assigned in the Inspector with the children in hierarchy order, so
        // button indices must match child order.
        objects = new GameObject[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            objects[i] = transform.GetChild(i).gameObject;
        }
        foreach (GameObject a in objects)
        {
            a.SetActive(false);
        }
    }
    void Update()
    {
        // Once any fighter is chosen, the next button switches to its active picture.
        if (x >= 0)
        {
            nextBtn.GetComponent<Image>().sprite = nextBtnPic;
        }
    }

    public void ActivateFighter(int x)
    {
        // Hides the previous preview first, so at most one is active.
        if (this.x != -1)
        {
            objects[this.x].SetActive(false);
        }
        this.x = x;
        objects[x].SetActive(true);
        
        choosefigherimage.GetComponent<Image>().sprite = fighterDesc[x];
    }
    public void PlayBtn()
    {
        if (x != -1)
        {
            string judge = PlayerPrefs.GetString("ArcadeOrNormal");
            if (judge == "Arcade")
            {
                // ArcadeChosen 1 makes the main menu's Arcade button go straight to the arcade
                // scene next time.
                PlayerPrefs.SetInt("ArcadeChosen", 1);
                PlayerPrefs.SetInt("ArcadeFighterChoose", x);
                SceneManager.LoadScene("ArcadeScene");
            }
            else if (judge == "Normal")
            {
                PlayerPrefs.SetInt("FighterChoose", x);
                SceneManager.LoadScene("ChooseOponent");
            }
        }
    }
    public void backBtn()
    {
        string judge = PlayerPrefs.GetString("ArcadeOrNormal");
        if (judge == "Arcade")
        {
            // Clearing the flag sends the next Arcade start back through the intro scene.
            PlayerPrefs.SetInt("ArcadeChosen", 0);
        }
        SceneManager.LoadScene("FirstScene");
    }

}
