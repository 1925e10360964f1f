// Stand-in for Zenject.Context (Zenject), for running the game headless.
using System.Collections.Generic;
using UnityEngine;

namespace Zenject
{
    public abstract class Context : MonoBehaviour
    {
        public DiContainer Container { get; protected set; }

        protected void Install(IEnumerable<MonoInstaller> toRun)
        {
            foreach (var installer in toRun)
            {
                if (installer != null)
                {
                    installer.InstallInto(Container);
                }
            }
        }
    }
}
