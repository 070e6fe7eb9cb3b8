/*
 * Opens a confirmation popup with a translated prompt when Escape is released, and passes
 * Application.Quit as the popup's callback.
 */
using UnityEngine;

public class ExitGame : MonoBehaviour
{
    [SerializeField]
    private Popup popup;

    public void ExitPopup()
    {
        string message = LanguagePack.GetTranslatedString("TID_SURE_EXIT");

        popup.OpenPopup(message, () =>
        {
            Application.Quit();
        });
    }

    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            ExitPopup();
        }
    }
}
