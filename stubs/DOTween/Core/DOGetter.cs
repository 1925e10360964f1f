// Stand-in for DG.Tweening.Core.DOGetter/DOSetter (DOTween), for running the game headless.
namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);
}
