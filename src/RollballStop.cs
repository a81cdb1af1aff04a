/*
 * In-game HUD with score, best score, diamonds, a first-play tip and a pause button. Initialize
 * registers the panel as JumpController.ballUI, which SetScore writes to, so the HUD has to be
 * initialized before points are scored. The tip shows while goods 7890 is zero, and SetKey sets
 * that value to 1.
 */
using UnityEngine;
using HelixJump;

public class RollballStop : UIBase
{
    private string _key = "firstBall";
    public UIButton StopButton;

    GameObject control;
    UILabel score_t;
    UILabel highScore_t;
    UILabel diamond_t;
    UILabel tip_t;

    Camera mainCamera;

    public override void Initialize()
    {
        CSharpSingleton<JumpController>.GetInstance.ballUI = this;

        control = GameObject.Find("Control");
        score_t = transform.Find("Score").GetComponent<UILabel>();
        highScore_t = transform.Find("TopScore").GetComponent<UILabel>();
        tip_t = transform.Find("Tip").GetComponent<UILabel>();
        diamond_t = transform.Find("Diamond/Label").GetComponent<UILabel>();
        if (AppStart.isOpenSdk)
        {
            highScore_t.text = "[b]最高分:[-] " + welvabex.WelvaBexRank.getSelfInfo(AppStart.tdqq_lxty).score.ToString();
        }
        else
        {
            highScore_t.text = "[b]最高分:[-] 0";
        }
        if (welvabex.WelvaBexRank.getSelfGoods(AppStart.tdqq, 7890) == 0)
        {
            ShowTip();
        }
        SetDiamond();
    }

    public override void Start()
    {
        base.Start();
        mainCamera = Camera.main;
    }

    /// <summary>
    /// Converts a screen point 40 pixels from the left and 30 from the top into world space with
    /// the camera cached in Start, then forces z to -3.
    /// </summary>
    [ContextMenu("testpos")]
    public Vector3 GetDiamondPos()
    {
        Vector3 worldVector = new Vector3(40, Screen.height - 30, 0);
        Debug.Log(worldVector + "         " + mainCamera.ScreenToWorldPoint(worldVector));
        Vector3 worldPos = mainCamera.ScreenToWorldPoint(worldVector);
        return new Vector3(worldPos.x, worldPos.y, -3f);
    }
    public override void RegistEvent()
    {
        StopButton.onClick.Clear();
        // Opens the pause ad, freezes play through Pause(true), mutes music and shows StopPanel,
        // whose buttons undo these steps.
        StopButton.onClick.Add(new EventDelegate(() =>
        {
            welvabex.OpenAdResultCallback onOpen = (bool isSuccess) =>
            {
                if (isSuccess)
                {
                    welvabex.LyAnalytics.eventNum(JumpConst.Umeng_helix_pause);
                }
            };
            welvabex.LyAds.openAd(JumpConst.Ad_helix_pause, onOpen);
            CSharpSingleton<JumpController>.GetInstance.Pause(true);
            CSharpSingleton<JumpController>.GetInstance.SetMusicMute(true);
            MonoSingleton<UIManager>.GetInstance.ShowUI(UINameEnum.StopPanel, false);
        }));
    }

    public override void UnInitialize()
    {

    }

    public override void UnRegistEvent()
    {

    }
    public void ShowTip()
    {
        tip_t.gameObject.SetActive(true);
    }
    public void HideTip()
    {
        if (tip_t.gameObject.activeSelf == true)
        {
            tip_t.gameObject.SetActive(false);
        }
    }
    public void SetKey()
    {
        welvabex.WelvaBexRank.setSelfGoods(AppStart.tdqq, 7890, 1);
    }
    /// <summary>
    /// Refreshes the label from the controller's score whenever the HUD is enabled, such as when
    /// ReliveWithoutDiamond shows it again.
    /// </summary>
    private void OnEnable()
    {
        SetScore(CSharpSingleton<JumpController>.GetInstance.curScore);
    }
    public void SetScore(int _score)
    {
        score_t.text = _score.ToString();
    }

    /// <summary>
    /// Reads the stored count of goods 1001 directly instead of the controller's diamond copy.
    /// </summary>
    public void SetDiamond()
    {
        int diamond = welvabex.WelvaBexRank.getSelfGoods(AppStart.tdqq, 1001);
        diamond_t.text = diamond.ToString();
    }
}
