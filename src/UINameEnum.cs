/// <summary>
/// Panel names. Each name is also its prefab's path under "UI/" in Resources.
/// </summary>
public enum UINameEnum
{
    RollballStop,
    RollballScore,
    StopPanel,
    TipPanel,
    FuHuoPanel,
    UnLockSkinPanel,
}
