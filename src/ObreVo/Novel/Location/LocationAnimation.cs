using System.Threading.Tasks;
using Engine.Unity.ScreenTools;
using ObreVo.Novel.Systems;
using ObreVo.Sounds;
using UnityEngine;

namespace ObreVo.Novel.Location
{
    /// <summary>
    /// A location's animation, run by its event name from the story; each step does nothing
    /// unless a subclass gives it a body.
    /// </summary>
    public class LocationAnimation : MonoBehaviour
    {
        public string eventName;

        protected BackgroundMoveSystem moveSystem;
        protected SafeAreaRect safeAreaRect;
        protected ISoundController soundController;

        public void Construct(BackgroundMoveSystem moveSystem, SafeAreaRect safeAreaRect, ISoundController soundController)
        {
            this.moveSystem = moveSystem;
            this.safeAreaRect = safeAreaRect;
            this.soundController = soundController;
        }

        public virtual void OnInitialize()
        {
        }

        public virtual void OnShow()
        {
        }

        public virtual Task Animate()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// The animation's end state without playing it, for a location restored from a save.
        /// </summary>
        public virtual void ToFinishState()
        {
        }

        public virtual void Deactivate()
        {
        }
    }
}
