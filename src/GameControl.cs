/// <summary>
/// Global object holding the tip panel. Restarting resets JumpController and shows the HUD and tip
/// panels again.
/// </summary>
public class GameControl : MonoSingleton<GameControl>
{
    public TipPanel myTip;

    public void ReStartLxty()
    {
        CSharpSingleton<JumpController>.GetInstance.Initialize();
        MonoSingleton<UIManager>.GetInstance.ShowUI(UINameEnum.RollballStop, false);
        MonoSingleton<UIManager>.GetInstance.ShowUI(UINameEnum.TipPanel, false);
    }
}
