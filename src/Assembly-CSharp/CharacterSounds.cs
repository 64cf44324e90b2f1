/*
 * Plays the fighters' pre-fight and post-fight voice clips one after another on a single
 * AudioSource and raises static flags that other scripts poll. Start reads the sound setting and
 * the fighter indices for the current mode from PlayerPrefs. Update then moves through boolean
 * stages each time the source falls silent: player intro, opponent intro, gamestarts, and once
 * GameManager reports a result, the player's win or lose clip, the opponent's opposite clip, then
 * showpop. With sound off, gamestarts is set directly and no clips play.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CharacterSounds : MonoBehaviour
{
    /// <summary>
    /// Indexed by fighter number, so each array needs an entry for every fighter index stored in
    /// PlayerPrefs.
    /// </summary>
    public AudioClip[] charstart;
    public AudioClip[] charwin;
    public AudioClip[] charlose;

    AudioSource audioPl;
    int charfighter;
    int charoponent;

    /// <summary>
    /// Stage flags for Update: startedloop is set when the opponent intro starts, endloop when the
    /// player's end clip starts, finalloop when the opponent's end clip starts.
    /// </summary>
    bool startedloop;
    bool endloop;
    bool finalloop;

    /// <summary>
    /// Static so GameManager can read them: gamestarts releases the fight and its timer, and
    /// showpop lets the end panel appear after both end clips.
    /// </summary>
    public static bool showpop;
    public static bool gamestarts;
    string volumeoffon;

    bool tutorialCompleted;
    /// <summary>
    /// True until the player's intro clip has been started, either in Start or later in Update.
    /// </summary>
    bool firstcharsound;

    // Use this for initialization
    void Start()
    {
        // Statics keep their values across scene loads, so they are reset here for each new fight.
        startedloop = false;
        gamestarts = false;
        endloop = false;
        finalloop = false;
        showpop = false;

        tutorialCompleted = TutorialManager.tutorialCompleted;

        firstcharsound = true;

        if (PlayerPrefs.HasKey("SoundOFFON"))
        {
            volumeoffon = PlayerPrefs.GetString("SoundOFFON");
        }
        else
        {
            volumeoffon = "ON";
        }

        audioPl = GetComponent<AudioSource>();

        // If the mode string matches neither value, both indices keep their default of 0.
        if (PlayerPrefs.GetString("ArcadeOrNormal") == "Arcade")
        {
            charfighter = PlayerPrefs.GetInt("ArcadeFighterChoose");
            charoponent = PlayerPrefs.GetInt("ArcadeOponent");
        }
        else if (PlayerPrefs.GetString("ArcadeOrNormal") == "Normal")
        {
            charfighter = PlayerPrefs.GetInt("FighterChoose");
            charoponent = PlayerPrefs.GetInt("FighterOponent");
        }
        // While the tutorial is still running nothing plays; Update picks up the intro once
        // TutorialManager reports completion.
        if (tutorialCompleted)
        {
            if (volumeoffon == "ON")
            {
                GameUtils.playSound(charstart[charfighter], audioPl);
                firstcharsound = false;
            }
            else
            {
                gamestarts = true;
            }
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        // Polled each frame because the tutorial may finish after Start.
        if (!tutorialCompleted)
        {
            tutorialCompleted = TutorialManager.tutorialCompleted;
        }
        if (volumeoffon == "ON" && tutorialCompleted)
        {
            if (!audioPl.isPlaying && !startedloop && firstcharsound)
            {
                GameUtils.playSound(charstart[charfighter], audioPl);
                firstcharsound = false;
                
            }
            // Runs once the player's intro has ended and queues the opponent's intro clip.
            if (!audioPl.isPlaying && !startedloop && !firstcharsound)
            {
                GameUtils.playSound(charstart[charoponent], audioPl);
                startedloop = true;
            }
            if (!audioPl.isPlaying && startedloop && !firstcharsound && !gamestarts)
            {
                gamestarts = true;
            }
            // winner stays "none" until GameManager decides it, so end clips wait for a real
            // result.
            if (GameManager.gameEnd && !audioPl.isPlaying && !endloop && !finalloop && GameManager.winner != "none")
            {
                if (GameManager.winner == "ai")
                {
                    GameUtils.playSound(charlose[charfighter], audioPl);
                    endloop = true;
                }
                else if(GameManager.winner == "player")
                {
                    GameUtils.playSound(charwin[charfighter], audioPl);
                    endloop = true;
                }
            }
            // The opponent's clip is the opposite outcome: a player loss plays the opponent's win
            // line.
            if (GameManager.gameEnd && endloop && !audioPl.isPlaying && !finalloop)
            {
                if (GameManager.winner == "ai")
                {
                    GameUtils.playSound(charwin[charoponent], audioPl);
                    finalloop = true;
                }
                else if(GameManager.winner == "player")
                {
                    GameUtils.playSound(charlose[charoponent], audioPl);
                    finalloop = true;
                }
            }
            // GameManager shows the end panel only after this is set, that is, after both end
            // clips finish.
            if (GameManager.gameEnd && endloop && !audioPl.isPlaying && finalloop && !showpop)
            {
                showpop = true;
            }
        }
        else if(volumeoffon == "OFF" && tutorialCompleted && !gamestarts)
        {
            // With sound off, the fight is released as soon as the tutorial is done.
            gamestarts = true;
        }
    }
}
