using ObreVo.Novel.Models;
using UnityEngine;

namespace ObreVo.Novel.Systems
{
    /// <summary>
    /// A part of the novel scene that works on the parsed story; the manager inserts the story
    /// before Initialize.
    /// </summary>
    public abstract class NovelSystem : MonoBehaviour
    {
        protected ParsedStory story;

        public void InsertStory(ParsedStory story)
        {
            this.story = story;
        }

        public virtual void Initialize()
        {
        }
    }
}
