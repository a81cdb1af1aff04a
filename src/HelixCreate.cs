using DG.Tweening;
using UnityEngine;

public class HelixCreate : MonoBehaviour
{
    public Material[] materials;

    public void StartCollapse()
    {
        ContinueCollapse();
    }

    // While the collapse goes on, the helix marks the collapse line, falls, and hands on to the next.
    public void ContinueCollapse()
    {
        JumpController controller = CSharpSingleton<JumpController>.GetInstance;
        if (!controller.isCollapsing)
        {
            return;
        }
        Vector3 pos = transform.position;
        controller.SetCollapsePosY(pos.y);
        DOTween.To(() => pos.y, (float y) => transform.position = new Vector3(pos.x, y, pos.z), pos.y - 5, 0.5f);
        Sequence s = DOTween.Sequence();
        s.InsertCallback(0.5f, controller.EndCollapseOne);
    }

    public void ChangeMaterial(int index)
    {
        GetComponent<Renderer>().material = materials[index];
    }
}
