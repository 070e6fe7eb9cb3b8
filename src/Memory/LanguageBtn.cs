/*
 * Cycles the UI language on click. It advances LanguagePack, saves the new ID, rebuilds the
 * dictionary from the gameTexts resource for that ID, then updates the flag and refreshes the
 * texts. ChangeFlag also runs on enable, so flags needs one sprite per language ID.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace Memory
{
    public class LanguageBtn : MonoBehaviour
    {
        [SerializeField]
        private Sprite[] flags;

        [SerializeField]
        private Image imgFlag;


        private void OnEnable()
        {
            ChangeFlag();
        }
        private void Start()
        {
            
            GetComponent<Button>().onClick.AddListener(delegate
            {
                LanguagePack.NextLanguage();
                UserCareer.SaveLanguage(LanguagePack.GetCurrentLangID);
                TextAsset asset = Resources.Load("gameTexts") as TextAsset;
                LanguagePack.Create(new System.IO.MemoryStream(asset.bytes), LanguagePack.GetCurrentLangID);
                ChangeFlag();
                ReloadTexts();
            });
        }

        private void ChangeFlag()
        {
            imgFlag.sprite = flags[LanguagePack.GetCurrentLangID];
        }
        private void ReloadTexts()
        {
            Text[] texts = FindObjectsOfType<Text>();
            foreach(Text text in texts)
            {
                // Switching each Text's GameObject off and on reruns the OnEnable handlers on that
                // object, so components that fill in text when enabled pick up the new
                // translation.
                text.gameObject.SetActive(false);
                text.gameObject.SetActive(true);
            }
        }
    }
}
