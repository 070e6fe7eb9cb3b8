using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public sealed class AsyncLoader
{
    public static MemoryStream LoadResourceStream(string name) {
        string assetName = Path.GetFileNameWithoutExtension(name);
        Object full = Resources.Load(assetName);
        TextAsset ta = full as TextAsset;
        
        return new MemoryStream(ta.bytes);
    }
}
