/*
 * Shows an on/off state with the translated TID_ON or TID_OFF text and a matching sprite.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Memory
{
    public class SetupBtn : MonoBehaviour
    {
        [SerializeField]
        private List<Sprite> enabledSprites;

        [Header("Referances")]
        [SerializeField]
        private Text enabledTxt;

        [SerializeField]
        private Image enabledImg;

        public void SetBtnAppearance(bool enabled)
        {
           if(enabled)
            {
                Setup("TID_ON", 1);
            }else
            {
                Setup("TID_OFF", 0);
            }
        }

        /// <summary>
        /// enabledSprites needs at least two entries: index 0 for off and 1 for on.
        /// </summary>
        private void Setup(string txt, int spriteIndex)
        {
            this.enabledTxt.text = LanguagePack.GetTranslatedString(txt);
            enabledImg.sprite = enabledSprites[spriteIndex];
        }
    }
}
