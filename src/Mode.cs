/*
 * Stores the chosen single or multi mode in a static field that UI calls set.
 */
using UnityEngine;

public class Mode : MonoBehaviour
{
    public static Modes modeType;

    public void SetMulti()
    {
        modeType = Modes.Multi;
    }
    public void SetSingle()
    {
        modeType = Modes.Single;
    }
}
