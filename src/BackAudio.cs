/*
 * Background music player that registers itself on the shared JumpController when it wakes, so the
 * game can swap and play a clip by index or mute it.
 */
using UnityEngine;

public class BackAudio : MonoBehaviour
{
    public AudioClip[] clips;

    private void Awake()
    {
        CSharpSingleton<JumpController>.GetInstance.myBackAudio = this;
    }

    public void ChangeBackMusic(int index)
    {
        AudioSource source = GetComponent<AudioSource>();
        source.clip = clips[index];
        source.Play();
    }

    public void SetMute(bool _mute)
    {
        GetComponent<AudioSource>().mute = _mute;
    }
}
