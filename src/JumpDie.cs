/*
 * Trigger that, on first contact with a Sphere-tagged BallJump, hands the ball its height above
 * the camera and then disables its own collider.
 */
using UnityEngine;

public class JumpDie : MonoBehaviour {
	void OnTriggerEnter(Collider other)
	{
		if(other.transform.tag == "Sphere")
		{
			BallJump ball = other.transform.GetComponent<BallJump>();
			if(ball!=null)
			{
				float y = other.transform.position.y - CSharpSingleton<JumpController>.GetInstance.myCameraMove.transform.position.y;
				ball.JumpToBoard(y);
                GetComponent<Collider>().enabled = false;
			}
		}
	}
}
