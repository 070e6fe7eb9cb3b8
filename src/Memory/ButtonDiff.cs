/*
 * An empty MonoBehaviour attached to each difficulty button; it adds no behaviour.
 */
using UnityEngine;

namespace Memory
{
    public class ButtonDiff : MonoBehaviour
    {
    }
}
