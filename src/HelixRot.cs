/*
 * Registers itself and its transform on JumpController at wake.
 */
using UnityEngine;

public class HelixRot : MonoBehaviour
{
    private void Awake()
    {
        CSharpSingleton<JumpController>.GetInstance.helixRot = this;
        CSharpSingleton<JumpController>.GetInstance.helixParent = transform;
    }
}
