/*
 * Runs one level of a letter-tracing word puzzle. Awake reads the level number and the JSON level
 * table. Start shows the level's picture and calls OnSpel, which spawns one letter button per
 * character of Word0, puts Word1..WordN into StrSpl and spawns named answer boxes. Update turns a
 * press, drag and release over letter buttons into a string, checks it with Ansercheck and fills
 * the next free box of that word length. Once StrSpl is empty, a one-shot coroutine opens the
 * level's ending: a question dialog on levels 1–4, a dance scene later. Button handlers fade out
 * and load a scene, with clickcount blocking repeat taps, and static fields carry level and
 * picture indexes across scene reloads.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Collections;
using LitJson;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Static, so the parsed table outlives this object; Awake parses it again on every scene load.
    /// The code expects "level" and "levelinfo" arrays, both indexed by Levelnumber - 1.
    /// </summary>
    public static JsonData itemData = null;

    TextAsset txt;

    /// <summary>
    /// The win panel and its buttons, shown by the win coroutines; HomeBtn and NextBtn are switched
    /// only on level 50.
    /// </summary>
    public GameObject WinCan;
    public GameObject HomeBtn;
    public GameObject NextBtn;
    /// <summary>
    /// Set when the empty-StrSpl check first fires, so the ending coroutine starts once and not on
    /// every frame after that.
    /// </summary>
    bool iswin;
    /// <summary>
    /// A 1-based level number copied from LevelManagerScript.Lvlno in Awake; every table lookup
    /// uses Levelnumber - 1, so level 1 reads entry 0.
    /// </summary>
    public int Levelnumber;
    /// <summary>
    /// The letter buttons spawned by OnSpel; used to play the win and wrong animations on all
    /// letters and to clear their ischk flags after each trace.
    /// </summary>
    public List<GameObject> AllBtn;
    /// <summary>
    /// The letters of the last accepted traced word and of the last skipped word; each decides
    /// which box family is filled.
    /// </summary>
    public char[] Anschar;
    public char[] SkipAnsChar;
    /// <summary>
    /// One slot index shared by the answer boxes of every size: two-letter boxes take the first
    /// positions, three-letter boxes continue from there, then four-letter boxes.
    /// </summary>
    int poscount = 0;
    /// <summary>
    /// The letters touched during the current trace, in touch order; cleared on each new press.
    /// </summary>
    public List<char> Anslist = new List<char>();
    /// <summary>
    /// The words still to be found. OnSpel fills it from Word1..WordN, each traced or skipped word
    /// is removed, and the level ends when it is empty.
    /// </summary>
    public List<string> StrSpl = new List<string>();
    /// <summary>
    /// The next free box per word length, 1-based to match box names such as "Two1"; each counter
    /// advances after its box's last letter is placed.
    /// </summary>
    public int Twosplcount = 1;
    public int ThrScount = 1;
    public int FourScount = 1;
    public Sprite[] allgirl1;
    public Sprite[] allgirl2;
    public Sprite[] allgirl3;
    public Sprite[] OtherFG1;
    public Sprite[] OtherFG2;
    public Sprite[] OtherFG3;
    /// <summary>
    /// A static index into OtherFG1..OtherFG3 for levels above 5. Reload advances it per level and
    /// resets it to 0 after levels 25 and 45, and Start resets it to 0 on levels up to 6.
    /// </summary>
    public static int otherfgcount;
    public Image GirlsImg;
    /// <summary>
    /// The number of words found so far; on level 5 it indexes the allgirl arrays, and on later
    /// levels it decides when the picture changes.
    /// </summary>
    public int girlcount;
    int TotalTwoBox, TotalThreeBox, TotalFourBox;
    AudioSource ABS;
    public GameObject MainGirlImage;
    public GameObject OtherFinalGirl;
    public LineFactory lineFactory;

    /// <summary>
    /// The line whose end follows the pointer while dragging; it is null when no trace is in
    /// progress.
    /// </summary>
    private Line drawnLine;

    /// <summary>
    /// Incremented only by Reload; static, so the counts carry over scene reloads.
    /// </summary>
    public static int GAnimCount;
    public static int GAllCount;

    void Awake()
    {
        // Fires the fade object's IsOut trigger as the scene opens; the IsIn trigger is fired
        // before every scene load below.
        GameObject.Find("FadeObj").GetComponent<Animator>().SetTrigger("IsOut");
        ABS = GetComponent<AudioSource>();
        // Glob.vs picks full volume or silence for this object's own AudioSource, which the button
        // handlers play.
        if (Glob.vs)
        {
            ABS.volume = 1f;
        }
        else
        {
            ABS.volume = 0f;
        }
        if (FindObjectOfType<AdMobManager>())
        {
            FindObjectOfType<AdMobManager>().showBannerAd();
        }
        // Must be read before Start, since OnSpel and the picture selection both depend on it.
        Levelnumber = LevelManagerScript.Lvlno;

        // Resources.Load returns null when no asset has that name; itemData then keeps its earlier
        // static value.
        txt = (TextAsset)Resources.Load("levelinfo", typeof(TextAsset));
        if (txt != null)
        {
            itemData = JsonMapper.ToObject(txt.text);
        }
        // Only these three exact resolutions get the taller layout for the top background and its
        // four decorations; every other screen size takes the else branch.
        if (((Screen.width == 1080) && (Screen.height == 2160)) || ((Screen.width == 1440) && (Screen.height == 2960)) || ((Screen.width == 720) && (Screen.height == 1440)))
        {
            GameObject.Find("TopBGImg").GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, 475f, 0f);
            GameObject.Find("TopBGImg").GetComponent<RectTransform>().localScale = new Vector3(1.05f, 0.93f, 1f);
            GameObject.Find("sakal1").GetComponent<RectTransform>().anchoredPosition = new Vector3(-215f, 950f, 0f);
            GameObject.Find("sakal2").GetComponent<RectTransform>().anchoredPosition = new Vector3(215f, 950f, 0f);
            GameObject.Find("skru1").GetComponent<RectTransform>().anchoredPosition = new Vector3(-215f, 785f, 0f);
            GameObject.Find("skru2").GetComponent<RectTransform>().anchoredPosition = new Vector3(215f, 785f, 0f);
        }
        else
        {
            GameObject.Find("TopBGImg").GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, 445f, 0f);
            GameObject.Find("TopBGImg").GetComponent<RectTransform>().localScale = new Vector3(1f, 0.85f, 1f);
            GameObject.Find("sakal1").GetComponent<RectTransform>().anchoredPosition = new Vector3(-215f, 900f, 0f);
            GameObject.Find("sakal2").GetComponent<RectTransform>().anchoredPosition = new Vector3(215f, 900f, 0f);
            GameObject.Find("skru1").GetComponent<RectTransform>().anchoredPosition = new Vector3(-215f, 725f, 0f);
            GameObject.Find("skru2").GetComponent<RectTransform>().anchoredPosition = new Vector3(215f, 725f, 0f);
        }
    }
    void Start()
    {

        #region Image Indexing
        // Levels 1–6 always use index 0 of the later-level picture sets, which discards any static
        // value left from earlier play.
        if (Levelnumber <= 6)
        {
            otherfgcount = 0;
        }
        if (Levelnumber == 5)
        {
            // On level 5 the picture at index girlcount comes from the array that matches the
            // saved GirlName; a name outside the three recognized values leaves GirlsImg as the
            // scene set it.
            if (PlayerPrefs.GetString("GirlName") == "Zoya")
            {
                GirlsImg.sprite = allgirl1[girlcount];
                GirlsImg.gameObject.SetActive(true);
            }
            else if (PlayerPrefs.GetString("GirlName") == "Yali")
            {
                GirlsImg.sprite = allgirl2[girlcount];
                GirlsImg.gameObject.SetActive(true);

            }
            else if (PlayerPrefs.GetString("GirlName") == "Rex")
            {
                GirlsImg.sprite = allgirl3[girlcount];
                GirlsImg.gameObject.SetActive(true);

            }
        }
        else if (Levelnumber == 4)
        {
            if (PlayerPrefs.GetString("GirlName") == "Zoya")
            {
                // Level 4 uses one fixed picture per chosen name from GlImg, at indexes 0, 1 and 2
                // in the same order as Quetion4Method.
                GirlsImg.sprite = GlImg[0];
                GirlsImg.gameObject.SetActive(true);
            }
            else if (PlayerPrefs.GetString("GirlName") == "Yali")
            {
                GirlsImg.sprite = GlImg[1];
                GirlsImg.gameObject.SetActive(true);

            }
            else if (PlayerPrefs.GetString("GirlName") == "Rex")
            {
                GirlsImg.sprite = GlImg[2];
                GirlsImg.gameObject.SetActive(true);

            }
        }
        else if (Levelnumber > 5)
        {
            // Levels above 5 start on the first picture set, and WaitChangeGirl switches to
            // OtherFG2 and then OtherFG3 as words are found; levels 1–3 set no picture here.
            GirlsImg.sprite = OtherFG1[otherfgcount];
        }
        Debug.Log("in an" + otherfgcount);
        #endregion

        // Skip is made available at the start of every level.
        GameObject.Find("SkipBtn").GetComponent<Button>().interactable = true;
        // Runs after the picture setup and before the first Update, so StrSpl is already filled
        // when Update checks it for the win condition.
        OnSpel();

    }
    #region All Method
    public void OnSpel()
    {
        // Word0 holds the letters offered for tracing. Each of its characters must also name a
        // prefab under Resources, which is loaded and instantiated once per letter.
        string word0 = ((itemData["level"][Levelnumber - 1]["Word0"]).ToString());
        char[] charArray = word0.ToCharArray();

        #region Buttom Letter gernerate
        for (int i = 0; i < charArray.Length; i++)
        {
            GameObject btn = Instantiate((Resources.Load(charArray[i].ToString()) as GameObject));
            btn.transform.SetParent(GameObject.Find("CircleBg").transform);
            btn.transform.localScale = new Vector3(2f, 2f, 1);
            // A four-letter Word0 uses the four-slot layout and any other length uses the
            // five-slot layout, so Word0 must fit ButtomLatterPosFive. Example: "ABCD" places its
            // buttons at ButtomLatterPosFour[0..3].
            if (charArray.Length == 4)
            {
                btn.GetComponent<RectTransform>().anchoredPosition = GameObject.Find("ButtomLetterObj").GetComponent<BottomPos>().ButtomLatterPosFour[i];
            }
            else
            {
                btn.GetComponent<RectTransform>().anchoredPosition = GameObject.Find("ButtomLetterObj").GetComponent<BottomPos>().ButtomLatterPosFive[i];
            }
            // The name is the single letter; Update parses it back with char.Parse, which needs
            // exactly one character.
            btn.name = charArray[i].ToString();
            AllBtn.Add(btn);

        }
        #endregion

        #region Defaultword
        // TotalSpl gives the number of answer words after Word0: with 3, Word1, Word2 and Word3 go
        // into StrSpl. With 0 the list stays empty and the ending starts on the first frame.
        int totalspl = int.Parse((itemData["levelinfo"][Levelnumber - 1]["TotalSpl"]).ToString());
        for (int k = 1; k <= totalspl; k++)
        {
            string wordkey = "Word" + k;
            StrSpl.Add((itemData["level"][Levelnumber - 1][wordkey]).ToString());
        }
        #endregion

        #region SplitBox
        // The box counts per word length come from towlt, treelt and fourlt. Update and
        // SkipBtnClickEvent find the boxes again by their names Two1.., Three1.. and Four1.. with
        // GameObject.Find.
        TotalTwoBox = int.Parse((itemData["levelinfo"][Levelnumber - 1]["towlt"]).ToString());
        for (int i = 1; i <= TotalTwoBox; i++)
        {
            GameObject btn = Instantiate((Resources.Load("Two") as GameObject));
            btn.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            // i - 1 equals poscount here, because the two-letter boxes come first and poscount
            // starts at 0.
            btn.transform.position = GameObject.Find("ButtomLetterObj").GetComponent<BottomPos>().TopTwoBGBoxPos[i - 1];
            btn.name = "Two" + i;
            poscount++;
        }
        TotalThreeBox = int.Parse((itemData["levelinfo"][Levelnumber - 1]["treelt"]).ToString());
        for (int i = 1; i <= TotalThreeBox; i++)
        {
            GameObject btn = Instantiate((Resources.Load("Three") as GameObject));
            btn.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            // poscount continues after the two-letter boxes: with two of them, Three1 takes
            // TopThreeBGBoxPos[2] and Three2 takes index 3. Each position array must therefore be
            // as long as the total number of boxes up to that family.
            btn.transform.position = GameObject.Find("ButtomLetterObj").GetComponent<BottomPos>().TopThreeBGBoxPos[poscount];
            btn.name = "Three" + i;
            poscount++;
        }
        TotalFourBox = int.Parse((itemData["levelinfo"][Levelnumber - 1]["fourlt"]).ToString());
        for (int i = 1; i <= TotalFourBox; i++)
        {
            GameObject btn = Instantiate((Resources.Load("Four") as GameObject));
            btn.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            btn.transform.position = GameObject.Find("ButtomLetterObj").GetComponent<BottomPos>().TopFourBGBoxPos[poscount];
            btn.name = "Four" + i;
            poscount++;
        }
        int TotalFiveBox = int.Parse((itemData["levelinfo"][Levelnumber - 1]["fivelt"]).ToString());
        for (int i = 1; i <= TotalFiveBox; i++)
        {

        }
        #endregion
    }
    #endregion

    #region EscapeKeyCode
    IEnumerator WaitforEscape()
    {
        // The 0.6 s wait gives the IsIn fade time to play before scene 1 loads; every scene change
        // below uses the same delay.
        yield return new WaitForSeconds(.6f);
        Application.LoadLevel(1);
    }
    #endregion

    #region NormalUpdate
    /// <summary>
    /// escapecount becomes 1 after the first back-key press, so the fade and scene load are started
    /// only once even though GetKey stays true while the key is held.
    /// </summary>
    int escapecount = 0;
    public int clickcount;
    void Update()
    {
        // Rewritten on every frame from Levelnumber.
        GameObject.Find("LvlText").GetComponent<Text>().text = "Level : " + Levelnumber.ToString();
        if (escapecount == 0)
        {

            // GetKey is true on every frame the key is held, so escapecount lets this block run
            // only once.
            if (Input.GetKey(KeyCode.Escape))
            {
                if (FindObjectOfType<AdMobManager>())
                {
                    FindObjectOfType<AdMobManager>().hideBannerAd();
                }
                GameObject.Find("FadeObj").GetComponent<Animator>().SetTrigger("IsIn");
                StartCoroutine(WaitforEscape());
                escapecount = escapecount + 1;
            }
        }




        // A press starts a new trace and drops the letters of any earlier one.
        if (Input.GetMouseButtonDown(0))
        {
            Anslist.Clear();
            // A raycast with zero direction only tests which collider lies under the point.
            Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            RaycastHit2D raycastHit = Physics2D.Raycast(mousePosition, Vector2.zero);
            if ((raycastHit != null) && (raycastHit.collider != null))
            {
                // ischk marks a letter already used in this trace, so each button adds its letter
                // at most once. The press frame also runs the held-button block below, and that
                // block skips the same letter for this reason.
                if (raycastHit.collider.tag == "Latter" && raycastHit.collider.GetComponent<ButtomMainWorScript>().ischk == false)
                {
                    Anslist.Add(char.Parse(raycastHit.collider.name));
                    // A new line starts at each letter reached; the earlier line stays where it
                    // ended, and drawnLine now refers to the new one.
                    drawnLine = lineFactory.GetLine(mousePosition, mousePosition, .04f, new Color32(255, 255, 255, 255));
                    raycastHit.collider.GetComponent<ButtomMainWorScript>().ischk = true;
                }
            }
        }

        // While the button is held, letters reached by dragging are appended in order. Example:
        // pressing on A, then dragging over B and C, gives Anslist A, B, C.
        if (Input.GetMouseButton(0))
        {
            Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            RaycastHit2D raycastHit = Physics2D.Raycast(mousePosition, Vector2.zero);
            if ((raycastHit != null) && (raycastHit.collider != null))
            {
                if (raycastHit.collider.tag == "Latter" && raycastHit.collider.GetComponent<ButtomMainWorScript>().ischk == false)
                {
                    Anslist.Add(char.Parse(raycastHit.collider.name));
                    drawnLine = lineFactory.GetLine(mousePosition, mousePosition, .04f, new Color32(255, 255, 255, 255));
                    raycastHit.collider.GetComponent<ButtomMainWorScript>().ischk = true;
                }
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            // A single touched letter is ignored. Each letter button joins a trace only once, so a
            // trace over the OnSpel buttons yields at most as many letters as Word0 has.
            if (Anslist.Count > 1)
            {
                int l = Anslist.Count;
                string checstr = string.Empty;
                if (l == 2)
                {
                    checstr = string.Empty + Anslist[0] + Anslist[1];
                }
                else if (l == 3)
                {
                    checstr = string.Empty + Anslist[0] + Anslist[1] + Anslist[2];

                }
                else if (l == 4)
                {
                    checstr = string.Empty + Anslist[0] + Anslist[1] + Anslist[2] + Anslist[3];

                }
                else if (l == 5)
                {
                    checstr = string.Empty + Anslist[0] + Anslist[1] + Anslist[2] + Anslist[3] + Anslist[4];

                }

                // An exact, case-sensitive match against the remaining words; a word already found
                // has been removed and no longer matches.
                if (Ansercheck(checstr))
                {
                    Anschar = checstr.ToCharArray();
                    // The word length picks the box family, the matching counter names the box,
                    // and child i of that box receives letter i. Example: with Twosplcount 1, "AB"
                    // fills children 0 and 1 of Two1, then Twosplcount becomes 2.
                    if (Anschar.Length <= 2)
                    {
                        for (int i = 0; i < Anschar.Length; i++)
                        {
                            string boxname = "Two" + Twosplcount;
                            // Letter sprites live under Resources/ABCD, one per character and
                            // named by the letter.
                            Sprite sprite = Resources.Load<Sprite>("ABCD/" + Anschar[i].ToString());
                            if (i == 0)
                            {
                                if (GameObject.Find(boxname))
                                {
                                    GameObject.Find(boxname).transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = sprite;
                                    GameObject.Find(boxname).transform.GetChild(i).localScale = new Vector3(0.65f, 0.65f, 1);
                                }
                            }
                            else
                            {
                                if (GameObject.Find(boxname))
                                {
                                    GameObject.Find(boxname).transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = sprite;
                                    GameObject.Find(boxname).transform.GetChild(i).localScale = new Vector3(0.65f, 0.65f, 1);
                                    // The counter advances only on the last letter, so all the
                                    // letters of one word go into the same box.
                                    Twosplcount = Twosplcount + 1;
                                }
                            }

                            // The child's renderer and animator are enabled after its sprite is
                            // set, so the letter appears with its animation.
                            GameObject.Find(boxname).transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = true;
                            GameObject.Find(boxname).transform.GetChild(i).GetComponent<Animator>().enabled = true;
                            // Remove drops only the first match per call. It runs once per letter,
                            // so the later calls find nothing unless the same word is listed more
                            // than once.
                            StrSpl.Remove(checstr);
                        }
                    }
                    else if (Anschar.Length <= 3)
                    {
                        // Three-letter words fill "Three" + ThrScount the same way, and the
                        // counter moves on after child 2.
                        for (int i = 0; i < Anschar.Length; i++)
                        {
                            string boxname = "Three" + ThrScount;
                            Sprite sprite = Resources.Load<Sprite>("ABCD/" + Anschar[i].ToString());
                            if (i == 0)
                            {
                                if (GameObject.Find(boxname))
                                {
                                    GameObject.Find(boxname).transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = sprite;
                                    GameObject.Find(boxname).transform.GetChild(i).localScale = new Vector3(0.65f, 0.65f, 1);
                                }
                            }
                            else if (i == 1)
                            {
                                if (GameObject.Find(boxname))
                                {
                                    GameObject.Find(boxname).transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = sprite;
                                    GameObject.Find(boxname).transform.GetChild(i).localScale = new Vector3(0.65f, 0.65f, 1);
                                }
                            }
                            else
                            {
                                if (GameObject.Find(boxname))
                                {
                                    GameObject.Find(boxname).transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = sprite;
                                    GameObject.Find(boxname).transform.GetChild(i).localScale = new Vector3(0.65f, 0.65f, 1);
                                    ThrScount = ThrScount + 1;

                                }
                            }
                            GameObject.Find(boxname).transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = true;
                            GameObject.Find(boxname).transform.GetChild(i).GetComponent<Animator>().enabled = true;
                            StrSpl.Remove(checstr);
                        }
                    }
                    else if (Anschar.Length <= 4)
                    {
                        // Four-letter words fill "Four" + FourScount, and the counter moves on
                        // after child 3, the fourth letter.
                        for (int i = 0; i < Anschar.Length; i++)
                        {
                            string boxname = "Four" + FourScount;
                            Sprite sprite = Resources.Load<Sprite>("ABCD/" + Anschar[i].ToString());
                            if (i == 0)
                            {
                                if (GameObject.Find(boxname))
                                {
                                    GameObject.Find(boxname).transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = sprite;
                                    GameObject.Find(boxname).transform.GetChild(i).localScale = new Vector3(0.65f, 0.65f, 1);
                                }
                            }
                            else if (i == 1)
                            {
                                if (GameObject.Find(boxname))
                                {
                                    GameObject.Find(boxname).transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = sprite;
                                    GameObject.Find(boxname).transform.GetChild(i).localScale = new Vector3(0.65f, 0.65f, 1);
                                }
                            }
                            else if (i == 2)
                            {
                                if (GameObject.Find(boxname))
                                {
                                    GameObject.Find(boxname).transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = sprite;
                                    GameObject.Find(boxname).transform.GetChild(i).localScale = new Vector3(0.65f, 0.65f, 1);
                                }
                            }
                            else
                            {
                                if (GameObject.Find(boxname))
                                {
                                    GameObject.Find(boxname).transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = sprite;
                                    GameObject.Find(boxname).transform.GetChild(i).localScale = new Vector3(0.65f, 0.65f, 1);
                                    FourScount = FourScount + 1;

                                }
                            }
                            GameObject.Find(boxname).transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = true;
                            GameObject.Find(boxname).transform.GetChild(i).GetComponent<Animator>().enabled = true;
                            StrSpl.Remove(checstr);
                        }
                    }
                    else
                    {
                        // No five-letter boxes are built, so a five-letter answer is only taken off the list.
                        StrSpl.Remove(checstr);
                    }
                    // The sound is optional: without a SoundManagerScript in the scene, the answer
                    // is still applied, only silently.
                    if (FindObjectOfType<SoundManagerScript>())
                    {
                        FindObjectOfType<SoundManagerScript>().AS.clip = FindObjectOfType<SoundManagerScript>().correct;
                        FindObjectOfType<SoundManagerScript>().AS.Play();
                    }

                    for (int i = 0; i < AllBtn.Count; i++)
                    {
                        AllBtn[i].GetComponent<Animator>().SetTrigger("IsWin");

                    }
                    // girlcount rises on every correct word, but the picture changes only on
                    // levels above 4.
                    girlcount = girlcount + 1;
                    if (Levelnumber > 4)
                    {
                        StartCoroutine(WaitChangeGirl());
                    }
                }
                else
                {
                    // A wrong or already-found word only plays feedback; StrSpl and the boxes stay
                    // unchanged.
                    if (FindObjectOfType<SoundManagerScript>())
                    {
                        FindObjectOfType<SoundManagerScript>().AS.clip = FindObjectOfType<SoundManagerScript>().wrong;
                        FindObjectOfType<SoundManagerScript>().AS.Play();
                    }
                    for (int i = 0; i < AllBtn.Count; i++)
                    {
                        AllBtn[i].GetComponent<Animator>().SetTrigger("IsWrong");

                    }
                }

            }

            // A release always ends the trace, whether or not a word was checked: every active
            // line is hidden and every letter becomes usable again.
            drawnLine = null;
            var lines = lineFactory.GetActive();
            foreach (var line in lines)
            {
                line.gameObject.SetActive(false);
            }
            for (int i = 0; i < AllBtn.Count; i++)
            {
                AllBtn[i].GetComponent<ButtomMainWorScript>().ischk = false;

            }
        }

        // Keeps the newest line's end under the pointer on each frame while a trace is active.
        if (drawnLine != null)
        {
            drawnLine.end = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }

        if (iswin == false)
        {
            // StrSpl empties through traced and skipped words alike, and iswin makes the ending
            // coroutine start only once.
            if (StrSpl.Count == 0)
            {
                StartCoroutine(WaitForQuetionActiveScene());
                iswin = true;
            }
        }
    }
    #endregion

    #region Win Chk
    IEnumerator WaitForQuetionActiveScene()
    {
        // A one-second pause lets the last box animation play before the ending appears.
        yield return new WaitForSeconds(1f);

        // Levels 1–4 each open their own question dialog, level 5 plays the chosen girl's
        // animation, and every later level shows the final picture of the current set.
        if (Levelnumber == 1)
        {
            Quetion1Method();

        }
        else if (Levelnumber == 2)
        {
            Quetion2Method();

        }
        else if (Levelnumber == 3)
        {
            Quetion3Method();
        }
        else if (Levelnumber == 4)
        {
            Quetion4Method();
        }
        else if (Levelnumber == 5)
        {
            StartCoroutine(WaitGirlAnimPlay());
        }
        else
        {
            StartCoroutine(WaitGirlAnimPlay1());
        }


    }
    #endregion

    #region IEnumerator
    IEnumerator WaitChangeGirl()
    {
        // A half-second delay before the picture changes.
        yield return new WaitForSeconds(.5f);
        if (Levelnumber == 5)
        {
            // girlcount values from 1 to 4 pick the next picture, and Start uses index 0, so each
            // allgirl array needs at least five entries; past 4 the picture stays.
            if (girlcount <= 4)
            {
                if (PlayerPrefs.GetString("GirlName") == "Zoya")
                {
                    GirlsImg.sprite = allgirl1[girlcount];
                }
                else if (PlayerPrefs.GetString("GirlName") == "Yali")
                {
                    GirlsImg.sprite = allgirl2[girlcount];
                }
                else if (PlayerPrefs.GetString("GirlName") == "Rex")
                {
                    GirlsImg.sprite = allgirl3[girlcount];
                }
            }
        }
        else if (Levelnumber > 5)
        {
            // Only the first and the fourth word found change the picture: OtherFG2 after word 1
            // and OtherFG3 after word 4, while the other words keep the current one.
            if (girlcount == 1)
            {
                GirlsImg.sprite = OtherFG2[otherfgcount];
            }
            if (girlcount == 4)
            {
                GirlsImg.sprite = OtherFG3[otherfgcount];
            }
        }
    }
    IEnumerator WaitGirlAnimPlay()
    {
        yield return new WaitForSeconds(1f);
        if (FindObjectOfType<SoundManagerScript>())
        {
            FindObjectOfType<SoundManagerScript>().AS.clip = FindObjectOfType<SoundManagerScript>().DanceGirl;
            // Loops the dance music. WinTrue1 later turns looping off, while WinTrue leaves the
            // loop setting as it is.
            FindObjectOfType<SoundManagerScript>().AS.loop = true;
            FindObjectOfType<SoundManagerScript>().AS.Play();
        }
        GirlsImg.gameObject.SetActive(false);

        // The trigger name follows the saved GirlName; with any other name MainGirlImage stays
        // hidden.
        if (PlayerPrefs.GetString("GirlName") == "Zoya")
        {
            MainGirlImage.SetActive(true);
            MainGirlImage.transform.GetChild(0).GetComponent<Animator>().SetTrigger("FGAnim1");
        }
        else if (PlayerPrefs.GetString("GirlName") == "Yali")
        {
            MainGirlImage.SetActive(true);
            MainGirlImage.transform.GetChild(0).GetComponent<Animator>().SetTrigger("FGAnim2");
        }
        else if (PlayerPrefs.GetString("GirlName") == "Rex")
        {
            MainGirlImage.SetActive(true);
            MainGirlImage.transform.GetChild(0).GetComponent<Animator>().SetTrigger("FGAnim3");
        }
    }
    IEnumerator WaitGirlAnimPlay1()
    {
        yield return new WaitForSeconds(1f);
        if (FindObjectOfType<SoundManagerScript>())
        {
            FindObjectOfType<SoundManagerScript>().AS.clip = FindObjectOfType<SoundManagerScript>().DanceGirl;
            FindObjectOfType<SoundManagerScript>().AS.loop = true;
            FindObjectOfType<SoundManagerScript>().AS.Play();
        }
        GirlsImg.gameObject.SetActive(false);
        OtherFinalGirl.SetActive(true);
        // The final picture on levels above 5 is always taken from the third set at otherfgcount.
        OtherFinalGirl.transform.GetChild(0).GetComponent<Image>().sprite = OtherFG3[otherfgcount];
    }
    #endregion




    public void GobtnClikckEvent1()
    {
        // Ends the dance scenes: after 0.5 s it shows the win panel, hides the dance objects and
        // raises the saved unlocked level.
        StartCoroutine(WinTrue1());
    }
    IEnumerator WinTrue1()
    {
        yield return new WaitForSeconds(.5f);
        // An interstitial is shown before the win panel only when an AdMobManager exists.
        if (FindObjectOfType<AdMobManager>())
        {
            FindObjectOfType<AdMobManager>().showInterstitial();
        }
        if (FindObjectOfType<SoundManagerScript>())
        {
            FindObjectOfType<SoundManagerScript>().AS.clip = FindObjectOfType<SoundManagerScript>().WinAudio;
            FindObjectOfType<SoundManagerScript>().AS.loop = false;
            FindObjectOfType<SoundManagerScript>().AS.Play();
        }
        WinCan.SetActive(true);
        // Level 50 shows Home and hides Next; on other levels these buttons keep their state from
        // the scene.
        if (Levelnumber == 50)
        {
            HomeBtn.SetActive(true);
            NextBtn.SetActive(false);
        }
        if (MainGirlImage.activeSelf)
        {
            MainGirlImage.SetActive(false);
        }
        if (OtherFinalGirl.activeSelf)
        {
            OtherFinalGirl.SetActive(false);
        }

        // Only ever raises the saved progress: with Levels stored as 8, finishing level 5 leaves
        // 8, while finishing level 8 stores 9.
        if (Levelnumber >= PlayerPrefs.GetInt("Levels"))
        {
            PlayerPrefs.SetInt("Levels", Levelnumber + 1);
        }
    }
    IEnumerator WinTrue()
    {
        // The question-dialog levels reach this after their last question, through
        // WaitLoadNextLoad.
        yield return new WaitForSeconds(.5f);
        if (FindObjectOfType<AdMobManager>())
        {
            FindObjectOfType<AdMobManager>().showInterstitial();
        }
        if (FindObjectOfType<SoundManagerScript>())
        {
            FindObjectOfType<SoundManagerScript>().AS.clip = FindObjectOfType<SoundManagerScript>().WinAudio;
            FindObjectOfType<SoundManagerScript>().AS.Play();
        }
        WinCan.SetActive(true);
        if (MainGirlImage.activeSelf)
        {
            MainGirlImage.SetActive(false);
        }
        if (OtherFinalGirl.activeSelf)
        {
            OtherFinalGirl.SetActive(false);
        }
        if (Levelnumber >= PlayerPrefs.GetInt("Levels"))
        {
            PlayerPrefs.SetInt("Levels", Levelnumber + 1);
        }


    }

    #region Normal Method
    public bool Ansercheck(string str)
    {
        // A linear scan that stops at the first match; an empty list returns false.
        for (int i = 0; i < StrSpl.Count; i++)
        {
            if (StrSpl[i] == str)
            {
                return true;
            }
        }
        return false;
    }

    public void SKBtnclick()
    {
        // Plays the click sound, shows an interstitial and sets the AdMobManager skip flag; the
        // word is revealed later through skb.
        ABS.Play();
        if (FindObjectOfType<AdMobManager>())
        {
            FindObjectOfType<AdMobManager>().showInterstitial();
            FindObjectOfType<AdMobManager>().skip = true;
        }
    }

    public void skb()
    {
        StartCoroutine(WaitSkb());
    }
    IEnumerator WaitSkb()
    {
        // A 0.3 s wait before the word is revealed.
        yield return new WaitForSeconds(.3f);
        SkipBtnClickEvent();
    }
    /// <summary>
    /// Reveals one random unsolved word, using the same box filling and slot counters as a traced
    /// answer. Because skipword is taken from StrSpl, the Ansercheck call always succeeds here.
    /// </summary>
    public void SkipBtnClickEvent()
    {
        if (StrSpl.Count > 0)
        {
            // With int bounds, Random.Range excludes the upper bound, so any index from 0 to Count
            // - 1 can be picked.
            int reNum = UnityEngine.Random.Range(0, StrSpl.Count);
            string skipword = StrSpl[reNum];
            if (Ansercheck(skipword))
            {
                SkipAnsChar = skipword.ToCharArray();
                if (SkipAnsChar.Length <= 2)
                {
                    for (int i = 0; i < SkipAnsChar.Length; i++)
                    {
                        string boxname = "Two" + Twosplcount;
                        Sprite sprite = Resources.Load<Sprite>("ABCD/" + SkipAnsChar[i].ToString());
                        // Unlike the traced path, no sound plays and the letter buttons do not
                        // animate; only the box letters appear.
                        GameObject.Find(boxname).transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = true;
                        if (i == 0)
                        {
                            if (GameObject.Find(boxname))
                            {
                                GameObject.Find(boxname).transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = sprite;
                                GameObject.Find(boxname).transform.GetChild(i).localScale = new Vector3(0.65f, 0.65f, 1);
                            }
                        }
                        else
                        {
                            if (GameObject.Find(boxname))
                            {
                                GameObject.Find(boxname).transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = sprite;
                                GameObject.Find(boxname).transform.GetChild(i).localScale = new Vector3(0.65f, 0.65f, 1);
                                // The counter moves on after the last letter, as in Update, so
                                // traced and skipped words share one box order.
                                Twosplcount++;
                            }
                        }
                        GameObject.Find(boxname).transform.GetChild(i).GetComponent<Animator>().enabled = true;
                        StrSpl.Remove(skipword);
                    }
                }
                else if (SkipAnsChar.Length <= 3)
                {
                    for (int i = 0; i < SkipAnsChar.Length; i++)
                    {
                        string boxname = "Three" + ThrScount;
                        Sprite sprite = Resources.Load<Sprite>("ABCD/" + SkipAnsChar[i].ToString());
                        GameObject.Find(boxname).transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = true;
                        if (i == 0)
                        {
                            if (GameObject.Find(boxname))
                            {
                                GameObject.Find(boxname).transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = sprite;
                                GameObject.Find(boxname).transform.GetChild(i).localScale = new Vector3(0.65f, 0.65f, 1);
                            }
                        }
                        else if (i == 1)
                        {
                            if (GameObject.Find(boxname))
                            {
                                GameObject.Find(boxname).transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = sprite;
                                GameObject.Find(boxname).transform.GetChild(i).localScale = new Vector3(0.65f, 0.65f, 1);
                            }
                        }
                        else
                        {
                            if (GameObject.Find(boxname))
                            {
                                GameObject.Find(boxname).transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = sprite;
                                GameObject.Find(boxname).transform.GetChild(i).localScale = new Vector3(0.65f, 0.65f, 1);
                                ThrScount++;
                            }
                        }
                        GameObject.Find(boxname).transform.GetChild(i).GetComponent<Animator>().enabled = true;
                        StrSpl.Remove(skipword);
                    }
                }
                else if (SkipAnsChar.Length <= 4)
                {
                    for (int i = 0; i < SkipAnsChar.Length; i++)
                    {
                        string boxname = "Four" + FourScount;
                        Sprite sprite = Resources.Load<Sprite>("ABCD/" + SkipAnsChar[i].ToString());
                        GameObject.Find(boxname).transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = true;
                        if (i == 0)
                        {
                            if (GameObject.Find(boxname))
                            {
                                GameObject.Find(boxname).transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = sprite;
                                GameObject.Find(boxname).transform.GetChild(i).localScale = new Vector3(0.65f, 0.65f, 1);
                            }
                        }
                        else if (i == 1)
                        {
                            if (GameObject.Find(boxname))
                            {
                                GameObject.Find(boxname).transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = sprite;
                                GameObject.Find(boxname).transform.GetChild(i).localScale = new Vector3(0.65f, 0.65f, 1);
                            }
                        }
                        else if (i == 2)
                        {
                            if (GameObject.Find(boxname))
                            {
                                GameObject.Find(boxname).transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = sprite;
                                GameObject.Find(boxname).transform.GetChild(i).localScale = new Vector3(0.65f, 0.65f, 1);
                            }
                        }
                        else
                        {
                            if (GameObject.Find(boxname))
                            {
                                GameObject.Find(boxname).transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = sprite;
                                GameObject.Find(boxname).transform.GetChild(i).localScale = new Vector3(0.65f, 0.65f, 1);
                                FourScount++;
                            }
                        }
                        GameObject.Find(boxname).transform.GetChild(i).GetComponent<Animator>().enabled = true;
                        StrSpl.Remove(skipword);
                    }
                }
                else
                {
                    StrSpl.Remove(skipword);
                }
                // Here girlcount advances only on levels above 4, while a traced word advances it
                // on every level.
                if (Levelnumber > 4)
                {
                    girlcount++;
                    StartCoroutine(WaitChangeGirl());
                }

            }
        }
    }

    public void OkBtnClickEvent()
    {
        // clickcount blocks repeat taps during the 0.6 s fade; the coroutine resets it just before
        // the load.
        if (clickcount == 0)
        {
            clickcount = 1;
            ABS.Play();
            if (FindObjectOfType<AdMobManager>())
            {
                FindObjectOfType<AdMobManager>().hideBannerAd();
            }

            GameObject.Find("FadeObj").GetComponent<Animator>().SetTrigger("IsIn");
            // Loads scene 1 after the fade, while HomeBtnClickEvent loads scene 0.
            StartCoroutine(WaitMenu());
        }
    }
    IEnumerator WaitMenu()
    {
        yield return new WaitForSeconds(.6f);
        clickcount = 0;
        Application.LoadLevel(1);
    }
    public void HomeBtnClickEvent()
    {
        if (clickcount == 0)
        {
            // The same guard and fade as OkBtnClickEvent, ending in scene 0.
            clickcount = 1;
            ABS.Play();
            if (FindObjectOfType<AdMobManager>())
            {
                FindObjectOfType<AdMobManager>().hideBannerAd();
            }
            GameObject.Find("FadeObj").GetComponent<Animator>().SetTrigger("IsIn");
            StartCoroutine(WaitHomeBtnClick());
        }
    }

    IEnumerator WaitHomeBtnClick()
    {
        yield return new WaitForSeconds(.6f);
        clickcount = 0;
        Application.LoadLevel(0);
    }

    public void Reload()
    {
        if (clickcount == 0)
        {
            clickcount = 1;
            ABS.Play();
            if (FindObjectOfType<AdMobManager>())
            {
                FindObjectOfType<AdMobManager>().hideBannerAd();
            }
            // Reload moves to the next level: it raises the static Lvlno and reloads this scene,
            // so Awake reads the new number.
            GAllCount = GAllCount + 1;
            GAnimCount = GAnimCount + 1;
            LevelManagerScript.Lvlno = LevelManagerScript.Lvlno + 1;
            // Example: finishing level 6 moves otherfgcount to 1 for level 7, and finishing level
            // 25 or 45 resets it to 0, so levels 26 and 46 start again on the first picture of
            // each set.
            if (Levelnumber > 5)
            {
                otherfgcount = otherfgcount + 1;
                if (Levelnumber == 25)
                {
                    otherfgcount = 0;
                }
                else if (Levelnumber == 45)
                {
                    otherfgcount = 0;
                }
            }
            GameObject.Find("FadeObj").GetComponent<Animator>().SetTrigger("IsIn");
            StartCoroutine(WaitReload());
        }
    }

    IEnumerator WaitReload()
    {
        yield return new WaitForSeconds(.6f);
        clickcount = 0;
        // Reloads the current scene. RetryBtnClick and RBClick reuse this without changing Lvlno,
        // so the same level starts again.
        Application.LoadLevel(Application.loadedLevel);
    }

    public void RetryBtnClick()
    {
        if (clickcount == 0)
        {
            clickcount = 1;
            ABS.Play();
            if (FindObjectOfType<AdMobManager>())
            {
                FindObjectOfType<AdMobManager>().hideBannerAd();
            }

            GameObject.Find("FadeObj").GetComponent<Animator>().SetTrigger("IsIn");
            StartCoroutine(WaitReload());
        }
    }
    public void RBClick()
    {
        if (clickcount == 0)
        {
            clickcount = 1;
            ABS.Play();
            if (FindObjectOfType<AdMobManager>())
            {
                // The same as retry, plus an interstitial when an AdMobManager exists.
                FindObjectOfType<AdMobManager>().showInterstitial();
                FindObjectOfType<AdMobManager>().hideBannerAd();
            }

            GameObject.Find("FadeObj").GetComponent<Animator>().SetTrigger("IsIn");
            StartCoroutine(WaitReload());
        }
    }
    /// <summary>
    /// The index of the current question in the level 1–4 dialogs; WaitLoadNextLoad advances it
    /// from 0 to 4.
    /// </summary>
    public int quetioncount;
    /// <summary>
    /// Per-dialog object arrays, indexed 0 to 3 for levels 1 to 4.
    /// </summary>
    public GameObject[] MainQuetionObj;
    public GameObject[] CloudObj;
    public GameObject[] ButtonObj;
    public GameObject[] girlObj;
    /// <summary>
    /// The question texts and answer-button texts per level, all indexed by quetioncount, so each
    /// array needs at least five entries.
    /// </summary>
    public string[] AllQuetionLvl1;
    public string[] AllQuetionLvl2;
    public string[] AllQuetionLvl3;
    public string[] AllQuetionLvl4;
    public string[] Btn1ofTrue;
    public string[] Btn2ofTrue;
    public string[] Btn3ofTrue;
    public string[] Btn4ofTrue;
    public InputField EnterNameInput;
    public Button Btn1ofWrong, Btn2ofWrong, Button3ofTrue, Button3ofFalse, Btn4OfWrong;
    public GameObject GirlChooseMainObj;
    public static int GirlCategoryCount;
    public GameObject GirlTalkImg;
    public GameObject KissObj;
    /// <summary>
    /// Three pictures, one per recognized GirlName, used on level 4.
    /// </summary>
    public Sprite[] GlImg;
    public void Quetion1Method()
    {
        // Opens the level-1 dialog and plays its IsIn triggers; each later question reuses these
        // objects after WaitLoadNextLoad has hidden them.
        MainQuetionObj[0].SetActive(true);
        CloudObj[0].SetActive(true);
        ButtonObj[0].SetActive(true);
        CloudObj[0].GetComponent<Animator>().SetTrigger("IsIn");
        ButtonObj[0].GetComponent<Animator>().SetTrigger("IsIn");
        girlObj[0].GetComponent<Animator>().SetTrigger("IsIn");
        // The loop writes the same texts for indexes 0..quetioncount, so the last pass leaves the
        // current question's texts on screen.
        for (int i = 0; i <= quetioncount; i++)
        {
            GameObject.Find("QutionText").GetComponent<Text>().text = AllQuetionLvl1[i];
            GameObject.Find("AnsBtn1").transform.GetChild(0).GetComponent<Text>().text = Btn1ofTrue[i];
            // Question 2 brings in the name input; the second answer button shows only for
            // question 1.
            if (quetioncount == 2)
            {
                EnterNameInput.gameObject.GetComponent<Animator>().SetTrigger("IsIn");
            }
            if (quetioncount == 1)
            {
                Btn1ofWrong.gameObject.SetActive(true);
            }
            else
            {
                Btn1ofWrong.gameObject.SetActive(false);
            }
        }
    }

    public void Quetion2Method()
    {
        // The same flow as level 1, on the index-1 objects.
        MainQuetionObj[1].SetActive(true);
        CloudObj[1].SetActive(true);
        ButtonObj[1].SetActive(true);
        CloudObj[1].GetComponent<Animator>().SetTrigger("IsIn");
        ButtonObj[1].GetComponent<Animator>().SetTrigger("IsIn");
        girlObj[1].GetComponent<Animator>().SetTrigger("IsIn");
        for (int i = 0; i <= quetioncount; i++)
        {
            GameObject.Find("QutionText").GetComponent<Text>().text = AllQuetionLvl2[i];
            GameObject.Find("AnsBtn1").transform.GetChild(0).GetComponent<Text>().text = Btn2ofTrue[i];
            // The second button shows for questions 0–2 and is hidden for questions 3 and 4.
            if (quetioncount <= 2)
            {
                Btn2ofWrong.gameObject.SetActive(true);
            }
            else
            {
                Btn2ofWrong.gameObject.SetActive(false);
            }
        }

    }

    public void Quetion3Method()
    {
        MainQuetionObj[2].SetActive(true);
        CloudObj[2].SetActive(true);
        ButtonObj[2].SetActive(true);
        CloudObj[2].GetComponent<Animator>().SetTrigger("IsIn");
        ButtonObj[2].GetComponent<Animator>().SetTrigger("IsIn");
        girlObj[2].GetComponent<Animator>().SetTrigger("IsIn");
        for (int i = 0; i <= quetioncount; i++)
        {
            GameObject.Find("QutionText").GetComponent<Text>().text = AllQuetionLvl3[i];
            Button3ofTrue.transform.GetChild(0).GetComponent<Text>().text = Btn3ofTrue[i];
            // Question 1 swaps the answer buttons for the girl-choice panel; YasBtnClick at
            // question 1 reads the choice from the selected object's name.
            if (quetioncount == 1)
            {
                ButtonObj[2].GetComponent<Animator>().SetTrigger("IsOut");
                Button3ofTrue.gameObject.SetActive(false);
                Button3ofFalse.gameObject.SetActive(false);
                GirlChooseMainObj.GetComponent<Animator>().SetTrigger("IsIn");
            }
            else
            {
                Button3ofTrue.gameObject.SetActive(true);
                // The second button shows only for questions 0 and 3; questions 2 and 4 get the
                // first button alone.
                if (quetioncount <= 1)
                {
                    Button3ofFalse.gameObject.SetActive(true);
                }
                else if (quetioncount == 3)
                {
                    Button3ofFalse.gameObject.SetActive(true);
                }
                else
                {
                    Button3ofFalse.gameObject.SetActive(false);
                }

            }


        }


    }

    public void Quetion4Method()
    {

        // Level 4 shows the chosen girl's fixed picture in GirlTalkImg instead of animating
        // girlObj.
        MainQuetionObj[3].SetActive(true);
        CloudObj[3].SetActive(true);
        ButtonObj[3].SetActive(true);
        CloudObj[3].GetComponent<Animator>().SetTrigger("IsIn");
        ButtonObj[3].GetComponent<Animator>().SetTrigger("IsIn");
        if (PlayerPrefs.GetString("GirlName") == "Zoya")
        {
            GirlTalkImg.GetComponent<Image>().sprite = GlImg[0];
        }
        else if (PlayerPrefs.GetString("GirlName") == "Yali")
        {
            GirlTalkImg.GetComponent<Image>().sprite = GlImg[1];
        }
        else if (PlayerPrefs.GetString("GirlName") == "Rex")
        {
            GirlTalkImg.GetComponent<Image>().sprite = GlImg[2];
        }
        for (int i = 0; i <= quetioncount; i++)
        {
            // Question 0 always greets with the saved GirlName; it is written on every call, so it
            // follows the current choice.
            AllQuetionLvl4[0] = "Hi From " + PlayerPrefs.GetString("GirlName");
            GameObject.Find("QutionText").GetComponent<Text>().text = AllQuetionLvl4[i];
            GameObject.Find("AnsBtn1").transform.GetChild(0).GetComponent<Text>().text = Btn4ofTrue[i];
            // The second button is hidden for the first and the last question.
            if (quetioncount == 0)
            {
                Btn4OfWrong.gameObject.SetActive(false);
            }
            else if (quetioncount == 4)
            {
                Btn4OfWrong.gameObject.SetActive(false);
            }
            else
            {
                Btn4OfWrong.gameObject.SetActive(true);
            }
        }
    }

    public void YasBtnClick()
    {
        // A yes answer hides the dialog, plays the girl's IsIn trigger and advances through
        // WaitLoadNextLoad, with extra actions on certain questions.
        if (Levelnumber == 1)
        {
            // At question 2 the typed name is saved and written into the text of question 3 before
            // that question is shown.
            if (quetioncount == 2)
            {
                EnterNameInput.gameObject.GetComponent<Animator>().SetTrigger("IsOut");
                PlayerPrefs.SetString("PlayerName", EnterNameInput.text);
                AllQuetionLvl1[quetioncount + 1] = "Hi " + PlayerPrefs.GetString("PlayerName");
            }
            CloudObj[0].GetComponent<Animator>().SetTrigger("IsOut");
            ButtonObj[0].GetComponent<Animator>().SetTrigger("IsOut");
            girlObj[0].GetComponent<Animator>().SetTrigger("IsIn");
            StartCoroutine(WaitLoadNextLoad());
        }
        else if (Levelnumber == 2)
        {
            // On level 2, question 0 calls the rating action in ShareAndRate before moving on.
            if (quetioncount == 0)
            {
                GameObject.Find("ShareRateObj").GetComponent<ShareAndRate>().RateUs();
                CloudObj[1].GetComponent<Animator>().SetTrigger("IsOut");
                ButtonObj[1].GetComponent<Animator>().SetTrigger("IsOut");
                girlObj[1].GetComponent<Animator>().SetTrigger("IsIn");
                StartCoroutine(WaitLoadNextLoad());
            }
            else
            {
                CloudObj[1].GetComponent<Animator>().SetTrigger("IsOut");
                ButtonObj[1].GetComponent<Animator>().SetTrigger("IsOut");
                girlObj[1].GetComponent<Animator>().SetTrigger("IsIn");
                StartCoroutine(WaitLoadNextLoad());
            }
        }
        else if (Levelnumber == 3)
        {
            if (quetioncount == 0)
            {
                // On level 3, question 0 calls the text-sharing action before moving on.
                GameObject.Find("ShareRateObj").GetComponent<ShareAndRate>().OnAndroidTextSharingClick();
                CloudObj[2].GetComponent<Animator>().SetTrigger("IsOut");
                ButtonObj[2].GetComponent<Animator>().SetTrigger("IsOut");
                girlObj[2].GetComponent<Animator>().SetTrigger("IsIn");
                StartCoroutine(WaitLoadNextLoad());
            }
            else
            {
                if (quetioncount == 1)
                {
                    Debug.Log("nk");
                    // The chosen girl is the name of the UI object currently selected, so the
                    // choice buttons' names must equal the GirlName values this class compares
                    // against.
                    PlayerPrefs.SetString("GirlName", EventSystem.current.currentSelectedGameObject.name);
                    // The text of question 3 is prepared here, before that question is shown.
                    AllQuetionLvl3[3] = "Let's dance with " + PlayerPrefs.GetString("GirlName");
                    Debug.Log(PlayerPrefs.GetString("GirlName"));
                    GirlChooseMainObj.GetComponent<Animator>().SetTrigger("IsOut");

                }
                CloudObj[2].GetComponent<Animator>().SetTrigger("IsOut");
                ButtonObj[2].GetComponent<Animator>().SetTrigger("IsOut");
                girlObj[2].GetComponent<Animator>().SetTrigger("IsIn");
                StartCoroutine(WaitLoadNextLoad());
            }
        }
        else if (Levelnumber == 4)
        {
            // On level 4, question 2 shows KissObj for three seconds before moving on.
            if (quetioncount == 2)
            {
                CloudObj[3].GetComponent<Animator>().SetTrigger("IsOut");
                ButtonObj[3].GetComponent<Animator>().SetTrigger("IsOut");
                KissObj.SetActive(true);
                StartCoroutine(WaitForKissCan());

            }
            else
            {
                CloudObj[3].GetComponent<Animator>().SetTrigger("IsOut");
                ButtonObj[3].GetComponent<Animator>().SetTrigger("IsOut");
                StartCoroutine(WaitLoadNextLoad());
            }

        }

    }
    public void NoBtnClick()
    {
        // A no answer hides the dialog and advances like a yes answer, but without the
        // per-question extras.
        if (Levelnumber == 1)
        {

            CloudObj[0].GetComponent<Animator>().SetTrigger("IsOut");
            ButtonObj[0].GetComponent<Animator>().SetTrigger("IsOut");
            girlObj[0].GetComponent<Animator>().SetTrigger("IsIn");
            StartCoroutine(WaitLoadNextLoad());
        }
        else if (Levelnumber == 2)
        {

            CloudObj[1].GetComponent<Animator>().SetTrigger("IsOut");
            ButtonObj[1].GetComponent<Animator>().SetTrigger("IsOut");
            girlObj[1].GetComponent<Animator>().SetTrigger("IsIn");
            StartCoroutine(WaitLoadNextLoad());
        }
        else if (Levelnumber == 3)
        {
            CloudObj[2].GetComponent<Animator>().SetTrigger("IsOut");
            ButtonObj[2].GetComponent<Animator>().SetTrigger("IsOut");
            girlObj[2].GetComponent<Animator>().SetTrigger("IsIn");
            StartCoroutine(WaitLoadNextLoad());
        }
        else if (Levelnumber == 4)
        {
            CloudObj[3].GetComponent<Animator>().SetTrigger("IsOut");
            ButtonObj[3].GetComponent<Animator>().SetTrigger("IsOut");
            StartCoroutine(WaitLoadNextLoad());

        }
    }
    IEnumerator WaitLoadNextLoad()
    {
        // One second for the IsOut animations to finish before the dialog objects are hidden.
        yield return new WaitForSeconds(1f);
        if (Levelnumber == 1)
        {
            CloudObj[0].SetActive(false);
            ButtonObj[0].SetActive(false);
            // A count from 0 to 3 moves on to the next question, and at 4 the level is won.
            // Example: answering question 3 shows question 4, and answering question 4 opens the
            // win panel.
            if (quetioncount <= 3)
            {
                quetioncount = quetioncount + 1;
                Quetion1Method();
            }
            else
            {
                StartCoroutine(WinTrue());
            }
        }
        else if (Levelnumber == 2)
        {
            CloudObj[1].SetActive(false);
            ButtonObj[1].SetActive(false);
            if (quetioncount <= 3)
            {
                quetioncount = quetioncount + 1;
                Quetion2Method();
            }
            else
            {
                StartCoroutine(WinTrue());
            }
        }
        else if (Levelnumber == 3)
        {
            CloudObj[2].SetActive(false);
            ButtonObj[2].SetActive(false);
            if (quetioncount <= 3)
            {
                quetioncount = quetioncount + 1;
                Quetion3Method();
            }
            else
            {
                StartCoroutine(WinTrue());
            }
        }
        else if (Levelnumber == 4)
        {
            CloudObj[3].SetActive(false);
            ButtonObj[3].SetActive(false);
            if (quetioncount <= 3)
            {
                quetioncount = quetioncount + 1;
                Quetion4Method();
            }
            else
            {
                StartCoroutine(WinTrue());
            }
        }

    }

    IEnumerator WaitForKissCan()
    {
        // Three seconds of KissObj, then the normal advance to the next question.
        yield return new WaitForSeconds(3f);
        KissObj.SetActive(false);
        StartCoroutine(WaitLoadNextLoad());
    }

    #endregion

}
