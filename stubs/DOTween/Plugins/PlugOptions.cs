// Stand-in for DOTween's plugin option types (DG.Tweening.Plugins.Options), for running the game headless; they only type the tweeners.
namespace DG.Tweening.Plugins
{
    public struct FloatOptions
    {
    }

    public struct VectorOptions
    {
    }

    public struct QuaternionOptions
    {
    }

    public struct ColorOptions
    {
    }

    public struct Vector3ArrayOptions
    {
    }
}
