/*
 * Registers its transform as the controller's Cylinder and sets its renderer's material by index
 * into materials.
 */
using UnityEngine;

public class CylinderChange : MonoBehaviour
{
    public Material[] materials;

    private void Awake()
    {
        CSharpSingleton<JumpController>.GetInstance.Cylinder = transform;
    }

    public void SetCylinderMaterial(int index)
    {
        GetComponent<Renderer>().material = materials[index];
    }
}
