using System;
using System.Threading.Tasks;
using Engine.Unity.Core.Asyncs;

namespace Engine.Unity.Core.Tutorial
{
    public class TutorialController : TutorialControllerBase
    {
        public override async Task Run(TutorialLayer[] layers)
        {
            foreach (TutorialLayer layer in layers)
            {
                await RunLayer(layer);
            }
        }

        private async Task RunLayer(TutorialLayer layer)
        {
            // Listens before the layer shows, since a lock button can be pressed while the show
            // tween still runs. Continuations are posted, so the layer's click handler finishes
            // before Hide starts.
            var finished = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            Action layer_onFinished = () => finished.TrySetResult(true);
            layer.onFinished += layer_onFinished;

            // PrepareLayer activates the layer.
            layer.PrepareLayer();
            await layer.Show();
            await finished.Task;

            layer.onFinished -= layer_onFinished;
            await layer.Hide();
        }
    }
}
