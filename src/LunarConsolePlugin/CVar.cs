/*
 * Console variable value kinds, combinable `CFlags` bits (`Hidden` is 2, `NoArchive` is 4) and a
 * change-callback delegate receiving the `CVar`.
 */
using System;

namespace LunarConsolePlugin
{
    public enum CVarType
    {
        Boolean,
        Integer,
        Float,
        String
    }

    [Flags]
    public enum CFlags
    {
        None = 0,

        Hidden = ( 1 << 1 ),
        NoArchive = ( 1 << 2 )
    }

    public delegate void CVarChangedDelegate( CVar cvar );
}
