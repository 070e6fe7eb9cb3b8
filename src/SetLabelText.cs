/*
 * Fills the attached Text with the translated string for stringID each time it is enabled,
 * upper-casing it when toUpper is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetLabelText : MonoBehaviour
{
    public string stringID;
    public bool toUpper;
    private Text label;

    private void Awake()
    {
        label = GetComponent<Text>();
    }

    void OnEnable ()
    {
        label.text = LanguagePack.GetTranslatedString(stringID);

        if(toUpper)
        {
            label.text = label.text.ToUpper();
        }
    }
}
