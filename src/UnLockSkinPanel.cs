/*
 * Skin unlock notice. Showing it passes the game name, skin id and 1 to WelvaBexRank.setSelfGoods
 * and prints the id. Its OK button hides the panel through UIManager.
 */
namespace HelixJump
{
    public class UnLockSkinPanel : UIBase
    {
        public UILabel SkinLabel;
        public UIButton OkButton;

        public override void Initialize()
        {
        }

        public override void RegistEvent()
        {
            OkButton.onClick.Clear();
            // Clearing first keeps a repeated RegistEvent from stacking a second hide handler.
            OkButton.onClick.Add(new EventDelegate(() =>
            {
                MonoSingleton<UIManager>.GetInstance.HideUI(UINameEnum.UnLockSkinPanel, null);
            }));
        }

        public override void UnInitialize()
        {
        }

        public override void UnRegistEvent()
        {
        }

        // args: game name, skin id.
        public override void Show(bool isResident, ShowCB showCB, params object[] args)
        {
            // args[1] must be a boxed int and args[0] a string. Other types throw
            // InvalidCastException.
            int skinId = (int)args[1];
            welvabex.WelvaBexRank.setSelfGoods((string)args[0], skinId, 1);
            SkinLabel.text = skinId.ToString();
            base.Show(isResident, showCB, args);
        }
    }
}
