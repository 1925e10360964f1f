// Stand-in for Zenject's DeclareSignal extension (Zenject), for running the game headless.
namespace Zenject
{
    public static class SignalExtensions
    {
        public static void DeclareSignal<TSignal>(this DiContainer container)
        {
            container.Resolve<SignalBus>().DeclareSignal(typeof(TSignal));
        }
    }
}
