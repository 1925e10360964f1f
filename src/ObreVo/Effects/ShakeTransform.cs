using DG.Tweening;
using ObreVo.Models;
using UnityEngine;

namespace ObreVo.Effects
{
    /// <summary>
    /// Shakes this transform's position as its config says until stopped, then puts it back.
    /// </summary>
    public class ShakeTransform : MonoBehaviour
    {
        public ShakeConfigModel config;

        private Tween _shake;
        private Vector3 _startPosition;

        public void StartShake()
        {
            StopShake();
            _startPosition = transform.localPosition;
            _shake = config.BuildShakeAnimation(transform);
        }

        public void StopShake()
        {
            if (_shake == null)
                return;

            _shake.Kill();
            _shake = null;
            transform.localPosition = _startPosition;
        }
    }
}
