// Stand-in for Zenject.SignalBusInstaller (Zenject), for running the game headless.
namespace Zenject
{
    public static class SignalBusInstaller
    {
        public static void Install(DiContainer container)
        {
            container.Bind<SignalBus>().AsSingle();
        }
    }
}
