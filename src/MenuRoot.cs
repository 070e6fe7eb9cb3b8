/*
 * Serves as the menu's entry point: it exposes itself statically, opens MainPanel at start (which
 * makes it CurrentPanel if none is set), and forwards Back to whichever panel is current.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuRoot : MonoBehaviour
{
    public static MenuRoot instance;
    public GenericPanel MainPanel;
    public AudioClip DefaultClip;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        if(MainPanel)
        {
            MainPanel.Open();
        }
    }

    public void Back()
    {
        GenericPanel.CurrentPanel.Back();
    }

    public void PlayClick()
    {
        AudioManager.PlayUI(DefaultClip);
    }
}
