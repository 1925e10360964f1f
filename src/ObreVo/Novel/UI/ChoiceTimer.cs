using ObreVo.UI;
using UnityEngine;

namespace ObreVo.Novel.UI
{
    /// <summary>
    /// The bar that empties while a timed choice waits.
    /// </summary>
    public class ChoiceTimer : MonoBehaviour
    {
        public ProgressBarBase progressBar;
    }
}
