/*
 * Plays the serialized clip through AudioManager.PlayUI whenever the Button on the same object is
 * clicked. It subscribes on enable and unsubscribes on disable, so enable and disable cycles don't
 * stack listeners.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonClickSound : MonoBehaviour
{
    [SerializeField] private AudioClip btnSound;

    private Button button;

    private void OnEnable()
    {
        button = GetComponent<Button>();

        // A NullReferenceException raised while subscribing is logged as a warning instead of
        // propagating.
        try
        {
            button.onClick.AddListener(PlaySound);
        }
        catch (System.NullReferenceException)
        {
            Debug.LogWarning("Button is null. Add component Button to object.");
        }        
    }

    private void OnDisable()
    {
        if (button)
        {
            button.onClick.RemoveListener(PlaySound);
        }        
    }

    private void PlaySound()
    {
        try
        {
            AudioManager.PlayUI(btnSound);
        }
        catch (System.NullReferenceException)
        {
            Debug.LogWarning("Null reference of AudioManager instance");
        }
    }
}
