/*
 * Shows the end-of-mission result window: it works out the result figures, turns them into a tag
 * string, displays them, hands out rewards and records the mission. Start reads the map result (2
 * sets failed, 3 sets skiped), starts the background and music loads, and builds one tag, from
 * live map and battle data when RootManager.isStart is set and from random test data otherwise.
 * MainStart then makes the object modal, and ShowMove slides the window in once completeCreate is
 * set. OnOpen feeds the tags to the view, whose createMissionClear cue decodes them and calls
 * CreateWindow to fill the labels, add resources and items and append a MissionInfo. A click or
 * right click after the slide-in, or OnClose, slides the window out, and Close ends the mission
 * and goes to the win or lose node.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using DataSet;
using CoreSystem;
using CoreSystem.RootManager;
using CoreSystem.SoundManager;

namespace BattleSystem;

/// <summary>
/// OnOpen, OnClose, OnClick and OnRightClick override ControlBase hooks; the private fields below
/// carry state between Start, the coroutines and CreateWindow.
/// </summary>
public class MissionClearControl : ControlBase, IModalStartDelay
{
    [SerializeField]
    private MissionClearView view;

    public GameObject backGround;

    public GameObject Window;

    public GameObject rewardItemParent;

    public TextMeshProUGUI windowTitle;

    public TextMeshProUGUI missionName;

    public TextMeshProUGUI difficulty1;

    public TextMeshProUGUI difficulty2;

    public TextMeshProUGUI clearTurn;

    public TextMeshProUGUI clash;

    public TextMeshProUGUI occupation;

    public TextMeshProUGUI wins;

    public TextMeshProUGUI Lose;

    public TextMeshProUGUI score;

    public TextMeshProUGUI rate;

    public TextMeshProUGUI evaluation;

    public List<Toggle> toggles;

    public List<TextMeshProUGUI> labels;

    public List<TextMeshProUGUI> rewards;

    public GameObject itemParent;

    /// <summary>
    /// Filled by the tag builder in Start, then replaced in CreateWindow by the copy the view
    /// decoded from the tag.
    /// </summary>
    private MissionClearCode clearCode;

    /// <summary>
    /// Encoded tag strings that OnOpen and TagExec queue into the view; Start adds exactly one,
    /// from whichever builder runs.
    /// </summary>
    private List<string> tags;

    private bool tagExec;

    /// <summary>
    /// Handed to OnCallback when the view finishes its cues; true makes OnCallback unlock input as
    /// well.
    /// </summary>
    private bool unLockFlag;

    /// <summary>
    /// Set at the end of CreateWindow; ShowMove waits on it before sliding the window in.
    /// </summary>
    private bool completeCreate;

    /// <summary>
    /// True only after the slide-in tween finishes; the click handlers close the window only while
    /// it is set.
    /// </summary>
    private bool isShow;

    private bool onSkilp;

    /// <summary>
    /// failed and skiped come from mapData.result 2 and 3; either one blocks rewards and condition
    /// ticks and hides the occupation figure.
    /// </summary>
    private bool failed;

    private bool skiped;

    private List<MapData> mp;

    private string fn;

    /// <summary>
    /// Per-grade values set in CreateFinalResultTag: point feeds ragna0 and stone is the base of
    /// the material counts.
    /// </summary>
    private int point;

    private int stone;

    /// <summary>
    /// Counts for the E14-03 to E14-07 reward items; CreateWindow adds an item only when its count
    /// is above zero.
    /// </summary>
    private int material3;

    private int material4;

    private int material5;

    private int material6;

    private int material7;

    /// <summary>
    /// Count for the E17-01 reward item, derived from point and the occupied base count.
    /// </summary>
    private int ragna0;

    private GameData gamedata => UserDataSet.Save.gameData;

    private ForceData forceData => UserDataSet.Save.forceData;

    /// <summary>
    /// Puts the default background in place at startup; CreateWindow may later replace it with the
    /// scenery named in the tag. The bundle is mounted before Load and unmounted only after the
    /// sprite is built, at one pixel per unit with a centred pivot.
    /// </summary>
    private IEnumerator GetScenery()
    {
        yield return AssetLoad.AssetBundleMount("backimage/bg_d16_01_00");
        Texture2D obj = AssetLoad.Load<Texture2D>("backimage/bg_d16_01_00");
        backGround.GetComponent<Image>().sprite = Sprite.Create(obj, new Rect(0f, 0f, obj.width, obj.height), new Vector2(0.5f, 0.5f), 1f);
        AssetLoad.AssetBundleUnMount("backimage/bg_d16_01_00");
    }

    private void Start()
    {
        clearCode = new MissionClearCode();
        tags = new List<string>();
        CDebug.Logx(CDEnum.BTL, $"MissionClearControl.Start(RootManager.isStart:{RootManager.isStart})　---開始---");
        StartCoroutine(GetScenery());
        // These flags must be set before PlayBGM starts, because its code up to the first yield
        // runs inside StartCoroutine and picks the track and title from failed.
        if (UserDataSet.Save.mapData.result == 2)
        {
            failed = true;
        }
        if (UserDataSet.Save.mapData.result == 3)
        {
            skiped = true;
        }
        StartCoroutine(PlayBGM());
        // Without a running root (isStart false) the window is built from random test data instead
        // of the live map.
        if (RootManager.isStart)
        {
            mp = UserDataSet.Save.mapData.GetEnable();
            CreateFinalResultTag();
        }
        else
        {
            CreateFinalResultTagTest();
        }
        StartCoroutine(MainStart());
    }

    /// <summary>
    /// Picks the failure track and sets the failure title when failed, otherwise the normal track,
    /// then mounts, loads and plays it and unmounts the bundle afterwards.
    /// </summary>
    private IEnumerator PlayBGM()
    {
        if (failed)
        {
            fn = "td16_bgm33";
            windowTitle.text = "Mission Failed";
        }
        else
        {
            fn = "td16_bgm01";
        }
        yield return AssetLoad.AssetBundleMount("musicaudio/" + fn);
        AudioClip bk_music = AssetLoad.Load<AudioClip>("musicaudio/" + fn);
        SoundManager5.Instance.PlayBgm(bk_music);
        AssetLoad.AssetBundleUnMount("musicaudio/" + fn);
    }

    /// <summary>
    /// Test path: takes the first mission data set with category 3, stores it as the current
    /// mission and fills the code with fixed or random figures (clash is attacks plus 0 to 9, score
    /// 111111 to 999998, rate 0 to 1000 with three decimals). The grade is drawn at random from S
    /// to G, and scenery stays empty, so CreateWindow uses the default background.
    /// </summary>
    private void CreateFinalResultTagTest()
    {
        MissionDataSet missionData = UserDataSet.missionDataSet.Find((MissionDataSet a) => a.category == 3);
        gamedata.missionData = missionData;
        CDebug.Logx(CDEnum.BTL, "ミッションクリアテストデータ作成：" + missionData.name);
        clearCode.name = missionData.name;
        clearCode.scenery = "";
        clearCode.difficulty = DataSetDef.STR_DIFFICULTY[gamedata.difficulty];
        clearCode.berserk = gamedata.difficulty2;
        clearCode.turn = missionData.goal;
        clearCode.clash = missionData.attacks + UnityEngine.Random.Range(0, 10);
        clearCode.maxBase = 5;
        clearCode.occupation = 5;
        clearCode.wins = UnityEngine.Random.Range(0, 10);
        clearCode.Lose = UnityEngine.Random.Range(0, 10);
        clearCode.score = UnityEngine.Random.Range(111111, 999999);
        clearCode.rate = UnityEngine.Random.Range(0f, 1000f).ToString("0.000");
        List<string> source = new List<string> { "S", "A", "B", "C", "D", "E", "F", "G" };
        List<string> list = source;
        clearCode.evaluation = list[UnityEngine.Random.Range(0, list.Count)];
        // Copies the first four resource rewards without scaling; the live path multiplies them by
        // difficulty/2.
        for (int i = 0; i < 4; i++)
        {
            clearCode.rewards[i] = missionData.reward.resource[i];
        }
        clearCode.items = missionData.reward.special[gamedata.difficulty];
        material3 = 10;
        material4 = 5;
        material5 = 3;
        material6 = 2;
        material7 = 1;
        ragna0 = 7;
        CDebug.Logx(CDEnum.BTL, clearCode.name);
        tags.Add(clearCode.Encode());
    }

    /// <summary>
    /// Live path: counts map entries with dominion 0 as occupied bases and reads clash, wins,
    /// losses and turn from missionBattleDatas slots 0, 1, 2 and 3. It grades the result, derives
    /// material and reward amounts, sums force scores into a rate and encodes everything into one
    /// tag. missionBattleDatas is reset at the end, so every figure has to be read before
    /// InitMissionBattleDatas runs.
    /// </summary>
    private void CreateFinalResultTag()
    {
        int num = 0;
        for (int i = 0; i < mp.Count; i++)
        {
            if (mp[i].dominion == 0)
            {
                num++;
            }
        }
        MissionDataSet missionData = gamedata.missionData;
        clearCode.name = missionData.name;
        clearCode.scenery = "bg_001_00";
        clearCode.difficulty = DataSetDef.STR_DIFFICULTY[gamedata.difficulty];
        clearCode.berserk = gamedata.difficulty2;
        clearCode.turn = gamedata.missionBattleDatas[3];
        clearCode.occupation = num;
        clearCode.maxBase = mp.Count;
        clearCode.clash = gamedata.missionBattleDatas[0];
        clearCode.wins = gamedata.missionBattleDatas[1];
        clearCode.Lose = gamedata.missionBattleDatas[2];
        clearCode.items = missionData.reward.special[gamedata.difficulty];
        // Grade from goal minus turns: G when failed, skipped or gamedata.missions is 10 or more
        // over goal; otherwise F at -8 or lower, E at -6 or -7, D at -4 or -5, C at -3, B at -2, A
        // at -1 and S when the goal was met. Example: goal 20 and turn 22 give -2, so B with point
        // 16 and stone 6.
        if (failed || skiped || gamedata.missionData.goal - gamedata.missions <= -10)
        {
            clearCode.evaluation = "G";
            point = 1;
            stone = 0;
        }
        else if (gamedata.missionData.goal - clearCode.turn <= -8)
        {
            clearCode.evaluation = "F";
            point = 2;
            stone = 1;
        }
        else if (gamedata.missionData.goal - clearCode.turn <= -6)
        {
            clearCode.evaluation = "E";
            point = 3;
            stone = 2;
        }
        else if (gamedata.missionData.goal - clearCode.turn <= -4)
        {
            clearCode.evaluation = "D";
            point = 4;
            stone = 3;
        }
        else if (gamedata.missionData.goal - clearCode.turn == -3)
        {
            clearCode.evaluation = "C";
            point = 8;
            stone = 4;
        }
        else if (gamedata.missionData.goal - clearCode.turn == -2)
        {
            clearCode.evaluation = "B";
            point = 16;
            stone = 6;
        }
        else if (gamedata.missionData.goal - clearCode.turn == -1)
        {
            clearCode.evaluation = "A";
            point = 32;
            stone = 8;
        }
        else
        {
            clearCode.evaluation = "S";
            point = 48;
            stone = 10;
        }
        // Each material count is stone plus difficulty minus 2, less 2, 4, 6, 8 or 10. With stone
        // 6 and difficulty 3 this gives 5, 3, 1, -1 and -3, and only the first three become items
        // in CreateWindow.
        material3 = stone + (gamedata.difficulty - 2) - 2;
        material4 = stone + (gamedata.difficulty - 2) - 4;
        material5 = stone + (gamedata.difficulty - 2) - 6;
        material6 = stone + (gamedata.difficulty - 2) - 8;
        material7 = stone + (gamedata.difficulty - 2) - 10;
        // num / 2 is integer division done before the square root: point 16 with 5 occupied bases
        // gives sqrt(16) + sqrt(2) = 5.41, truncated to 5.
        ragna0 = (int)(Mathf.Sqrt(point) + Mathf.Sqrt(num / 2));
        for (int j = 0; j < 4; j++)
        {
            // Resource rewards scale by difficulty/2 in floating point and are truncated: 100 at
            // difficulty 3 gives 150.
            clearCode.rewards[j] = (int)(missionData.reward.resource[j] * (gamedata.difficulty / 2f));
        }
        for (int k = 0; k < forceData.result.Count; k++)
        {
            // Adds every force result's score to the code's score, which starts at 0 from the
            // constructor.
            clearCode.score += forceData.result[k].score;
        }
        // Rate is score divided by (gamedata.turn + 1) squared, times difficulty, divided by
        // difficulty2 + 1; the two factors of 100 cancel out. Example: score 12000, turn 9,
        // difficulty 3 and difficulty2 0 give 12000 / 100 * 3 = 360, stored as "360.000".
        double num2 = clearCode.score / (gamedata.turn + 1d) / (gamedata.turn + 1d) * gamedata.difficulty * 100d / ((gamedata.difficulty2 + 1) * 100d);
        clearCode.rate = num2.ToString("0.000");
        tags.Add(clearCode.Encode());
        gamedata.InitMissionBattleDatas();
    }

    /// <summary>
    /// Builds the visible window from a decoded code: it sets the background, labels and condition
    /// ticks. Unless the mission failed or was skipped, it also adds the rewards to the force's
    /// resources, spawns one row per reward item and raises the max of items already held. It
    /// finishes by setting completeCreate and recording the mission through AddMissions. The sound
    /// bundle mounted first stays mounted for ShowMove and HideMove and is unmounted in Close.
    /// </summary>
    public IEnumerator CreateWindow(MissionClearCode _m)
    {
        clearCode = _m;
        CDebug.Logx(CDEnum.BTL, "ミッションクリア画面作成開始：" + clearCode.name);
        yield return AssetLoad.AssetBundleMount("effectaudio/ads06_book_page_01");
        // A non-empty scenery replaces the background, and the current sprite is kept if the
        // texture does not load. An empty scenery reloads the default background.
        if (!_m.scenery.IsEmpty())
        {
            yield return AssetLoad.AssetBundleMount("backimage/" + _m.scenery);
            Texture2D texture2D = AssetLoad.Load<Texture2D>("backimage/" + _m.scenery);
            if (texture2D != null)
            {
                backGround.GetComponent<Image>().sprite = Sprite.Create(texture2D, new Rect(0f, 0f, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f), 1f);
            }
            AssetLoad.AssetBundleUnMount("backimage/" + _m.scenery);
        }
        else
        {
            yield return AssetLoad.AssetBundleMount("backimage/bg_d16_01_00");
            Texture2D obj = AssetLoad.Load<Texture2D>("backimage/bg_d16_01_00");
            backGround.GetComponent<Image>().sprite = Sprite.Create(obj, new Rect(0f, 0f, obj.width, obj.height), new Vector2(0.5f, 0.5f), 1f);
            AssetLoad.AssetBundleUnMount("backimage/bg_d16_01_00");
        }
        missionName.text = clearCode.name;
        difficulty1.text = clearCode.difficulty;
        string text = "";
        // One star per berserk level; 0 leaves the label empty.
        for (int i = 0; i < clearCode.berserk; i++)
        {
            text += "★";
        }
        difficulty2.text = text;
        clearTurn.text = clearCode.turn.ToString();
        clash.text = clearCode.clash.ToString();
        occupation.text = ((failed || skiped) ? " --/--" : $"{clearCode.occupation}/{clearCode.maxBase}");
        wins.text = clearCode.wins.ToString();
        Lose.text = clearCode.Lose.ToString();
        score.text = clearCode.score.ToString();
        rate.text = clearCode.rate;
        // Special conditions are separated by ';'. List.Remove drops only the first empty entry,
        // such as the one a trailing ';' leaves, and labels needs at least as many entries as
        // there are conditions.
        List<string> list = gamedata.missionData.spConditions.Split(';').ToList();
        list.Remove("");
        for (int j = 0; j < list.Count; j++)
        {
            labels[j].text = list[j];
        }
        int num = 0;
        // Tick 0 is for finishing within the goal turns, tick 1 for reaching the attack count and
        // tick 2 for taking every base; none is set on a failed or skipped result.
        if (!failed && !skiped && clearCode.turn <= gamedata.missionData.goal)
        {
            toggles[0].isOn = true;
        }
        if (!failed && !skiped && clearCode.clash >= gamedata.missionData.attacks)
        {
            toggles[1].isOn = true;
        }
        if (!failed && !skiped && clearCode.occupation >= clearCode.maxBase)
        {
            toggles[2].isOn = true;
        }
        // num counts how many of the two bonus conditions were met together with the turn goal; it
        // decides whether special items are given and adds + or ++ to the grade.
        if (clearCode.clash >= gamedata.missionData.attacks && clearCode.turn <= gamedata.missionData.goal)
        {
            num++;
        }
        if (clearCode.occupation >= clearCode.maxBase && clearCode.turn <= gamedata.missionData.goal)
        {
            num++;
        }
        // Every reward label starts at 0, so a failed or skipped mission still shows zeros.
        for (int k = 0; k < rewards.Count; k++)
        {
            rewards[k].text = 0.ToString();
        }
        if (!failed && !skiped)
        {
            // rewards can have at most four labels, because clearCode.rewards holds four values;
            // each shown amount is also added to the matching force resource.
            for (int l = 0; l < rewards.Count; l++)
            {
                rewards[l].text = clearCode.rewards[l].ToString();
                forceData.resource[l].now += clearCode.rewards[l];
            }
            List<string> list2 = new List<string>();
            // items alternates id and count, separated by ';', and is read in pairs, so "X;2;Y;1"
            // gives X twice and Y once; the pairs are given only when num is above 0.
            if (!clearCode.items.IsEmpty())
            {
                list2 = clearCode.items.Split(';').ToList();
            }
            List<RewardItems> list3 = new List<RewardItems>();
            list2.Remove("");
            for (int m = 0; m < list2.Count; m += 2)
            {
                if (num > 0)
                {
                    list3.Add(new RewardItems(list2[m], int.Parse(list2[m + 1])));
                }
            }
            // Below difficulty 3, a G or F grade adds one extra item.
            if (gamedata.difficulty < 3)
            {
                if (clearCode.evaluation == "G")
                {
                    list3.Add(new RewardItems("E08-02", 1));
                }
                if (clearCode.evaluation == "F")
                {
                    list3.Add(new RewardItems("E16-12", 1));
                }
            }
            // Material and ragna0 items are added only with positive counts, since their formulas
            // can give zero or less.
            if (material3 > 0)
            {
                list3.Add(new RewardItems("E14-03", material3));
            }
            if (material4 > 0)
            {
                list3.Add(new RewardItems("E14-04", material4));
            }
            if (material5 > 0)
            {
                list3.Add(new RewardItems("E14-05", material5));
            }
            if (material6 > 0)
            {
                list3.Add(new RewardItems("E14-06", material6));
            }
            if (material7 > 0)
            {
                list3.Add(new RewardItems("E14-07", material7));
            }
            if (ragna0 > 0)
            {
                list3.Add(new RewardItems("E17-01", ragna0));
            }
            // Each row is a copy of rewardItemParent placed under itemParent, starting at y 476
            // and 45 units lower per row (the third row sits at 386). Items found in the save's
            // item data have their max raised by the count.
            for (int i = 0; i < list3.Count; i++)
            {
                GameObject obj2 = UnityEngine.Object.Instantiate(rewardItemParent, itemParent.transform);
                obj2.name = list3[i].name;
                obj2.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 476 - i * 45);
                obj2.GetComponent<VsTreasureDataControl>().Init(list3[i].id, list3[i].count, list3[i].name);
                ItemData itemData = UserDataSet.Save.itemData.Find((ItemData a) => a.id == list3[i].id);
                if (!itemData.IsNull())
                {
                    itemData.max += list3[i].count;
                }
            }
        }
        // The suffix comes from num: 2 gives ++ and 1 gives +, so a grade can read A++. This text
        // is also stored as the mission's rank.
        evaluation.text = clearCode.evaluation + num switch
        {
            2 => "++", 
            1 => "+", 
            _ => "", 
        };
        // Set before AddMissions so that ShowMove can start the slide-in.
        completeCreate = true;
        AddMissions();
    }

    /// <summary>
    /// Appends a MissionInfo whose index is the list length before the add, so indexes run 0, 1, 2
    /// and so on. The rank keeps the + suffix from evaluation.text, and rate is parsed back from
    /// its three-decimal string.
    /// </summary>
    private void AddMissions()
    {
        MissionInfo item = new MissionInfo
        {
            index = forceData.missions.Count
        };
        item.SetDifficulty();
        item.clash = clearCode.clash;
        item.wins = clearCode.wins;
        item.lose = clearCode.Lose;
        item.name = clearCode.name;
        item.rank = evaluation.text;
        item.log = clearCode.turn;
        item.rate = float.Parse(clearCode.rate);
        forceData.missions.Add(item);
    }

    private void Update()
    {
    }

    /// <summary>
    /// Waits on completeCreate, plays the sound and slides the window to y 0 over 0.5 s with an
    /// overshooting ease. isShow is set only after the tween, so clicks during the slide do
    /// nothing.
    /// </summary>
    private IEnumerator ShowMove()
    {
        yield return new WaitForSecondsSkipFunc(-1f, () => !completeCreate);
        AudioClip attackSound = AssetLoad.Load<AudioClip>("effectaudio/ads06_book_page_01");
        SoundManager5.Instance.PlaySound("", attackSound, 0f);
        yield return Window.GetComponent<RectTransform>().DOAnchorPosY(0f, 0.5f).SetEase(Ease.OutBack)
            .OnComplete(delegate
            {
                onSkilp = true;
            })
            .WaitForCompletion();
        isShow = true;
    }

    /// <summary>
    /// Waits on gamedata, then opens the window through View.
    /// </summary>
    private IEnumerator MainStart()
    {
        yield return new WaitForSecondsSkipFunc(-1f, () => gamedata.IsNull());
        CDebug.Logx(CDEnum.BTL, "***メインループスターター***");
        View();
    }

    /// <summary>
    /// Makes this object the active modal, then starts the slide-in.
    /// </summary>
    public void View()
    {
        CDebug.Logx(CDEnum.BTL, "＋＋モーダル化[" + base.gameObject.name + "]＋＋＋");
        CoreModalControl.Instance.ActiveModal(base.gameObject);
        StartCoroutine(ShowMove());
    }

    /// <summary>
    /// Ends the mission through the game loop and unmounts the sound bundle that CreateWindow
    /// mounted. It goes to the lose node when mapData.result is 2 and to the win node otherwise, so
    /// a skipped result (3) also goes to win.
    /// </summary>
    public void Close()
    {
        FunctionSet.Instance.gameloop.OnMissionEnd(0);
        AssetLoad.AssetBundleUnMount("effectaudio/ads06_book_page_01");
        CDebug.Logx(CDEnum.BTL, "--ミッションクリア表示終了--");
        if (UserDataSet.Save.mapData.result == 2)
        {
            CoreModalControl.Instance.RestorModalGoNode("lose");
        }
        else
        {
            CoreModalControl.Instance.RestorModalGoNode("win");
        }
    }

    private void GoNode()
    {
    }

    /// <summary>
    /// Clears both the local and the base show flags first so that repeated clicks do nothing. It
    /// then slides the window up to y 720 over 0.5 s and calls Close when the tween ends.
    /// </summary>
    private void HideMove()
    {
        isShow = false;
        IsShow = false;
        AudioClip attackSound = AssetLoad.Load<AudioClip>("effectaudio/ads06_book_page_01");
        SoundManager5.Instance.PlaySound("", attackSound, 0f);
        Window.GetComponent<RectTransform>().DOAnchorPosY(720f, 0.5f).SetEase(Ease.InBack)
            .OnComplete(delegate
            {
                Close();
            });
    }

    /// <summary>
    /// Replaces the view's cue queue with the given tags and runs them; tagExec stays false until
    /// OnCallback runs after the cues.
    /// </summary>
    public void TagExec(List<string> tags)
    {
        CDebug.Logx(CDEnum.BTL, "<color=red><b>　->TagExec() tags.Count=" + tags.Count + "</b></color>");
        view.ResetCue();
        foreach (string tag in tags)
        {
            view.AddCue(tag);
        }
        tagExec = false;
        CDebug.Logx(CDEnum.BTL, "---タグ実行開始(" + tagExec.ToString() + ")---");
        view.ExecCue(delegate
        {
            OnCallback(unLockFlag);
        });
    }

    /// <summary>
    /// Runs when the view finishes its cues: it unlocks input if b is true, then marks tag
    /// execution as done.
    /// </summary>
    public void OnCallback(bool b)
    {
        CDebug.Logx(CDEnum.BTL, "<color=magenta><b>タグ実行コールバック(" + b.ToString() + ")</b></color>");
        if (b)
        {
            OnUnlockInput();
        }
        tagExec = true;
    }

    /// <summary>
    /// The first open queues the tags built in Start and runs them, which decodes the tag and
    /// builds the window. A later open, with IsShow already true, only repeats the callback, and
    /// input is unlocked in both cases.
    /// </summary>
    public override IEnumerator OnOpen()
    {
        CDebug.Logx(CDEnum.BTL, "<color=red><b>　->OnOpen(isShow:" + isShow + ") tagCode.Count=" + tags.Count + "</b></color>");
        if (IsShow)
        {
            OnCallback(unLockFlag);
        }
        else
        {
            IsShow = true;
            view.ResetCue();
            foreach (string tag in tags)
            {
                view.AddCue(tag);
            }
            CDebug.Logx(CDEnum.BTL, "unLockFlag=" + unLockFlag.ToString());
            view.ExecCue(delegate
            {
                OnCallback(unLockFlag);
            });
        }
        OnUnlockInput();
        yield break;
    }

    /// <summary>
    /// Starts the slide-out, which ends in Close.
    /// </summary>
    public override IEnumerator OnClose()
    {
        CDebug.Logx(CDEnum.BTL, "<color=red>FinalResultControl.OnClose() 実行</color>");
        isShow = false;
        HideMove();
        CDebug.Logx(CDEnum.BTL, "表示終了");
        yield break;
    }

    public override void OnPreOpen(GameObject robj)
    {
        base.OnPreOpen(robj);
    }

    public override void OnKeyUpdate()
    {
    }

    /// <summary>
    /// Closing works only after the slide-in has finished and until HideMove clears isShow.
    /// </summary>
    public override void OnRightClick()
    {
        if (isShow)
        {
            HideMove();
        }
    }

    public override void OnClick()
    {
        if (isShow)
        {
            HideMove();
        }
    }

    /// <summary>
    /// One reward row: id and count, with the display name looked up in the item data sets on
    /// construction; an unknown id gets a fixed not-found text.
    /// </summary>
    private class RewardItems
    {
        public string id;

        public string name;

        public int count;

        public RewardItems(string i, int c)
        {
            id = i;
            count = c;
            GetItem();
        }

        public void GetItem()
        {
            ItemDataSet itemDataSet = UserDataSet.itemDataSet.Find((ItemDataSet a) => a.id == id);
            if (itemDataSet.IsNull())
            {
                name = "アイテムが見つかりません。";
                return;
            }
            name = itemDataSet.name;
        }
    }
}
