/*
 * Defines the Memory game's difficulty levels and scene names inside the Memory namespace.
 */
namespace Memory
{
    public enum Difficulty
    {
        Easy,
        Medium,
        Hard
    }

    public enum SceneList
    {
        MenuMemory,
        MemoryGame
    }
}
