/*
 * Calls GameControl.ReStartLxty as soon as this object awakes.
 */
using UnityEngine;
using TDGAMission;
public class jumpControl : MonoBehaviour
{
    private void Awake()
    {
        MonoSingleton<GameControl>.GetInstance.ReStartLxty();
    }
 
}
