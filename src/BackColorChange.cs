/*
 * Fades the main camera's background to one of the preset colours, after registering on
 * JumpController at wake.
 */
using DG.Tweening;
using UnityEngine;

public class BackColorChange : MonoBehaviour
{
    public Color[] colors;

    private void Awake()
    {
        CSharpSingleton<JumpController>.GetInstance.backColor = this;
    }

    public void ChangeColor(int index, float time)
    {
        Camera camera = Camera.main;
        Color from = camera.backgroundColor;
        Color to = colors[index];
        // t runs from 0 to 1 over time seconds, lerping from the colour read at the call to
        // colors[index].
        DOTween.To(() => 0, (float t) => camera.backgroundColor = Color.Lerp(from, to, t), 1, time);
    }
}
