/*
 * Picks the lowest quality level on screens at most 480 wide or devices with at most 512 MB of
 * memory, and level 4 otherwise.
 */
using UnityEngine;
public class Quality : MonoBehaviour
{
    private void Awake()
    {
        if(Screen.currentResolution.width <= 480 || SystemInfo.systemMemorySize <= 512)
        {
            QualitySettings.SetQualityLevel(0);
        }
        else
        {
            QualitySettings.SetQualityLevel(4);
        }
    }
}
