// Stand-in for DG.Tweening.LoopType (DOTween), for running the game headless.
namespace DG.Tweening
{
    public enum LoopType
    {
        Restart,
        Yoyo
    }
}
