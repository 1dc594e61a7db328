/*
 * Drives the word-tracing game through a Player helper. Each test builds a Player at a level,
 * traces words or clicks buttons by name, and then checks the scene objects, the saved PlayerPrefs
 * and the SceneHost.Events log of sounds, ads, URLs and scene loads. Win traces every word still
 * in StrSpl, which opens the level-end dialogue that Answer steps through one button at a time.
 * The tests share static state (Glob.vs, GameManager.otherfgcount, PlayerPrefs and
 * SceneHost.Events), so some set these values first and one restores Glob.vs in a finally block.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the example's game scene and plays it through the example's actions.
public class GameTests
{
    /// <summary>
    /// StrSpl is copied with ToList before tracing because each right trace removes its word from
    /// StrSpl, and changing a List while enumerating it throws.
    /// </summary>
    static void Win(Player p)
    {
        foreach (string word in p.Game.StrSpl.ToList()) p.Trace(word);
    }

    /// <summary>
    /// Clicks the buttons in order and fails on the first one that Click reports as not showing, so
    /// a dialogue step that hides a button stops the test at that step.
    /// </summary>
    static void Answer(Player p, params string[] buttons)
    {
        foreach (string button in buttons) Assert.True(p.Click(button), button + " does not show");
    }

    /// <summary>
    /// Looks up the question label by name on each call, so it returns whatever the dialogue shows
    /// at that moment.
    /// </summary>
    static string Question() => GameObject.Find("QutionText").GetComponent<Text>().text;

    /// <summary>
    /// Returns sprite names such as OtherFG1_2 or allgirl2_0, which the tests compare to tell which
    /// picture step the level has reached.
    /// </summary>
    static string Portrait(Player p) => p.Game.GirlsImg.sprite.name;

    /// <summary>
    /// Counts exact matches in the log, which lets a test check that an action fires once even when
    /// it is triggered twice, as with the double tap on OkBtn.
    /// </summary>
    static int Count(string line) => SceneHost.Events.Count(e => e == line);

    [Fact]
    public void StartLaysOutFourTilesAndTheBoxesOnATallScreen()
    {
        // At level 1 on a 1080x2160 screen the game deals the tiles S, T, A and R and four answer
        // boxes, one of two letters, two of three and one of four, each named by its length and
        // index.
        var p = new Player(1, 1080, 2160);
        var pos = GameObject.Find("ButtomLetterObj").GetComponent<BottomPos>();
        Assert.Equal("STAR", string.Concat(p.Game.AllBtn.Select(t => t.name)));
        // The cast to Vector2 drops z, so only the x and y of the fourth tile are compared with
        // the fourth four-tile slot.
        Assert.Equal(pos.ButtomLatterPosFour[3], (Vector2)p.Game.AllBtn[3].transform.position);
        Assert.Equal(new[] { "Two1 __", "Three1 ___", "Three2 ___", "Four1 ____" }, p.Boxes());
        Assert.Equal(pos.TopThreeBGBoxPos[2], GameObject.Find("Three2").transform.position);
        Assert.Equal(pos.TopFourBGBoxPos[3], GameObject.Find("Four1").transform.position);
        Assert.Equal("Level : 1", GameObject.Find("LvlText").GetComponent<Text>().text);
        Assert.True(GameObject.Find("SkipBtn").GetComponent<Button>().interactable);
        Assert.Contains("ad: banner shown", SceneHost.Events);
        // This 475 on the tall screen, against 445 at 720x1280 in the next test, is what tells the
        // two layouts apart.
        Assert.Equal(new Vector2(0f, 475f), GameObject.Find("TopBGImg").GetComponent<RectTransform>().anchoredPosition);
        Assert.Equal(1f, p.Game.GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void StartLaysOutFiveTilesOnAnotherScreenWithSoundOff()
    {
        // Glob.vs is static and later tests read it, so the finally block puts it back even when
        // an assertion fails.
        Glob.vs = false;
        try
        {
            var p = new Player(19, 720, 1280);
            Assert.Equal(GameObject.Find("ButtomLetterObj").GetComponent<BottomPos>().ButtomLatterPosFive[4], (Vector2)p.Game.AllBtn[4].transform.position);
            Assert.Equal(new Vector2(0f, 445f), GameObject.Find("TopBGImg").GetComponent<RectTransform>().anchoredPosition);
            Assert.Equal(0f, p.Game.GetComponent<AudioSource>().volume);
        }
        finally
        {
            Glob.vs = true;
        }
    }

    [Fact]
    public void OnlyARightNewTraceFillsTheNextBoxOfItsLength()
    {
        var p = new Player(1);
        // ART is a right three-letter answer, so it fills Three1, the first empty three-letter
        // box, and RAT then takes Three2.
        p.Trace("ART");
        Assert.Equal("Three1 ART", p.Boxes()[1]);
        Assert.Equal("sound: correct", SceneHost.Events.Last());
        Assert.All(p.Game.AllBtn, t => Assert.Equal("IsWin", t.GetComponent<Animator>().trigger));
        Assert.Empty(p.Game.lineFactory.GetActive());
        p.Trace("RAT");
        Assert.Equal("Three2 RAT", p.Boxes()[2]);
        // TAS and TA are not answers here and ART is already found, so each of them plays the
        // wrong sound and the IsWrong animation.
        foreach (string wrong in new[] { "TAS", "TA", "ART" })
        {
            p.Trace(wrong);
            Assert.Equal("sound: wrong", SceneHost.Events.Last());
            Assert.All(p.Game.AllBtn, t => Assert.Equal("IsWrong", t.GetComponent<Animator>().trigger));
        }
        // Clearing the log first shows that a one-letter trace makes no sound at all, right or
        // wrong.
        SceneHost.Events.Clear();
        p.Trace("A");
        Assert.Empty(SceneHost.Events);
        // Tracing ATA still fills Two1 with AT, which leaves STAR as the only word in StrSpl.
        p.Trace("ATA");
        Assert.Equal("Two1 AT", p.Boxes()[0]);
        Assert.Equal(new[] { "STAR" }, p.Game.StrSpl);
    }

    [Fact]
    public void AFiveLetterAnswerIsTakenWhenTracedOrSkippedAndTheLevelEnds()
    {
        var p = new Player(19);
        // Level 19 deals five tiles; their names joined form a five-letter word that is added to
        // StrSpl, so tracing it must count as an answer.
        string five = string.Concat(p.Game.AllBtn.Select(t => t.name));
        p.Game.StrSpl.Add(five);
        p.Trace(five);
        Assert.DoesNotContain(five, p.Game.StrSpl);
        Assert.Equal("sound: correct", SceneHost.Events.Last());
        // With that word the only one left, SkipBtn reveals it, which ends the level and shows
        // OtherFinalGirl.
        p.Game.StrSpl.Clear();
        p.Game.StrSpl.Add(five);
        Answer(p, "SkipBtn");
        Assert.True(Player.Shows(p.Game.OtherFinalGirl));
    }

    [Fact]
    public void SkipRevealsAWordStillToFindAfterTheInterstitial()
    {
        var p = new Player(7);
        var before = p.Game.StrSpl.ToList();
        Answer(p, "SkipBtn");
        // Except against the copy finds the one word that Skip took out of StrSpl, and that word
        // must also be the only box without an underscore.
        string revealed = before.Except(p.Game.StrSpl).Single();
        Assert.Contains("ad: interstitial closed", SceneHost.Events);
        Assert.Equal(revealed, p.Boxes().Single(b => !b.Contains('_')).Split(' ')[1]);
        Assert.Equal("OtherFG2_" + GameManager.otherfgcount, Portrait(p));
    }

    // y: yes, the no button hidden; n and Y: no and yes, the no button showing; z: pick Zoya.
    [Theory]
    [InlineData(1, "ynyyy")]
    [InlineData(2, "nnnyy")]
    [InlineData(3, "nzyny")]
    [InlineData(4, "ynYny")]
    public void LevelEndDialogueAsksFiveQuestionsThenOpensTheWinPanel(int level, string answers)
    {
        var p = new Player(level);
        // Levels is set to 3 first, so the final check expects the larger of 3 and level + 1: 3
        // for levels 1 and 2, 4 for level 3 and 5 for level 4.
        PlayerPrefs.SetInt("Levels", 3);
        Win(p);
        for (int q = 0; q < 5; q++)
        {
            // The no button AnsBtn2 must show exactly at the steps marked n or Y.
            Assert.Equal("nY".Contains(answers[q]), p.Buttons().Contains("AnsBtn2"));
            // Kissed is reset before each answer, so only the third answer at level 4 may set it.
            p.Kissed = false;
            Answer(p, answers[q] == 'n' ? "AnsBtn2" : answers[q] == 'z' ? "Zoya" : "AnsBtn1");
            Assert.Equal(level == 4 && q == 2, p.Kissed);
        }
        Assert.True(Player.Shows(p.Game.WinCan));
        Assert.Contains("sound: WinAudio", SceneHost.Events);
        Assert.Equal(System.Math.Max(3, level + 1), PlayerPrefs.GetInt("Levels"));
    }

    [Fact]
    public void NameTypedAtLevelOneIsSavedAndGreetsThePlayer()
    {
        var p = new Player(1);
        Win(p);
        // Two yeses reach the question that takes a name; the typed Ann is saved under PlayerName
        // and then shown as Hi Ann.
        Answer(p, "AnsBtn1", "AnsBtn1");
        p.Type("Ann");
        Answer(p, "AnsBtn1");
        Assert.Equal("Ann", PlayerPrefs.GetString("PlayerName"));
        Assert.Equal("Hi Ann", Question());
    }

    [Fact]
    public void YesAtLevelTwoOpensTheStorePage()
    {
        var p = new Player(2);
        Win(p);
        Answer(p, "AnsBtn1");
        Assert.Contains("url: https://play.google.com/store/apps/details?id=" + Application.identifier, SceneHost.Events);
    }

    [Fact]
    public void YesAtLevelThreeStartsTheShareIntent()
    {
        var p = new Player(3);
        Win(p);
        Answer(p, "AnsBtn1");
        // Single requires exactly one android: event, so the whole share intent must appear in one
        // logged entry.
        string intent = SceneHost.Events.Single(e => e.StartsWith("android:"));
        Assert.Contains(".startActivity(android.content.Intent setAction(android.content.Intent.ACTION_SEND) setType(text/plain)", intent);
        Assert.Contains("EXTRA_TEXT, Find the hidden words with me: https://play.google.com/store/apps/details?id=", intent);
    }

    [Fact]
    public void PickedCharacterIsNamedThenGreetsThenDances()
    {
        var p = new Player(3);
        Win(p);
        // At level 3 the second answer is a character button, and Yali is stored as GirlName for
        // the lines that follow.
        Answer(p, "AnsBtn1", "Yali");
        Assert.Equal("Yali", PlayerPrefs.GetString("GirlName"));
        Answer(p, "AnsBtn1");
        Assert.Equal("Let's dance with Yali", Question());
        // After NextBtn the next level starts with the GlImg_1 portrait, and winning it brings the
        // greeting Hi From Yali.
        Answer(p, "AnsBtn1", "AnsBtn1", "NextBtn");
        Assert.Equal("GlImg_1", Portrait(p));
        Win(p);
        Assert.Equal("Hi From Yali", Question());
        Answer(p, "AnsBtn1", "AnsBtn1", "AnsBtn1", "AnsBtn1", "AnsBtn1", "NextBtn");
        Assert.Equal("allgirl2_0", Portrait(p));
        var words = p.Game.StrSpl.ToList();
        // Each of the first three traces steps the portrait from allgirl2_0 up to allgirl2_3; the
        // fourth hides the portrait and starts the FGAnim2 dance with looping music.
        for (int i = 0; i < 3; i++)
        {
            p.Trace(words[i]);
            Assert.Equal("allgirl2_" + (i + 1), Portrait(p));
        }
        p.Trace(words[3]);
        Assert.False(Player.Shows(p.Game.GirlsImg.gameObject));
        Assert.Equal("FGAnim2", p.Game.MainGirlImage.transform.GetChild(0).GetComponent<Animator>().trigger);
        Assert.Contains("sound: DanceGirl (looping)", SceneHost.Events);
        // GoBtn ends the dance: the win panel shows and MainGirlImage is turned off.
        Answer(p, "GoBtn");
        Assert.True(Player.Shows(p.Game.WinCan));
        Assert.False(p.Game.MainGirlImage.activeSelf);
    }

    [Fact]
    public void LaterLevelsStepThePortraitThenShowTheFinalPose()
    {
        // otherfgcount selects the portrait set, here the suffix 2; because it is static, tests
        // that depend on it set it first.
        GameManager.otherfgcount = 2;
        var p = new Player(8);
        // Levels is already 20, above level 8, so finishing the level must leave it unchanged, as
        // the last assertion checks.
        PlayerPrefs.SetInt("Levels", 20);
        Assert.Equal("OtherFG1_2", Portrait(p));
        var words = p.Game.StrSpl.ToList();
        // The portrait steps to OtherFG2 after the first word and to OtherFG3 after the fourth,
        // while the second and third words leave it as it is.
        p.Trace(words[0]);
        Assert.Equal("OtherFG2_2", Portrait(p));
        p.Trace(words[1]);
        p.Trace(words[2]);
        Assert.Equal("OtherFG2_2", Portrait(p));
        p.Trace(words[3]);
        Assert.Equal("OtherFG3_2", Portrait(p));
        p.Trace(words[4]);
        Assert.Equal("OtherFG3_2", p.Game.OtherFinalGirl.transform.GetChild(0).GetComponent<Image>().sprite.name);
        // OrderBy makes the button comparison independent of the order in which Buttons lists
        // them.
        Assert.Equal(new[] { "GoBtn", "SkipBtn" }, p.Buttons().OrderBy(b => b));
        Answer(p, "GoBtn");
        Assert.Equal(new[] { "NextBtn", "OkBtn", "ReplayBtn", "RetryBtn", "SkipBtn" }, p.Buttons().OrderBy(b => b));
        Assert.False(p.Game.OtherFinalGirl.activeSelf);
        Assert.Equal(20, PlayerPrefs.GetInt("Levels"));
    }

    [Fact]
    public void LastLevelLeadsHomeOnly()
    {
        // Level 50 is the last: its win panel offers HomeBtn where other levels offer NextBtn,
        // Levels becomes 51, and HomeBtn loads scene 0.
        var p = new Player(50);
        Win(p);
        Answer(p, "GoBtn");
        Assert.Equal(new[] { "HomeBtn", "OkBtn", "ReplayBtn", "RetryBtn", "SkipBtn" }, p.Buttons().OrderBy(b => b));
        Assert.Equal(51, PlayerPrefs.GetInt("Levels"));
        Answer(p, "HomeBtn");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Theory]
    [InlineData(7, 4)]
    [InlineData(25, 0)]
    [InlineData(45, 0)]
    public void NextPlaysTheNextLevelWithTheNextPortrait(int level, int portrait)
    {
        // With otherfgcount at 3, the next level after 7 shows OtherFG1_4, while the next levels
        // after 25 and 45 show OtherFG1_0.
        GameManager.otherfgcount = 3;
        var p = new Player(level);
        Win(p);
        Answer(p, "GoBtn", "NextBtn");
        Assert.Equal("Level : " + (level + 1), GameObject.Find("LvlText").GetComponent<Text>().text);
        Assert.Equal("OtherFG1_" + portrait, Portrait(p));
    }

    [Fact]
    public void RetryReplayAndOkLeaveTheWinPanelOnce()
    {
        var p = new Player(7);
        Win(p);
        // RetryBtn restarts the same level with every box empty again.
        Answer(p, "GoBtn", "RetryBtn");
        Assert.Equal("Level : 7", GameObject.Find("LvlText").GetComponent<Text>().text);
        Assert.All(p.Boxes(), b => Assert.Contains("_", b));
        Win(p);
        Answer(p, "GoBtn");
        SceneHost.Events.Clear();
        // ReplayBtn shows an interstitial and loads scene 2 exactly once, keeping Levelnumber at
        // 7.
        Answer(p, "ReplayBtn");
        Assert.Contains("ad: interstitial shown", SceneHost.Events);
        Assert.Equal(1, Count("scene: 2"));
        Assert.Equal(7, p.Game.Levelnumber);
        Win(p);
        Answer(p, "GoBtn");
        SceneHost.Events.Clear();
        // Two taps on OkBtn must still load scene 1 once and play the click sound once.
        Assert.True(p.Click("OkBtn", taps: 2));
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, Count("sound: click"));
    }

    [Fact]
    public void BackKeyLoadsTheLevelMenuOnce()
    {
        var p = new Player(1);
        // The back key loads scene 1 and hides the banner exactly once.
        p.Back();
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, Count("ad: banner hidden"));
    }

    [Fact]
    public void EveryLevelCanBeWonAsTheGameReadsIt()
    {
        for (int level = 1; level <= 50; level++)
        {
            var p = new Player(level);
            // itemData rows are zero-based, so level n reads row n - 1, and Word0 of each row must
            // be 4 or 5 letters long.
            var words = GameManager.itemData["level"][level - 1];
            var info = GameManager.itemData["levelinfo"][level - 1];
            // Range(1, Count - 1) takes Word1 through the last key; for example, a row of six
            // entries gives Word1 to Word5.
            var answers = Enumerable.Range(1, words.Count - 1).Select(k => words["Word" + k].ToString()).ToList();
            Assert.InRange(words["Word0"].ToString().Length, 4, 5);
            Assert.Equal(answers.Count, (int)info["TotalSpl"]);
            Assert.True(answers.Count >= 4, "level " + level);
            // towlt, treelt and fourlt must equal the number of answers of length 2, 3 and 4.
            Assert.Equal(new[] { (int)info["towlt"], (int)info["treelt"], (int)info["fourlt"] },
                new[] { 2, 3, 4 }.Select(n => answers.Count(a => a.Length == n)));
            foreach (string answer in answers) p.Trace(answer);
            // Tracing every answer from the data must empty StrSpl and fill every box.
            Assert.True(p.Game.StrSpl.Count == 0, "level " + level + " keeps " + string.Join(" ", p.Game.StrSpl));
            Assert.DoesNotContain(p.Boxes(), b => b.Contains('_'));
        }
    }
}
