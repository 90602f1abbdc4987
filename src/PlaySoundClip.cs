using UnityEngine;

/// <summary>
/// The clip of a panel or window, played through AudioManager.
/// </summary>
public class PlaySoundClip : MonoBehaviour
{
    public string clipName;

    public void PlaySound()
    {
        AudioManager.instance.PlaySound(clipName);
    }
}
