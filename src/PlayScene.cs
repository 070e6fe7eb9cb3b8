/*
 * Loads the scene named by sceneToLoad asynchronously, either when the attached Button is clicked
 * (if one exists) or when Play is called directly.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayScene : MonoBehaviour
{
    [SerializeField]
    private ScenesList sceneToLoad;

    private void Start()
    {
        if (GetComponent<Button>())
        {
            GetComponent<Button>().onClick.AddListener(() =>
            {
                Play();
            });
        }
    }

    public void Play()
    {
        // The enum member's name must match the name of a scene in the build.
        SceneManager.LoadSceneAsync(sceneToLoad.ToString());
    }
}
