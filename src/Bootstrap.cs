/*
 * Keeps a bootstrap object alive across scene loads and picks the game language when it wakes. On
 * the first launch, the FirstInit preference is still 0. The language is then found from the
 * system language and the Android display country, and saved through UserSettings. On later
 * launches, the saved language is read back. The chosen index and the gameTexts resource are then
 * given to LanguagePack.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Bootstrap : MonoBehaviour
{
    private void Awake()
    {
        DontDestroyOnLoad(this.gameObject);

        Debug.Log(PlayerPrefs.GetInt("FirstInit", 0));

        // This must run before FirstInit is set to 1, because it reads the flag to tell a first
        // launch apart.
        InitializeLanguageServices();

        if (PlayerPrefs.GetInt("FirstInit", 0) == 0)
            PlayerPrefs.SetInt("FirstInit", 1);

        Debug.Log(PlayerPrefs.GetInt("FirstInit", 0));
    }

    private string DisplayCountry
    {
        get
        {
            using (AndroidJavaClass localeClass = new AndroidJavaClass("java.util.Locale"))
            {
                using (AndroidJavaObject defaultLocale = localeClass.CallStatic<AndroidJavaObject>("getDefault"))
                {
                    // The country name comes back in English, such as "Brazil", so it matches the
                    // dictionary keys.
                    return defaultLocale.Call<string>("getDisplayCountry", localeClass.GetStatic<AndroidJavaObject>("ENGLISH"));
                }
            }
        }
    }

    /// <summary>
    /// Initialize the Language service in Unity
    /// </summary>
    private void InitializeLanguageServices()
    {
        Dictionary<string, int> languages = new Dictionary<string, int> {
            {"English", 0 },  {"German", 1},  { "Spanish", 2},  {"Italian", 3},  { "French", 4},  { "Portuguese", 5},
            {"Portuguese-Brazil", 6},  { "Turkish", 7}
        };

        int currentLangIndex;

        if (PlayerPrefs.GetInt("FirstInit", 0) == 1)
        {
            // If this returns -1, detection below runs just as on a first launch.
            currentLangIndex = UserSettings.GetCurrentLanguage();
        }
        else
        {
            currentLangIndex = -1;
        }

        string systemLang = Application.systemLanguage.ToString();
        Debug.Log("LANGUAGE NAME: " + systemLang);

        if (currentLangIndex == -1)
        {
            // The system language is looked up with the country appended first, then on its own
            string countryName = DisplayCountry;
            // A Portuguese system on a Brazilian locale gives the key "Portuguese-Brazil", which
            // is index 6. Other countries fall through to the plain "Portuguese" key, which is
            // index 5.
            if (!languages.TryGetValue(systemLang + '-' + countryName, out currentLangIndex))
            {
                if (!languages.TryGetValue(systemLang, out currentLangIndex))
                {
                    currentLangIndex = languages["English"];
                }
                
            }

            // Saved so the next launch takes the UserSettings path instead of detecting again.
            UserSettings.SaveLanguage(currentLangIndex);
        }

        MemoryStream languageStream = AsyncLoader.LoadResourceStream("gameTexts.txt");
        // The index picks which language block LanguagePack keeps as its translation table.
        LanguagePack.Create(languageStream, currentLangIndex);
    }
}
