using UnityEngine;

namespace ObreVo.Novel.UI
{
    /// <summary>
    /// The background's places: the points it moves between by speaker, the root of the shown
    /// location and the pool of hidden ones.
    /// </summary>
    public class BackgroundView : MonoBehaviour
    {
        [Header("Move points")]
        public Transform leftPoint;
        public Transform rightPoint;
        public Transform centerPoint;

        [Header("Locations")]
        public Transform locationRoot;
        public Transform locationPool;
    }
}
