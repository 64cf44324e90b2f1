/*
 * Single scene-surviving object that polls GameManager each frame to show an ad and then load a
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AdsetusManager : MonoBehaviour
{
    private static AdsetusManager instance = null;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        // The first copy becomes the instance; later copies, e.g. from reloading its scene,
        // destroy themselves.
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    // After a fight, GameManager asks for an ad, then the scene its button names.
    void Update()
    {
        if (GameManager.startads)
        {
            // Cleared first so each request runs once; an unknown buttonpressed still shows the ad
            // but loads no scene.
            GameManager.startads = false;
            Adsetus.ShowAd();

            if (GameManager.buttonpressed == "restart")
            {
                SceneManager.LoadScene("GameScene");
            }
            else if (GameManager.buttonpressed == "menu")
            {
                SceneManager.LoadScene("FirstScene");
            }
            else if (GameManager.buttonpressed == "arcade")
            {
                SceneManager.LoadScene("ArcadeScene");
            }
        }
    }
}
