// Stand-in for Zenject.ProjectContext (Zenject), for running the game headless.
using System;
using System.Linq;
using UnityEngine;

namespace Zenject
{
    public class ProjectContext : Context
    {
        private static ProjectContext _instance;

        public static bool HasInstance => _instance != null;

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

            var cloneInstallers = clone.GetComponentsInChildren<MonoInstaller>(true);
            var prefabInstallers = prefab != null ? prefab.GetComponentsInChildren<MonoInstaller>(true) : new MonoInstaller[0];
            context.Install(context.installers.Count == 0
                ? cloneInstallers
                : context.installers.Select(i => RemapToClone(i, prefabInstallers, cloneInstallers)).ToList());
            context.Container.InjectHierarchy(clone, true);
            clone.SetActive(true);
        }

        private static MonoInstaller RemapToClone(MonoInstaller installer, MonoInstaller[] prefabInstallers, MonoInstaller[] cloneInstallers)
        {
            int index = Array.IndexOf(prefabInstallers, installer);
            return index >= 0 && Array.IndexOf(cloneInstallers, installer) < 0 ? cloneInstallers[index] : installer;
        }
    }
}
