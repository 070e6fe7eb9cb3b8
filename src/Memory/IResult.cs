/*
 * Declares the contract for showing the result screen for a winning Grid.
 */
namespace Memory
{
    public interface IResult
    {
        void ResultScreen(Grid winner);
    }
}
