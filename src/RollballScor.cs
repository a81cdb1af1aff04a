/*
 * Game-over score panel shown by JumpController.ShowGameEnd. Show expects args as the replay
 * callback, the return callback, a third value it does not read, the rank name and the score. It
 * wires the buttons to those callbacks, and when the SDK is on it submits the score and fills up
 * to three weekly rank rows and the best score. Listeners are cleared on each Show and on destroy,
 * so each button holds only the latest callback.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using LitJson;

public class RollballScor : UIBase
{
    UIButton ReplayButton;
    UIButton ReturnButton;
    UIButton RankingButton;

    UISprite m_bg;
    UILabel curScore;
    UILabel highScore;
    RankItem[] ranks;
    Transform myTransform;

    string curGameName;
    public override void Initialize()
    {
        m_bg = transform.Find("bg").GetComponent<UISprite>();
    }
    public override void RegistEvent()
    {

    }

    public override void Show(bool isResident, ShowCB showCB, params object[] args)
    {
        try
        {
            // Fades the background in only when args[3] is a true bool; a failed cast is swallowed
            // and the panel shows without the fade.
            if (args.Length >= 4 && (bool)args[3])
            {
                DOTween.To(() => 0.1f, (float value) =>
                {
                    m_bg.color = new Color(1, 1, 1, value);
                }, 0.8f, 1);
            }
        }
        catch
        {

        }

        myTransform = transform;
        curScore = myTransform.Find("ScoreSprite/curScore").GetComponent<UILabel>();
        highScore = myTransform.Find("highScore").GetComponent<UILabel>();

        // Rows start as placeholders, so missing rank data still shows ranks 1 to 3.
        ranks = new RankItem[3];
        for (int i = 0; i < 3; i++)
        {
            ranks[i] = myTransform.Find(string.Format("Rankback/rankItem ({0})", i)).GetComponent<RankItem>();
            ranks[i].Init(i);
        }

        ReplayButton = myTransform.Find("ReplayButton").GetComponent<UIButton>();
        ReturnButton = myTransform.Find("ReturnButton").GetComponent<UIButton>();

        base.Show(isResident, showCB, args);

        ReplayButton.onClick.Clear();
        ReplayButton.onClick.Add(new EventDelegate((EventDelegate.Callback)args[0]));
        ReturnButton.onClick.Clear();
        ReturnButton.onClick.Add(new EventDelegate((EventDelegate.Callback)args[1]));
        curGameName = args[3].ToString();
        if (AppStart.isOpenSdk)
        {
            welvabex.WelvaBexRank.submitRankScore(curGameName, args[4].ToString(), SubmitScoreResult);

            List<welvabex.GameRankUserInfo> rankInfo = welvabex.WelvaBexRank.getRankInfo(curGameName, "week");
            // Stops at the first missing entry, so with fewer than three players the remaining
            // rows keep their placeholders.
            for (int i = 0; i < 3; i++)
            {
                if (rankInfo == null || rankInfo.Count == i)
                {
                    Debug.Log("[RollballScor]获取不到排行数据");
                    break;
                }
                SetOneRankItem(rankInfo[i], i);
            }
            highScore.text = "历史最高分 " + welvabex.WelvaBexRank.getSelfInfo(curGameName).score;
        }
        else
        {
            highScore.text = "历史最高分 0";
        }
        curScore.text = args[4].ToString();
    }
    private void OnDestroy()
    {
        ReplayButton.onClick.Clear();
        ReturnButton.onClick.Clear();
    }

    /// <summary>
    /// 0 means success and stays silent; -1 is logged as a network error and any other code as a
    /// failed submit.
    /// </summary>
    private void SubmitScoreResult(int _result)
    {
        if (_result == -1)
        {
            Debug.LogWarning("网络错误");
        }
        else if (_result != 0)
        {
            Debug.Log("提交失败    " + _result);

        }
    }
    public override void UnInitialize()
    {

    }
    public override void UnRegistEvent()
    {

    }
    public void SetOneRankItem(welvabex.GameRankUserInfo _info, int _index)
    {
        if (_info == null)
        {
            Debug.Log("[RollballScor]这个对象为空" + _index);
            return;
        }
        ranks[_index].SetMyItem(_info, _index);
    }
}
