// Stand-in for TMPro.TextMeshPro (TextMesh Pro), for running the game headless.
namespace TMPro
{
    public class TextMeshPro : TMP_Text
    {
    }
}
