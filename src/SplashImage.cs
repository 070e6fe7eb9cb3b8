/*
 * Picks the splash sprite from the saved language each time it is enabled: language index 4 uses
 * the second sprite, and any other uses the first.
 */
using UnityEngine;
using UnityEngine.UI;

public class SplashImage : MonoBehaviour
{
    [SerializeField]
    private Image splash;

    [SerializeField]
    private Sprite[] sprites;
    private void OnEnable()
    {
        SplashImgBasedOnLanguage();
    }

    private void SplashImgBasedOnLanguage()
    {
        int langIndex = UserSettings.GetCurrentLanguage();
        if (langIndex == 4)
        {
            splash.sprite = sprites[1];
        }
        else
        {
            splash.sprite = sprites[0];
        }
    }
}
