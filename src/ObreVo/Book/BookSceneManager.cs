/*
 * Builds the book scene from injected game info and the global save. OnInitialize creates one
 * section prefab per book entry under the scroll content, then writes the available count to the
 * global save. The close button loads the configured back scene.
 */
using Engine.Unity.Core.Scenes;
using Engine.Unity.Core.UI;
using Engine.Unity.Scroll;
using ObreVo.Book.Models;
using ObreVo.Models;
using ObreVo.Models.Save;
using UnityEngine;
using Zenject;

namespace ObreVo.Book
{
    /// <summary>
    /// The book: every section in order, the locked ones cleared. Opening it records how many
    /// sections the player has seen, which clears the menu's new-sections marker.
    /// </summary>
    public class BookSceneManager : SceneCore
    {
        [Header("Back")]
        [SerializeField] private SceneField _sceneToBack;
        [SerializeField] private Button2D _closeButton;

        [Header("Scroll")]
        [SerializeField] private ScrollController _scrollController;
        [SerializeField] private OpenedBookSection _sectionPrefab;

        [Header("BookData")]
        [SerializeField] private BookDescription _book;

        private GameInfo _gameInfo;
        private GlobalSaveModel _globalData;

        [Inject]
        public void Construct(GameInfo gameInfo, GlobalSaveModel globalData)
        {
            _gameInfo = gameInfo;
            _globalData = globalData;
        }

        protected override void OnInitialize()
        {
            _closeButton.onClick += CloseButton_onClick;

            // Sections from this index on are still created but cleared. For example, with
            // required counts 0, 2 and 5 and 3 chapters fully played, the count is 2, so sections
            // 0 and 1 show text and section 2 is blank.
            int availableCount = _book.GetAvailableSectionCount(_gameInfo.GetFullProgressChapterCount());
            for (int i = 0; i < _book.bookContent.Count; i++)
            {
                OpenedBookSection created = Instantiate(_sectionPrefab, _scrollController.scrollTransform);
                created.Init(_book.bookContent[i]._text, isClearText: i >= availableCount);
                created.gameObject.SetActive(true);
            }

            // The count is saved after every section is built, and it is overwritten each time the
            // book opens.
            _globalData.file.bookSectionSeenCount = availableCount;
            _globalData.Save();
        }

        protected override void StartScene()
        {
        }

        private void CloseButton_onClick()
        {
            loadController.ToScene(_sceneToBack.name);
        }
    }
}
