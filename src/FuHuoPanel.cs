/*
 * Relive panel. Showing it enables the diamond button only at JumpConst.reliveDiamond or more
 * diamonds, then binds the three buttons to callbacks the caller supplies.
 */
namespace HelixJump
{
    public class FuHuoPanel : UIBase
    {
        public UIButton DiamondButton;
        public UIButton VideoButton;
        public UIButton CloseButton;

        public override void Initialize()
        {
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

        // args: relive with diamonds, watch the video, don't relive.
        public override void Show(bool isResident, ShowCB showCB, params object[] args)
        {
            DiamondButton.gameObject.SetActive(CSharpSingleton<JumpController>.GetInstance.diamond >= JumpConst.reliveDiamond);
            UIButton[] buttons = { DiamondButton, VideoButton, CloseButton };
            for (int i = 0; i < buttons.Length; i++)
            {
                // Clearing first makes each Show replace the earlier binding, so one click runs
                // one callback.
                buttons[i].onClick.Clear();
                // args needs at least three EventDelegate.Callback values in button order. A
                // shorter array or another type throws here.
                buttons[i].onClick.Add(new EventDelegate((EventDelegate.Callback)args[i]));
            }
            base.Show(isResident, showCB, args);
        }
    }
}
