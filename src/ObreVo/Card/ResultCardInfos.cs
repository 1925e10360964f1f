/*
 * Asset listing ResultInfo entries that can be looked up by their ProgressType, for example a type
 * produced by ProgressResult.GetResultType.
 */
using ObreVo.Card.Models;
using ObreVo.Card.UI;
using UnityEngine;

namespace ObreVo.Card
{
    [CreateAssetMenu(fileName = "ResultViewInfos", menuName = "ObreVo/Card/ResultViewInfo")]
    public class ResultCardInfos : ScriptableObject
    {
        [SerializeField]
        public ResultInfo[] _resultViewInfos;
        public ResultInfo[] ResultViewInfos => _resultViewInfos;

		/// <summary>
		/// Linear scan that returns the first entry whose type matches, so duplicates after it are
		/// ignored; returns null when no entry matches.
		/// </summary>
		public ResultInfo GetResultInfoByType(ProgressType progressType)
		{
            for(int i = 0; i < _resultViewInfos.Length; i++)
            {
                if(_resultViewInfos [i].type == progressType)
                {
                    return _resultViewInfos[i];
                }
            }

            return null;
		}
    }
}
