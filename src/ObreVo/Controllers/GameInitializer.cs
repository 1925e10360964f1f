/*
 * Starts the async helper and DOTween in Awake, then applies the inspector's frame rate and
 * multi-touch choice. vSync is turned off first because Application.targetFrameRate is ignored
 * while vSync is on.
 */
using Engine.Unity.Core.Asyncs;
using UnityEngine;
using DG.Tweening;
using Engine.Unity.Core.Scenes;
using Zenject;
using Engine.Unity.Core;

namespace ObreVo.Controllers
{
    public class GameInitializer : MonoBehaviour
    {
        [Header("Settings")]
        public int targetFrameRate = 60;
        public bool multiTouchEnabled;
        
        void Awake()
        {
            UnityAsync.Initialize();
            DOTween.Init();
            InitGameSettings();
        }

        private void InitGameSettings()
        {
            QualitySettings.vSyncCount = 0;
            Application.targetFrameRate = targetFrameRate;
            Input.multiTouchEnabled = multiTouchEnabled;
        }
	}
}
