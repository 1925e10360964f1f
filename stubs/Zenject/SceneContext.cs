// Stand-in for Zenject.SceneContext (Zenject), for running the game headless.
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
            Install(GetComponentsInChildren<MonoInstaller>(true));
            foreach (var root in gameObject.scene.GetRootGameObjects())
            {
                Container.InjectHierarchy(root);
            }
        }
    }
}
