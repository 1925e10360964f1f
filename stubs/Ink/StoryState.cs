// Stand-in for Ink.Runtime.StoryState (ink runtime), for running the game headless.
using Jint;
using Jint.Native;

namespace Ink.Runtime
{
    public class StoryState
    {
        private readonly Story _story;
        private readonly Engine _engine;
        private readonly JsValue _jsStory;

        internal StoryState(Story story, Engine engine, JsValue jsStory)
        {
            _story = story;
            _engine = engine;
            _jsStory = jsStory;
        }

        public string ToJson()
        {
            return InkJs.Run(_engine, () => Call("ToJson").AsString());
        }

        public void LoadJson(string json)
        {
            InkJs.Run(_engine, () => Call("LoadJson", new JsString(InkJs.StripBom(json))));
            _story.ForgetTags();
        }

        // inkjs may swap its state object (LoadJson, flows), so it is looked up on every call.
        private JsValue Call(string method, params JsValue[] args)
        {
            JsValue state = _jsStory.Get("state");
            return _engine.Call(state.Get(method), state, args);
        }
    }
}
