/*
 * Declares a class with no members, so instances hold no state.
 */
namespace TelmeTix
{
    public class Scanner
    {
    }
}
