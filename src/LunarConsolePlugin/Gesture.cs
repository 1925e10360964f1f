/*
 * Gesture choice: `None`, the zero default, or `SwipeDown`.
 */
namespace LunarConsolePlugin
{
    public enum Gesture
    {
        None,
        SwipeDown
    }
}
