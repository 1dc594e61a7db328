// The game scene (scene 2) as its Unity scene holds it, built in code, and the prefabs that the
// game loads. Scenes 0 (home) and 1 (level menu) are not part of this project: they load empty.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class GameScene
{
    /// <summary>
    /// Scenes 0 and 1 get empty builders, so loading either leaves a scene with no GameManager.
    /// Each prefab is first made as a scene object and then passed to Resources.Register, which
    /// takes it and everything below it out of the scene, so none of them shows until it is
    /// instantiated. Register must run before SceneHost.Load(2), because Build loads the Line
    /// prefab.
    /// </summary>
    public static void Register()
    {
        SceneHost.Register(0, () => { });
        SceneHost.Register(1, () => { });
        SceneHost.Register(2, Build);
        foreach (char letter in "ABCDEFGHIJKLMNOPQRSTUVWXYZ")
        {
            // The tile's name is its letter, and that name is also its path in Resources.
            var tile = new GameObject(letter.ToString()) { tag = "Latter" };
            // The stub raycast hits a tile when the point lies within 60 units of its centre on
            // both axes, which is half of this 120 by 120 size.
            tile.AddComponent<Collider2D>().size = new Vector2(120f, 120f);
            tile.AddComponent<ButtomMainWorScript>();
            tile.AddComponent<Animator>();
            Resources.Register(tile.name, tile);
        }
        string[] boxes = { "Two", "Three", "Four" };
        // Box n holds n + 2 slots: Two gets 2, Three 3 and Four 4. Each slot starts with its
        // renderer and animator disabled, so an empty box shows no letters and Player.Boxes prints
        // '_' for each slot.
        for (int n = 0; n < boxes.Length; n++)
        {
            var box = new GameObject(boxes[n]);
            for (int i = 0; i < n + 2; i++)
            {
                var slot = Obj("Slot" + i, box);
                slot.AddComponent<SpriteRenderer>().enabled = false;
                slot.AddComponent<Animator>().enabled = false;
            }
            Resources.Register(box.name, box);
        }
        var line = new GameObject("Line");
        line.AddComponent<LineRenderer>();
        line.AddComponent<Line>();
        Resources.Register(line.name, line);
    }

    /// <summary>
    /// Every field of the GameManager is set here, before the first SceneHost.Step calls its Awake
    /// and Start.
    /// </summary>
    static void Build()
    {
        var gm = Obj("GameManager").AddComponent<GameManager>();
        // The clips are blank objects; the name of a clip is what playing it writes into
        // SceneHost.Events.
        gm.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "click" };
        Obj("FadeObj").AddComponent<Animator>();
        foreach (string name in new[] { "TopBGImg", "sakal1", "sakal2", "skru1", "skru2", "CircleBg" }) Obj(name);
        Obj("Main Camera").AddComponent<Camera>();
        Obj("EventSystem").AddComponent<EventSystem>();
        Obj("LvlText").AddComponent<Text>();
        Obj("ShareRateObj").AddComponent<ShareAndRate>();
        Obj("AdMobManager").AddComponent<AdMobManager>();
        var sound = Obj("SoundManager").AddComponent<SoundManagerScript>();
        sound.AS = sound.gameObject.AddComponent<AudioSource>();
        sound.correct = new AudioClip { name = "correct" };
        sound.wrong = new AudioClip { name = "wrong" };
        sound.DanceGirl = new AudioClip { name = "DanceGirl" };
        sound.WinAudio = new AudioClip { name = "WinAudio" };

        // Tiles on a circle; one row a box, indexed as OnSpel counts them.
        var pos = Obj("ButtomLetterObj").AddComponent<BottomPos>();
        // Circle(4) gives (0, 300), (300, 0), (0, -300), (-300, 0): the first tile is at the top
        // and the rest follow clockwise.
        pos.ButtomLatterPosFour = Circle(4);
        pos.ButtomLatterPosFive = Circle(5);
        // All three box lengths share one array of eight rows, each 120 lower than the last: y
        // runs 1400, 1280 and so on down to 560, all at x 0.
        pos.TopTwoBGBoxPos = pos.TopThreeBGBoxPos = pos.TopFourBGBoxPos =
            Enumerable.Range(0, 8).Select(i => new Vector3(0f, 1400f - 120f * i, 0f)).ToArray();
        gm.lineFactory = Obj("LineFactory").AddComponent<LineFactory>();
        // LineFactory.Start fills its pool from this prefab, so the prefab must be set before the
        // first frame.
        gm.lineFactory.linePrefab = Resources.Load<GameObject>("Line");
        gm.AllBtn = new List<GameObject>();
        Btn("SkipBtn", null, gm.SKBtnclick);

        gm.GirlsImg = Obj("GirlsImg").AddComponent<Image>();
        gm.GlImg = Sprites("GlImg", 3);
        gm.allgirl1 = Sprites("allgirl1", 5);
        gm.allgirl2 = Sprites("allgirl2", 5);
        gm.allgirl3 = Sprites("allgirl3", 5);
        gm.OtherFG1 = Sprites("OtherFG1", 20);
        gm.OtherFG2 = Sprites("OtherFG2", 20);
        gm.OtherFG3 = Sprites("OtherFG3", 20);
        gm.MainGirlImage = Obj("MainGirlImage", null, false);
        // Dance is added first so that it is child 0, the child Player.Show reads for the dance
        // trigger. Pose is child 0 of OtherFinalGirl for the same reason.
        Obj("Dance", gm.MainGirlImage).AddComponent<Animator>();
        Btn("GoBtn", gm.MainGirlImage, gm.GobtnClikckEvent1);
        gm.OtherFinalGirl = Obj("OtherFinalGirl", null, false);
        Obj("Pose", gm.OtherFinalGirl).AddComponent<Image>();
        Btn("GoBtn", gm.OtherFinalGirl, gm.GobtnClikckEvent1);

        // The win panel and both girl panels start inactive, which also hides every button under
        // them, including the two named GoBtn.
        gm.WinCan = Obj("WinCan", null, false);
        gm.NextBtn = Btn("NextBtn", gm.WinCan, gm.Reload).gameObject;
        gm.HomeBtn = Btn("HomeBtn", gm.WinCan, gm.HomeBtnClickEvent).gameObject;
        gm.HomeBtn.SetActive(false);
        Btn("RetryBtn", gm.WinCan, gm.RetryBtnClick);
        Btn("ReplayBtn", gm.WinCan, gm.RBClick);
        Btn("OkBtn", gm.WinCan, gm.OkBtnClickEvent);

        // The level-end dialogues of levels 1 to 4: a cloud with the question, a yes (AnsBtn1)
        // and a no (AnsBtn2) button, and the character who talks.
        gm.MainQuetionObj = new GameObject[4];
        gm.CloudObj = new GameObject[4];
        gm.ButtonObj = new GameObject[4];
        gm.girlObj = new GameObject[4];
        var yes = new Button[4];
        var no = new Button[4];
        // The names inside each dialogue repeat across all four. GameObject.Find takes the first
        // match that is active in its hierarchy, so when one dialogue is active it finds that
        // dialogue's QutionText.
        for (int k = 0; k < 4; k++)
        {
            var main = gm.MainQuetionObj[k] = Obj("Quetion" + (k + 1), null, false);
            gm.CloudObj[k] = Obj("Cloud", main);
            gm.CloudObj[k].AddComponent<Animator>();
            Obj("QutionText", gm.CloudObj[k]).AddComponent<Text>();
            gm.ButtonObj[k] = Obj("Buttons", main);
            gm.ButtonObj[k].AddComponent<Animator>();
            yes[k] = Btn("AnsBtn1", gm.ButtonObj[k], gm.YasBtnClick);
            // Only the yes button gets a Label child with Text, which is where Player.Show reads a
            // button's caption.
            Obj("Label", yes[k].gameObject).AddComponent<Text>();
            no[k] = Btn("AnsBtn2", gm.ButtonObj[k], gm.NoBtnClick);
            gm.girlObj[k] = Obj("Girl", main);
            gm.girlObj[k].AddComponent<Animator>();
        }
        // Of the yes buttons, only level 3's is kept in a field; the others are reached only
        // through their YasBtnClick listener.
        gm.Btn1ofWrong = no[0];
        gm.Btn2ofWrong = no[1];
        gm.Button3ofTrue = yes[2];
        gm.Button3ofFalse = no[2];
        gm.Btn4OfWrong = no[3];
        gm.EnterNameInput = Obj("EnterNameInput", gm.MainQuetionObj[0]).AddComponent<InputField>();
        // Player.Shows treats the trigger IsOut as off screen, so the name field here, and the
        // girl choice below, start hidden though they are active.
        gm.EnterNameInput.gameObject.AddComponent<Animator>().trigger = "IsOut";
        gm.GirlChooseMainObj = Obj("GirlChooseMainObj", gm.MainQuetionObj[2]);
        gm.GirlChooseMainObj.AddComponent<Animator>().trigger = "IsOut";
        foreach (string name in new[] { "Zoya", "Yali", "Rex" }) Btn(name, gm.GirlChooseMainObj, gm.YasBtnClick);
        gm.GirlTalkImg = Obj("GirlTalkImg", gm.MainQuetionObj[3]);
        gm.GirlTalkImg.AddComponent<Image>();
        gm.KissObj = Obj("KissObj", gm.MainQuetionObj[3], false);

        // Each level has five lines, and its yes-caption array lines up with them index by index.
        // In level 3, index 1 (the partner question) has an empty caption.
        gm.AllQuetionLvl1 = new[] { "You found all the words!", "Do you like word games?", "What is your name?", "Hi", "See you in the next level!" };
        gm.Btn1ofTrue = new[] { "Thanks", "Yes", "OK", "Hello", "Bye" };
        gm.AllQuetionLvl2 = new[] { "Will you rate this game?", "Is it getting harder?", "Shall we go on?", "Keep finding words!", "See you soon!" };
        gm.Btn2ofTrue = new[] { "Rate", "Yes", "Yes", "OK", "Bye" };
        gm.AllQuetionLvl3 = new[] { "Share this game with a friend?", "Pick a dance partner", "Good choice!", "Let's dance", "Win level 5 to see the dance!" };
        gm.Btn3ofTrue = new[] { "Share", "", "Yes", "Yes", "OK" };
        gm.AllQuetionLvl4 = new[] { "Hi", "Did you miss me?", "Can I have a kiss?", "One more level to the dance!", "See you at level 5!" };
        gm.Btn4ofTrue = new[] { "Hi", "Yes", "Yes", "OK", "Bye" };
    }

    /// <summary>
    /// The GameObject constructor adds the object to the scene list. An object made inactive here,
    /// with all its children, is left out of Find and Active until it is set active.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent.transform);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// The button is created active, so whether it shows depends on its parent.
    /// </summary>
    static Button Btn(string name, GameObject parent, UnityAction click)
    {
        var button = Obj(name, parent).AddComponent<Button>();
        button.onClick.AddListener(click);
        return button;
    }

    /// <summary>
    /// The angle is 2π·i/count, with x from the sine and y from the cosine on radius 300, rounded
    /// to whole units. For count 5, i = 1 gives (285, 93), and rounding turns tiny values such as
    /// cos(π/2) into 0.
    /// </summary>
    static Vector2[] Circle(int count) => Enumerable.Range(0, count)
        .Select(i => new Vector2((float)System.Math.Round(300 * System.Math.Sin(2 * System.Math.PI * i / count)), (float)System.Math.Round(300 * System.Math.Cos(2 * System.Math.PI * i / count))))
        .ToArray();

    // Blank placeholders for the art.
    static Sprite[] Sprites(string name, int count) => Enumerable.Range(0, count).Select(i => new Sprite { name = name + "_" + i }).ToArray();
}
