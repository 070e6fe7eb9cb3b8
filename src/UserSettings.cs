using UnityEngine;

/// <summary>
/// Settings of the player, kept in PlayerPrefs from one start to the next
/// </summary>
public static class UserSettings
{
    public const string LanguageKey = "Language";

    public static int GetCurrentLanguage()
    {
        return PlayerPrefs.GetInt(LanguageKey, 0);
    }

    public static void SaveLanguage(int languageIndex)
    {
        PlayerPrefs.SetInt(LanguageKey, languageIndex);
    }
}
