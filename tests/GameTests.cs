using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using welvabex;
using Xunit;
using static Host;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays a fresh round of JumpyBallScene, as the host runs it.
public class GameTests
{
    static JumpController Game => CSharpSingleton<JumpController>.GetInstance;
    static int Diamonds => WelvaBexRank.getSelfGoods(AppStart.tdqq, 1001);

    public GameTests()
    {
        Engine.Step(1);
        WelvaBexRank.setSelfGoods(AppStart.tdqq, 1001, 0);
        WelvaBexRank.setSelfGoods(AppStart.tdqq, 7890, 0);
        WelvaBexRank.submitRankScore(AppStart.tdqq_lxty, "7", result => { });
        NewRound();
    }

    static void NewRound()
    {
        SceneManager.LoadScene("JumpyBallScene");
        Engine.Step(0.04f);
    }

    static double Angle(string path) => Math.Atan2(Find(path).position.z, Find(path).position.x) * 180 / Math.PI;

    [Fact]
    public void RoundStartShowsHudAndFirstBallTip()
    {
        Assert.Equal("0", Text("RollballStop/Score"));
        Assert.Equal("[b]最高分:[-] " + WelvaBexRank.getSelfInfo(AppStart.tdqq_lxty).score, Text("RollballStop/TopScore"));
        Assert.Equal("0", Text("RollballStop/Diamond/Label"));
        Assert.True(Shown("RollballStop/Tip"));
        Game.ballUI.SetKey();
        Game.HideTip();
        Assert.False(Shown("RollballStop/Tip"));
        NewRound();
        Assert.False(Shown("RollballStop/Tip"));
    }

    [Fact]
    public void BallAndCameraOrbitTheTowerUnlessPaused()
    {
        double ball = Angle("Sphere"), camera = Angle("CameraMove/camera");
        Engine.Step(0.1f);
        Assert.Equal(ball + 9, Angle("Sphere"), 3);
        Assert.Equal(camera + 9, Angle("CameraMove/camera"), 3);
        Game.Pause(true);
        Engine.Step(0.1f);
        Assert.Equal(ball + 9, Angle("Sphere"), 3);
    }

    [Fact]
    public void MapReverseSlowsAndFlipsAndRestoreSpeedKeepsDirection()
    {
        float[] speeds = { -0.3f, -1.8f, 0.3f, 1.8f };
        for (int i = 0; i < speeds.Length; i++)
        {
            if (i % 2 == 0) Game.MapReverse(); else Game.RestoreSpeed();
            Assert.Equal(speeds[i], Game.rotateSpeed);
        }
    }

    [Fact]
    public void HelixChoiceDrawsEachMapOnceAndNamesThePrefab()
    {
        int[] drawn = Enumerable.Range(0, 64).Select(i => Game.GetRandomNum()).ToArray();
        Assert.Equal(64, drawn.Distinct().Count());
        Game.ResetExistIndexs();
        Assert.Contains(Game.GetRandomNum(), drawn);

        Assert.Equal("Prefabs/Jump/HelixNormal", Game.GetPrefabName());
        for (int i = 1; i < JumpConst.showJumpHelixNum; i++) Game.CalculateHelixCount();
        Assert.Equal("Prefabs/Jump/HelixJump", Game.GetPrefabName());
        Game.MapReverse();
        Assert.Equal("Prefabs/Jump/HelixJumpReverse", Game.GetPrefabName());
        Game.CalculateHelixCount();
        Assert.Equal("Prefabs/Jump/HelixNormalReverse", Game.GetPrefabName());
    }

    [Fact]
    public void CheckHelixNumDestroysTheOldestPastMax()
    {
        Transform helixes = Game.helixParent;
        Transform oldest = helixes.GetChild(0);
        while (helixes.childCount < JumpConst.maxHelixNum)
        {
            new GameObject("Helix").transform.parent = helixes;
        }
        Game.CheckHelixNum();
        Assert.Equal(JumpConst.maxHelixNum, helixes.childCount);
        new GameObject("Helix").transform.parent = helixes;
        Game.CheckHelixNum();
        Assert.Equal(JumpConst.maxHelixNum, helixes.childCount);
        Assert.True(oldest == null);
    }

