/*
 * Holds the per-run state of the helix jump game as a plain singleton and coordinates scoring,
 * helix spawning, collapse, death and revival around it. Other components read its shared fields
 * every fixed step, for example effectsMove turns by rotateSpeed and stops while IsDie is true,
 * and gameplay scripts call back in to add score, reverse the map, collapse helixes or end the
 * run. Initialize has to run before a run starts, because it rebuilds the map index pool and
 * clears the counters and flags. Score changes flow through SetScore, which raises word tips and
 * skin unlocks and then writes to the RollballStop registered in ballUI. Ending a run either
 * offers one revival through FuHuoPanel or opens the score panel, whose buttons lead to Replay or
 * Return.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
public class JumpController : CSharpSingleton<JumpController>, IInitialize
{
    /// <summary>
    /// Degrees per fixed step that effectsMove orbits by; the sign is the spin direction and the
    /// size switches between slowSpeed and normalSpeed.
    /// </summary>
    public float rotateSpeed = 1.8f;
    private int mapIndexCount;
    /// <summary>
    /// Pool of helix map indices, 7 to 39 and 46 to 77 after Initialize, so 65 entries.
    /// </summary>
    public List<int> mapIndexs = new List<int>();
    /// <summary>
    /// Indices already handed out by GetRandomNum since the last ResetExistIndexs, used to prevent
    /// repeats.
    /// </summary>
    public List<int> existIndexs = new List<int>();
    private float slowSpeed = 0.3f;
    private float normalSpeed = 1.8f;
    public int curHelixNum = 1;

    /// <summary>
    /// Page counter advanced by MapReverse; it multiplies every score award, so page 3 gives 30 per
    /// AddScore and 300 per jump board.
    /// </summary>
    private int curPageNum = 1;
    public RollballStop ballUI;
    public welvabex.EntryptInt curScore = 0;
    public TipPanel tipPanel;
    public float addScoreTime = 1;
    /// <summary>
    /// Successive values of addScoreTime; each jump board moves one step along, stopping at the
    /// last entry.
    /// </summary>
    private float[] addScoreTimes = new float[] { 1, 0.8f, 0.6f, 0.5f, 0.5f, 0.4f, 0.4f, 0.3f, 0.2f, 0.1f };

    private int curAddScoreIndex = 0;
    public bool controlIsSpot = false;
    public bool controlIsStart = false;
    private Color jumpBordColor;

    public bool isCollapsing = false;
    public CameraMove myCameraMove;
    public BackAudio myBackAudio;
    public Transform helixParent;
    public Transform Cylinder;
    public GameObject helix00;
    public effectsMove ball;
    public effectsMove cameraMove;
    public BallJump ballJump;
    public HelixRot helixRot;
    public BackColorChange backColor;
    private Transform curHelixCreate;
    /// <summary>
    /// GameEnd offers a revival only while reLiveNum is below this, so one revival per run.
    /// </summary>
    private int maxReliveNum = 1;
    private int maxBackColorIndex = 4;
    private int maxHelixMatIndex = 4;
    private int maxCylinderMatIndex = 4;
    public bool startScore = false;
    private bool isDie = false;
    public bool IsDie { get { return isDie; } }
    public bool jumpDieLeft = false;
    public bool droped = false;
    private int reLiveNum = 0;
    public int curHelixItemnum = 0;
    /// <summary>
    /// World Y set through SetCollapsePosY; a revival after a drop places the ball 2 units above
    /// it.
    /// </summary>
    private float curCollapseY = 0;
    /// <summary>
    /// Set only by the video reward callback, so MovieRelive revives only when the ad paid out.
    /// </summary>
    private bool seeMovie = false;

    public int curHelixMatIndex = 0;
    public int CurHelixMatIndex { get { return curHelixMatIndex; } }

    private int curCylinderMatIndex = 0;
    private int curBackColorIndex = 0;
    public int diamond = 0;
    public Vector3 curJumpBoardPos;
    private int curThousandNum = 0;
    private ScoreType curScoreType = ScoreType.Score_normal;
    private UnlockScoreType curUnlockType = UnlockScoreType.Lock_normal;
    private int curMusicIndex = 0;

    /// <summary>
    /// Resets every per-run counter and flag, rebuilds the map pool and reloads the diamond count
    /// from goods 1001; GetRandomNum and scoring depend on this state, so call it before each run.
    /// </summary>
    public void Initialize()
    {
        reLiveNum = 0;
        addScoreTime = 1f;
        curAddScoreIndex = 0;
        curHelixMatIndex = 0;
        curCylinderMatIndex = 0;
        curBackColorIndex = 0;
        curMusicIndex = 0;
        curCollapseY = 0;

        droped = false;
        jumpDieLeft = false;

        isCollapsing = false;
        startScore = false;
        isDie = false;
        curScore = 0;
        curThousandNum = 0;
        curScoreType = ScoreType.Score_normal;
        curUnlockType = UnlockScoreType.Lock_normal;

        mapIndexs.Clear();
        for (int i = 7; i < 40; i++)
        {
            mapIndexs.Add(i);
        }
        for (int i = 46; i < 78; i++)
        {
            mapIndexs.Add(i);
        }
        mapIndexCount = mapIndexs.Count;
        rotateSpeed = 1.8f;
        curHelixNum = 1;
        curPageNum = 1;

        existIndexs.Clear();

        // Light blue: RGB 100, 160, 255 scaled to the 0 to 1 range.
        jumpBordColor = new Color(100f / 255f, 160f / 255f, 1);

        diamond = welvabex.WelvaBexRank.getSelfGoods(AppStart.tdqq, 1001);
    }
    /// <summary>
    /// Adds to the stored goods first and then re-reads the count, so diamond mirrors the store
    /// rather than a local sum, before refreshing the ball and the HUD label.
    /// </summary>
    public void AddDiamond(int _num)
    {
        welvabex.WelvaBexRank.addSelfGoods(AppStart.tdqq, 1001, _num);
        diamond = welvabex.WelvaBexRank.getSelfGoods(AppStart.tdqq, 1001);
        ballJump.AddDiamond();
        ballUI.SetDiamond();
    }
    public Color GetJumpBordColor()
    {
        return jumpBordColor;
    }


    public void UnInitialize()
    {
    }

    public void ResetExistIndexs()
    {
        existIndexs.Clear();
    }
    /// <summary>
    /// Draws a pool entry and recurses until it finds one not yet in existIndexs, then records it,
    /// so results stay unique until ResetExistIndexs.
    /// </summary>
    public int GetRandomNum()
    {
        int result = mapIndexs[Random.Range(0, mapIndexCount - 1)];
        if (existIndexs.Contains(result))
        {
            return GetRandomNum();
        }
        else
        {
            existIndexs.Add(result);
            return result;
        }
    }
    /// <summary>
    /// Advances the page, then flips the spin direction and slows it: 1.8 becomes -0.3 and -1.8
    /// becomes 0.3. RestoreSpeed later brings back full speed in the new direction.
    /// </summary>
    public void MapReverse()
    {
        CalculatePageCount();

        rotateSpeed *= -1;
        if (rotateSpeed < 0)
        {
            rotateSpeed = -1 * slowSpeed;
        }
        else
        {
            rotateSpeed = slowSpeed;
        }
    }
    /// <summary>
    /// Starts the timed score on the ball once per run; later calls return early until Initialize
    /// clears startScore.
    /// </summary>
    public void StartScore()
    {
        if (startScore)
        {
            return;
        }
        startScore = true;
        ballJump.StartAddScore();
    }
    private void CalculatePageCount()
    {
        curPageNum++;
    }
    /// <summary>
    /// Keeps the current direction and restores full speed, so -0.3 becomes -1.8.
    /// </summary>
    public void RestoreSpeed()
    {
        if (rotateSpeed < 0)
        {
            rotateSpeed = -1 * normalSpeed;
        }
        else
        {
            rotateSpeed = normalSpeed;
        }
    }
    public void CalculateHelixCount()
    {
        curHelixNum++;
    }
    /// <summary>
    /// Chooses HelixJump when curHelixNum is a multiple of JumpConst.showJumpHelixNum and
    /// HelixNormal otherwise, appending Reverse while spinning backwards, for example
    /// Prefabs/Jump/HelixNormalReverse.
    /// </summary>
    public string GetPrefabName()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        if (curHelixNum % JumpConst.showJumpHelixNum != 0)
        {
            sb.Append("Prefabs/Jump/HelixNormal");
        }
        else
        {
            sb.Append("Prefabs/Jump/HelixJump");
        }
        if (rotateSpeed < 0)
        {
            sb.Append("Reverse");
        }
        return sb.ToString();
    }
    /// <summary>
    /// Awards 10 points times the page; ballUI is checked first because SetScore writes straight to
    /// it.
    /// </summary>
    public void AddScore()
    {
        curScore += curPageNum * 10;
        if (ballUI != null)
        {
            SetScore(curScore);
            ShowTip(curPageNum * 10);
        }
    }
    /// <summary>
    /// Timed score tick of one point, shown without a tip.
    /// </summary>
    public void AddScoreWithTime()
    {
        curScore += 1;
        if (ballUI != null)
        {
            SetScore(curScore);
        }
    }

    /// <summary>
    /// Fires one-time feedback before showing the score. Word tips step through Score_1, Score_50
    /// and Score_100 at 1, 50 and 100 points, and skins 2001 to 2005 unlock at 100, 1000, 5000,
    /// 10000 and 20000. Each state only advances from the one before it, so one call moves at most
    /// one step: a score of 1200 reached from Lock_100 unlocks 2002.
    /// </summary>
    private void SetScore(int _num)
    {
        if (_num / 1000 > curThousandNum)
        {
        }
        else if (_num >= 100)
        {
            if (curScoreType == ScoreType.Score_50)
            {
                curScoreType = ScoreType.Score_100;
                ShowWordTip(GetTip(JumpConst.score100s));
            }
        }
        else if (_num >= 50)
        {
            if (curScoreType == ScoreType.Score_1)
            {
                curScoreType = ScoreType.Score_50;
                ShowWordTip(JumpConst.score50);
            }
        }
        else if (_num >= 1)
        {
            if (curScoreType == ScoreType.Score_normal)
            {
                curScoreType = ScoreType.Score_1;
                ShowWordTip(JumpConst.score1);
            }
        }

        if (_num >= 100 && _num < 1000)
        {
            if (curUnlockType == UnlockScoreType.Lock_normal)
            {
                curUnlockType = UnlockScoreType.Lock_100;
                UnlockSkin(2001);
            }
        }
        else if (_num < 5000)
        {
            if (curUnlockType == UnlockScoreType.Lock_100)
            {
                curUnlockType = UnlockScoreType.Lock_1000;
                UnlockSkin(2002);
            }
        }

        else if (_num < 10000)
        {
            if (curUnlockType == UnlockScoreType.Lock_1000)
            {
                curUnlockType = UnlockScoreType.Lock_5000;
                UnlockSkin(2003);
            }
        }
        else if (_num < 20000)
        {
            if (curUnlockType == UnlockScoreType.Lock_5000)
            {
                curUnlockType = UnlockScoreType.Lock_10000;
                UnlockSkin(2004);
            }
        }
        else if (curUnlockType == UnlockScoreType.Lock_10000)
        {
            curUnlockType = UnlockScoreType.Lock_20000;
            UnlockSkin(2005);
        }

        ballUI.SetScore(_num);
    }
    private void UnlockSkin(int _num)
    {
        MonoSingleton<UIManager>.GetInstance.ShowUI(UINameEnum.UnLockSkinPanel, false, null, "jump", _num);
    }
    /// <summary>
    /// The int overload of Random.Range excludes its upper bound, so passing tips.Length makes
    /// every entry reachable.
    /// </summary>
    private string GetTip(string[] tips)
    {
        return tips[Random.Range(0, tips.Length)];
    }
    /// <summary>
    /// Awards 100 points times the page, shortens the timed-score interval one step (1, 0.8, 0.6
    /// and so on down to 0.1) and clears isCollapsing so the next StartCollapse can run.
    /// </summary>
    public void AddScoreByJumpBoard()
    {
        curScore += curPageNum * 100;
        ShowTip(curPageNum * 100);
        SetScore(curScore);
        if (curAddScoreIndex < addScoreTimes.Length - 1)
        {
            curAddScoreIndex += 1;
        }
        addScoreTime = addScoreTimes[curAddScoreIndex];
        isCollapsing = false;
    }

    /// <summary>
    /// The isDie guard makes this run once per death. Revival is offered when the player has enough
    /// diamonds or a relive video is ready and no revival has been used; the three callbacks pay
    /// diamonds, play a video or decline.
    /// </summary>
    public void GameEnd()
    {
        if (IsDie == true)
        {
            return;
        }
        isDie = true;

        ballJump.GameEnd();
        controlIsSpot = true;
        MonoSingleton<UIManager>.GetInstance.DestroyAll();
        if ((diamond >= JumpConst.reliveDiamond || welvabex.LyAds.isAdReady(JumpConst.Ad_relive_video)) && reLiveNum < maxReliveNum)
        {
            MonoSingleton<UIManager>.GetInstance.ShowUI(UINameEnum.FuHuoPanel, false, null, new EventDelegate.Callback(ReLive), new EventDelegate.Callback(ShowVideo), new EventDelegate.Callback(DontRelive));
            // Keeps isDie set while the revival panel is open, which also halts effectsMove
            // rotation.
            Pause(true);
        }
        else
        {
            ShowGameEnd();
        }
    }
    /// <summary>
    /// Shared by death and the pause button: true freezes rotation through IsDie; false resumes and
    /// lifts the ball 0.05 units at a fixed local x and z.
    /// </summary>
    public void Pause(bool _active)
    {
        isDie = _active;
        if (!_active)
        {
            Vector3 pos = ballJump.transform.localPosition;
            ballJump.transform.localPosition = new Vector3(0.4735f, pos.y + 0.05f, -3.08f);
        }
    }
    /// <summary>
    /// Puts the ball 2 units above the camera's local height if it has not dropped, or 2 units
    /// above the recorded collapse height in world space after a drop, and reports the height gap
    /// with an up or down suffix. Gravity is re-enabled before Pause(false) nudges the ball, and
    /// reLiveNum rises so no second revival is offered.
    /// </summary>
    private void ReliveWithoutDiamond()
    {
        controlIsSpot = false;
        MonoSingleton<UIManager>.GetInstance.DestroyAll();
        MonoSingleton<UIManager>.GetInstance.ShowUI(UINameEnum.RollballStop, false);
        MonoSingleton<UIManager>.GetInstance.ShowUI(UINameEnum.TipPanel, false);
        Debug.Log(ballJump.transform.localPosition + "     " + ballJump.transform.position + "  " + (myCameraMove.transform.localPosition.y + 2) + "       " + (curCollapseY + 2));
        if (!droped)
        {
            float cha = myCameraMove.transform.localPosition.y + 2 - ballJump.transform.localPosition.y;
            ballJump.transform.localPosition = new Vector3(0.4735f, myCameraMove.transform.localPosition.y + 2, -3.08f);

            Dictionary<string, string> pra = new Dictionary<string, string>();
            pra.Add("cha", cha.ToString() + "up");
            welvabex.LyAnalytics.eventNum(JumpConst.Umeng_helix_relive, pra);
            Debug.Log("上一层");
        }
        else
        {
            float cha = curCollapseY - ballJump.transform.position.y;
            ballJump.transform.position = new Vector3(-0.07f, curCollapseY + 2, -1.71f);

            Dictionary<string, string> pra = new Dictionary<string, string>();
            pra.Add("cha", cha.ToString() + "down");
            welvabex.LyAnalytics.eventNum(JumpConst.Umeng_helix_relive, pra);
            Debug.Log("下一层");
        }

        ballJump.transform.GetComponent<Rigidbody>().useGravity = true;
        Pause(false);

        isDie = false;
        reLiveNum++;
    }

    /// <summary>
    /// Spends JumpConst.reliveDiamond of goods 1001 before reviving.
    /// </summary>
    private void ReLive()
    {
        welvabex.WelvaBexRank.useSelfGoods(AppStart.tdqq, 1001, JumpConst.reliveDiamond);
        ReliveWithoutDiamond();
    }
    public void SetDrop(bool _active)
    {
        droped = _active;
    }
    public void SetJumpLeft(bool _left)
    {
        jumpDieLeft = _left;
    }
    private void DontRelive()
    {
        MonoSingleton<UIManager>.GetInstance.DestroyAll();
        ShowGameEnd();
    }

    /// <summary>
    /// Revival waits for the ad to close plus 0.5 seconds and happens only if the reward callback
    /// set seeMovie; closing without a reward does nothing.
    /// </summary>
    private void ShowVideo()
    {
        seeMovie = false;
        welvabex.OpenAdResultCallback onOpen = (bool isSuccess) =>
        {
        };
        welvabex.OnAdRewardCallback onReward = () =>
        {
            welvabex.LyAnalytics.eventNum(JumpConst.Umeng_video);
            seeMovie = true;
        };
        welvabex.OnAdCloseCallback onClose = () =>
        {
            Sequence s = DOTween.Sequence();
            s.InsertCallback(0.5f, MovieRelive);
        };
        welvabex.LyAds.openAd(JumpConst.Ad_main_video, onOpen, onReward, onClose);

    }
    private void MovieRelive()
    {
        if (seeMovie == true)
        {
            ReliveWithoutDiamond();
        }
    }
    /// <summary>
    /// Passes Replay, Return, Ranking, the rank name and the score in that order; RollballScor
    /// reads them as args[0], args[1], args[3] and args[4]. It also opens the level-fail ad and
    /// reports the score with the time since the scene loaded.
    /// </summary>
    public void ShowGameEnd()
    {
        MonoSingleton<UIManager>.GetInstance.ShowUI(UINameEnum.RollballScore, false, null, new EventDelegate.Callback(Replay), new EventDelegate.Callback(Return), new EventDelegate.Callback(Ranking), AppStart.tdqq_lxty, curScore);

        welvabex.OpenAdResultCallback cb = (bool isSuccess) =>
        {
            if (isSuccess)
            {
                welvabex.LyAnalytics.eventNum(JumpConst.Umeng_helix_level_fail);
            }
        };
        welvabex.LyAds.openAd(JumpConst.Ad_helix_level_fail, cb);

        Dictionary<string, string> pra = new Dictionary<string, string>();
        pra.Add("score", curScore.ToString());
        Debug.Log("游戏时长" + Time.timeSinceLevelLoad);
        welvabex.LyAnalytics.eventValue(JumpConst.Umeng_helix_FailTime, pra, (int)Time.timeSinceLevelLoad);
    }

    private void Ranking()
    {
    }

    /// <summary>
    /// The score is cleared by hand because this plain singleton keeps its fields across scene
    /// loads.
    /// </summary>
    public void Return()
    {
        welvabex.LyAds.closeAllBannerAd();
        curScore = 0;
        SceneManager.LoadScene("StartScene");
        MonoSingleton<UIManager>.GetInstance.DestroyAll();
    }

    public void Replay()
    {
        curScore = 0;
        MonoSingleton<UIManager>.GetInstance.DestroyAll();
        SceneManager.LoadScene("JumpyBallScene");
    }

    public void HideTip()
    {
        ballUI.HideTip();
    }

    public void CameraFollow(bool _active)
    {
        myCameraMove.Follow(_active);
    }
    /// <summary>
    /// Starts a collapse chain unless one is already running; AddScoreByJumpBoard clears
    /// isCollapsing again.
    /// </summary>
    public void StartCollapse()
    {
        Debug.LogWarning("开始坍塌");
        if (isCollapsing)
        {
            return;
        }
        Debug.LogWarning("进入坍塌");
        isCollapsing = true;
        CollapseOne();
    }
    /// <summary>
    /// Destroys the front helix and runs CollapseOne again after 0.05 seconds; Destroy takes effect
    /// only at the end of the frame, so the delay lets GetChild(0) reach the next helix.
    /// </summary>
    public void EndCollapseOne()
    {
        Debug.Log("[JumpController] ==》》 一个坍塌完毕");
        UnityEngine.Object.Destroy(helixRot.transform.GetChild(0).gameObject);
        Sequence s = DOTween.Sequence();
        s.InsertCallback(0.05f, CollapseOne);
    }
    private void ContinueCollapse()
    {
        curHelixCreate = helixRot.transform.GetChild(0);
        HelixCreate create = curHelixCreate.GetComponent<HelixCreate>();
        if (create != null)
        {
            create.ContinueCollapse();
        }
        else
        {
            Debug.Log("为空");
            EndCollapseOne();
        }
    }
    /// <summary>
    /// Collapses the first helix under helixRot; a child without HelixCreate is removed at once
    /// through EndCollapseOne so the chain keeps going.
    /// </summary>
    private void CollapseOne()
    {
        curHelixCreate = helixRot.transform.GetChild(0);
        HelixCreate create = curHelixCreate.GetComponent<HelixCreate>();
        if (create != null)
        {
            create.StartCollapse();
        }
        else
        {
            Debug.Log("为空");
            EndCollapseOne();
        }
    }

    /// <summary>
    /// Cycles the background through 4 colours, 3 wrapping to 0, and changes helix and cylinder
    /// materials 0.3 seconds later.
    /// </summary>
    public void ChangeBackgroundColor()
    {
        curBackColorIndex++;
        if (curBackColorIndex >= maxBackColorIndex)
        {
            curBackColorIndex -= maxBackColorIndex;
        }
        backColor.ChangeColor(curBackColorIndex, 2);

        Sequence s = DOTween.Sequence();
        s.InsertCallback(0.3f, ChangeHelixAndCylinderColor);
    }
    /// <summary>
    /// Both indices wrap at 4 like the background, so all three cycles stay in step after
    /// Initialize zeroes them.
    /// </summary>
    private void ChangeHelixAndCylinderColor()
    {
        curCylinderMatIndex++;
        curHelixMatIndex++;
        if (curHelixMatIndex >= maxHelixMatIndex)
        {
            curHelixMatIndex -= maxHelixMatIndex;
        }
        if (curCylinderMatIndex >= maxCylinderMatIndex)
        {
            curCylinderMatIndex -= maxCylinderMatIndex;
        }
        HelixCreate[] creates = helixRot.transform.GetComponentsInChildren<HelixCreate>();
        foreach (HelixCreate create in creates)
        {
            if (create != null)
            {
                create.ChangeMaterial(curHelixMatIndex);
            }
        }
        Cylinder.GetComponent<CylinderChange>().SetCylinderMaterial(curCylinderMatIndex);
    }

    public void ShowTip(object _word)
    {
        MonoSingleton<GameControl>.GetInstance.myTip.ShowTip("+ " + _word.ToString());
    }
    /// <summary>
    /// Exceptions from the tip call are logged and swallowed so a failing tip does not interrupt
    /// SetScore.
    /// </summary>
    public void ShowWordTip(string _word)
    {
        try
        {
            MonoSingleton<GameControl>.GetInstance.myTip.ShowWordTip(_word);
        }
        catch
        {
            Debug.Log("空");
        }
    }
    /// <summary>
    /// Steps to the next track, wrapping at JumpConst.musicNum.
    /// </summary>
    public void ChangeBackMusic()
    {
        curMusicIndex += 1;
        if (curMusicIndex >= JumpConst.musicNum)
        {
            curMusicIndex -= JumpConst.musicNum;
        }
        myBackAudio.ChangeBackMusic(curMusicIndex);
    }

    public void SetMusicMute(bool _mute)
    {
        myBackAudio.SetMute(_mute);
    }

    public void SetCollapsePosY(float _value)
    {
        curCollapseY = _value;
    }
    /// <summary>
    /// Removes only the oldest helix per call once the count passes JumpConst.maxHelixNum, so
    /// running it after each single spawn keeps the count bounded.
    /// </summary>
    public void CheckHelixNum()
    {
        if (helixParent.childCount > JumpConst.maxHelixNum)
        {
            UnityEngine.Object.Destroy(helixParent.GetChild(0).gameObject);
        }
    }
}
