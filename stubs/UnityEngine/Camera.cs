// Stand-in for UnityEngine.Camera (Unity engine), for running the game headless; view maths ignore the camera's rotation.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;

        /// <summary>
        /// Always the screen's width over its height; Unity's aspect can also be set and follows
        /// the camera's viewport rect, which this stub lacks.
        /// </summary>
        public float aspect => (float)Screen.width / Screen.height;

        // The first enabled camera on an active object tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (Camera camera in FindObjectsOfType<Camera>())
                {
                    if (camera.enabled && camera.gameObject.activeInHierarchy && camera.gameObject.CompareTag("MainCamera"))
                        return camera;
                }
                return null;
            }
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float halfHeight = HalfHeightAt(position.z);
            Vector3 origin = transform.position;
            return new Vector3(
                origin.x + (position.x - 0.5f) * 2f * halfHeight * aspect,
                origin.y + (position.y - 0.5f) * 2f * halfHeight,
                origin.z + position.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 origin = transform.position;
            float depth = position.z - origin.z;
            float halfHeight = HalfHeightAt(depth);
            return new Vector3(
                (position.x - origin.x) / (2f * halfHeight * aspect) + 0.5f,
                (position.y - origin.y) / (2f * halfHeight) + 0.5f,
                depth);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 viewport = WorldToViewportPoint(position);
            return new Vector3(viewport.x * Screen.width, viewport.y * Screen.height, viewport.z);
        }

        // Half the view's height in world units at the given distance in front of the camera.
        private float HalfHeightAt(float depth)
        {
            return orthographic ? orthographicSize : depth * (float)Math.Tan(fieldOfView * Math.PI / 360.0);
        }
    }
}
