/*
 * Keeps one menu music player alive across scene loads, following the "SoundOFFON" preference.
 * Awake keeps the first copy and destroys later ones; Update stops or restarts the clip as the
 * preference changes and destroys the player in the three named scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackGroundMusic : MonoBehaviour
{
    /// <summary>
    /// Set by the first copy to awake; later copies see it non-null and destroy themselves.
    /// </summary>
    private static BackGroundMusic instance = null;
    public AudioClip menu;

    // Awake is called when the script instance is being loaded.
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }

        // With no saved preference, music plays by default.
        if (PlayerPrefs.HasKey("SoundOFFON"))
        {
            if (PlayerPrefs.GetString("SoundOFFON") == "ON")
            {
                GameUtils.playSoundBackGround(menu, GetComponent<AudioSource>());
            }
            else if (PlayerPrefs.GetString("SoundOFFON") == "OFF")
            {
            }
        }
        else
        {
            GameUtils.playSoundBackGround(menu, GetComponent<AudioSource>());
        }
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (SceneManager.GetActiveScene().name == "GameScene" || SceneManager.GetActiveScene().name == "ArcadeScene" || SceneManager.GetActiveScene().name == "IntroScene")
        {
            Destroy(gameObject);
        }

        // Checked each frame, so a preference change takes effect at once; with no key saved,
        // playback is left as is.
        if (PlayerPrefs.HasKey("SoundOFFON"))
            if (PlayerPrefs.GetString("SoundOFFON") == "OFF")
            {
                if (GetComponent<AudioSource>().isPlaying)
                {
                    GetComponent<AudioSource>().Stop();
                }
            }
            else if (PlayerPrefs.GetString("SoundOFFON") == "ON")
            {
                if (!GetComponent<AudioSource>().isPlaying)
                    GameUtils.playSoundBackGround(menu, GetComponent<AudioSource>());
            }
    }
}
