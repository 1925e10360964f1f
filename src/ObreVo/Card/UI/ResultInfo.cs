using System;
using ObreVo.Card.Models;

namespace ObreVo.Card.UI
{
    /// <summary>
    /// How a result type is shown on the finish screen and what it adds to the faction's ink
    /// relation points.
    /// </summary>
    [Serializable]
    public class ResultInfo
    {
        public ProgressType type;
        public string title;
        public int changeValue;
    }
}
