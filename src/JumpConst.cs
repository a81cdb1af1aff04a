/// <summary>
/// Game constants: helix counts, the number of music tracks, and the 20 diamonds a relive costs. It
/// also holds labels tied to score tiers 1, 50 and 100 (one picked from three for 100), and two
/// sets of event key strings, some with equal values. Enums for the score tiers and the unlock
/// thresholds of 100 to 20000 follow.
/// </summary>
public class JumpConst
{
    public const int showJumpHelixNum = 5;
    public const int maxHelixNum = 6;
    public const int musicNum = 3;
    public const int reliveDiamond = 20;

    public const string score1 = "不错!";
    public const string score50 = "很棒!";
    public static string[] score100s = new string[] { "完美!", "太强了!", "无人能挡!" };

    public const string Ad_helix_pause = "helix_pause";
    public const string Ad_helix_level_fail = "helix_level_fail";
    public const string Ad_relive_video = "relive_video";
    public const string Ad_main_video = "main_video";

    public const string Umeng_helix_pause = "helix_pause";
    public const string Umeng_helix_level_fail = "helix_level_fail";
    public const string Umeng_helix_FailTime = "helix_FailTime";
    public const string Umeng_helix_relive = "helix_relive";
    public const string Umeng_video = "video";
}

public enum ScoreType { Score_normal, Score_1, Score_50, Score_100 }

public enum UnlockScoreType { Lock_normal, Lock_100, Lock_1000, Lock_5000, Lock_10000, Lock_20000 }
