/*
 * Empty marker signal, fired on the SignalBus when the main menu finishes showing.
 */
namespace ObreVo.MainMenu.Signals
{
    public class FinishShowSignal
    {
    }
}
