/*
 * Turns a per-parse true/false check into edge-triggered calls. Activate runs only when
 * ValidateActive changes from false to true, and Deactivate only when it changes from true to
 * false. isActive holds the last state between ParseEvents calls.
 */
namespace ObreVo.Novel.Systems
{
    public abstract class SwitchEventSystem : NovelEventSystem
    {
        protected bool isActive;

        public override void ParseEvents()
        {
            if (ValidateActive())
            {
                if (!isActive)
                {
                    isActive = true;
                    Activate();
                }
            }
            else
            {
                if (isActive)
                {
                    isActive = false;
                    Deactivate();
                }
            }
        }

        protected abstract void Activate();
        protected abstract bool ValidateActive();
        protected abstract void Deactivate();
    }
}
