/*
 * Lets the player pick a difficulty and toggle the time limit, keeping both in static fields so
 * they outlast this object. OnEnable loads the time-limit choice from UserCareer and defaults the
 * difficulty to the first preset. PlayGame starts gameplay if the tutorial is completed and shows
 * the tutorial otherwise.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Memory
{
    public class DifficultyScreen : MonoBehaviour
    {
        public static GameSettings Beginner = new GameSettings(5, 4, 120f, new Vector2(0.9f, 0.9f), new Vector2(1460f, 1200f), "Beginner", Difficulty.Easy);

        public static GameSettings Intermediate = new GameSettings(6, 5, 180f, new Vector2(0.7f, 0.7f), new Vector2(1750f, 1500f), "Intermediate", Difficulty.Medium);

        public static GameSettings Expert = new GameSettings(8, 6, 300f, new Vector2(0.6f, 0.6f), new Vector2(2348f, 1807f), "Expert", Difficulty.Hard);

        /// <summary>
        /// The list holds the same static preset objects, so SetEasy, SetMedium and SetHard assign
        /// shared instances at indexes 0, 1 and 2 (Beginner, Intermediate, Expert).
        /// </summary>
        public List<GameSettings> difficultySettings = new List<GameSettings>() { Beginner, Intermediate, Expert };

        public static GameSettings DifficultyLvl;
        public static bool timeLimit;

        [SerializeField]
        private SetupBtn timeLimitBtn;


        [SerializeField]
        private List<ButtonDiff> difficultyBtns;

        [SerializeField]
        private StartGameplay startGameplay;

        private void OnEnable()
        {
            timeLimit = UserCareer.GetTimeLimit();
            // Only the first enable assigns the default. After that the static field keeps the
            // last choice, even across scenes.
            if (DifficultyLvl == null)
            {
                DifficultyLvl = difficultySettings[0];
            }
            timeLimitBtn.SetBtnAppearance(timeLimit);
        }

        public void SetEasy()
        {
            DifficultyLvl = difficultySettings[0];
        }
        public void SetMedium()
        {
            DifficultyLvl = difficultySettings[1];
        }
        public void SetHard()
        {
            DifficultyLvl = difficultySettings[2];
        }

        public void ToggleTimeLimit()
        {
            timeLimit = !timeLimit;
            timeLimitBtn.SetBtnAppearance(timeLimit);
            // The toggle is saved right away, so OnEnable restores it the next time the screen
            // opens.
            UserCareer.SetTimeLimit(timeLimit);
        }

        public void PlayGame()
        {
            if (UserCareer.IsTutorialCompleted())
            {
                startGameplay.LoadGameplay();
            }
            else
            {
                startGameplay.ShowTutorial();
            }
            
        }
    }
}
