using UnityEngine;

/// <summary>
/// Plays one named clip at a time on its AudioSource. The first instance persists across scene
/// loads.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;

    public AudioClip[] clips;

    private AudioSource source;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);
        source = GetComponent<AudioSource>();
    }

    public void PlaySound(string clipName)
    {
        source.Stop();
        source.clip = System.Array.Find(clips, c => c.name == clipName);
        source.Play();
    }

    public void Stop()
    {
        source.Stop();
    }
}
