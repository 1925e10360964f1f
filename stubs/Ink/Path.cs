// Stand-in for Ink.Runtime.Path (ink runtime), for running the game headless.
using System.Collections.Generic;

namespace Ink.Runtime
{
    public class Path
    {
        // An index component (a number in the path) has no name.
        public class Component
        {
            public string name { get; }

            public Component(string name)
            {
                this.name = name;
            }
        }

        private readonly List<Component> _components = new List<Component>();

        public Component lastComponent => _components.Count > 0 ? _components[_components.Count - 1] : null;

        public Path(string componentsString)
        {
            string s = componentsString;
            if (s.StartsWith("."))
            {
                s = s.Substring(1);
            }
            if (s.Length == 0) return;
            foreach (string part in s.Split('.'))
            {
                _components.Add(new Component(int.TryParse(part, out _) ? null : part));
            }
        }
    }
}
