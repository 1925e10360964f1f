/*
 * Shows a marker on the book button when more book sections are unlocked than the saved seen
 * count, and loads the book scene on click. Sections unlock in list order against the number of
 * fully progressed chapters from the injected game info. OnInitialize reads both injected models,
 * so Construct must have run by then.
 */
using Engine.Unity.Core.Scenes;
using Engine.Unity.Core.Scenes.Injecters;
using Engine.Unity.Core.UI;
using ObreVo.Book.Models;
using ObreVo.Models;
using ObreVo.Models.Save;
using UnityEngine;
using Zenject;

public class BookController : SceneCore
{
    [SerializeField] private Button2D _bookButton;
    [SerializeField] private SpriteRenderer _newsInBook;

    [Header("Scene")]
    public SceneField bookScene;

    [SerializeField] private BookDescription _book;
    private GameInfo _gameInfo;
    private GlobalSaveModel _globalData;
    private int _seenFullProgressChapterCount;

    [Inject]
    public void Construct(GameInfo gameInfo, GlobalSaveModel globalData)
    {
        _gameInfo = gameInfo;
        _globalData = globalData;
    }

    protected override void OnInitialize()
    {
        _newsInBook.gameObject.SetActive(GetAvailableBookSectionCount() > _globalData.file.bookSectionSeenCount);
        _bookButton.onClick += OnClick;
    }

    private int GetAvailableBookSectionCount()
    {
        int count = _gameInfo.GetFullProgressChapterCount();
        int availableSectionCount = 0;

        // Stops at the first locked section, so later entries are not counted even if their
        // requirement is lower; e.g. requirements 0, 2, 5 with 3 full chapters give 2.
        for (int i = 0; i < _book.bookContent.Count; i++)
        {
            if (_book.bookContent[i]._requiredChapterCount <= count)
                availableSectionCount += 1;
            else
                break;
        }

        return availableSectionCount;
    }

    protected override void StartScene()
    {
       
    }

    private void OnClick()
    {
        loadController.ToScene(bookScene.name);
    }
}
