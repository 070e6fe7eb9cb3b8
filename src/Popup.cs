/*
 * Shows a text prompt panel and runs an optional callback when the prompt is confirmed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Popup : GenericPanel
{
    public Text label;
    System.Action callback;

    public void OpenPopup(string txt, System.Action callback)
    {
        label.text = txt;
        this.callback = callback;
        CurrentPanel.SwitchTo(this);
    }

    public void OpenPopupWithSwap(string txt, System.Action callback)
    {
        label.text = txt;
        this.callback = callback;
        CurrentPanel.SwapTo(this);
    }

    public void Yes()
    {
        // Navigation back happens before the callback runs, so the callback sees CurrentPanel
        // already updated.
        Back();

        if (callback != null)
        {
            callback();
        }
    }
}
