/*
 * Holds one difficulty's description: grid columns and rows, a time limit, a card scale, a board
 * size, a name and a Difficulty value. All are public fields, filled once by the constructor in
 * argument order and writable afterwards.
 */
using UnityEngine;

namespace Memory
{
    /// <summary>
    /// Settings of one difficulty of the game
    /// </summary>
    public class GameSettings
    {
        public int columns;
        public int rows;
        public float timeLimit;
        public Vector2 cardScale;
        public Vector2 boardSize;
        public string name;
        public Difficulty difficulty;

        /// <summary>
        /// Copies each argument into the field of the same name without checking any value.
        /// </summary>
        public GameSettings(int columns, int rows, float timeLimit, Vector2 cardScale, Vector2 boardSize, string name, Difficulty difficulty)
        {
            this.columns = columns;
            this.rows = rows;
            this.timeLimit = timeLimit;
            this.cardScale = cardScale;
            this.boardSize = boardSize;
            this.name = name;
            this.difficulty = difficulty;
        }
    }
}
