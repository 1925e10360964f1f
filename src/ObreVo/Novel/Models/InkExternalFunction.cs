/*
 * Base asset for an ink external function: subclasses bind it to a story, while unbinding by
 * functionName is shared and does nothing for a null story.
 */
using Ink.Runtime;
using UnityEngine;

namespace ObreVo.Novel.Models
{
    public abstract class InkExternalFunction : ScriptableObject
    {
        public string functionName;
        
        public abstract void BindFunction(Story story);

        public void UnbindFunction(Story story)
        {
            if(story == null)
                return;
            
            story.UnbindExternalFunction(functionName);
        }
    }
}
