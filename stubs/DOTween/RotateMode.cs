// Stand-in for DG.Tweening.RotateMode (DOTween), for running the game headless.
namespace DG.Tweening
{
    public enum RotateMode
    {
        Fast,
        LocalAxisAdd
    }
}
