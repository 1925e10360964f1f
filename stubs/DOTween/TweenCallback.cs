// Stand-in for DG.Tweening.TweenCallback (DOTween), for running the game headless.
namespace DG.Tweening
{
    public delegate void TweenCallback();
}
