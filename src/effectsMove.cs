/*
 * Orbits its object around the vertical axis through the CameraMove position captured in Start,
 * turning by -rotateSpeed degrees each fixed step and halting while the controller reports IsDie.
 */
using UnityEngine;

public class effectsMove : MonoBehaviour
 {
	 
	Transform Cyl;
	bool isCamera = false;
	Vector3 pos;
	void Start()
	{ 
		    Cyl = GameObject.Find("CameraMove").transform; 
		    pos = Cyl.position;

	 	if (transform.name == "camera")
		{
			isCamera = true;
		}
	}

	   private void FixedUpdate()
	   {
		    if (CSharpSingleton<JumpController>.GetInstance.IsDie == true)
		    {
		     	return;
		    }
			transform.RotateAround(pos, Vector3.up, -1 * CSharpSingleton<JumpController>.GetInstance.rotateSpeed);
	   }
 }
