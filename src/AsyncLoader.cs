/*
 * Wraps a text asset from Resources in a memory stream.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public sealed class AsyncLoader
{
    public static MemoryStream LoadResourceStream(string name) {
        // "gameTexts.txt" becomes "gameTexts", since Resources.Load takes names without an
        // extension.
        string assetName = Path.GetFileNameWithoutExtension(name);
        TextAsset ta = Resources.Load(assetName) as TextAsset;
        
        return new MemoryStream(ta.bytes);
    }
}
