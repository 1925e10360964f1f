// Stand-in for Ink.Runtime.Path (ink runtime), for running the game headless.
using System.Collections.Generic;

namespace Ink.Runtime
{
    public class Path
    {
        public class Component
        {
            public int index { get; }
            public string name { get; }
            public bool isIndex => index >= 0;

            public Component(int index)
            {
                this.index = index;
            }

            public Component(string name)
            {
                this.name = name;
                index = -1;
            }

            public override string ToString() => isIndex ? index.ToString() : name;
        }

        private readonly List<Component> _components = new List<Component>();

        public bool isRelative { get; }
        public string componentsString { get; }
        public IReadOnlyList<Component> components => _components;
        public Component lastComponent => _components.Count > 0 ? _components[_components.Count - 1] : null;

        public Path(string componentsString)
        {
            this.componentsString = componentsString;
            string s = componentsString;
            if (s.StartsWith("."))
            {
                isRelative = true;
                s = s.Substring(1);
            }
            if (s.Length == 0) return;
            foreach (string part in s.Split('.'))
            {
                _components.Add(int.TryParse(part, out int i) ? new Component(i) : new Component(part));
            }
        }

        public override string ToString() => componentsString;
    }
}
