/*
 * Test behaviour that, on `Awake`, subscribes each listed button's click to log that button's
 * name; each closure captures its own loop variable.
 */
namespace ObreVo.Test
{
    using Engine.Unity.Core.UI;
    using UnityEngine;

    public class TestRaycastButton : MonoBehaviour
    {
        public Button2D[] buttons;

        void Awake()
        {
            foreach (var bt in buttons)
            {
                bt.onClick += () =>
                {
                    Debug.Log(bt.name);
                };
            }
        }
    }
}
