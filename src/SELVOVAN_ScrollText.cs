/*
 * Scrolls a single child Text inside this object's ScrollRect, horizontally or vertically, when
 * the text is larger than the panel. On enable, or when OnChaned is called, it caches the child's
 * components and starts a coroutine that lets the ContentSizeFitter size the text for one frame
 * before measuring. Update then runs a state machine: snap to the start, re-measure, pause two
 * seconds, scroll, and loop. Scrolling uses scaled Time.deltaTime, so it halts while
 * Time.timeScale is 0.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SELVOVAN_ScrollText : MonoBehaviour
{
    public enum State
    {
        Start,
        Prepare,
        Wait,
        Update,
        Finish
    }
    /// <summary>
    /// When this is set in horizontal mode, any Update past the Start state jumps back to the
    /// beginning and clears the flag.
    /// </summary>
    public bool startFromBegining;
    public float speed = 10f;
    public bool horizontal;
    public bool vertical;
    private Vector2 textSize = new Vector2();
    private Vector2 panelSize = new Vector2();
    private float delay;
    public State state;
    private ScrollRect scrollRect;
    private Text text;
    private RectTransform rect;
    private RectTransform panelRect;
    private ContentSizeFitter fitter;
    /// <summary>
    /// Computed by Prepare from the measured sizes; the horizontal loop restarts when it nears this
    /// normalized position.
    /// </summary>
    private float panelSpace;

    /// <summary>
    /// Re-reads the first child's components and re-measures after its text changes; panelRect and
    /// scrollRect are not refreshed here, so OnEnable must have run first.
    /// </summary>
    public void OnChaned()
    {
        Transform child = transform.GetChild(0);
        text = child.GetComponent<Text>();
        rect = child.GetComponent<RectTransform>();
        fitter = child.GetComponent<ContentSizeFitter>();
        Rebuild();
    }

    private void OnEnable()
    {
        panelRect = gameObject.GetComponent<RectTransform>();
        Transform child = transform.GetChild(0);
        text = child.GetComponent<Text>();
        rect = child.GetComponent<RectTransform>();
        fitter = child.GetComponent<ContentSizeFitter>();
        AddScrollRect();

        if (gameObject.GetComponent<RectMask2D>() == null)
        {
            gameObject.AddComponent<RectMask2D>();
        }

        Rebuild();
    }

    private void Start()
    {

    }

    private void OnDisable()
    {
        // Returning to Start makes the next enable begin from the start position.
        ResetText();
    }

    public void ResetText()
    {
        state = State.Start;
    }

    /// <summary>
    /// Expects a ScrollRect on this object; turning inertia off leaves positioning to Update alone.
    /// </summary>
    private void AddScrollRect()
    {
        scrollRect = GetComponent<ScrollRect>();
        scrollRect.inertia = false;
    }

    public void Rebuild()
    {
        StartCoroutine(WaitForRebuild());
    }

    private IEnumerator WaitForRebuild()
    {
        scrollRect.horizontal = horizontal;
        scrollRect.vertical = vertical;

        // Only the scrolling axis follows the text's preferred size; with neither flag set, the
        // fitter keeps its current modes.
        if (horizontal)
        {
            fitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
            fitter.verticalFit = ContentSizeFitter.FitMode.Unconstrained;
        }
        else if (vertical)
        {
            fitter.horizontalFit = ContentSizeFitter.FitMode.Unconstrained;
            fitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
        }

        // Waiting for the end of the frame lets the layout system apply the fitter before the
        // sizes are read.
        yield return new WaitForEndOfFrame();

        float sizeOfTextY = text.GetComponent<RectTransform>().rect.height;
        float sizeOfTextX = text.GetComponent<RectTransform>().rect.width;
        // Vertical fitting is then switched off so the extra 40 units of height stay; for example,
        // text 300 tall becomes 340.
        fitter.verticalFit = ContentSizeFitter.FitMode.Unconstrained;
        text.GetComponent<RectTransform>().sizeDelta = new Vector2(sizeOfTextX, sizeOfTextY + 40);
        scrollRect.horizontalNormalizedPosition = 0;
        scrollRect.enabled = true;
        enabled = true;
        Prepare();
        state = State.Start;
    }

    private void Prepare()
    {
        textSize.x = rect.rect.width;
        textSize.y = rect.rect.height;
        panelSize.x = panelRect.rect.width;
        panelSize.y = panelRect.rect.height;

        if (horizontal)
        {
            // Example: a 200-wide panel and 600-wide text give 200 / 400 / 2 = 0.25.
            panelSpace = panelSize.x / (textSize.x - panelSize.x) / 2;
        }
        else if (vertical)
        {
            float fontOffset = (text.lineSpacing - 1) * text.font.lineHeight;
            float panelSpaceAbs = panelSize.y / (textSize.y - panelSize.y);
            panelSpace = (textSize.y / 2 - fontOffset - panelSpaceAbs) / (textSize.y - panelSpaceAbs) - (panelSpaceAbs / 2);
        }
    }

    private void Update()
    {
        if (horizontal)
        {
            // Text no wider than the panel never scrolls; its size delta is set to the panel's
            // width and height instead.
            if (textSize.x - panelSize.x > 0)
            {
                if (state == State.Start)
                {
                    scrollRect.horizontalNormalizedPosition = 0;
                    state = State.Prepare;
                }
                else if (startFromBegining)
                {
                    startFromBegining = false;
                    scrollRect.horizontalNormalizedPosition = 0;
                    state = State.Prepare;
                }
                else if (state == State.Prepare)
                {
                    Prepare();
                    state = State.Wait;
                    delay = 2f;
                }
                else if (state == State.Wait)
                {
                    delay -= Time.deltaTime;

                    if (delay <= 0)
                    {
                        state = State.Update;
                    }
                }
                else if (state == State.Update)
                {
                    // Position advances by speed / text width per second: speed 10 on 600-wide
                    // text adds about 0.0167 per second.
                    scrollRect.horizontalNormalizedPosition += speed / (textSize.x) * Time.deltaTime;

                    // With panelSpace 0.25 the loop restarts at 0.15, then pauses 2 seconds at
                    // position 0 before scrolling again.
                    if (scrollRect.horizontalNormalizedPosition + 0.1f >= panelSpace)
                    {
                        state = State.Wait;
                        delay = 2f;
                        scrollRect.horizontalNormalizedPosition = 0f;
                    }
                }
            }
            else
            {
                rect.sizeDelta = new Vector2(panelRect.rect.width, panelRect.rect.height);
            }
        }
        else if (vertical)
        {
            // Vertical mode starts at the top (normalized 1) and holds that position through each
            // Wait.
            if (textSize.y - panelSize.y > 0)
            {
                if (state == State.Start)
                {
                    scrollRect.verticalNormalizedPosition = 1;
                    state = State.Prepare;
                }
                else if(state == State.Prepare)
                {
                    Prepare();
                    state = State.Wait;
                    delay = 2f;
                }
                else if (state == State.Wait)
                {
                    scrollRect.verticalNormalizedPosition = 1;
                    delay -= Time.deltaTime;

                    if (delay <= 0)
                    {
                        state = State.Update;
                    }
                }
                else if (state == State.Update)
                {
                    // The step divides speed by the text width and by the text-to-panel height
                    // ratio: speed 10, width 400 and height 800 in a 200-high panel give 10 / 400
                    // / 4 = 0.00625 per second.
                    scrollRect.verticalNormalizedPosition -= speed / (textSize.x) / (textSize.y / panelSize.y) * Time.deltaTime;

                    // Past the bottom, Finish holds the end view for 2 seconds, then Wait returns
                    // to the top for 1 second before scrolling resumes.
                    if (scrollRect.verticalNormalizedPosition < 0)
                    {
                        state = State.Finish;
                        delay = 2f;
                    }
                }
                else if (state == State.Finish)
                {
                    delay -= Time.deltaTime;

                    if (delay <= 0)
                    {
                        state = State.Wait;
                        delay = 1f;
                        scrollRect.verticalNormalizedPosition = 1;
                    }
                }
            }
            else if (panelRect.rect.height > rect.rect.height)
            {
                rect.sizeDelta = new Vector2(rect.sizeDelta.x, 0);
            }
        }
    }
}
