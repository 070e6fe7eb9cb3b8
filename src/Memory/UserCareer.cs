using UnityEngine;

namespace Memory
{
    /// <summary>
    /// Progress and choices of the player, kept in PlayerPrefs from one start to the next
    /// </summary>
    public static class UserCareer
    {
        public static bool IsTutorialCompleted()
        {
            return PlayerPrefs.GetInt("TutorialCompleted", 0) == 1;
        }

        public static void SetIsTutorialCompleted(int completed)
        {
            PlayerPrefs.SetInt("TutorialCompleted", completed);
        }

        public static bool GetTimeLimit()
        {
            return PlayerPrefs.GetInt("TimeLimit", 0) == 1;
        }

        public static void SetTimeLimit(bool timeLimit)
        {
            PlayerPrefs.SetInt("TimeLimit", timeLimit ? 1 : 0);
        }

        public static void SaveLanguage(int languageIndex)
        {
            UserSettings.SaveLanguage(languageIndex);
        }
    }
}
