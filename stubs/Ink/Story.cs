// Stand-in for Ink.Runtime.Story (ink runtime): hands on to npm's inkjs running in Jint.
using System;
using System.Collections.Generic;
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

        public void ChooseChoiceIndex(int choiceIdx)
        {
            _currentTags = null;
            InkJs.Run(_engine, () => CallMethod("ChooseChoiceIndex", new JsNumber(choiceIdx)));
        }

        // The result goes back to ink.
        public void BindExternalFunction<TResult>(string funcName, Func<TResult> func, bool lookaheadSafe = false)
        {
            // Only this zero-argument form exists here, and a call that passes any arguments
            // throws StoryException; ink also has overloads that bind functions taking arguments.
            var clr = new ClrFunction(_engine, funcName, (_, args) =>
            {
                Check(funcName, args.Length, 0);
                return InkJs.ToJs(func());
            });
            InkJs.Run(_engine, () => _engine.Invoke("__inkBind", _story, funcName, clr, lookaheadSafe));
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

        private static void Check(string funcName, int argCount, int count)
        {
            if (argCount != count)
                throw new StoryException($"External function {funcName} expected {count} arguments but got {argCount}");
        }
    }
}
