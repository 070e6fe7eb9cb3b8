/*
 * Starts the Memory game from the menu by showing an optional loading screen, waiting one
 * real-time second and loading the MemoryGame scene asynchronously; it can also swap to the
 * tutorial screen.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartGameplay : MonoBehaviour
{
    [SerializeField] private GameObject loadingScreen;

    [SerializeField] private GenericPanel currScreen;
    [SerializeField] private GenericPanel tutScreen;

    public void LoadGameplay()
    {
        StartCoroutine(WaitForPlay());
    }

    private IEnumerator WaitForPlay()
    {
        if (loadingScreen != null)
        {
            loadingScreen.SetActive(true);
        }

        // WaitForSecondsRealtime ignores Time.timeScale, so the delay still ends while time is
        // paused.
        yield return new WaitForSecondsRealtime(1);
        // The scene is looked up by the enum value's name, so the order of the SceneList values
        // doesn't affect which scene loads.
        SceneManager.LoadSceneAsync(SceneList.MemoryGame.ToString());
    }

    public void ShowTutorial()
    {
        currScreen.SwapTo(tutScreen);
    }

}

public enum Modes
{
    Single,
    Multi
}

public enum SceneList
{
    MemoryGame,
    MenuMemory
}

public enum ScenesList
{
    MainMenu,
    MenuTicTacToe,
    MenuGomoku,
    MenuMinesweeper,
    MenuCheckers,
    MenuMemory
}

public enum BtnType
{
    A,
    B,
    X,
    Plus
}
