/*
 * Pairs a short alias start and end marker with the real tag start and end that ParsedStory puts
 * in their place in story text.
 */
using UnityEngine;

namespace ObreVo.Models
{
    [CreateAssetMenu(fileName = "TagAliasModel", menuName = "ObreVo/Novel/TagAliasModel")]
    public class TagAliasModel : ScriptableObject
    {
        public string tagStart;
        public string tagEnd;
        public string tagAliasStart;
        public string tagAliasEnd;
    }
}
