/*
 * An empty MonoBehaviour, with no fields or methods of its own.
 */
using UnityEngine;

namespace Memory
{
    public class Grid : MonoBehaviour
    {
    }
}
