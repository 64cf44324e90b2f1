// The host: does the engine's part for the game. It builds the scenes, runs the frames at 60 a second,
// delivers the typed taps and prints the screen after each line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // The invariant culture makes float.Parse read "wait 0.5" and ToString("f2") print with a
        // dot, whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Start();
        Console.WriteLine(Screen());
        string line;
        // The loop ends at the end of input, when ReadLine gives null, or once a script has set
        // Engine.quit, in which case the last screen is not printed.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            if (w[0] == "wait" && w.Length == 2)
            {
                // Engine.Run rounds seconds to whole frames: "wait 1" runs 60 frames and "wait
                // 0.01" runs one.
                Engine.Run(float.Parse(w[1]));
            }
            else
            {
                // "stick X Y" drags and "release" lets go. Any other line is rejoined with single
                // spaces and given to Engine.Tap, which matches it against a wired method name or
                // a call's line.
                string error = w[0] == "stick" && w.Length == 3 ? Stick(float.Parse(w[1]), float.Parse(w[2]), false)
                    : w[0] == "release" ? Stick(0f, 0f, true) : Engine.Tap(string.Join(" ", w));
                if (error != null) Console.WriteLine(error);
                // Two frames follow every input. A scene queued during the first frame is built at
                // its end, and its scripts wake and start on the second.
                Engine.Frame();
                Engine.Frame();
            }
            if (!Engine.quit) Console.WriteLine(Screen());
        }
        Console.WriteLine("the game quit");
    }

    // Drags the on-screen stick to X, Y (each -1..1 of its reach), or lets it go.
    static string Stick(float x, float y, bool release)
    {
        // The first active object that has a drag handler, in walk order, counts as the joystick.
        GameObject stick = Engine.Objects().FirstOrDefault(go => go.GetComponent<IDragHandler>() != null);
        if (stick == null) return "no joystick here";
        // The offset is scaled by StickRadius. For example, "stick 1 0" puts the pointer 100 units
        // right of the stick's position.
        var data = new PointerEventData { position = stick.transform.position + new Vector3(x, y) * Scenes.StickRadius };
        // A release sends pointer-up at (0, 0) scaled, which is the stick's own position.
        if (release) stick.GetComponent<IPointerUpHandler>().OnPointerUp(data); else stick.GetComponent<IDragHandler>().OnDrag(data);
        return null;
    }

    static string Screen()
    {
        var lines = new List<string> { "== " + SceneManager.GetActiveScene().name + " at " + Time.time.ToString("f2") + " s" };
        var sounds = new List<string>();
        foreach (GameObject go in Engine.Objects())
        {
            Image image = go.GetComponent<Image>();
            Text text = go.GetComponent<Text>();
            Button button = go.GetComponent<Button>();
            EventTrigger trigger = go.GetComponent<EventTrigger>();
            SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
            AudioSource audio = go.GetComponent<AudioSource>();
            // Playing sounds are gathered from every active object, including objects that get no
            // line of their own.
            if (audio != null && audio.isPlaying) sounds.Add(audio.clip.name);
            // Only objects that show an image, a text or a sprite are listed.
            if (image == null && text == null && sprite?.sprite == null) continue;
            string s = "  " + go.name;
            if (image?.sprite != null) s += " [" + image.sprite.name + "]";
            // The fill is printed only below 1, so a full bar shows no number.
            if (image != null && image.fillAmount < 1f) s += " fill " + image.fillAmount.ToString("f2");
            if (text != null) s += " \"" + text.text + "\"";
            if (sprite?.sprite != null) s += " [" + sprite.sprite.name + "] at (" + go.transform.position.x.ToString("f1") + ", " + go.transform.position.y.ToString("f1") + ")";
            if (button != null) s += " <" + button.onClick + ">" + (button.IsInteractable() ? "" : " not interactable");
            if (trigger != null) s += " <" + string.Join(" | ", trigger.triggers.Select(e => e.eventID + ": " + e.callback)) + ">";
            lines.Add(s);
        }
        lines.Add("  sound: " + (sounds.Count == 0 ? "none" : string.Join(", ", sounds)));
        return string.Join("\n", lines);
    }
}
