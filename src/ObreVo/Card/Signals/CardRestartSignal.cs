/*
 * Empty classes used only as signal types on the signal bus.
 */
namespace ObreVo.Card.Signals
{
    public class CardRestartSignal
    {
    }


    public class NextCardSignal
    {
    }

    public class TurnCardFinishSignal
    {
    }
}
