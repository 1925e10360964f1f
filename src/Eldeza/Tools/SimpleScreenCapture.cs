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
        /// Runs in the editor whenever inspector values change; a no-op if the folder already
        /// exists. Outside the editor MakeScreenShot creates it.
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
            StartInit();
            // Frame count padded to at least four digits, so frame 7 gives "0007_shot.png"; shots
            // taken in the same frame overwrite each other.
            string path = string.Format("{0}/{1:D04}_shot.png", screenshotFolderName, Time.frameCount);
            ScreenCapture.CaptureScreenshot(path);
        }
    }
}
