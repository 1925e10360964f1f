using System.IO;
using UnityEngine;

namespace Eldeza.Tools
{
    public class SimpleScreenCapture : MonoBehaviour
    {
        [Header("Screenshot")]
        [Space(10f)]
        public string screenshotFolderName = "Screenshots";

        /// <summary>
        /// Runs in the editor whenever inspector values change, so the folder exists before any
        /// capture; a no-op if it already exists.
        /// </summary>
        private void OnValidate()
        {
            StartInit();
        }

        private void StartInit()
        {
            Directory.CreateDirectory(screenshotFolderName);
        }

        public void MakeScreenShot()
        {
            // Frame count padded to at least four digits, so frame 7 gives "0007_shot.png"; shots
            // taken in the same frame overwrite each other.
            string path = string.Format("{0}/{1:D04}_shot.png", screenshotFolderName, Time.frameCount);
            ScreenCapture.CaptureScreenshot(path);
        }
    }
}
