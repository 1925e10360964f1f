// Stand-in for Zenject's binding records (Zenject), for running the game headless.
using System;
using System.Collections.Generic;

namespace Zenject
{
    internal class Binding
    {
        public readonly List<Type> contracts = new List<Type>();
        public Type concrete;
        public object instance;
        public bool hasInstance;
        public bool cached;
        private bool _creating;

        public object GetInstance(DiContainer container)
        {
            if (hasInstance)
            {
                return instance;
            }
            if (_creating)
            {
                throw new ZenjectException($"Circular dependency while creating '{concrete}'");
            }
            _creating = true;
            try
            {
                var created = container.Instantiate(concrete);
                if (cached)
                {
                    instance = created;
                    hasInstance = true;
                }
                return created;
            }
            finally
            {
                _creating = false;
            }
        }
    }
}
