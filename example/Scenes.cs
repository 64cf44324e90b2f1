// The scenes the game loads, built as Unity's scene files would hold them: objects, the game's scripts, wired fields and buttons.
// Art and audio are blank placeholders named for what they show.
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Every per-fighter array in these scenes follows this order: pictures, chooser buttons and
    /// their index argument, announcer clips and GameScene's fighter prefabs. There are 15 entries.
    /// Index 7 gets the prefab name "Vitaly", and index 10 throws "BottleWep".
    /// </summary>
    public static readonly string[] Fighters = { "Petro", "Julia", "Andrii", "Oleg", "Yuri", "Oleksandr", "Arseniy", "Vitalii", "Arsen", "Mikheil", "Parubok", "Dopa", "Bilyj", "Nadia", "Volodymyr" };
    /// <summary>
    /// One campaign button and one arrow are built for each of these nine names, in this order.
    /// </summary>
    public static readonly string[] Fights = { "FightOne", "FightTwo", "FightThree", "FightFour", "FightFive", "FightSix", "FightSeven", "FightEight", "FightNine" };
    /// <summary>
    /// Program.Stick and the joystick's radius share this value, so "stick 1 0" reaches exactly the
    /// stick's reach.
    /// </summary>
    public const float StickRadius = 100f;

    /// <summary>
    /// A name must be registered here before LoadScene can use it. Engine's loader looks the name
    /// up with the dictionary indexer, so an unknown name throws.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("FirstScene", FirstScene);
        Engine.AddScene("IntroScene", IntroScene);
        Engine.AddScene("ChooseACharacter", ChooseACharacter);
        Engine.AddScene("ChooseOponent", ChooseOponent);
        Engine.AddScene("ChooseBackground", ChooseBackground);
        Engine.AddScene("ArcadeScene", ArcadeScene);
        Engine.AddScene("GameScene", GameScene);
        Engine.AddScene("AboutUs", AboutUs);
        Engine.AddScene("Settings", Settings);
    }

    // The game starts at FirstScene.
    public static void Start()
    {
        // Clearing first lets Start be called again with no leftover objects, timers, errors or
        // time.
        Engine.Clear();
        Register();
        SceneManager.LoadScene("FirstScene");
        // Engine.Frame builds a pending scene only at the end of a frame, so the new scene's
        // scripts wake and start on the second frame.
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>
    /// SetParent with false keeps local values, and the position is set after parenting, so x and y
    /// are relative to the parent. An inactive object hides its whole subtree from Engine.Objects.
    /// </summary>
    static GameObject Go(string name, GameObject parent = null, bool active = true, float x = 0f, float y = 0f)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Sprites are placeholders named for what they show; a null name leaves the image with no
    /// sprite.
    /// </summary>
    static Image Img(string name, GameObject parent, string sprite = null, bool active = true)
    {
        var image = Go(name, parent, active).AddComponent<Image>();
        if (sprite != null) image.sprite = new Sprite(sprite);
        return image;
    }

    /// <summary>
    /// A panel is a bare image used as a container. Built inactive, its children stay out of the
    /// walk until it is activated.
    /// </summary>
    static GameObject Panel(string name, GameObject parent, bool active) { return Img(name, parent, null, active).gameObject; }

    /// <summary>
    /// The button's click gets one persistent call of the named method on target, with arg if one
    /// is given. Engine.Tap runs it when the typed line equals that method name or the call's line.
    /// </summary>
    static Button Btn(string name, GameObject parent, MonoBehaviour target, string method, object arg = null, string sprite = null, bool active = true)
    {
        var button = Img(name, parent, sprite, active).gameObject.AddComponent<Button>();
        button.onClick.AddPersistentListener(target, method, arg);
        return button;
    }

    /// <summary>
    /// This returns the object, not the Text, so callers that keep the Text call GetComponent.
    /// </summary>
    static GameObject Txt(string name, GameObject parent, string text, bool active = true)
    {
        var go = Go(name, parent, active);
        go.AddComponent<Text>().text = text;
        return go;
    }

    static AudioClip Clip(string name) { return new AudioClip(name, 1f); }
    /// <summary>
    /// Pics gives one sprite per fighter in Fighters order, named for example "Petro description"
    /// for the suffix " description".
    /// </summary>
    static Sprite[] Pics(string suffix) { return Fighters.Select(f => new Sprite(f + suffix)).ToArray(); }
    /// <summary>
    /// These are ten sprites, "Background 1" to "Background 10", at indices 0 to 9.
    /// </summary>
    static Sprite[] Backgrounds() { return Enumerable.Range(1, 10).Select(i => new Sprite("Background " + i)).ToArray(); }

    public static void FirstScene()
    {
        var music = Go("Menu music");
        music.AddComponent<AudioSource>();
        music.AddComponent<BackGroundMusic>().menu = Clip("Menu music");
        var c = Go("Canvas");
        var m = c.AddComponent<FirstSceneManager>();
        Txt("About Us", c, "About Us");
        Btn("Campaign", c, m, "ArcadeBtn");
        m.onevsonebutton = Btn("1 vs 1", c, m, "OneVsOneBTN", sprite: "1 vs 1").gameObject;
        m.campaignnotcomplete = new Sprite("Campaign not complete");
        // The unlock text starts inactive. The manager also gets the button and a second sprite
        // for that button.
        m.onevsonetext = Txt("Campaign text", c, "Complete the campaign to unlock 1 vs 1", false);
        m.leaderbord = Btn("Records", c, m, "RecordsBtn").gameObject;
        Btn("About", c, m, "AboutUsBtn");
        Btn("Settings", c, m, "SettingsBtn");
        Btn("Leaderboards", c, m, "openLeaderAchiev");
        m.LeaderAchievPanel = Panel("Leaderboards and achievements", c, false);
        Btn("Close", m.LeaderAchievPanel, m, "closeLeaderAchiev");
        // Both flags call setLang, with 0 and 1. Tap takes the first matching event in walk order,
        // so typing just "setLang" hits the Japanese flag. The two flags are told apart only by
        // the call's line.
        m.japaneseF = Btn("Japanese flag", c, m, "setLang", 0);
        m.usaF = Btn("USA flag", c, m, "setLang", 1);
        Btn("Exit", c, m, "exitBtn");
        // Yes and No are children of the inactive exit panel, so neither can be tapped until the
        // panel is active.
        m.exitpanel = Panel("Exit?", c, false);
        Btn("Yes", m.exitpanel, m, "YesExitBtn");
        Btn("No", m.exitpanel, m, "NoExitBtn");
        m.loadingText = Txt("Loading", c, "Loading...");
    }

    public static void IntroScene()
    {
        var c = Go("Canvas");
        Txt("Intro", c, "Nine fights stand between you and the campaign's end.");
        Btn("Next", c, c.AddComponent<IntroSceneManager>(), "nextBtn");
    }

    // The fighters to show are the chooser's children; one button for each fighter.
    static GameObject[] Chooser(GameObject c, MonoBehaviour chooser, out GameObject description, out GameObject next)
    {
        // The fighter images are the chooser's children in Fighters order, so child i shows
        // fighter i.
        foreach (string f in Fighters) Img(f, chooser.gameObject, f);
        description = Img("Description", c, "Choose a fighter").gameObject;
        // Play starts with the "Next (not yet)" sprite; callers hand the manager the "Next" sprite
        // separately.
        next = Btn("Play", c, chooser, "PlayBtn", sprite: "Next (not yet)").gameObject;
        Btn("Back", c, chooser, "backBtn");
        // Each fighter button passes its own index. For example, "Oleg button" calls
        // ActivateFighter with 3. The array returned is in index order.
        return Enumerable.Range(0, Fighters.Length).Select(i => Btn(Fighters[i] + " button", c, chooser, "ActivateFighter", i, Fighters[i]).gameObject).ToArray();
    }

    public static void ChooseACharacter()
    {
        var c = Go("Canvas");
        var m = Go("Fighters", c).AddComponent<ChooseCharacter>();
        Chooser(c, m, out m.choosefigherimage, out m.nextBtn);
        m.fighterDesc = Pics(" description");
        m.nextBtnPic = new Sprite("Next");
    }

    public static void ChooseOponent()
    {
        var c = Go("Canvas");
        var m = Go("Opponents", c).AddComponent<ChooseOponent>();
        m.buttons = Chooser(c, m, out m.choosefigherimage, out m.nextBtn);
        // Each opponent button gets an inactive "Forbidden" image child, which ChooseOponent can
        // reach through the kept buttons array.
        foreach (GameObject b in m.buttons) Img("Forbidden", b, "Forbidden", false);
        m.fighterDesc = Pics(" description");
        m.nextBtnPic = new Sprite("Next");
    }

    public static void ChooseBackground()
    {
        var c = Go("Canvas");
        var m = c.AddComponent<ChooseBackgroundManager>();
        m.backgroundImage = Img("Background", c).gameObject;
        m.backgrounds = Backgrounds();
        // Both sides get one image per fighter, named for example "You: Petro" and "Opponent:
        // Petro", all active as built.
        m.player = Fighters.Select(f => Img("You: " + f, c, f).gameObject).ToArray();
        m.ai = Fighters.Select(f => Img("Opponent: " + f, c, f).gameObject).ToArray();
        Btn("Left", c, m, "leftbtn");
        Btn("Right", c, m, "rightbtn");
        Btn("Play", c, m, "playbtn");
        Btn("Back", c, m, "backBtn");
        m.loadingText = Txt("Loading", c, "Loading...");
    }

    public static void ArcadeScene()
    {
        var c = Go("Canvas");
        // This AudioSource sits on the canvas, the same object as ArcadeManager, which is given
        // the campaign and victory clips.
        c.AddComponent<AudioSource>();
        var m = c.AddComponent<ArcadeManager>();
        m.sprites = Pics("");
        m.normal = Clip("Campaign music");
        m.win = Clip("Victory tune");
        m.FighterChosen = Img("Your fighter", c).gameObject;
        // The fight buttons are built without Btn and wired next, each to BtnClick with itself as
        // the argument. All nine share a method name, so typing "BtnClick" taps FightOne.
        m.buttons = Fights.Select(f => Img(f, c).gameObject.AddComponent<Button>()).ToArray();
        foreach (Button b in m.buttons) b.onClick.AddPersistentListener(m, "BtnClick", b);
        m.arrows = Fights.Select(f => Img("Arrow to " + f, c, "Arrow").gameObject).ToArray();
        m.totaltime = Txt("Total time", c, "").GetComponent<Text>();
        // Restart and Reset both call ResetBtn, but only the Restart object is kept in a field.
        m.playbtn = Btn("Play", c, m, "PlayArcadeButon").gameObject;
        m.restartbtn = Btn("Restart", c, m, "ResetBtn").gameObject;
        Btn("Reset", c, m, "ResetBtn");
        Btn("Menu", c, m, "MenuBtn");
        m.resetPanel = Panel("Reset the campaign?", c, false);
        Btn("Yes", m.resetPanel, m, "ResetYES");
        Btn("No", m.resetPanel, m, "ResetNo");
        m.completeCampaignPanel = Panel("Campaign complete", c, false);
        Btn("Menu", m.completeCampaignPanel, m, "PanelMenuBtn");
        m.loadingText = Txt("Loading", c, "Loading...");
    }

    public static void AboutUs()
    {
        var c = Go("Canvas");
        Txt("About Us", c, "A fighting game made by a small team.");
        Btn("Back", c, c.AddComponent<AboutUsManager>(), "backBtn");
    }

    public static void Settings()
    {
        var c = Go("Canvas");
        var m = c.AddComponent<SettingsManager>();
        // Both state texts start empty.
        m.soundText = Txt("Sound state", c, "").GetComponent<Text>();
        m.vibrateText = Txt("Vibrate state", c, "").GetComponent<Text>();
        Btn("Sound", c, m, "SoundBtn");
        Btn("Vibrate", c, m, "VibrateBtn");
        Btn("Back", c, m, "backBtn");
    }

    public static void GameScene()
    {
        var background = Go("Background");
        background.AddComponent<SpriteRenderer>();
        // Ground has no Rigidbody2D and its box is not a trigger, so in Engine's physics fighters'
        // bodies land on it.
        var ground = Go("Ground", null, true, 0f, -3.5f);
        ground.tag = "ground";
        ground.AddComponent<BoxCollider2D>().size = new Vector2(40f, 1f);

        var sounds = Go("Sounds").AddComponent<Sounds>();
        sounds.specialme = Clip("Special (you)");
        sounds.specialai = Clip("Special (opponent)");
        sounds.broke = Clip("Weapon hit");
        sounds.block = Clip("Block");
        sounds.punch = new[] { Clip("Punch 1"), Clip("Punch 2"), Clip("Punch 3") };
        sounds.background = Clip("Fight music");
        sounds.lose = Clip("Lose");
        sounds.aplause = Clip("Applause");

        var announcer = Go("Announcer");
        announcer.AddComponent<AudioSource>();
        var cs = announcer.AddComponent<CharacterSounds>();
        cs.charstart = Fighters.Select(f => Clip("Announcer: " + f)).ToArray();
        cs.charwin = Fighters.Select(f => Clip(f + " wins")).ToArray();
        cs.charlose = Fighters.Select(f => Clip(f + " loses")).ToArray();

        var c = Go("Canvas");
        c.AddComponent<AudioSource>();
        var m = c.AddComponent<GameManager>();
        // These fighters are prefabs, taken out of the scene by Asset. They show and run only once
        // cloned.
        m.fighters = Enumerable.Range(0, Fighters.Length).Select(Fighter).ToArray();
        // The spawn points sit at x -6 and x 6 at the root, not under the canvas.
        m.playerspawn = Go("Player spawn", null, true, -6f, 0f);
        m.aispawn = Go("Opponent spawn", null, true, 6f, 0f);
        m.background = background;
        m.backgrounds = Backgrounds();
        m.sprites = Pics("");
        m.playerPic = Img("Your portrait", c).gameObject;
        m.aiPic = Img("Opponent portrait", c).gameObject;
        m.timer = Txt("Timer", c, "").GetComponent<Text>();
        m.specialpics = Pics(" special");
        m.specialattackbtn = Btn("Special", c, m, "SpecialAbilityAttackBtn");
        Btn("Fist", c, m, "FistAttackBtn");
        // Block holds while pressed: on at the press, off at the let-go.
        var block = Img("Block", c).gameObject.AddComponent<EventTrigger>();
        // Press and let-go are two entries on one EventTrigger. triggers[^1] is the entry just
        // added, so each gets its own method, typed as "BlockOn" or "BlockOff".
        foreach (var (id, method) in new[] { (EventTriggerType.PointerDown, "BlockOn"), (EventTriggerType.PointerUp, "BlockOff") })
        {
            block.triggers.Add(new EventTrigger.Entry { eventID = id });
            block.triggers[^1].callback.AddPersistentListener(m, method);
        }
        m.playpause = new[] { new Sprite("Play"), new Sprite("Pause") };
        m.pauseplaybtn = Btn("Pause", c, m, "pauseplayBtn", sprite: "Pause").gameObject;
        // Back starts inactive.
        m.backButton = Btn("Back", c, m, "backBtn", active: false).gameObject;
        m.pausetext = Txt("Paused", c, "Pause");
        m.pauseendpanel = Panel("Leave the fight?", c, false);
        Btn("Yes", m.pauseendpanel, m, "PauseEndYes");
        Btn("No", m.pauseendpanel, m, "PauseEndNo");

        m.winOrlose = new[] { new Sprite("You win"), new Sprite("You lose") };
        m.gameoverarcade = Panel("Campaign fight over", c, false);
        m.winOrlosepicArcade = Img("Result", m.gameoverarcade).gameObject;
        // Next and Campaign map both call arcadeMenuBtn.
        m.arcadenextbtn = Btn("Next", m.gameoverarcade, m, "arcadeMenuBtn").gameObject;
        m.arcademenubtn = Btn("Campaign map", m.gameoverarcade, m, "arcadeMenuBtn").gameObject;
        m.restartCampaignBattle = Btn("Retry", m.gameoverarcade, m, "RestartBtn").gameObject;
        m.loadingtextarcade = Txt("Loading", m.gameoverarcade, "Loading...", false);
        m.gameovernormal = Panel("Fight over", c, false);
        m.winOrlosepicNormal = Img("Result", m.gameovernormal).gameObject;
        // Restart here and Retry in the campaign panel both call RestartBtn. Tap reaches only the
        // one whose panel is active.
        Btn("Restart", m.gameovernormal, m, "RestartBtn");
        Btn("Menu", m.gameovernormal, m, "MenuBtn");
        m.loadingtextnormal = Txt("Loading", m.gameovernormal, "Loading...", false);

        var health = c.AddComponent<HealthManager>();
        // These are plain images whose fill the host prints once it drops below 1.
        health.playerHealth = Img("Your health", c);
        health.aiHealth = Img("Opponent health", c);
        health.playerSpecial = Img("Special charge", c);
        var stick = Img("Joystick", c).gameObject;
        // The joystick's local position is set after Img. Program.Stick works from its world
        // position.
        stick.transform.localPosition = new Vector3(150f, 150f);
        stick.AddComponent<JoyStick>().radius = StickRadius;
        var tutorial = c.AddComponent<TutorialManager>();
        // Unlike the other panels, the tutorial panel starts active.
        tutorial.tutorialPanel = Panel("Tutorial: walk with the stick, punch, block, use your special", c, true);
        Btn("Close", tutorial.tutorialPanel, tutorial, "closeTutorial");
    }

    /// <summary>
    /// Prefab takes the object out of the scene's roots, so it is never walked or updated. Only its
    /// clones appear.
    /// </summary>
    static GameObject Asset(string name, string tag = "Untagged")
    {
        var go = Engine.Prefab(new GameObject(name));
        go.tag = tag;
        go.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
        return go;
    }

    // A part of a fighter that strikes: a trigger box in front of it (a fighter faces left at localScale.x = 1).
    static GameObject Part(string name, GameObject fighter, string tag, float x, float y, float width, float height, string sprite = null)
    {
        var part = Go(name, fighter, true, x, y);
        part.tag = tag;
        var box = part.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = true;
        if (sprite != null) part.AddComponent<SpriteRenderer>().sprite = new Sprite(sprite);
        return part;
    }

    /// <summary>
    /// With a gravity scale of 0, Engine's physics adds no fall to the thrown weapon.
    /// </summary>
    static GameObject Thrown(string name)
    {
        var weapon = Asset(name, "Weapon");
        weapon.AddComponent<Rigidbody2D>().gravityScale = 0f;
        var box = weapon.AddComponent<BoxCollider2D>();
        box.size = new Vector2(0.6f, 0.6f);
        box.isTrigger = true;
        return weapon;
    }

    // A fighter prefab: body, fist, leg, hand, position check, special weapon, effects, and its clips' animation events.
    static GameObject Fighter(int i)
    {
        // Index 7 is named "Vitaly", not "Vitalii", and that name picks the weapon branch below.
        // The sprite keeps the Fighters spelling.
        string name = i == 7 ? "Vitaly" : Fighters[i];
        var f = Asset(name);
        f.GetComponent<SpriteRenderer>().sprite = new Sprite(Fighters[i]);
        var rb = f.AddComponent<Rigidbody2D>();
        // At a scale of 3, Engine's physics adds about -0.49 to the vertical velocity each frame:
        // 9.81 × 3 / 60.
        rb.gravityScale = 3f;
        f.AddComponent<BoxCollider2D>().size = new Vector2(2f, 4f);
        f.AddComponent<AudioSource>();
        var anim = f.AddComponent<Animator>();
        var m = f.AddComponent<CharacterMovement>();
        m.rb = rb;
        m.anim = anim;
        m.speed = 4f;
        m.JumpForce = 12f;
        m.hand = Go("Hand", f, true, -1.2f, 0.5f);
        m.positionCheck = Go("Position check", f);
        // Fist and leg boxes reach 2.4 ahead, the fist at hand height 0.5 and the leg low at -1.2.
        m.fist = Part("Fist", f, "Fist", -2.4f, 0.5f, 1.2f, 0.5f);
        m.leg = Part("Leg", f, "Leg", -2.4f, -1.2f, 1.2f, 0.5f);
        m.hiteffect = new[] { Asset("Hit effect"), Asset("Punch effect"), Asset("Kick effect") };
        m.blockEffect = Asset("Block effect");
        m.bameffect = Asset("Bam effect");
        m.bottleparts = Asset("Bottle parts");
        m.smokeeffect = Asset("Smoke effect");
        m.explosioneffect = Asset("Explosion effect");
        // Animation events call these methods at the given clip times, in seconds.
        anim.AddClipEvent("FistAttack", 0.1f, "enablefistcollider");
        anim.AddClipEvent("LegKick", 0.15f, "enablelegcollider");
        if (name == "Oleg")
        {
            // Oleg's fork is a child trigger part that the Throw clip turns on at 0.2 and off at
            // 0.6. wepname is the part's own name.
            m.olegwep = Part("OlegWep", f, "Weapon", -3f, 0.5f, 3f, 0.5f, "Fork");
            m.wepname = "OlegWep";
            anim.AddClipEvent("Throw", 0.2f, "enablefork");
            anim.AddClipEvent("Throw", 0.6f, "disablefork");
        }
        else if (name == "Vitaly")
        {
            m.vitalywep = Part("VitalyWep", f, "Weapon", -2.6f, 0.5f, 1.6f, 0.8f, "Boxing glove");
            m.wepname = "VitalyWep";
            anim.AddClipEvent("Throw", 0.2f, "enableglove");
            anim.AddClipEvent("Throw", 0.6f, "disableglove");
        }
        else if (name == "Arsen")
        {
            m.arsenwep = Go("Gun", f, true, -1.5f, 0.5f);
            m.arsenwep.AddComponent<SpriteRenderer>().sprite = new Sprite("Gun");
            m.shootspot = Go("Shoot spot", f, true, -2f, 0.5f);
            m.gunfire = Asset("Gun fire");
            // weapon and bullet are the same prefab. wepname adds "(Clone)" because Engine.Clone
            // names each copy that way.
            m.weapon = m.bullet = Thrown("Bullet");
            m.wepname = "Bullet(Clone)";
            anim.AddClipEvent("Throw", 0.1f, "enablegun");
            anim.AddClipEvent("Throw", 0.3f, "gunshot");
            anim.AddClipEvent("Throw", 0.6f, "disablegun");
        }
        else if (name == "Volodymyr")
        {
            m.volodymyrwep = Part("VolodymyrWep", f, "Weapon", -2.5f, -1.5f, 4f, 1f);
            // The collider starts disabled, so Engine's physics ignores this part until the Throw
            // event at 0.45 enables it.
            m.volodymyrwep.GetComponent<BoxCollider2D>().enabled = false;
            m.wepname = "VolodymyrWep";
            anim.AddClipEvent("Throw", 0.45f, "enablevolodymyrwepcol");
        }
        else
        {
            // Each other fighter throws a prefab named after them plus "Wep", for example
            // "PetroWep", whose clones are named "PetroWep(Clone)". Index 10 throws "BottleWep"
            // instead.
            m.weapon = Thrown(i == 10 ? "BottleWep" : Fighters[i] + "Wep");
            m.wepname = m.weapon.name + "(Clone)";
            anim.AddClipEvent("Throw", 0.3f, "AttackWepFunction");
        }
        return f;
    }
}
