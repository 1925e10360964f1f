// Stand-in for UnityEngine.TextAsset (Unity engine), for running the game headless.
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }

        public byte[] bytes => Encoding.UTF8.GetBytes(text);

        public override string ToString() => text;
    }
}
