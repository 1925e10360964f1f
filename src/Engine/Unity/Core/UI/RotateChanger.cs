/*
 * Spins this object around a fixed axis at a speed picked once at random from a range.
 */
using Engine.Unity.Core.Mathl;
using UnityEngine;

namespace Engine.Unity.Core.UI
{
    public class RotateChanger : MonoBehaviour
    {
        [SerializeField] private RangeFloat _rangeAngleSpeed = new RangeFloat(1f, 2f);
        [SerializeField] private Vector3 _axis = Vector3.forward;

        private float _angleSpeed;

        private void Awake()
        {
            // The speed is picked once, so it stays the same for this object's whole lifetime.
            _angleSpeed = _rangeAngleSpeed.Random();
        }

        private void Update()
        {
            // The angle is in degrees, so the object turns that many degrees per second whatever
            // the frame rate.
            transform.Rotate(_axis, _angleSpeed * Time.deltaTime);
        }
    }
}
