/*
 * Serializable state identifiers; `Begin` is the zero default, `MainMenu` the last.
 */
namespace ObreVo.DefenderCharge.States
{
    using System;

    [Serializable]
    public enum StateType
    {
        Begin,
        Ticket,
        Finish,
        MainMenu,
    }
}
