/*
 * Gives the rest of the game access to its state by reading and changing two injected save models.
 * Per-user data holds the level index, defender charges and novel choice paths. Global data holds
 * visited progress variables, fully finished level ids, bonus defender charges and finished charge
 * tickets. Chapter lookups go through the serialized LevelSequence, so its debug override applies
 * here as well. Construct must have run before any member that reads save data. Only
 * ReplayNovelLevel calls Save; every other method changes the in-memory files only.
 */
using ObreVo.Models.Save;
using ObreVo.Novel.Models;
using System.Linq;
using UnityEngine;

namespace ObreVo.Models
{
    public class GameInfo : MonoBehaviour
    {
        [Header("Info")]
        [SerializeField] private LevelSequence levelSequence;
        [SerializeField] private NovelChapter levelActivateDefender;
        [Header("Params")]
        [SerializeField] private int _maxDefenderCharges = 5;

        private UserSaveModel _userData;
        private GlobalSaveModel _globalData;

        /// <summary>
        /// The serialized base plus the global bonus; for example, 5 + 2 gives 7.
        /// </summary>
        public int maxDefenderCharges => _maxDefenderCharges + _globalData.file.additionalDefenderCharges;

        public int defenderCharges => _userData.file.defender.chargeCount;

        public bool isCanUseDefender => _userData.file.defender.chargeCount > 0;

        public bool isDefenderFull => defenderCharges >= maxDefenderCharges;

        public PlayerGender playerGender => _userData.file.player.gender;

        public string playerName => _userData.file.player.name;

        [Zenject.Inject]
        public void Construct(UserSaveModel userData, GlobalSaveModel globalData)
        {
            _userData = userData;
            _globalData = globalData;
        }

        public NovelChapter GetCurrentLevel()
        {
            return levelSequence.GetCurrentLevel(_userData.file.levelIndex);
        }

        public NovelChapter[] GetAllLevels()
        {
            return levelSequence.levels;
        }

        public bool IsLastLevel()
        {
            // A current chapter that is not in the array (a debug override, or null past the end)
            // gives -1, so the result is false unless the array is empty.
            return System.Array.IndexOf(levelSequence.levels, GetCurrentLevel()) == levelSequence.levels.Length - 1;
        }

        /// <summary>
        /// Fraction of the chapter's progress variables whose names appear in the global list; for
        /// example, 3 of 4 visited gives 0.75. A chapter with none returns 0 instead of dividing by
        /// zero.
        /// </summary>
        public float GetChapterProgress(NovelChapter novelChapter)
        {
            var progressVarsCount = novelChapter.progressVars.Length;
            if (progressVarsCount == 0)
            {
                return 0;
            }

            var visitedVarsCount = novelChapter.progressVars.Where(v => _globalData.file.progressVars.Contains(v.name)).Count();
            return (float)visitedVarsCount / progressVarsCount;
        }

        public int GetFullProgressChapterCount()
        {
            var chapterCount = 0;
            for (var index = 0; index < levelSequence.levels.Length; index++)
            {
                // A chapter counts only once all its progress variables are visited; chapters with
                // no progress variables give 0 and never count.
                chapterCount += GetChapterProgress(levelSequence.levels[index]) >= 1f ? 1 : 0;
            }
            return chapterCount;
        }

        public float GetCurrentChapterProgress()
        {
            return GetChapterProgress(GetCurrentLevel());
        }

        public string GetActorName(ActorSingle actor)
        {
            if (actor.type == ActorType.Player)
            {
                return playerName;
            }
            return actor.name;
        }

        public bool IsDefenderAvailable()
        {
            // The defender unlocks only after the activating chapter's index; if that index is 2,
            // levelIndex 3 passes and 2 does not. A chapter missing from the sequence gives -1, so
            // any non-negative index passes.
            var defenderLevelIndex = System.Array.IndexOf(levelSequence.levels, levelActivateDefender);
            return _userData.file.levelIndex > defenderLevelIndex;
        }

        /// <summary>
        /// Spends one charge and records the choice path that IsDefenderUsedInChoice checks; with
        /// no charges left it does nothing.
        /// </summary>
        public void UseDefenderInNovel(string choicePath)
        {
            if (isCanUseDefender)
            {
                _userData.file.defender.chargeCount--;
                _userData.file.novelLevel.choicePaths.Add(choicePath);
            }
        }

        /// <summary>
        /// Adds a charge only while below maxDefenderCharges, so the count never rises past the cap
        /// through this method.
        /// </summary>
        public void ChargeDefender()
        {
            if (!isDefenderFull)
            {
                _userData.file.defender.chargeCount++;
            }
        }

        public bool IsDefenderUsedInChoice(string choicePath)
        {
            return _userData.file.novelLevel.choicePaths.Contains(choicePath);
        }

        public void ReplayNovelLevel()
        {
            // This must read startNovelVariables before ClearNovelData replaces novelLevel,
            // otherwise the start values would be lost.
            _userData.file.novelVariables = _userData.file.novelLevel.startNovelVariables;
            ClearNovelData();
            _userData.Save();
        }

        public void ClearNovelData()
        {
            // A fresh instance drops the story state, choice paths and start variables together.
            _userData.file.novelLevel = new NovelLevelData();
        }

        public bool WasFullProgressFinishedCurrentLevel()
        {
            return ContainsFullProgressFinishedLevel(levelSequence.GetCurrentLevel(_userData.file.levelIndex).levelId);
        }

        public bool ContainsFullProgressFinishedLevel(int levelId)
        {
            return _globalData.file.fullProgressFinishedLevelIds.Contains(levelId);
        }

        public void SetFullProgressFinishedCurrentLevel()
        {
            SetFullProgressFinishedLevel(levelSequence.GetCurrentLevel(_userData.file.levelIndex).levelId);
        }

        /// <summary>
        /// Works as a set, so a repeated id is ignored.
        /// </summary>
        public void SetFullProgressFinishedLevel(int levelId)
        {
            if (!_globalData.file.fullProgressFinishedLevelIds.Contains(levelId))
            {
                _globalData.file.fullProgressFinishedLevelIds.Add(levelId);
            }
        }

        /// <summary>
        /// Raises the global bonus that maxDefenderCharges adds to its base.
        /// </summary>
        public void AddMaxDefenderCharges(int value)
        {
            _globalData.file.additionalDefenderCharges += value;
        }

        /// <summary>
        /// Records each ticket name once, so repeat calls leave the list unchanged.
        /// </summary>
        public void AddChargeTicketToFinished(string ticketName)
        {
            if (!_globalData.file.finishedChargeTickets.Contains(ticketName))
            {
                _globalData.file.finishedChargeTickets.Add(ticketName);
            }
        }

        public bool IsChargeTicketFinished(string ticketName)
        {
            return _globalData.file.finishedChargeTickets.Contains(ticketName);
        }
    }
}
