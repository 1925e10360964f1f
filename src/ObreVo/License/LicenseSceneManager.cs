/*
 * Shows the book's content as a scrolling list of opened-book sections and returns to a configured
 * scene when closed. During initialization, one section per content entry is instantiated into the
 * scroll. The prefab is chosen from the current screen aspect ratio, and the start step does
 * nothing.
 */
using Engine.Unity.Core.Scenes;
using Engine.Unity.Core.UI;
using Engine.Unity.Scroll;
using ObreVo.Book;
using ObreVo.Book.Models;
using UnityEngine;

namespace ObreVo.License
{
    public class LicenseSceneManager : SceneCore
    {
        [Header("Root")]
        [SerializeField]
        private float _wideAspectRatio;

        [Header("Back")]
        [SerializeField]
        private SceneField _sceneToBack;
        [SerializeField]
        private Button2D _closeButton;

        [Header("Scroll")]
        [SerializeField]
        private ScrollController _scrollController;
        [SerializeField]
        private OpenedBookSection _bookOpenedSectionPrefab;
        [SerializeField]
        private OpenedBookSection _bookOpenedSectionWidePrefab;

        [Header("BookData")]
        [SerializeField]
        private BookDescription _book;

        protected override void OnInitialize()
        {
            _closeButton.onClick += OnClose;

            InitScroll();
        }

        protected override void StartScene()
        {
        }

        private void OnClose()
        {
            loadController.ToScene(_sceneToBack.name);
        }

        private void InitScroll()
        {
            for (int i = 0; i < _book.bookContent.Count; i++)
            {
                // The prefab is chosen again for each entry, reading the current screen size each
                // time.
                OpenedBookSection created = Instantiate(GetOpenedBookSectionPrefab(), _scrollController.scrollTransform);
                created.Init(_book.bookContent[i]._text, isClearText: false);
                // Each section is activated after Init, whatever the prefab's own active state.
                created.gameObject.SetActive(true);
            }
        }

        private OpenedBookSection GetOpenedBookSectionPrefab()
        {
            // Width over height is compared with _wideAspectRatio. With a threshold of 1.5, a
            // 1920x1080 screen (about 1.78) picks the wide prefab, while 1080x1920 (0.5625) picks
            // the regular one.
            return _wideAspectRatio > ((float)Screen.width / Screen.height) ? _bookOpenedSectionPrefab : _bookOpenedSectionWidePrefab;
        }
    }
}
