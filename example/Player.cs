// The player's side of a run: loads the game scene at a level, as the level menu does, plays
// the player's actions on it and tells what the player now sees and hears. The example and the
// tests both play through it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Player
{
    static readonly Vector3 Away = new Vector3(0f, -5000f, 0f);

    // The kiss overlay showed since the last look.
    public bool Kissed;

    public Player(int level, int width = 1080, int height = 1920)
    {
        GameScene.Register();
        PlayerPrefs.DeleteAll();
        LevelManagerScript.Lvlno = level;
        Screen.width = width;
        Screen.height = height;
        SceneHost.Load(2);
        SceneHost.Events.Clear();
        Settle();
    }

    public GameManager Game => Object.FindObjectOfType<GameManager>();

    // Press on the first letter's tile, drag over the others', release. A letter on two tiles
    // takes the one not yet passed in this trace.
    public void Trace(string letters)
    {
        var passed = new List<GameObject>();
        for (int i = 0; i < letters.Length; i++)
        {
            var tiles = Game.AllBtn.Where(t => t.name == letters[i].ToString()).ToList();
            var tile = tiles.FirstOrDefault(t => !passed.Contains(t)) ?? tiles.FirstOrDefault();
            passed.Add(tile);
            Frame(tile != null ? tile.transform.position : Away, i == 0, true, false);
        }
        Frame(Input.mousePosition, false, false, true);
        Settle();
    }

    // Taps a button that shows, by its object name; false where none shows.
    public bool Click(string name, int taps = 1)
    {
        var button = GameObject.Find(name)?.GetComponent<Button>();
        if (button == null || !Shows(button.gameObject) || !button.interactable) return false;
        EventSystem.current.currentSelectedGameObject = button.gameObject;
        for (int i = 0; i < taps; i++) button.onClick.Invoke();
        Settle();
        return true;
    }

    public void Type(string text)
    {
        Game.EnterNameInput.text = text;
        Settle();
    }

    public void Back()
    {
        Frame(Input.mousePosition, false, false, false, KeyCode.Escape);
        Frame(Input.mousePosition, false, false, false, KeyCode.Escape);
        Settle();
    }

    void Frame(Vector3 pointer, bool down, bool held, bool up, KeyCode key = KeyCode.None)
    {
        Input.mousePosition = pointer;
        Input.buttonDown = down;
        Input.buttonHeld = held;
        Input.buttonUp = up;
        Input.keyHeld = key;
        SceneHost.Step();
        var gm = Game;
        if (gm != null && gm.KissObj.activeInHierarchy) Kissed = true;
    }

    // Runs frames until nothing waits any more.
    void Settle()
    {
        for (int n = 0; n == 0 || SceneHost.Busy && n < 1000; n++) Frame(Input.mousePosition, false, false, false);
    }

    // Active, and not moved off screen by its own or a parent's animation.
    public static bool Shows(GameObject g)
    {
        for (var t = g.transform; t != null; t = t.parent)
        {
            if (!t.gameObject.activeSelf || t.GetComponent<Animator>()?.trigger == "IsOut") return false;
        }
        return true;
    }

    // Each box by name, with its letters ('_' where empty), as "Two1 AT".
    public List<string> Boxes()
    {
        var boxes = new List<string>();
        foreach (string size in new[] { "Two", "Three", "Four" })
        {
            GameObject box;
            for (int i = 1; (box = GameObject.Find(size + i)) != null; i++)
            {
                var slots = box.transform;
                var letters = Enumerable.Range(0, slots.childCount).Select(s => slots.GetChild(s).GetComponent<SpriteRenderer>())
                    .Select(r => r.enabled && r.sprite != null ? r.sprite.name : "_");
                boxes.Add(size + i + " " + string.Concat(letters));
            }
        }
        return boxes;
    }

    static IEnumerable<Button> Showing() => SceneHost.Active<Button>().Where(b => Shows(b.gameObject));

    public List<string> Buttons() => Showing().Select(b => b.name).ToList();

    public string Show()
    {
        var lines = new List<string>();
        var gm = Game;
        if (gm == null)
        {
            lines.Add("scene " + Application.loadedLevel + (Application.loadedLevel == 0 ? " (home)" : " (level menu)") + " is not part of this project: the run ends");
        }
        else
        {
            lines.Add(GameObject.Find("LvlText").GetComponent<Text>().text + "   tiles: " + string.Join(" ", gm.AllBtn.Select(t => t.name)));
            lines.Add("boxes: " + string.Join(", ", Boxes()));
            if (Shows(gm.GirlsImg.gameObject) && gm.GirlsImg.sprite != null) lines.Add("portrait: " + gm.GirlsImg.sprite.name);
            var question = GameObject.Find("QutionText");
            if (question != null && Shows(question)) lines.Add("dialogue: " + question.GetComponent<Text>().text);
            if (Shows(gm.EnterNameInput.gameObject)) lines.Add("name field: " + gm.EnterNameInput.text);
            if (Kissed) lines.Add("kiss shown");
            if (Shows(gm.MainGirlImage)) lines.Add("dance: " + gm.MainGirlImage.transform.GetChild(0).GetComponent<Animator>().trigger);
            if (Shows(gm.OtherFinalGirl)) lines.Add("final pose: " + gm.OtherFinalGirl.transform.GetChild(0).GetComponent<Image>().sprite.name);
            if (Shows(gm.WinCan)) lines.Add("win panel");
            lines.Add("buttons: " + string.Join(", ", Showing().Select(b => b.name + (b.transform.childCount > 0 ? " \"" + b.transform.GetChild(0).GetComponent<Text>()?.text + "\"" : ""))));
        }
        lines.AddRange(SceneHost.Events);
        SceneHost.Events.Clear();
        Kissed = false;
        return string.Join("\n", lines);
    }
}
