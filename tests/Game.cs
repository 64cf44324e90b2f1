/*
 * Base class of the test classes shown here. Its constructor captures console output, clears
 * PlayerPrefs, seeds Random with 3 and starts the scenes, so each test begins at the menu with the
 * same random rolls. Helpers then drive the shared static Engine: Tap sends named taps and runs
 * frames, Wait runs simulated seconds, and Shown, Pic, Txt and Sounds read the screen back.
 * PlayerPrefs, Console and Engine are static and shared, so tests run one at a time, and Dispose
 * fails a test if the engine logged any error.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game at FirstScene with the example's scenes, as `dotnet run --project example` does, and reads the screen.
public abstract class Game : IDisposable
{
    readonly StringWriter printed = new StringWriter();

    protected Game()
    {
        // Console output is collected so tests can look for the lines the stubs print, such as
        // vibrate and the achievement reports.
        Console.SetOut(printed);
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(3);
        Scenes.Start();
    }

    public void Dispose() { Assert.Empty(Engine.errors); }

    // Starts again with these settings saved, as a later run of the game would.
    protected static void Restart(params (string key, object value)[] prefs)
    {
        foreach (var p in prefs)
        {
            // Ints and floats keep their types, because the PlayerPrefs stub's GetInt and GetFloat
            // give 0 for a value stored as another type. Any other value must be a string, or the
            // cast throws.
            if (p.value is int i) PlayerPrefs.SetInt(p.key, i);
            else if (p.value is float f) PlayerPrefs.SetFloat(p.key, f);
            else PlayerPrefs.SetString(p.key, (string)p.value);
        }
        Scenes.Start();
    }

    protected string Printed { get { return printed.ToString(); } }
    protected static string Scene { get { return SceneManager.GetActiveScene().name; } }
    protected static void Wait(float seconds) { Engine.Run(seconds); }
    protected static bool Shown(string name) { return GameObject.Find(name) != null; }
    protected static string Pic(string name) { return GameObject.Find(name).GetComponent<Image>().sprite?.name; }
    protected static string Txt(string name) { return GameObject.Find(name).GetComponent<Text>().text; }
    protected static string[] Sounds() { return Engine.Objects().Select(go => go.GetComponent<AudioSource>()).Where(a => a != null && a.isPlaying).Select(a => a.clip.name).ToArray(); }

    protected static void Tap(params string[] taps)
    {
        foreach (string t in taps)
        {
            // Engine.Tap gives null when the tap lands and a reason otherwise. Two frames then run
            // so that the tap's effects, including a scene load, which happens at the end of a
            // frame, are in place for the next tap or check.
            Assert.Null(Engine.Tap(t));
            Engine.Frame();
            Engine.Frame();
        }
    }

    // Opens a fight the way ChooseBackground and ArcadeManager do: its settings saved, then GameScene.
    protected static void Fight(int me, int opponent, string fight = null, string sound = "OFF")
    {
        // The same fighters are saved under both the normal and the campaign keys, so the fight
        // finds them in either mode. A null fight means a normal fight with an empty FightNumber,
        // and the tutorial is marked as completed.
        Restart(("tutorialCompleted", 1), ("SoundOFFON", sound), ("ArcadeOrNormal", fight == null ? "Normal" : "Arcade"),
            ("FighterChoose", me), ("FighterOponent", opponent), ("ArcadeFighterChoose", me), ("ArcadeOponent", opponent), ("FightNumber", fight ?? ""));
        SceneManager.LoadScene("GameScene");
        Wait(0.5f);
    }

    protected static CharacterMovement Player { get { return HealthManager.Player; } }
    protected static CharacterMovement Ai { get { return HealthManager.Ai; } }
    /// <summary>
    /// Positive while the opponent's positionCheck is to the right of the player's.
    /// </summary>
    protected static float Distance { get { return Ai.positionCheck.transform.position.x - Player.positionCheck.transform.position.x; } }

    protected static void Stick(float x, float y)
    {
        // Drags the stick to its centre plus (x, y) times Scenes.StickRadius, so (1, 0) is a full
        // push right and (0, 1) a full push up.
        JoyStick.instance.OnDrag(new PointerEventData { position = JoyStick.instance.transform.position + new Vector3(x, y) * Scenes.StickRadius });
    }

    protected static void WalkIn()
    {
        Stick(1f, 0f);
        // Walks right until the fighters are less than 3.7 apart, giving up after 600 frames, then
        // lets go of the stick and runs one frame so the release takes effect.
        for (int i = 0; i < 600 && Distance >= 3.7f; i++) Engine.Frame();
        JoyStick.instance.OnPointerUp(null);
        Engine.Frame();
    }

    // Fights until it ends: punching (to win) or standing there (to lose).
    protected static void FightToTheEnd(bool punch)
    {
        // Each round walks back in if the fighters drifted more than 3.8 apart, punches if asked,
        // then waits 0.3 seconds. There are at most 600 rounds, and the test fails if the fight
        // still has not ended.
        for (int i = 0; i < 600 && !GameManager.gameEnd; i++)
        {
            if (Distance > 3.8f) WalkIn();
            if (punch) Tap("FistAttackBtn");
            Wait(0.3f);
        }
        Assert.True(GameManager.gameEnd);
    }
}
