using UnityEngine;
using UnityEngine.UI;

namespace Memory
{
    /// <summary>
    /// Score of one player, kept in PlayerPrefs so that it outlives the game scene
    /// </summary>
    public class Score : MonoBehaviour
    {
        public Text scoreText;
        public string scoreKey = "Score1";

        public void DisplayScore()
        {
            scoreText.text = PlayerPrefs.GetInt(scoreKey, 0).ToString();
        }

        public void ResetScore()
        {
            PlayerPrefs.SetInt(scoreKey, 0);
            DisplayScore();
        }
    }
}
