/*
 * On Awake, fits the camera to a minimum width-to-height ratio. When the screen aspect is narrower
 * than minTargetRatio, orthographicSize is scaled up so the view width still matches that ratio.
 * For a perspective camera, the camera is then moved along z so that its view height matches the
 * height an orthographic camera of that size would show.
 */
using Engine.Unity.Core.Mathl;
using Zenject;
using UnityEngine;

namespace Engine.Unity.CameraTool
{
    [RequireComponent(typeof(Camera))]
    public class CameraAspectSizeFitter : MonoBehaviour
    {
        private Camera _camera;

        /// <summary>
        /// Compared against Camera.aspect, which is width divided by height.
        /// </summary>
        public float minTargetRatio = 0.5625f;

        private void Awake()
        {
            _camera = GetComponent<Camera>();
            UpdateFitter();
        }

        public void UpdateFitter()
        {
            var isResize = minTargetRatio > _camera.aspect;
            if (isResize)
            {
                // Example: target 0.5625 and aspect 0.45 give a scale of 1.25, so a size of 5
                // becomes 6.25. Each call multiplies the current size again.
                float scale = minTargetRatio / _camera.aspect;
                _camera.orthographicSize *= scale;
            }

            if (!_camera.orthographic)
            {
                UpdatePerspectiveZPos();
            }
        }

        private void UpdatePerspectiveZPos()
        {
            // The frustum heights at the near and far planes bound the range in which the wanted
            // height is searched for.
            var nearRect = GetProjectionRectByDistance(_camera, _camera.nearClipPlane);
            var farRect = GetProjectionRectByDistance(_camera, _camera.farClipPlane);
            // The orthographic height is twice orthographicSize, because that size is half the
            // view height.
            var size = _camera.orthographicSize * 2;

            // The value from MapOne is used as the Lerp weight between the near and far clip
            // distances.
            var factor = size.MapOne(nearRect.height, farRect.height);
            var distance = Mathf.Lerp(_camera.nearClipPlane, _camera.farClipPlane, factor);

            var result = _camera.ViewportToWorldPoint(new Vector3(0, 0, distance));
            // The world z offset of that point from the camera becomes the camera's distance from
            // the z = 0 plane.
            var perspectiveDistance = Mathf.Abs(_camera.transform.position.z - result.z);

            var position = _camera.transform.position;
            position.z = -perspectiveDistance;
            _camera.transform.position = position;
        }

        private Rect GetProjectionRectByDistance(Camera camera, float distance)
        {
            // Viewport 0..1 on both axes covers the whole screen, so the rect spans the full
            // frustum slice at that distance.
            return GetProjectionRect(camera, 0, 1, 0, 1, distance);
        }

        private Rect GetProjectionRect(Camera camera, float widthStart, float widthEnd, float heightStart,
            float heightEnd, float distance)
        {
            var leftPoint = camera.ViewportToWorldPoint(new Vector3(widthStart, heightStart, distance));
            var rightPoint = camera.ViewportToWorldPoint(new Vector3(widthEnd, heightEnd, distance));

            var width = Mathf.Abs(leftPoint.x - rightPoint.x);
            var height = Mathf.Abs(leftPoint.y - rightPoint.y);

            // Only width and height matter; the rect is placed at the origin.
            var rect = new Rect(0, 0, width, height);
            return rect;
        }
    }
}
