/*
 * Empty class with no members, so only its type carries meaning.
 */
namespace ObreVo.Novel.Signals
{
    public class ChoiceShowSignal
    {
    }
}
