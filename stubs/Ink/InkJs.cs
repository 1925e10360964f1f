// Stand-in for the ink runtime (Ink.Runtime): loads npm's inkjs into Jint engines and converts values.
using System;
using System.Globalization;
using System.IO;
using Acornima.Ast;
using Jint;
using Jint.Native;
using Jint.Runtime;

namespace Ink.Runtime
{
    internal static class InkJs
    {
        // Small JS helpers run next to inkjs; console is missing in Jint and inkjs's asserts report through it.
        private const string Glue = @"
var __inkLastWarn = '';
var console = { log: function () {}, trace: function () {},
    warn: function (m) { __inkLastWarn = String(m); }, error: function (m) { __inkLastWarn = String(m); } };
function __inkNew(json) { return new inkjs.Story(json); }
function __inkVar(story, name) {
    var vs = story.variablesState;
    if (!vs.GlobalVariableExistsWithName(name)) return null;
    var v = vs.GetVariableWithName(name, 0);
    if (v == null) return null;
    var o = v.valueObject;
    return [v.valueType, (o !== null && typeof o === 'object') ? o.toString() : o];
}
function __inkSetVar(story, name, value, isFloat) {
    var vs = story.variablesState;
    vs.$(name, value);
    if (isFloat && Number.isInteger(value)) {
        // inkjs makes whole numbers ints; borrow the FloatValue class from a fractional value.
        vs.$(name, 0.5);
        var FloatValue = vs.GetVariableWithName(name, 0).constructor;
        vs.SetGlobal(name, new FloatValue(value));
    }
}
function __inkChoices(story) {
    return story.currentChoices.map(function (c) {
        return [c.text, c.index, c.pathStringOnChoice, c.targetPath ? c.targetPath.componentsString : null];
    });
}
function __inkBind(story, name, fn, lookaheadSafe) {
    story.BindExternalFunctionGeneral(name, function (args) { return fn.apply(null, args); }, lookaheadSafe);
}";

        private static readonly Lazy<(Prepared<Script> ink, Prepared<Script> glue)> Scripts = new(() =>
            (Engine.PrepareScript(File.ReadAllText(FindInkJs()), "ink.js"), Engine.PrepareScript(Glue, "glue.js")));

        private static string FindInkJs()
        {
            string path = System.IO.Path.Combine(AppContext.BaseDirectory, "ink.js");
            if (File.Exists(path)) return path;
            return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(InkJs).Assembly.Location) ?? ".", "ink.js");
        }

        public static Engine NewEngine()
        {
            var engine = new Engine();
            engine.Execute(Scripts.Value.ink);
            engine.Execute(Scripts.Value.glue);
            return engine;
        }

        public static T Run<T>(Engine engine, Func<T> action)
        {
            try
            {
                return action();
            }
            catch (JavaScriptException e)
            {
                string message = e.Message;
                if (string.IsNullOrEmpty(message)) message = engine.GetValue("__inkLastWarn").ToString();
                throw new StoryException(message);
            }
        }

        public static object ToClr(JsValue value)
        {
            if (value.IsNull() || value.IsUndefined()) return null;
            if (value.IsBoolean()) return value.AsBoolean();
            if (value.IsString()) return value.AsString();
            if (value.IsNumber())
            {
                double d = value.AsNumber();
                // A whole number comes back as int even where ink held a float, unlike ink's C#
                // runtime, which keeps each value's type; VariablesState corrects this for
                // variables by reading inkjs's valueType.
                if (Math.Floor(d) == d && d >= int.MinValue && d <= int.MaxValue) return (int)d;
                return (float)d;
            }
            // Any other value, such as an ink list, arrives as its text, where the ink runtime
            // would hand over an InkList object.
            return value.ToString();
        }

        public static JsValue ToJs(object value)
        {
            switch (value)
            {
                case null: return JsValue.Null;
                case bool b: return b ? JsBoolean.True : JsBoolean.False;
                case string s: return new JsString(s);
                // Through the shortest decimal text, so 0.1f stays 0.1 rather than 0.100000001.
                case float f: return new JsNumber(double.Parse(f.ToString("R", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture));
                case IConvertible c: return new JsNumber(c.ToDouble(CultureInfo.InvariantCulture));
                default: return new JsString(value.ToString());
            }
        }

        public static string StripBom(string json)
        {
            return json != null && json.Length > 0 && json[0] == '\uFEFF' ? json.Substring(1) : json;
        }
    }
}
