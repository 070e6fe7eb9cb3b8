/*
 * Keeps one long-lived music player and one UI-sound player that scenes reach through static
 * methods, so they need no reference to it. Awake destroys any earlier instance, keeps this one
 * across scene loads and restores both volumes from PlayerPrefs. Every static call except the
 * volume getters does nothing when no instance exists. InstancePlay is the single path that
 * changes the track, and it records the index in current, which NextClip, PreviousClip and
 * GetTitle read.
 */
using UnityEngine;
public class AudioManager : MonoBehaviour
{

    static AudioManager instance;

    [System.Serializable]
    public struct MusicClip
    {
        public string title;
        public AudioClip clip;
    }

    public AudioSource musicSource;

	public AudioSource UISource;

    public MusicClip[] Clips;

    int current;

    void Awake()
    {
        if (instance != null)
        {
            // The older manager's whole GameObject is destroyed so the newest one wins, which also
            // stops whatever track it was playing.
            Destroy(instance.gameObject);
        }
        instance = this;
        DontDestroyOnLoad(this);
        // Both sources ignore listener pause and volume, so AudioListener.volume, which is set to
        // the sound volume here and zeroed by the loading code, scales only other sources.
        musicSource.ignoreListenerPause = UISource.ignoreListenerPause = musicSource.ignoreListenerVolume = UISource.ignoreListenerVolume = true;
        musicSource.volume = GetMusicVolume();
        float soundVolume = GetSoundVolume();
		UISource.volume = soundVolume;
        AudioListener.volume = soundVolume;
    }

	void InstancePlayUI(AudioClip clip)
	{
		UISource.PlayOneShot (clip);
	}

    void InstancePlay(int clipID)
    {
        if (musicSource.isPlaying)
        {
            musicSource.Stop();
        }
        musicSource.clip = Clips[clipID].clip;
        current = clipID;
        musicSource.Play();
    }

	public static void PlayUI(AudioClip clip)
	{
		if (instance)
		{
			instance.InstancePlayUI(clip);
		}
	}

    public static void PlayMusic(int clipID)
    {
        if (instance)
        {
            instance.InstancePlay(clipID);
        }
    }

    public static void PlayMusicRandom()
    {
        if (instance)
        {
            // Random.Range with int arguments excludes the upper bound, so index 0 is never
            // picked; with three clips the result is 1 or 2.
            instance.InstancePlay(Random.Range(1, instance.Clips.Length));
        }
    }

    public static void NextClip()
    {
        if (instance)
        {
            instance.InstancePlay((instance.current + 1) % instance.Clips.Length);
        }

    }

    public static void PreviousClip()
    {
        if (instance)
        {
            // Adding Clips.Length before the modulo keeps the index from going negative: from clip
            // 0 of 3, (0 + 3 - 1) % 3 = 2.
            instance.InstancePlay((instance.current + instance.Clips.Length - 1) % instance.Clips.Length);
        }

    }

    public static string GetTitle()
    {
        if (instance)
        {
            return instance.Clips[instance.current].title;
        }
        return "NO MUSIC";
    }

    public static void SetMusicVolume(float val)
    {
        PlayerPrefs.SetFloat("MusicVolume", val);
        if (instance)
        {
            instance.musicSource.volume = val;
        }
    }

    public static void SetSoundVolume(float val)
    {
        PlayerPrefs.SetFloat("SoundVolume", val);
        if (instance)
        {
			AudioListener.volume = instance.UISource.volume = val;
        }
    }

    public static float GetMusicVolume()
    {
        return PlayerPrefs.GetFloat("MusicVolume", 1f);
    }

    public static float GetSoundVolume()
    {
        return PlayerPrefs.GetFloat("SoundVolume", 1f);
    }
}
