// Stand-in for TMPro.TextMeshProUGUI (TextMesh Pro), for running the game headless.
namespace TMPro
{
    public class TextMeshProUGUI : TMP_Text
    {
    }
}
