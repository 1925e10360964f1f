/*
 * Per-action filter delegate, plus a listener interface with hooks for action registration and
 * removal and for variable registration and updates, each passed the registry.
 */
using LunarConsolePlugin;

namespace LunarConsolePluginInternal
{
    internal delegate bool CActionFilter( CAction action );

    public interface ICRegistryDelegate
    {
        void OnActionRegistered( CRegistry registry, CAction action );
        void OnActionUnregistered( CRegistry registry, CAction action );
        void OnVariableRegistered( CRegistry registry, CVar cvar );
        void OnVariableUpdated( CRegistry registry, CVar cvar );
    }
}
