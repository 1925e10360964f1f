// Stand-in for LunarConsolePluginInternal.CRegistry (Lunar Console), for running the game headless; only its name is used.
namespace LunarConsolePluginInternal
{
    public class CRegistry
    {
    }
}
