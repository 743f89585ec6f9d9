/*
 * Keeps one persistent sound object across scenes that owns a music source, a fixed pool of
 * one-shot effect sources and one looping effect source. Awake builds the pool, mutes every source
 * and picks the music clip whose scene-name prefix matches the loaded scene. Nothing is heard
 * until MuteMusic(true) or MuteSFX(true) unmutes the matching sources. One-shot effects go through
 * allocAudioSource, which hands out pool slots by clip name.
 */
using UnityEngine;

/// <summary>
/// Sound manager asset. for accessing through all scenes.
/// </summary>
public class SoundManagerSelnorio : MonoBehaviour
{
    public AudioSource musicSource;
    public AudioClip musicClip;
    /// <summary>
    /// Sets the size of both the effect source pool and the parallel sfxList of clip names, so it
    /// must be set before Awake runs.
    /// </summary>
    public int efxAudioSources = 5;

    public string[] musicScenes;
    public AudioClip[] musicClips;

    /// <summary>
    /// Slot i of efxSources plays the clip whose name is held in sfxList[i]; a null name marks a
    /// free slot.
    /// </summary>
    AudioSource[] efxSources;
    string[] sfxList;

    AudioSource lfxSource;

    private string currentMusicClipPlaying = null;

    public bool debug = false;

    public static SoundManagerSelnorio instance = null;

    private void Awake()
    {
        if (instance == null)
        {           
               instance = this;
        }
        else if (instance != this)
        {
            Destroy(this.gameObject);
        }

        DontDestroyOnLoad(this.gameObject);
        efxSources = new AudioSource[efxAudioSources];
        sfxList = new string[efxAudioSources];

        // Every pooled source starts muted and silent, so effects stay inaudible until
        // MuteSFX(true).
        for (int i = 0; i < efxAudioSources; i++)
        {
            efxSources[i] = this.gameObject.AddComponent<AudioSource>();
            efxSources[i].mute = true;
            efxSources[i].playOnAwake = false;
        }

        lfxSource = this.gameObject.AddComponent<AudioSource>();
        lfxSource.mute = true;
        lfxSource.playOnAwake = false;

        musicSource.mute = true;

        var name = Application.loadedLevelName;
        if (Debug.isDebugBuild) Debug.Log("SoundManager: " + name);

        // The clip is stored on the shared instance and only replaced when its name differs, so a
        // scene using the same clip does not restart it; playback itself starts in MuteMusic.
        musicClip = getMusicForScene();
        if (musicClip != null && !musicClip.name.Equals(SoundManagerSelnorio.instance.currentMusicClipPlaying))
        {
            SoundManagerSelnorio.instance.musicSource.Stop();
            SoundManagerSelnorio.instance.musicSource.clip = musicClip;
            SoundManagerSelnorio.instance.currentMusicClipPlaying = musicClip.name;
            SoundManagerSelnorio.instance.musicSource.enabled = true;
        }

    }

    public void Start()
	
	{
	
	}

    /// <summary>
    /// The first entry in musicScenes that prefixes the scene name wins, and its clip is read from
    /// the same index in musicClips, so that array must be at least as long.
    /// </summary>
    private AudioClip getMusicForScene()
    {
        string name = Application.loadedLevelName;
        for (int i = 0; i < musicScenes.Length; i++)
        {
            if (name.StartsWith(musicScenes[i]))
            {
                return musicClips[i];
            }
        }

        return null;
    }


    /// <summary>
    /// Plays a single sound in a given background and only if there's a AudioSource empty for the same clip
    /// </summary>
    /// <param name="clip">Audioclip to play.</param>
    /// <param name ="vol">Audioclip volume.</param>
    public void PlaySingle(AudioClip clip, float vol)
    {
        playSingle(clip, vol);
    }

    public void PlaySingle(AudioClip clip)
    {
        playSingle(clip, 1.0f);
    }

    public void PlayLoopedSingle(AudioClip clip)
    {
        if (clip == null)
        {
            if (debug) Debug.LogWarning("no clip source to play");
            return;
        }
        lfxSource.clip = clip;
        lfxSource.volume = 1.0f;
        lfxSource.Play();
        // Loop is set after Play; StopLoopedSingle only clears it, so the clip finishes its
        // current pass and then stops.
        lfxSource.loop = true;
        if (debug) Debug.Log(string.Format("playing sfx:{0} at vol={1}", clip.name, lfxSource.volume));
    }

    public void StopLoopedSingle()
    {
        lfxSource.loop = false;
    }

    public void ChangeVolumeLoopedSingle(float vol)
    {
        lfxSource.volume = vol;
    }

    private void playSingle(AudioClip clip, float vol)
    {
        if (clip == null)
        {
            return;
        }

        var source = allocAudioSource(clip.name);
        if (source == null)
        {
            if (debug) Debug.Log(string.Format("no available slots sfx:{0}", clip.name));
            return;
        }

        source.clip = clip;
        source.volume = vol;
        source.Play();
        if (debug) Debug.Log(string.Format("playing sfx:{0} at vol={1}", clip.name, vol));
    }

    /// <summary>
    /// Allocs the audio source.
    /// </summary>
    /// <returns>The audio source.</returns>
    AudioSource allocAudioSource(string clipname)
    {

        for (int i = 0; i < efxSources.Length; i++)
        {
            if (!efxSources[i].isPlaying) sfxList[i] = null;
        }

        for (int i = 0; i < sfxList.Length; i++)
        {
            if (sfxList[i] != null && sfxList[i].Equals(clipname))
            {
                return efxSources[i];
            }
        }

        for (int i = 0; i < sfxList.Length; i++)
        {
            if (sfxList[i] == null)
            {
                sfxList[i] = clipname;
                return efxSources[i];
            }
        }

        return null;

    }

    /// <summary>
    /// Only acts while the music source is active and enabled; turning on also swaps in the current
    /// scene's clip when its name differs before playing.
    /// </summary>
    public void MuteMusic(bool isON)
    {
        if (musicSource != null && musicSource.isActiveAndEnabled)
        {
            if (isON)
            {
                musicSource.mute = false;
                AudioClip sceneClip = getMusicForScene();
                if (sceneClip != null && (musicSource.clip == null || !sceneClip.name.Equals(musicSource.clip.name)))
                {
                    musicSource.clip = sceneClip;
                }
                musicSource.Play();
            }
            else
            {
                if (!musicSource.mute && !isON)
                {
                    musicSource.mute = true;
                    musicSource.Stop();
                }
            }
        }

    }

    public void MuteSFX(bool isON)
    {
        foreach (var aud in efxSources)
        {
            aud.mute = !isON;
        }
        lfxSource.mute = !isON;
    }
}
