// Stand-in for LunarConsolePluginInternal.CAction (Lunar Console), for running the game headless; only its name is used.
namespace LunarConsolePluginInternal
{
    public class CAction
    {
    }
}
