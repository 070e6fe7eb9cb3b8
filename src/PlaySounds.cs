/*
 * Keeps a sound player that persists across scene loads and plays UI clips chosen by SoundType,
 * including the win or lose result sounds.
 */
using System;
using UnityEngine;

public class PlaySounds : Singleton<PlaySounds>
{
    [SerializeField] private Sounds[] sounds;

    protected override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(this);
    }

    public void PlaySound(SoundType soundType)
    {
        try
        {
            // The clip is picked by the enum's integer value, not the Sounds.name field, so the
            // array order must follow SoundType; any exception, such as from a short array, just
            // skips the sound.
            AudioManager.PlayUI(sounds[(int)soundType].audioClip);
        }
        catch(Exception)
        {
            return;
        }        
    }

    /// <summary>
    /// Does nothing when no instance exists.
    /// </summary>
    public static void PlayResultSound(bool winner)
    {
        if (Instance != null)
        {
            if (winner == true)
            {
                Instance.PlaySound(SoundType.win);
            }
            else
            {
                Instance.PlaySound(SoundType.lose);
            }
        }
    }
}

[Serializable]
public struct Sounds
{
    public SoundType name;
    public AudioClip audioClip;
}

public enum SoundType
{
    win, 
    lose,
    memoryPair,
    memoryReveal
}
