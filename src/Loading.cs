/*
 * Runs a loading scene between the menu and gameplay. LoadMenu or LoadGameplay silences the
 * listener, sets the static toMenu flag and loads the Loading scene. That scene's Start reads the
 * flag to start music and load the target scene asynchronously. OnDestroy then picks the music
 * again and restores the listener volume from the saved setting.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;


public class Loading : MonoBehaviour
{
    private static bool toMenu = true;

    // Use this for initialization
    private void Start()
    {
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        Time.timeScale = 1;

        if (toMenu)
        {
            AudioManager.PlayMusic(0);
            Application.LoadLevelAsync("Menu");
        }
        else
        {
            AudioManager.PlayMusic(1);
            // Falls back to LudoClassic when no GameMode has been saved.
            Application.LoadLevelAsync(PlayerPrefs.GetString("GameMode", "LudoClassic"));
        }
    }

    private void OnDestroy()
    {
        if (toMenu)
        {
            AudioManager.PlayMusic(0);
        }
        else
        {
            AudioManager.PlayMusicRandom();
        }
        AudioListener.volume = AudioManager.GetSoundVolume();
    }

    public static void LoadMenu()
    {
        AudioListener.volume = 0;
        toMenu = true;
        Application.LoadLevel("Loading");
    }

    public static void LoadGameplay()
    {
        AudioListener.volume = 0;
        toMenu = false;
        Application.LoadLevel("Loading");
    }
}
