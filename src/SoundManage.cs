using DarkTonic.MasterAudio;
using UnityEngine;

/// <summary>
/// Plays the interface's sound effects by name.
/// </summary>
public class SoundManage : MonoBehaviour
{
    public const string NAME_EF_CLICK = "click";

    public static SoundManage single;

    void Awake()
    {
        single = this;
    }

    public void PlaySoundEF(string name)
    {
        MasterAudio.PlaySound(name);
    }
}
