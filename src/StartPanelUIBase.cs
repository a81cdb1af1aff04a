/*
 * Placeholder panel: every override and Unity message is empty, so it adds nothing beyond UIBase.
 */
using UnityEngine;

public class StartPanelUIBase : UIBase
{
    public override void Initialize()
    {

    }

    public override void RegistEvent()
    {

    }

    public override void UnInitialize()
    {

    }

    public override void UnRegistEvent()
    {

    }

    void Start()
    {

    }

    void Update()
    {

    }
}
