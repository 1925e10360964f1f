/*
 * Names of functions shared with ink scripts, kept as string constants.
 */
namespace ObreVo.Novel.Models
{
    public static class InkFunctionNames
    {
        public static readonly string IsBoy = "isBoy";
        public static readonly string IsDefenderFull = "isDefenderFull";
    }
}
