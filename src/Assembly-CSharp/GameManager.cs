/*
 * Runs a single fight scene. Start reads the mode and the fighter, opponent and background indices
 * from PlayerPrefs, spawns both fighters, links each to the other as enemy and passes them to
 * HealthManager. Update waits for CharacterSounds.gamestarts before starting the music and timer,
 * keeps the special-attack button in step with the player's charge, and after gameEnd picks the
 * winner from health, stores the Arcade result and shows the end panel, waiting for showpop when
 * sound is on. The button handlers drive player actions, pausing and the end-of-fight choices,
 * which only set static flags.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{

    public AudioSource audioPl;

    public GameObject[] fighters;

    public GameObject playerspawn;
    public GameObject aispawn;

    public GameObject playerPic;
    public GameObject aiPic;
    public Sprite[] sprites;

    public GameObject fansboxing;
    GameObject[] boxingfans;
    public GameObject fansmaiden;
    public GameObject[] maidenfans;

    /// <summary>
    /// gameEnd is only reset here; this class reads it to move into the end-of-fight logic.
    /// </summary>
    public static bool gameEnd;
    public static bool WinOrLose;

    GameObject player;
    GameObject ai;

    /// <summary>
    /// Set once the end panel is shown; it stops the end logic from repeating and enables the end
    /// buttons.
    /// </summary>
    bool completefight;

    string ArcadeOrNormal;
    public Text timer;
    /// <summary>
    /// starttime is Time.time at Start; t is the elapsed fight time in seconds, shown on the timer
    /// and saved as the Arcade result.
    /// </summary>
    float starttime;
    float t;

    public GameObject gameoverarcade;
    public GameObject gameovernormal;
    public Sprite[] winOrlose;
    public GameObject winOrlosepicArcade;
    public GameObject winOrlosepicNormal;

    string volumeoffon;

    public GameObject background;
    public Sprite[] backgrounds;

    public Button specialattackbtn;
    public Sprite[] specialpics;

    public static bool pause;
    public float pausetime;
    /// <summary>
    /// Seconds spent paused or waiting for the intros, subtracted from the timer.
    /// </summary>
    float timepaused;
    public Sprite[] playpause;
    public GameObject pauseendpanel;
    public GameObject pauseplaybtn;

    public GameObject backButton;

    bool backgroundmusic;

    /// <summary>
    /// "none", "player" or "ai"; CharacterSounds plays end clips only once this is not "none".
    /// </summary>
    public static string winner;

    public GameObject restartCampaignBattle;

    public GameObject pausetext;

    public static bool startads;
    /// <summary>
    /// Set by the end buttons ("arcade", "restart" or "menu"); no code here reads them.
    /// </summary>
    public static string buttonpressed;
    public GameObject arcadenextbtn;
    public GameObject arcademenubtn;

    public GameObject loadingtextarcade;
    public GameObject loadingtextnormal;
    // Use this for initialization
    void Start()
    {
        pause = false;

        backgroundmusic = false;
        pausetext.SetActive(false);

        startads = false;

        arcademenubtn.SetActive(false);

        // Reset per fight because statics survive scene loads.
        winner = "none";

        if (PlayerPrefs.GetString("ArcadeOrNormal") == "Normal")
        {
            background.GetComponent<SpriteRenderer>().sprite = backgrounds[PlayerPrefs.GetInt("Background")];

        }
        else if (PlayerPrefs.GetString("ArcadeOrNormal") == "Arcade")
        {
            // Arcade mode picks the background from the current fight number.
            background.GetComponent<SpriteRenderer>().sprite = backgrounds[returnNumberFight()];
        }


        if (PlayerPrefs.HasKey("SoundOFFON"))
        {
            volumeoffon = PlayerPrefs.GetString("SoundOFFON");
        }
        else
        {
            volumeoffon = "ON";
        }
        ArcadeOrNormal = PlayerPrefs.GetString("ArcadeOrNormal");
        gameEnd = false;
        audioPl = GetComponent<AudioSource>();
        if (ArcadeOrNormal == "Arcade")
        {
            specialattackbtn.GetComponent<Image>().sprite = specialpics[PlayerPrefs.GetInt("ArcadeFighterChoose")];

            player = Instantiate(fighters[PlayerPrefs.GetInt("ArcadeFighterChoose")], playerspawn.transform.position, Quaternion.identity);
            // Scale -1 on X mirrors the player horizontally; the opponent keeps scale 1 below.
            player.transform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);
            ai = Instantiate(fighters[PlayerPrefs.GetInt("ArcadeOponent")], aispawn.transform.position, Quaternion.identity);

            playerPic.GetComponent<Image>().sprite = sprites[PlayerPrefs.GetInt("ArcadeFighterChoose")];
            aiPic.GetComponent<Image>().sprite = sprites[PlayerPrefs.GetInt("ArcadeOponent")];
        }
        else if (ArcadeOrNormal == "Normal")
        {
            specialattackbtn.GetComponent<Image>().sprite = specialpics[PlayerPrefs.GetInt("FighterChoose")];

            player = Instantiate(fighters[PlayerPrefs.GetInt("FighterChoose")], playerspawn.transform.position, Quaternion.identity);
            player.transform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);
            ai = Instantiate(fighters[PlayerPrefs.GetInt("FighterOponent")], aispawn.transform.position, Quaternion.identity);


            playerPic.GetComponent<Image>().sprite = sprites[PlayerPrefs.GetInt("FighterChoose")];
            aiPic.GetComponent<Image>().sprite = sprites[PlayerPrefs.GetInt("FighterOponent")];
        }
        ai.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        player.GetComponent<CharacterMovement>().AiOrPlayer = "Player";
        ai.GetComponent<CharacterMovement>().AiOrPlayer = "Ai";

        // Each fighter gets the other as its enemy, and HealthManager gets both movement
        // components.
        ai.GetComponent<CharacterMovement>().enemy = player;
        player.GetComponent<CharacterMovement>().enemy = ai;

        HealthManager.Player = player.GetComponent<CharacterMovement>();
        HealthManager.Ai = ai.GetComponent<CharacterMovement>();

        completefight = false;
        // Timer base; counttime measures from here minus timepaused.
        starttime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        // Background music starts once, after the intro clips finish.
        if (CharacterSounds.gamestarts == true)
        {
            if (volumeoffon == "ON" && !backgroundmusic)
            {
                GameUtils.playSoundBackGround(Sounds.instance.background, audioPl);
                backgroundmusic = true;
            }
        }

        // Runs every frame after the fight ends until the panel is shown; player health is checked
        // first, so if both reach 0 the ai wins.
        if (gameEnd && !completefight)
        {
            if (player.GetComponent<CharacterMovement>().health <= 0)
            {
                winner = "ai";
                // Stops the looping music on this source before the result sound.
                audioPl.Stop();

                if (ArcadeOrNormal == "Arcade")
                {
                    // The key is the fight name itself, e.g. FightThree; a loss stores 0 for that
                    // fight.
                    PlayerPrefs.SetFloat(PlayerPrefs.GetString("FightNumber"), 0);
                    if (volumeoffon == "ON")
                    {
                        // With sound on, the panel waits until CharacterSounds has played both end
                        // clips and set showpop; until then this branch repeats each frame.
                        if (CharacterSounds.showpop)
                        {

                            activateEndGamePanel("Arcade", "ai");
                            if (volumeoffon == "ON")
                            {
                                GameUtils.playSound(Sounds.instance.lose, audioPl);
                            }
                            completefight = true;
                        }
                    }
                    else if (volumeoffon == "OFF")
                    {
                        activateEndGamePanel("Arcade", "ai");
                        completefight = true;
                    }
                }

                else if (ArcadeOrNormal == "Normal")
                {
                    if (volumeoffon == "ON")
                    {
                        if (CharacterSounds.showpop)
                        {
                            if (volumeoffon == "ON")
                            {
                                GameUtils.playSound(Sounds.instance.lose, audioPl);
                            }
                            activateEndGamePanel("Normal", "ai");
                            completefight = true;
                        }

                    }
                    else if (volumeoffon == "OFF")
                    {
                        activateEndGamePanel("Normal", "ai");
                        completefight = true;
                    }

                }
            }
            else if (ai.GetComponent<CharacterMovement>().health <= 0)
            {
                winner = "player";
                audioPl.Stop();

                if (ArcadeOrNormal == "Arcade")
                {
                    // A win stores the elapsed time t, e.g. 83.5 for a fight shown as 1:23.50.
                    PlayerPrefs.SetFloat(PlayerPrefs.GetString("FightNumber"), t);
                    if (volumeoffon == "ON")
                    {
                        if (CharacterSounds.showpop)
                        {
                            if (volumeoffon == "ON")
                            {
                                GameUtils.playSound(Sounds.instance.aplause, audioPl);
                            }
                            activateEndGamePanel("Arcade", "player");
                            completefight = true;
                        }
                    }
                    else if (volumeoffon == "OFF")
                    {
                        activateEndGamePanel("Arcade", "player");
                        completefight = true;
                    }
                }
                else if (ArcadeOrNormal == "Normal")
                {
                    if (volumeoffon == "ON")
                    {
                        if (CharacterSounds.showpop)
                        {
                            if (volumeoffon == "ON")
                            {
                                GameUtils.playSound(Sounds.instance.aplause, audioPl);
                            }
                            activateEndGamePanel("Normal", "player");
                            completefight = true;
                        }

                    }
                    else if (volumeoffon == "OFF")
                    {
                        activateEndGamePanel("Normal", "player");
                        completefight = true;
                    }

                }
            }
        }
        // The timer only advances during active, unpaused play after the intros.
        if (!gameEnd && !pause)
        {
            if (CharacterSounds.gamestarts == true)
            {
                counttime();
            }
        }
        // Mirrors the player's charge state onto the button every frame.
        if (player.GetComponent<CharacterMovement>().specialready)
        {
            specialattackbtn.interactable = true;
        }
        else
        {
            specialattackbtn.interactable = false;
        }
        // Pause time and pre-fight time both accumulate so the timer excludes them: 10 s after
        // Start with 4 s of intros gives t = 6.
        if (pause || CharacterSounds.gamestarts == false)
        {
            timepaused += Time.deltaTime;
        }
    }
    void counttime()
    {
        // Clamped at 0. Example: t = 83.456 gives minutes "1" and seconds "23.46", shown as
        // 1:23.46.
        t = Time.time - starttime - timepaused;
        if (t < 0) t = 0;
        string minutes = ((int)t / 60).ToString();
        string seconds = (t % 60).ToString("f2");
        timer.text = minutes + ":" + seconds;
    }
    /// <summary>
    /// mode is "Arcade" or "Normal" and whoWon is "player" or "ai"; winOrlose[0] is used for a win
    /// and [1] for a loss.
    /// </summary>
    void activateEndGamePanel(string mode, string whoWon)
    {
        if (mode == "Arcade")
        {
            if (whoWon == "player")
            {
                winOrlosepicArcade.GetComponent<Image>().sprite = winOrlose[0];
                gameoverarcade.SetActive(true);
                restartCampaignBattle.SetActive(false);
            }
            else if (whoWon == "ai")
            {
                // An Arcade loss shows the restart and menu buttons and hides the next button.
                winOrlosepicArcade.GetComponent<Image>().sprite = winOrlose[1];
                gameoverarcade.SetActive(true);
                restartCampaignBattle.SetActive(true);
                arcademenubtn.SetActive(true);
                arcadenextbtn.SetActive(false);
                restartCampaignBattle.SetActive(true);
            }
        }
        else if (mode == "Normal")
        {
            if (whoWon == "player")
            {
                winOrlosepicNormal.GetComponent<Image>().sprite = winOrlose[0];
                gameovernormal.SetActive(true);
            }
            else if (whoWon == "ai")
            {
                winOrlosepicNormal.GetComponent<Image>().sprite = winOrlose[1];
                gameovernormal.SetActive(true);
            }
        }
    }

    /// <summary>
    /// End buttons respond only after completefight; they set static flags and show loading text
    /// but load no scene here.
    /// </summary>
    public void arcadeMenuBtn()
    {
        if (completefight)
        {
            startads = true;
            buttonpressed = "arcade";
            loadingtextarcade.SetActive(true);
        }
    }
    public void RestartBtn()
    {
        if (completefight)
        {
            startads = true;
            buttonpressed = "restart";

            if (PlayerPrefs.GetString("ArcadeOrNormal") == "Normal")
            {
                loadingtextnormal.SetActive(true);
            }
            else
            {
                loadingtextarcade.SetActive(true);
            }

        }
    }
    public void MenuBtn()
    {
        if (completefight)
        {
            startads = true;
            buttonpressed = "menu";
            loadingtextnormal.SetActive(true);
        }
    }
    public void FistAttackBtn()
    {
        // Attacks need an unpaused, started, unfinished fight with no active block; StartFistOrLeg
        // must have reached AttackFistOrLegTime, and it is reset to 0 after each attack.
        if ((!pause && CharacterSounds.gamestarts == true) && !gameEnd && !player.GetComponent<CharacterMovement>().block)
        {
            if (player.GetComponent<CharacterMovement>().StartFistOrLeg >= player.GetComponent<CharacterMovement>().AttackFistOrLegTime)
            {
                // The integer Range excludes its maximum, so x is 1 to 5: 1 or 2 (40%) gives a
                // fist attack, 3 to 5 (60%) a leg attack.
                int x = UnityEngine.Random.Range(1, 6);
                if (x < 3)
                {
                    player.GetComponent<CharacterMovement>().attackfist = true;
                }
                else
                {
                    player.GetComponent<CharacterMovement>().legattack = true;
                }
                player.GetComponent<CharacterMovement>().StartFistOrLeg = 0;
            }

        }
    }
    public void SpecialAbilityAttackBtn()
    {
        if (player.GetComponent<CharacterMovement>().specialready && !pause && CharacterSounds.gamestarts == true && !gameEnd)
        {
            // One fighter, matched by its instance name, first jumps with an upward velocity of 7
            // if grounded.
            if (player.name == "Volodymyr(Clone)" && player.GetComponent<CharacterMovement>().OnGround)
            {
                player.GetComponent<CharacterMovement>().rb.velocity = new Vector3(0, 7.0f, 0);
                player.GetComponent<CharacterMovement>().OnGround = false;
            }
            player.GetComponent<CharacterMovement>().attackwep = true;
            player.GetComponent<CharacterMovement>().anim.SetTrigger("Throw");
            // Resets the charge so specialready has to be earned again.
            player.GetComponent<CharacterMovement>().startspecialattack = 0.0f;
            player.GetComponent<CharacterMovement>().specialready = false;
        }
    }
    public void BlockOn()
    {
        // Blocking starts only when grounded with no horizontal velocity.
        if (!gameEnd && player.GetComponent<CharacterMovement>().OnGround)
        {
            if (player.GetComponent<CharacterMovement>().rb.velocity.x == 0)
            {
                player.GetComponent<CharacterMovement>().block = true;
            }
        }
    }
    public void BlockOff()
    {
        if (!gameEnd)
        {
            player.GetComponent<CharacterMovement>().block = false;
        }
    }
    public void pauseplayBtn()
    {
        // Resuming is refused while the quit confirmation panel is open.
        if (pause)
        {
            if (!pauseendpanel.activeSelf)
            {
                pause = false;
                pauseplaybtn.GetComponent<Image>().sprite = playpause[1];
                backButton.SetActive(false);
                pausetext.SetActive(false);
            }
        }
        else
        {
            pause = true;
            pauseplaybtn.GetComponent<Image>().sprite = playpause[0];
            if (!backButton.activeSelf)
            {
                backButton.SetActive(true);
            }
            pausetext.SetActive(true);
        }
    }
    public void backBtn()
    {
        if (!pauseendpanel.activeSelf)
        {
            pauseendpanel.SetActive(true);
        }
    }
    public void PauseEndYes()
    {
        SceneManager.LoadScene("FirstScene");
    }
    public void PauseEndNo()
    {
        pauseendpanel.SetActive(false);
    }
    /// <summary>
    /// Maps FightOne to FightNine onto 0 to 8; any other value also gives 8.
    /// </summary>
    int returnNumberFight()
    {
        if (PlayerPrefs.GetString("FightNumber") == "FightOne")
        {
            return 0;
        }
        if (PlayerPrefs.GetString("FightNumber") == "FightTwo")
        {
            return 1;
        }
        if (PlayerPrefs.GetString("FightNumber") == "FightThree")
        {
            return 2;
        }
        if (PlayerPrefs.GetString("FightNumber") == "FightFour")
        {
            return 3;
        }
        if (PlayerPrefs.GetString("FightNumber") == "FightFive")
        {
            return 4;
        }
        if (PlayerPrefs.GetString("FightNumber") == "FightSix")
        {
            return 5;
        }
        if (PlayerPrefs.GetString("FightNumber") == "FightSeven")
        {
            return 6;
        }
        if (PlayerPrefs.GetString("FightNumber") == "FightEight")
        {
            return 7;
        }
        if (PlayerPrefs.GetString("FightNumber") == "FightNine")
        {
            return 8;
        }
        return 8;
    }
}
