/*
 * Holds a list of bottom-bar button entries assigned in the inspector and has no behavior of its
 * own.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class BottomBarUI : MonoBehaviour
{
    public List<BtnBottomInfo> btns;
}
