// Stand-in for LunarConsolePlugin.CVar (Lunar Console), for running the game headless; only its name is used.
namespace LunarConsolePlugin
{
    public class CVar
    {
    }
}
