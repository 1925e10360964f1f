// Stand-in for Zenject.SceneContext (Zenject), for running the game headless.
using System.Collections.Generic;
using UnityEngine;

namespace Zenject
{
    // Runs before every other Awake of its scene, so the scene's objects are injected before their Awake.
    [DefaultExecutionOrder(-9999)]
    public class SceneContext : Context
    {
        private void Awake()
        {
            Container = new DiContainer(ProjectContext.Instance.Container);
            IEnumerable<MonoInstaller> toRun = installers.Count > 0 ? installers : GetComponentsInChildren<MonoInstaller>(true);
            Install(toRun);
            foreach (var root in gameObject.scene.GetRootGameObjects())
            {
                Container.InjectHierarchy(root, true);
            }
        }
    }
}
