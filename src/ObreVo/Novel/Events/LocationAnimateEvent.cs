/*
 * Plays a named animation on the background system's current location and finishes when it ends.
 */
using System.Threading.Tasks;
using ObreVo.Novel.Systems;

namespace ObreVo.Novel.Events
{
    public class LocationAnimateEvent : NovelEvent
    {
        private string _animName;
        private BackgroundSystem _bgSystem;

        public void Construct(string animName, BackgroundSystem bgSystem)
        {
            _animName = animName;
            _bgSystem = bgSystem;
        }

        public override async Task InvokeAsync()
        {
            // Reading currentLocation here means location changes made after Construct are
            // followed.
            await _bgSystem.currentLocation.Animate(_animName);
        }
    }
}
