/*
 * Handles the tutorial's back button: the first press marks the tutorial completed and starts
 * gameplay, and later presses swap back to the previous screen without recording a back link.
 */
using UnityEngine;

namespace Memory
{
    public class TutorialCtrl : MonoBehaviour
    {
        [SerializeField] private StartGameplay startGameplay;

        [SerializeField] private GenericPanel currScreen;
        [SerializeField] private GenericPanel prevScreen;

        public void BackBtn()
        {
            if (!UserCareer.IsTutorialCompleted())
            {
                UserCareer.SetIsTutorialCompleted(1);
                startGameplay.LoadGameplay();
            }
            else
            {
                currScreen.SwapTo(prevScreen);
            }
        }
    }
}
