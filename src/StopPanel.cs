/*
 * Pause menu opened by RollballStop's pause button, offering continue, restart and return to the
 * start scene.
 */
using UnityEngine;
using HelixJump;

public class StopPanel : UIBase
{
	private GameObject control;
	public UIButton ContinueButton;
	public UIButton ResetButton;
	public UIButton MainButton;

	public override void Initialize()
	{
		control = GameObject.Find("Control");
	}

	/// <summary>
	/// Each button first calls Pause(false) to clear the shared isDie flag, which the singleton
	/// keeps across scene loads; Continue also unmutes music and hides this panel, while Main and
	/// Reset leave through Return or Replay.
	/// </summary>
	public override void RegistEvent()
	{
		ContinueButton.onClick.Clear();
		ContinueButton.onClick.Add(new EventDelegate(() =>
			{
				CSharpSingleton<JumpController>.GetInstance.Pause(false);
				CSharpSingleton<JumpController>.GetInstance.SetMusicMute(false);
				MonoSingleton<UIManager>.GetInstance.HideUI(UINameEnum.StopPanel, null);
			}));

		MainButton.onClick.Clear();
		MainButton.onClick.Add(new EventDelegate(() =>
			{
				CSharpSingleton<JumpController>.GetInstance.Pause(false);
				CSharpSingleton<JumpController>.GetInstance.Return();
			}));
		ResetButton.onClick.Clear();
		ResetButton.onClick.Add(new EventDelegate(() =>
			{
				CSharpSingleton<JumpController>.GetInstance.Pause(false);
				CSharpSingleton<JumpController>.GetInstance.Replay();
			}));
	}

	public override void UnInitialize()
	{

	}

	public override void UnRegistEvent()
	{

	}
}
