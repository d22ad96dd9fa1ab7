using EnumDataDef;
using UnityEngine;

/// <summary>
/// Plays clips on sources placed under a transform; background music keeps one track.
/// </summary>
public class AudioManager : SingletonNoMono<AudioManager>
{
    private AudioSource music;

    /// <summary>
    /// Plays clip name at parent; with once set, a clip that is still playing there is not restarted.
    /// </summary>
    public AudioSource PlayAudio(string name, Transform parent, bool loop, bool once, AudioType type = AudioType.Sound)
    {
        AudioSource source;
        if (type == AudioType.BgMusic)
        {
            if (!music)
            {
                music = new GameObject("Music").AddComponent<AudioSource>();
            }
            source = music;
        }
        else
        {
            Transform found = parent.Find(name);
            source = found != null ? found.GetComponent<AudioSource>() : new GameObject(name).AddComponent<AudioSource>();
            if (once && source.isPlaying)
            {
                return source;
            }
        }
        source.transform.SetParent(parent);
        source.clip = Resources.Load<AudioClip>("Audio/" + name);
        source.loop = loop;
        source.Play();
        return source;
    }
}
