// Stand-in for Unity's UI, events and scene manager: the UI classes hold what the game's scripts
// set and read; persistent listeners are the calls that a scene wires in the editor.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [Serializable]
    public class UnityEvent
    {
        readonly List<UnityAction> persistent = new List<UnityAction>(), listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveListener(UnityAction call) => listeners.Remove(call);

        /// <summary>Wires a call as the editor does in a scene.</summary>
        public void AddPersistentListener(UnityAction call) => persistent.Add(call);
        public int GetPersistentEventCount() => persistent.Count;

        public void Invoke()
        {
            foreach (UnityAction call in persistent.Concat(listeners).ToList()) call();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.Request(sceneName);
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public CanvasRenderer canvasRenderer => GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>();
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        public string text = "";
        public Font font = new Font { name = "Arial" };
        public int fontSize = 20;
        public float lineSpacing = 1;

        // a plain fixed-width measure: each character is half the font size wide, each line a font size high
        public float preferredWidth => text.Split('\n').Max(l => l.Length) * fontSize / 2f;
        public float preferredHeight => text.Split('\n').Length * fontSize * lineSpacing;
    }

    public class Button : Behaviour
    {
        [Serializable] public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class ScrollRect : Behaviour
    {
        public bool horizontal, vertical, inertia = true;
        public float horizontalNormalizedPosition, verticalNormalizedPosition;
    }

    public class RectMask2D : Behaviour { }

    public class ContentSizeFitter : Behaviour
    {
        public enum FitMode { Unconstrained, MinSize, PreferredSize }
        public FitMode horizontalFit, verticalFit;

        // the layout pass at the end of a frame sizes the text's RectTransform to its preferred size
        internal void Fit()
        {
            RectTransform rt = (RectTransform)transform;
            Text text = GetComponent<Text>();
            if (horizontalFit == FitMode.PreferredSize) rt.sizeDelta.x = text.preferredWidth;
            if (verticalFit == FitMode.PreferredSize) rt.sizeDelta.y = text.preferredHeight;
        }
    }
}
