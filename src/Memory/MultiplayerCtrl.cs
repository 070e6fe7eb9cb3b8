/*
 * Shows every score of the multiplayer gameplay on Awake and resets them all when the application
 * quits.
 */
using UnityEngine;

namespace Memory
{
    public class MultiplayerCtrl : MonoBehaviour
    { 
        public Gameplay gameplayMulti;

        private void Awake()
        {
            DisplayScores();
        }

        void DisplayScores()
        {
            foreach (Score score in gameplayMulti.scores)
            {
                score.DisplayScore();
            }
        }

        public void ResetScores()
        {
            foreach (Score score in gameplayMulti.scores)
            {
                score.ResetScore();
            }
        }

        private void OnApplicationQuit()
        {
            ResetScores();
        }
    }
}
