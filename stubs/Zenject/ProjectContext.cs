// Stand-in for Zenject.ProjectContext (Zenject), for running the game headless.
using UnityEngine;

namespace Zenject
{
    public class ProjectContext : Context
    {
        private static ProjectContext _instance;

        public static ProjectContext Instance
        {
            get
            {
                if (_instance == null)
                {
                    Create();
                }
                return _instance;
            }
        }

        // Built from the "ProjectContext" resource prefab like Zenject does: cloned inactive, installed
        // and injected, then activated so that its objects' Awake runs after injection.
        private static void Create()
        {
            var prefab = Resources.Load<GameObject>("ProjectContext");
            GameObject clone;
            if (prefab == null)
            {
                clone = new GameObject("ProjectContext");
                clone.SetActive(false);
            }
            else
            {
                bool wasActive = prefab.activeSelf;
                prefab.SetActive(false);
                try
                {
                    clone = Instantiate(prefab);
                }
                finally
                {
                    prefab.SetActive(wasActive);
                }
                clone.name = "ProjectContext";
            }
            DontDestroyOnLoad(clone);
            var context = clone.GetComponent<ProjectContext>();
            if (context == null)
            {
                context = clone.AddComponent<ProjectContext>();
            }
            _instance = context;
            context.Container = new DiContainer();

            // Installs every MonoInstaller found under the clone, whereas Zenject installs only
            // the installers listed in the context's own installer fields.
            context.Install(clone.GetComponentsInChildren<MonoInstaller>(true));
            context.Container.InjectHierarchy(clone);
            clone.SetActive(true);
        }
    }
}
