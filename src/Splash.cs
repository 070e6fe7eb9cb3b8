/*
 * Shows a translated loading label, frees unused assets and, after two real-time seconds, loads
 * the chosen scene asynchronously.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour
{
    public Text loadingLabel;

    public ScenesList sceneToLoad = ScenesList.MenuMemory;

    private void Awake()
    {
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
        loadingLabel.text = string.Empty;
        // Deactivating the object here means the Start coroutine runs only once something
        // reactivates it.
        this.gameObject.SetActive(false);
    }

    private IEnumerator Start()
    {
        loadingLabel.text = LanguagePack.GetTranslatedString("TID_LOADING");
        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        yield return new WaitForSecondsRealtime(2);
        SceneManager.LoadSceneAsync(sceneToLoad.ToString());
    }
}
