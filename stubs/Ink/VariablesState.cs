// Stand-in for Ink.Runtime.VariablesState (ink runtime), for running the game headless.
using Jint;
using Jint.Native;

namespace Ink.Runtime
{
    public class VariablesState
    {
        private readonly Engine _engine;
        private readonly JsValue _jsStory;

        internal VariablesState(Engine engine, JsValue jsStory)
        {
            _engine = engine;
            _jsStory = jsStory;
        }

        // Get: boxed int, float, bool or string (lists as text); null for an undeclared name.
        // Set: throws StoryException for an undeclared name.
        public object this[string variableName]
        {
            get
            {
                return InkJs.Run(_engine, () =>
                {
                    JsValue pair = _engine.Invoke("__inkVar", _jsStory, variableName);
                    if (pair.IsNull()) return null;
                    object value = InkJs.ToClr(pair.Get(1));
                    return value is int i && (int)pair.Get(0).AsNumber() == 1 ? (float)i : value;
                });
            }
            set
            {
                InkJs.Run(_engine, () => _engine.Invoke("__inkSetVar", _jsStory, variableName, InkJs.ToJs(value),
                    value is float || value is double));
            }
        }
    }
}
