/*
 * Listener argument kinds: none (`Void`), or one bool, int, float, string or object.
 */
namespace LunarConsolePluginInternal
{
    public enum LunarPersistentListenerMode
    {
        Void,
        Bool,
        Int,
        Float,
        String,
        Object,
    }
}
