/*
 * Caches one panel per UINameEnum, loading and instantiating its prefab from Resources on first
 * show, then shows, hides or tears down the cached panels.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIManager : MonoSingleton<UIManager>
{
    private Dictionary<UINameEnum, UIBase> panels = new Dictionary<UINameEnum, UIBase>();

    public void ShowUI(UINameEnum uiName, bool isResident, ShowCB showCB = null, params object[] args)
    {
        UIBase panel;
        // A cached panel that Unity has destroyed reads as null, so it is loaded and cached again.
        if (!panels.TryGetValue(uiName, out panel) || panel == null)
        {
            // The path is the enum's name, so TipPanel loads "UI/TipPanel".
            GameObject go = (GameObject)Instantiate(Resources.Load("UI/" + uiName));
            panel = go.GetComponent<UIBase>();
            panels[uiName] = panel;
        }
        panel.Show(isResident, showCB, args);
    }

    public void HideUI(UINameEnum uiName, ShowCB showCB)
    {
        // Only panels shown before are in the dictionary, so any other name throws
        // KeyNotFoundException.
        panels[uiName].gameObject.SetActive(false);
        if (showCB != null)
        {
            showCB();
        }
    }

    public void DestroyAll()
    {
        foreach (UIBase panel in panels.Values)
        {
            panel.UnRegistEvent();
            panel.UnInitialize();
            Destroy(panel.gameObject);
        }
        panels.Clear();
    }
}
