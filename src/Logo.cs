/*
 * Fades a logo in and out over duration seconds, then activates the next panel and deactivates
 * itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Logo : MonoBehaviour
{
    public Image logoSprite;

    public GameObject nextPanel;

    public float duration = 4.0f;


    private float timer;

    // Use this for initialization
    private void Start()
    {
        logoSprite.canvasRenderer.SetAlpha(0);
    }

    // Update is called once per frame
    private void Update()
    {
        // Alpha lags the timer by 0.2 s. With the default 4 s duration it rises to 1 at 1.2 s,
        // holds until 2.8 s, then falls to 0 at 3.8 s.
        if (timer < 1.2f)
        {
            logoSprite.canvasRenderer.SetAlpha(timer - 0.2f);
        }
        else if (timer > duration - 1.2f)
        {
            logoSprite.canvasRenderer.SetAlpha(duration - timer - 0.2f);
        }
        else
        {
            logoSprite.canvasRenderer.SetAlpha(1f);
        }
        timer += Time.deltaTime;
        if (timer > duration)
        {
            nextPanel.SetActive(true);
            this.gameObject.SetActive(false);
        }
    }
}
