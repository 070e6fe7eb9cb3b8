/*
 * Asset describing one button by its icon, text ID and type, plus three runtime callbacks for
 * click, press and release. Each callback is stored by its Set method and run by its invoke
 * method. Invoking one that was never set throws a NullReferenceException, so its setter must be
 * called first.
 */
using UnityEngine;
using System;

using UnityEngine.SceneManagement;

[CreateAssetMenu(menuName = "UI/BtnInfo")]
public class BtnInfoData : ScriptableObject
{

    #region Info
    public Sprite icon;
    public string tidId;
    #endregion

    #region Callbacks
    public BtnType btnType;

    Action callback;
    public Action GetCallback
    {
        get { return callback; }
    }
    public void InvokeCallback()
    {
        callback();
    }
    public void SetCallbackOnClick(Action callback)
    {
        // Replaces, rather than adds to, any earlier click callback.
        this.callback = callback;
    }


    Action OnBtnDown;
    public Action GetBtnDownCallback
    {
        get { return OnBtnDown; }
    }
    public void OnBtnDownCallback()
    {
        OnBtnDown();
    }
    public void SetCallbackOnDown(Action callback)
    {
        this.OnBtnDown = callback;
    }



    Action OnBtnUp;
    public Action GetBtnUpCallback
    {
        get { return OnBtnUp; }
    }
    public void InvokeOnBtnUp()
    {
        OnBtnUp();
    }
    public void SetOnBtnUpCallback(Action callback)
    {
        this.OnBtnUp = callback;
    }
    #endregion
}
