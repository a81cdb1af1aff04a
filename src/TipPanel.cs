/// <summary>
/// Tip overlay whose Initialize, run from UIBase.Awake, registers it on GameControl and finds its
/// Tip and WordTip labels. ShowTip and ShowWordTip only set those labels' texts, so they need that
/// wake to have run first.
/// </summary>
public class TipPanel : UIBase
{
    UILabel tip_t;
    UILabel wordTip_t;

    public override void Initialize()
    {
        MonoSingleton<GameControl>.GetInstance.myTip = this;
        tip_t = transform.Find("Tip").GetComponent<UILabel>();
        wordTip_t = transform.Find("WordTip").GetComponent<UILabel>();
    }

    public override void RegistEvent()
    {
    }

    public override void UnInitialize()
    {
    }

    public override void UnRegistEvent()
    {
    }

    public void ShowTip(string _word)
    {
        tip_t.text = _word;
    }

    public void ShowWordTip(string _word)
    {
        wordTip_t.text = _word;
    }
}