    [Fact]
    public void ScoreRisesWithTimeAndHelixes()
    {
        Game.StartScore();
        Engine.Step(2);
        Assert.Equal("2", Text("RollballStop/Score"));
        Game.AddScore();
        Assert.Equal("12", Text("RollballStop/Score"));
        Assert.Equal("+ 10", Text("TipPanel/Tip"));
    }

    [Fact]
    public void WordTipsShowAtOneFiftyAndHundred()
    {
        Game.AddScoreWithTime();
        Assert.Equal(JumpConst.score1, Text("TipPanel/WordTip"));
        for (int i = 0; i < 4; i++) Game.AddScore();
        Assert.Equal(JumpConst.score1, Text("TipPanel/WordTip"));
        Game.AddScore();
        Assert.Equal(JumpConst.score50, Text("TipPanel/WordTip"));
        for (int i = 0; i < 5; i++) Game.AddScore();
        Assert.Contains(Text("TipPanel/WordTip"), JumpConst.score100s);
    }

    [Fact]
    public void JumpBoardScoresSpeedsUpAndEndsCollapse()
    {
        Game.StartCollapse();
        EnterBoard();
        Assert.Equal("100", Text("RollballStop/Score"));
        Assert.Equal("+ 100", Text("TipPanel/Tip"));
        Assert.Equal(0.8f, Game.addScoreTime);
        Assert.False(Game.isCollapsing);
        Assert.False(Find("HelixRot/Helix3/JumpBoard").GetComponent<Collider>().enabled);
    }

    [Fact]
    public void SkinsUnlockAtTheirScores()
    {
        int[] scores = { 100, 1000, 5000, 10000, 20000 };
        for (int i = 0; i < scores.Length; i++)
        {
            WelvaBexRank.setSelfGoods("jump", 2001 + i, 0);
            while (Game.curScore < scores[i] - 100) Game.AddScoreByJumpBoard();
            Assert.Equal(0, WelvaBexRank.getSelfGoods("jump", 2001 + i));
            Game.AddScoreByJumpBoard();
            Assert.Equal(1, WelvaBexRank.getSelfGoods("jump", 2001 + i));
            Assert.Equal((2001 + i).ToString(), Text("UnLockSkinPanel/SkinLabel"));
            Click("UnLockSkinPanel/OkButton");
            Assert.False(Shown("UnLockSkinPanel"));
        }
    }

    [Fact]
    public void DiamondsGoToTheStoreAndHud()
    {
        Game.AddDiamond(5);
        Assert.Equal(5, Diamonds);
        Assert.Equal("5", Text("RollballStop/Diamond/Label"));
        Assert.True(Shown("Sphere/Diamond"));
    }

    [Fact]
    public void CollapseTakesHelixesUntilTheBallLands()
    {
        Transform helixes = Game.helixParent;
        Game.StartCollapse();
        Engine.Step(0.6f);
        Assert.Equal(3, helixes.childCount);
        EnterBoard();
        Engine.Step(1.5f);
        Assert.Equal(2, helixes.childCount);
    }

    [Fact]
    public void BackgroundColoursThenMaterialsCycle()
    {
        for (int i = 1; i <= 4; i++)
        {
            Game.ChangeBackgroundColor();
            Engine.Step(2);
            Assert.Equal(Game.backColor.colors[i % 4], Camera.main.backgroundColor);
            Assert.Equal("helix" + i % 4, Find("HelixRot/Helix" + (i - 1)).GetComponent<Renderer>().material.name);
            Assert.Equal("cylinder" + i % 4, Find("Cylinder").GetComponent<Renderer>().material.name);
        }
    }

    [Fact]
    public void MusicCyclesAndMutes()
    {
        AudioSource music = Find("BackAudio").GetComponent<AudioSource>();
        for (int i = 1; i <= JumpConst.musicNum; i++)
        {
            Game.ChangeBackMusic();
            Assert.Equal("music" + i % JumpConst.musicNum, music.clip.name);
        }
        Game.SetMusicMute(true);
        Assert.True(music.mute);
    }

