using System.Threading.Tasks;
using UnityEngine;

namespace Engine.Unity.Core.Tutorial
{
    /// <summary>
    /// Runs tutorial layers one after another. Returns a Task, so callers can await it without
    /// importing the tween awaiter.
    /// </summary>
    public abstract class TutorialControllerBase : MonoBehaviour
    {
        public abstract Task Run(TutorialLayer[] layers);
    }
}
