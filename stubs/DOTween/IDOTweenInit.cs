// Stand-in for DG.Tweening.IDOTweenInit (DOTween), for running the game headless.
namespace DG.Tweening
{
    public interface IDOTweenInit
    {
    }
}
