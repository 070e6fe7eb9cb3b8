/*
 * Drives the options menu. Its music and sound toggles switch each volume between 0 and 1 through
 * AudioManager, and the icons are redrawn from the current volumes. An exit button asks for
 * confirmation before quitting.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

namespace Memory
{
    public class Options : MonoBehaviour
    {

        public Popup ExitPopup;
        
        public Image musicImg;
        public Image soundImg;
        public Sprite[] musicSprites;
        public Sprite[] soundSprites;

        void OnEnable()
        {
            Refresh();
        }

        private void Refresh()
        {
            // The volume, cast to int, is used as the sprite index: 1 gives sprite 1 and 0 gives
            // sprite 0. Any volume between 0 and 1 truncates to 0.
            musicImg.sprite = musicSprites[(int)AudioManager.GetMusicVolume()];
            soundImg.sprite = soundSprites[(int)AudioManager.GetSoundVolume()];
        }

        public void ToggleMusic()
        {
            // Any positive volume counts as on and drops to 0. Otherwise it is set back to 1.
            if (AudioManager.GetMusicVolume() > 0)
            {
                AudioManager.SetMusicVolume(0);
            }
            else
            {
                AudioManager.SetMusicVolume(1);
            }
            Refresh();
        }

        public void ToggleSound()
        {
            if (AudioManager.GetSoundVolume() > 0)
            {
                AudioManager.SetSoundVolume(0);
            }
            else
            {
                AudioManager.SetSoundVolume(1);
            }
            Refresh();
        }

        public void ExitGame()
        {
            // The popup gets the translated question, and Application.Quit is passed as its
            // callback.
            ExitPopup.OpenPopup(LanguagePack.GetTranslatedString("TID_SURE_EXIT"), () => { Application.Quit(); });
        }
    }
}
