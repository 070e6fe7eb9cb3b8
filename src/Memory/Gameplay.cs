/*
 * Holds the list of Score components that the game scene hands it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Memory
{
    public class Gameplay : MonoBehaviour
    {
        public List<Score> scores;
    }
}
