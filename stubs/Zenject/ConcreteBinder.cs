// Stand-in for Zenject's fluent binders (Zenject), for running the game headless.
namespace Zenject
{
    /// <summary>
    /// Only FromInstance and AsSingle exist here; Zenject's binders also offer To, AsTransient and
    /// WithId.
    /// </summary>
    public class ConcreteBinder<TContract>
    {
        private readonly Binding _binding;

        internal ConcreteBinder(Binding binding)
        {
            _binding = binding;
        }

        public ConcreteBinder<TContract> FromInstance(TContract instance)
        {
            if (instance == null)
            {
                throw new ZenjectException($"FromInstance given null for '{typeof(TContract)}'");
            }
            _binding.instance = instance;
            _binding.hasInstance = true;
            _binding.concrete = instance.GetType();
            return this;
        }

        public ConcreteBinder<TContract> AsSingle()
        {
            _binding.cached = true;
            return this;
        }
    }
}
