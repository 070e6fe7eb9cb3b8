/*
 * Drives panel-based menus around one static CurrentPanel, which is shared by every panel and is
 * the only panel that reacts to Escape. SwitchTo and SwapTo open a target, close the caller unless
 * the target overlays it, optionally record the caller as the target's BackPanel, and make the
 * target current. Back reverses that step.
 */
using UnityEngine;

public class GenericPanel : MonoBehaviour
{
    public static GenericPanel CurrentPanel;
    public bool showPreviousScreen;
    public Transform CameraPosition;
    public GenericPanel BackPanel;
    public UnityEngine.Events.UnityEvent BackEvent;
    protected CanvasGroup canvasGroup;
    protected float timer;

    protected virtual void Awake()
    {
        canvasGroup = GetComponent<CanvasGroup>();

        if (canvasGroup == null)
        {
            canvasGroup = gameObject.AddComponent<CanvasGroup>();
        }
    }

    public void SwitchTo(GenericPanel Panel)
    {
        SwitchTo(Panel, true);
    }

    public void SwapTo(GenericPanel Panel)
    {
        SwitchTo(Panel, false);
    }

    public void SwitchTo(GenericPanel Panel, bool setAsBack)
    {
        Panel.Open();

        if (!Panel.showPreviousScreen)
        {
            Close();
        }

        if (setAsBack)
        {
            Panel.BackPanel = this;
        }

        CurrentPanel = Panel;
    }

    public virtual void Close()
    {
        gameObject.SetActive(false);
    }

    public virtual void Open()
    {
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
            // Only a panel that was inactive restarts from alpha 0, and Update then fades it back
            // to 1.
            canvasGroup.alpha = 0;
        }

        if (CurrentPanel == null)
        {
            CurrentPanel = this;
        }

        if (CameraPosition != null)
        {
            Camera.main.transform.position = CameraPosition.position;
            Camera.main.transform.rotation = CameraPosition.rotation;
        }

        timer = 0f;
    }

    public virtual void Back()
    {
        // GetPersistentEventCount counts only listeners assigned in the Inspector, so those
        // replace the default navigation; listeners added from code alone do not.
        if (BackEvent.GetPersistentEventCount() > 0)
        {
            BackEvent.Invoke();
        }
        else
        {
            // This panel closes only when the BackPanel under it was hidden, and BackPanel reopens
            // only when this panel wasn't overlaying it; CurrentPanel becomes null when no
            // BackPanel is set.
            if (BackPanel && !BackPanel.showPreviousScreen)
            {
                Close();
            }

            if (BackPanel && !showPreviousScreen)
            {
                BackPanel.Open();
            }

            CurrentPanel = BackPanel;
        }
    }

    public void SetBackPanel(GenericPanel panel)
    {
        BackPanel = panel;
    }

    public void SetCurrentPanel(GenericPanel panel)
    {
        CurrentPanel = panel;
    }

    protected virtual void Update()
    {
        if (CurrentPanel == this)
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                Back();
            }

            timer += Time.unscaledDeltaTime;
        }

        // The fade uses unscaled time, so it still runs while Time.timeScale is 0: from alpha 0 it
        // takes about 0.17 s at rate 6, or 0.1 s at rate 10.
        canvasGroup.alpha = Mathf.MoveTowards(canvasGroup.alpha, 1, Time.unscaledDeltaTime * (showPreviousScreen ? 10 : 6));
    }
}
