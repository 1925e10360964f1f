// Stand-in for Ink.Runtime.Story (ink runtime): hands on to npm's inkjs running in Jint.
using System;
using System.Collections.Generic;
using System.Globalization;
using Jint;
using Jint.Native;
using Jint.Runtime.Interop;

namespace Ink.Runtime
{
    public class Story
    {
        private readonly Engine _engine;
        private readonly JsValue _story;
        private List<string> _currentTags;

        public StoryState state { get; }
        public VariablesState variablesState { get; }

        public Story(string json)
        {
            _engine = InkJs.NewEngine();
            _story = InkJs.Run(_engine, () => _engine.Invoke("__inkNew", InkJs.StripBom(json)));
            state = new StoryState(this, _engine, _story);
            variablesState = new VariablesState(_engine, _story);
        }

        public bool canContinue => InkJs.Run(_engine, () => _story.Get("canContinue").AsBoolean());
        public string currentText => InkJs.Run(_engine, () => _story.Get("currentText").AsString());

        // The same list until the story moves on, because callers remove the tags they consume.
        public List<string> currentTags => _currentTags ??= InkJs.Run(_engine, () => Strings(_story.Get("currentTags")));

        public List<string> globalTags => InkJs.Run(_engine, () => Strings(_story.Get("globalTags")));

        // A new list on every read, without invisible default choices.
        public List<Choice> currentChoices
        {
            get
            {
                return InkJs.Run(_engine, () =>
                {
                    var list = new List<Choice>();
                    JsValue choices = _engine.Invoke("__inkChoices", _story);
                    uint count = (uint)choices.Get("length").AsNumber();
                    for (uint i = 0; i < count; i++)
                    {
                        JsValue c = choices.Get(i);
                        JsValue target = c.Get(3);
                        list.Add(new Choice
                        {
                            text = c.Get(0).AsString(),
                            index = (int)c.Get(1).AsNumber(),
                            pathStringOnChoice = c.Get(2).AsString(),
                            targetPath = target.IsString() ? new Path(target.AsString()) : null,
                        });
                    }
                    return list;
                });
            }
        }

        public string Continue()
        {
            _currentTags = null;
            return InkJs.Run(_engine, () => CallMethod("Continue").AsString());
        }

        public string ContinueMaximally()
        {
            _currentTags = null;
            return InkJs.Run(_engine, () => CallMethod("ContinueMaximally").AsString());
        }

        public void ChooseChoiceIndex(int choiceIdx)
        {
            _currentTags = null;
            InkJs.Run(_engine, () => CallMethod("ChooseChoiceIndex", new JsNumber(choiceIdx)));
        }

        public void ChoosePathString(string path, bool resetCallstack = true)
        {
            _currentTags = null;
            InkJs.Run(_engine, () => CallMethod("ChoosePathString", new JsString(path), resetCallstack ? JsBoolean.True : JsBoolean.False));
        }

        // The C# function gets ink's arguments as boxed int, float, string or bool; its result goes back to ink.
        public void BindExternalFunctionGeneral(string funcName, Func<object[], object> func, bool lookaheadSafe = true)
        {
            var clr = new ClrFunction(_engine, funcName, (_, args) =>
            {
                var clrArgs = new object[args.Length];
                for (int i = 0; i < args.Length; i++) clrArgs[i] = InkJs.ToClr(args[i]);
                return InkJs.ToJs(func(clrArgs));
            });
            InkJs.Run(_engine, () => _engine.Invoke("__inkBind", _story, funcName, clr, lookaheadSafe));
        }

        public void BindExternalFunction(string funcName, Action act, bool lookaheadSafe = false)
        {
            BindExternalFunctionGeneral(funcName, args => { Check(funcName, args, 0); act(); return null; }, lookaheadSafe);
        }

        public void BindExternalFunction<T1>(string funcName, Action<T1> act, bool lookaheadSafe = false)
        {
            BindExternalFunctionGeneral(funcName, args => { Check(funcName, args, 1); act(Coerce<T1>(args[0])); return null; }, lookaheadSafe);
        }

        public void BindExternalFunction<TResult>(string funcName, Func<TResult> func, bool lookaheadSafe = false)
        {
            BindExternalFunctionGeneral(funcName, args => { Check(funcName, args, 0); return func(); }, lookaheadSafe);
        }

        public void BindExternalFunction<T1, TResult>(string funcName, Func<T1, TResult> func, bool lookaheadSafe = false)
        {
            BindExternalFunctionGeneral(funcName, args => { Check(funcName, args, 1); return func(Coerce<T1>(args[0])); }, lookaheadSafe);
        }

        public void BindExternalFunction<T1, T2, TResult>(string funcName, Func<T1, T2, TResult> func, bool lookaheadSafe = false)
        {
            BindExternalFunctionGeneral(funcName, args =>
            {
                Check(funcName, args, 2);
                return func(Coerce<T1>(args[0]), Coerce<T2>(args[1]));
            }, lookaheadSafe);
        }

        public void UnbindExternalFunction(string funcName)
        {
            InkJs.Run(_engine, () => CallMethod("UnbindExternalFunction", new JsString(funcName)));
        }

        internal void ForgetTags()
        {
            _currentTags = null;
        }

        private JsValue CallMethod(string name, params JsValue[] args)
        {
            return _engine.Call(_story.Get(name), _story, args);
        }

        private static List<string> Strings(JsValue array)
        {
            var list = new List<string>();
            if (array.IsNull() || array.IsUndefined()) return list;
            uint count = (uint)array.Get("length").AsNumber();
            for (uint i = 0; i < count; i++) list.Add(array.Get(i).ToString());
            return list;
        }

        private static void Check(string funcName, object[] args, int count)
        {
            if (args.Length != count)
                throw new StoryException($"External function {funcName} expected {count} arguments but got {args.Length}");
        }

        // ink's own coercion: an int where a float is expected and the other way round, numbers to text.
        private static T Coerce<T>(object value)
        {
            if (value is T t) return t;
            if (value == null) return default;
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }
    }
}