    [Fact]
    public void CameraFollowsTheBallOrStops()
    {
        Transform ball = Find("Sphere");
        Game.CameraFollow(false);
        ball.position = new Vector3(ball.position.x, -3, ball.position.z);
        Engine.Step(0.02f);
        Assert.Equal(0, Find("CameraMove").position.y);
        Game.CameraFollow(true);
        Engine.Step(0.02f);
        Assert.Equal(-3, Find("CameraMove").position.y);
    }

    [Fact]
    public void PausePanelContinuesResetsAndReturns()
    {
        Game.StartScore();
        Click("RollballStop/StopButton");
        Engine.Step(2);
        Assert.True(Shown("StopPanel"));
        Assert.True(Game.IsDie);
        Assert.True(Find("BackAudio").GetComponent<AudioSource>().mute);
        Assert.Equal("0", Text("RollballStop/Score"));
        Click("StopPanel/ContinueButton");
        Assert.False(Shown("StopPanel"));
        Assert.False(Game.IsDie);
        Assert.False(Find("BackAudio").GetComponent<AudioSource>().mute);

        GameObject control = GameObject.Find("Control");
        Click("RollballStop/StopButton");
        Click("StopPanel/ResetButton");
        Assert.True(control == null);
        Assert.NotNull(GameObject.Find("Control"));
        Click("RollballStop/StopButton");
        Click("StopPanel/MainButton");
        Assert.Null(GameObject.Find("Control"));
    }

    [Fact]
    public void FirstDeathOffersReliveWithDiamondsAndSecondEndsTheRound()
    {
        Game.AddDiamond(JumpConst.reliveDiamond + 5);
        Game.GameEnd();
        Assert.True(Shown("FuHuoPanel/DiamondButton"));
        Click("FuHuoPanel/DiamondButton");
        Assert.Equal(5, Diamonds);
        Assert.Equal("5", Text("RollballStop/Diamond/Label"));
        Assert.False(Game.IsDie);
        Assert.True(Find("Sphere").GetComponent<Rigidbody>().useGravity);
        Assert.Equal(2.05f, Find("Sphere").position.y, 3);
        Game.GameEnd();
        Assert.False(Shown("FuHuoPanel"));
        Assert.True(Shown("RollballScore"));
    }

    [Fact]
    public void ShortOfDiamondsTheVideoRelivesOnTheCollapseLineForFree()
    {
        Game.AddDiamond(JumpConst.reliveDiamond - 1);
        Game.StartCollapse();
        Engine.Step(0.6f);
        EnterBoard();
        Engine.Step(1);
        Game.SetDrop(true);
        Game.GameEnd();
        Assert.False(Shown("FuHuoPanel/DiamondButton"));
        Click("FuHuoPanel/VideoButton");
        Engine.Step(0.6f);
        Assert.False(Game.IsDie);
        Assert.True(Shown("RollballStop"));
        Assert.Equal(-4 + 2.05f, Find("Sphere").position.y, 3);
        Assert.Equal(JumpConst.reliveDiamond - 1, Diamonds);
    }

    [Fact]
    public void ScorePanelShowsTheRoundAndRanksThenReplaysOrReturns()
    {
        Game.AddScore();
        Game.GameEnd();
        Click("FuHuoPanel/CloseButton");
        string best = WelvaBexRank.getSelfInfo(AppStart.tdqq_lxty).score;
        Assert.Equal("10", Text("RollballScore/ScoreSprite/curScore"));
        Assert.Equal("历史最高分 " + best, Text("RollballScore/highScore"));
        Assert.Equal("player", Text("RollballScore/Rankback/rankItem (0)/nickName"));
        Assert.Equal(best, Text("RollballScore/Rankback/rankItem (0)/score"));
        Click("RollballScore/ReplayButton");
        Assert.Equal("0", Text("RollballStop/Score"));
        Game.GameEnd();
        Click("FuHuoPanel/CloseButton");
        Click("RollballScore/ReturnButton");
        Assert.Null(GameObject.Find("Control"));
    }
}
