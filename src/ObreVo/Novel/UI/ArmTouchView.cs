using UnityEngine;

namespace ObreVo.Novel.UI
{
    /// <summary>
    /// The hint that the story waits for a tap.
    /// </summary>
    public class ArmTouchView : MonoBehaviour
    {
        public GameObject arm;

        public void StartWaiting()
        {
            arm.SetActive(true);
        }

        public void StopWaiting()
        {
            arm.SetActive(false);
        }
    }
}
