// Stand-in for the NGUI widgets that the panels use: a label's text, a sprite's colour, and a button
// whose click (the OnClick message that the host sends) runs its list of EventDelegates.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    public Color color;
}

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    void OnClick()
    {
        EventDelegate.Execute(onClick);
    }
}

public class EventDelegate
{
    public delegate void Callback();
    readonly Callback callback;

    public EventDelegate(Callback call)
    {
        callback = call;
    }
    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate d in list.ToArray())
        {
            d.callback();
        }
    }
}
