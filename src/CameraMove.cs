/*
 * Camera follower registered on JumpController. While follow is on, each physics step copies the
 * ball's height into the camera's y and leaves x and z unchanged.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour
{
    private bool follow = true;

    private void Awake()
    {
        CSharpSingleton<JumpController>.GetInstance.myCameraMove = this;
    }

    public void Follow(bool _active)
    {
        follow = _active;
    }

    private void FixedUpdate()
    {
        if (follow)
        {
            Vector3 pos = transform.position;
            transform.position = new Vector3(pos.x, CSharpSingleton<JumpController>.GetInstance.ballJump.transform.position.y, pos.z);
        }
    }
}
