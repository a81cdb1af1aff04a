// The start: loads JumpyBallScene, steps the engine and plays one round through the game's public calls
// and the host's clicks and trigger, printing what the panels show.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using static Host;

class Program
{
    /// <summary>
    /// Every read goes through the lazy singleton, so it returns the same controller object that
    /// the scene's Awake methods filled in with their references.
    /// </summary>
    static JumpController Game => CSharpSingleton<JumpController>.GetInstance;

    static void Show(string what)
    {
        Console.WriteLine("== {0}: HUD {1} | {2} | diamonds {3} | tips \"{4}\" \"{5}\"", what, Text("RollballStop/Score"), Text("RollballStop/TopScore"),
            Text("RollballStop/Diamond/Label"), Text("TipPanel/Tip"), Text("TipPanel/WordTip"));
    }

    static void Main()
    {
        SceneManager.LoadScene("JumpyBallScene");
        // The game calls below use the references that the scene objects put on the controller
        // when they wake, so the scene is stepped once first.
        Engine.Step(0.1f);
        Show("Start, first-ball tip " + Shown("RollballStop/Tip"));
        Game.ballUI.SetKey();
        Game.HideTip();
        Game.StartScore();
        Engine.Step(3);
        Show("3 s played");
        Game.AddScore();
        Show("AddScore");
        // 25 is more than JumpConst.reliveDiamond (20), the count FuHuoPanel checks before it
        // shows its diamond relive button.
        Game.AddDiamond(25);
        Engine.Step(0.5f);
        Show("AddDiamond(25)");
        EnterBoard();
        Show("Jump board, skin " + Text("UnLockSkinPanel/SkinLabel") + " unlocked, +1 every " + Game.addScoreTime + " s");
        // OkButton's handler, set in UnLockSkinPanel.RegistEvent, hides that panel through
        // UIManager.
        Click("UnLockSkinPanel/OkButton");
        Click("RollballStop/StopButton");
        Engine.Step(2);
        Show("Paused 2 s, StopPanel " + Shown("StopPanel"));
        Click("StopPanel/ContinueButton");
        Engine.Step(1);
        Show("Continue, 1 s");
        Game.GameEnd();
        Console.WriteLine("== GameEnd: FuHuoPanel, diamond relive " + Shown("FuHuoPanel/DiamondButton"));
        // FuHuoPanel binds its three buttons to callbacks passed in its args, so this click runs
        // whatever the controller gave as the diamond relive action.
        Click("FuHuoPanel/DiamondButton");
        Engine.Step(1);
        Show("Relived with diamonds, 1 s");
        Game.GameEnd();
        Console.WriteLine("== GameEnd again: score panel {0} | {1}", Text("RollballScore/ScoreSprite/curScore"), Text("RollballScore/highScore"));
        // Reads the first three rank rows, named "rankItem (0)" to "rankItem (2)" in the scene.
        for (int i = 0; i < 3; i++)
        {
            string item = "RollballScore/Rankback/rankItem (" + i + ")/";
            Console.WriteLine("   {0}. {1} {2}", Text(item + "index"), Text(item + "nickName"), Text(item + "score"));
        }
        Click("RollballScore/ReplayButton");
        Show("Replay");
    }
}
