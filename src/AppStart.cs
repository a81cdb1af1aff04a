/// <summary>
/// Holds two fixed name strings and a switch that is on by default.
/// </summary>
public class AppStart
{
    public static string tdqq = "tdqq";
    public static string tdqq_lxty = "tdqq_lxty";
    public static bool isOpenSdk = true;
}
