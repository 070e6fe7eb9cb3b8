/*
 * Forwards clicks, presses and releases of a UI button to the callbacks held by its BtnInfoData.
 * The click listener is added on enable and removed on disable.
 */
using UnityEngine;
using UnityEngine.Events;

using UnityEngine.UI;

public class BtnBottomInfo : MonoBehaviour
{
    public BtnInfoData data;

    #region View
    [SerializeField]
    private Image icon;

    [SerializeField]
    private Text text;
    #endregion


    Button button;
    UnityAction onClick;
    private void OnEnable()
    {

        button = GetComponent<Button>();

        if (button)
        {
            // The lambda is kept in onClick so OnDisable removes this same delegate instance. Each
            // enable adds a fresh one.
            button.onClick.AddListener(onClick = () =>
            {
                if (data && data.GetCallback != null)
                {
                    data.InvokeCallback();
                }
            });
        }
    }

    private void OnDisable()
    {
        if (button)
        {
            button.onClick.RemoveListener(onClick);
        }
    }

    public void OnBtnDownCallback()
    {
        // Nothing happens unless data is assigned and has a press callback.
        if(data && data.GetBtnDownCallback != null)
        {
            data.OnBtnDownCallback();
        }
    }

    public void OnBtnUp()
    {
        // Nothing happens unless data is assigned and has a release callback.
        if (data && data.GetBtnUpCallback != null)
        {
            data.InvokeOnBtnUp();
        }
    }

    public void m_ChangeBtnApperance(BtnInfoData btnInfo)
    {
        this.icon.sprite = btnInfo.icon;
        // The tidId is shown as given, with no LanguagePack lookup.
        this.text.text = btnInfo.tidId;
    }
}
