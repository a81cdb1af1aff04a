/*
 * The ball registers itself on JumpController at wake and runs a timed score tick that re-arms
 * itself. It moves down and scores when sent to a jump board, and flies a diamond effect to the
 * HUD.
 */
using DG.Tweening;
using UnityEngine;

public class BallJump : MonoBehaviour
{
    private void Awake()
    {
        CSharpSingleton<JumpController>.GetInstance.ballJump = this;
    }

    public void StartAddScore()
    {
        Sequence s = DOTween.Sequence();
        // Each call schedules one callback after addScoreTime seconds, read anew on each call, and
        // AddScoreWithTime calls back here, so the tick repeats.
        s.InsertCallback(CSharpSingleton<JumpController>.GetInstance.addScoreTime, AddScoreWithTime);
    }

    private void AddScoreWithTime()
    {
        JumpController controller = CSharpSingleton<JumpController>.GetInstance;
        // The chain stops once scoring is off or another BallJump has taken the controller's
        // ballJump slot, so an old ball stops ticking.
        if (!controller.startScore || controller.ballJump != this)
        {
            return;
        }
        // While the ball is dead, ticks skip scoring but keep re-arming.
        if (!controller.IsDie)
        {
            controller.AddScoreWithTime();
        }
        StartAddScore();
    }

    public void GameEnd()
    {
        GetComponent<Rigidbody>().useGravity = false;
    }

    public void JumpToBoard(float y)
    {
        Vector3 pos = transform.position;
        transform.position = new Vector3(pos.x, pos.y - y, pos.z);
        CSharpSingleton<JumpController>.GetInstance.AddScoreByJumpBoard();
    }

    public void AddDiamond()
    {
        Transform effect = transform.Find("Diamond");
        Vector3 from = transform.position;
        Vector3 to = CSharpSingleton<JumpController>.GetInstance.ballUI.GetDiamondPos();
        effect.gameObject.SetActive(true);
        // The effect moves in a straight line to the HUD diamond position over 0.5 s. The callback
        // below hides it at that same time.
        DOTween.To(() => 0, (float t) => effect.position = Vector3.Lerp(from, to, t), 1, 0.5f);
        Sequence s = DOTween.Sequence();
        s.InsertCallback(0.5f, () => effect.gameObject.SetActive(false));
    }
}
