/*
 * Wraps an Ink runtime Story and, on each Parse, turns its current text and tags into fields ready
 * to show: choices, speaking actor, emotion, location, events, sounds and tutorial. Init must
 * supply resources and game info, and InitStory the story, before Parse runs. Per-line fields are
 * reset on every Parse, while saveData carries state from line to line, such as location, long
 * events, chat, soundtracks and ambient layers. Most tag readers remove each tag they match from
 * currentTags. Continue does not advance the Ink story itself. It only raises onContinue or
 * onFinished.
 */
using System.Collections.Generic;
using Engine.Unity.Colors;
using Ink.Runtime;
using ObreVo.Models;
using ObreVo.Models.Save;
using ObreVo.Novel.Models.Tags;
using UnityEngine;

namespace ObreVo.Novel.Models
{
    /// <summary>
    /// Parsed view of the current Ink line, plus the save state built up while the novel plays.
    /// </summary>
    public class ParsedStory
    {
        private NovelResourceContainer _resourceContainer;
        private GameInfo _gameInfo;
        
        public string currentText;
        public string fileName { get; private set; }
        public Story inkStory { get; private set; }
        /// <summary>
        /// Read through inkStory on every access; the tag helpers below remove matched entries from
        /// this list.
        /// </summary>
        public List<string> currentTags => inkStory.currentTags;
        public ActorModelBase actorBase { get; private set; }
        public ActorSingle actorSingle { get; private set; }
        public EmotionModel actorEmotion;
        /// <summary>
        /// The Ink choice index last passed to MakeChoice.
        /// </summary>
        public int lastChoiceIndex { get; private set; }
        public bool isNeedChangeLocation;
        public string locationEvent;
        /// <summary>
        /// Choices as shown to the player; when a timer choice exists, the last Ink choice is left
        /// out.
        /// </summary>
        public List<ParsedChoice> currentChoices;
        public bool hasChoiceWithTimer;
        public HashSet<string> tagEvents;
        public string soundPoint;
        public string tutorialTag;

        /// <summary>
        /// Persistent state that Parse updates line by line: location and its events, long events,
        /// shown object, chat, soundtracks, ambient layers and card chat name.
        /// </summary>
        public NovelLevelData saveData = new NovelLevelData();
        public string choicePath = string.Empty;
        public List<string> ambientLayersToPlay = new List<string>();
        public List<string> ambientLayersToStop = new List<string>();

        public PlayerGender PlayerGender => _gameInfo.playerGender;

        /// <summary>
        /// Valid only after Parse has run, because currentChoices is created in ParseChoices.
        /// </summary>
        public bool isHaveChoices => currentChoices.Count > 0;

        #region Signals

        public delegate void OnChoiceDelegate(int choiceIndex);

        /// <summary>
        /// Each event starts with a no-op handler, so it can be raised even when nothing has
        /// subscribed.
        /// </summary>
        public event System.Action onNewInkStory = () => {};
        public event System.Action onContinue = () => {};
        public event OnChoiceDelegate onMakeChoice = a => {};
        public event System.Action onFinished = () => {};
        public event System.Action onSaveNovel = () => {};

        #endregion

        /// <summary>
        /// Sets the story and file name before raising onNewInkStory, so listeners can already read
        /// both.
        /// </summary>
        public void InitStory(Story story, string fileName)
        {
            inkStory = story;
            this.fileName = fileName;

            onNewInkStory();
        }

        public void Init(NovelResourceContainer resourceContainer, GameInfo gameInfo)
        {
            _resourceContainer = resourceContainer;
            _gameInfo = gameInfo;
        }

        /// <summary>
        /// Raises onContinue while Ink can produce more text or is waiting on choices, and
        /// onFinished otherwise.
        /// </summary>
        public void Continue()
        {
            if (inkStory.canContinue || inkStory.currentChoices.Count > 0)
            {
                onContinue();
            }
            else
            {
                onFinished();
            }
        }
        
        public void SaveNovel()
        {
            onSaveNovel();
        }

        /// <summary>
        /// Records the index and passes it to Ink before notifying listeners, so handlers see the
        /// choice already applied.
        /// </summary>
        public void MakeChoice(int index)
        {
            lastChoiceIndex = index;
            inkStory.ChooseChoiceIndex(index);
            onMakeChoice(index);
        }
        
        /// <summary>
        /// ParseChoices and ParseActor run first; ParseLocation must run before
        /// ParseLocationEvents, which uses its isNeedChangeLocation result; ParseText works on the
        /// text after ParseActor has removed the speaker name.
        /// </summary>
        public void Parse()
        {
            currentText = inkStory.currentText;
            
            ParseChoices();
            ParseActor();
            ParseLocation();
            ParseLocationEvents();
            ParseEmotion();
            ParseText();
            ParseTagEvents();
            ParseLongEvents();
            ParseShowObject();
            ParseChat();
            ParseSounds();
            ParseTutorial();
            ParseCardTransition();
        }

        #region Parsing
        
        /// <summary>
        /// Clears the choice list and path on every call, then fills them only when Ink offers
        /// choices.
        /// </summary>
        private void ParseChoices()
        {
            currentChoices = new List<ParsedChoice>();
            choicePath = string.Empty;

            if (inkStory.currentChoices.Count == 0) return;
            
            ParseTimerChoice();
            InitChoicePath();
            InitChoiceList(hasChoiceWithTimer);
        }

        /// <summary>
        /// Derives the path prefix shared by the choices from the first one.
        /// </summary>
        private void InitChoicePath()
        {
            Choice choice = inkStory.currentChoices[0];
                
            // Removes the target's last component name from the choice path. For example
            // "scene.0.c-0" with last component "c-0" gives "scene.0."; every occurrence of that
            // name is removed, not just the last one.
            choicePath = choice.pathStringOnChoice.Replace(choice.targetPath.lastComponent.name, string.Empty);
        }

        /// <summary>
        /// Sets the flag if any tag contains the choice_timer marker anywhere in it; the tag itself
        /// is left in the list.
        /// </summary>
        private void ParseTimerChoice()
        {
            hasChoiceWithTimer = false;
            for (int i = 0; i < currentTags.Count; i++)
            {
                if (currentTags[i].Contains(TagSeparators.ChoiceTimer))
                {
                    hasChoiceWithTimer = true;
                    return;
                }
            }
        }

        private void InitChoiceList(bool hasTimer)
        {
            // With a timer, the last Ink choice is skipped, so indexes 0..count-1 in
            // currentChoices still match Ink's choice indexes for MakeChoice.
            int count = hasTimer ? inkStory.currentChoices.Count - 1 : inkStory.currentChoices.Count;
            
            for (int i = 0; i < count; i++)
            {
                ParsedChoice c = new ParsedChoice
                {
                    choice = inkStory.currentChoices[i]
                };

                // The good marker is checked first, so it wins if a choice has both; the marker is
                // removed wherever it appears, so "Help her @good" becomes "Help her " and is
                // typed Good.
                if (inkStory.currentChoices[i].text.Contains(TagSeparators.GoodChoice)) 
                {
                    c.choiceType = ChoiceType.Good;
                    c.text = inkStory.currentChoices[i].text.Replace(TagSeparators.GoodChoice, string.Empty);
                }
                else if (inkStory.currentChoices[i].text.Contains(TagSeparators.BadChoice))
                {
                    c.choiceType = ChoiceType.Bad;
                    c.text = inkStory.currentChoices[i].text.Replace(TagSeparators.BadChoice, string.Empty);
                }
                else
                {
                    c.choiceType = ChoiceType.Neutral;
                    c.text = inkStory.currentChoices[i].text;
                }

                currentChoices.Add(c);
            }
        }

        /// <summary>
        /// Resolves the speaker from a "Name: text" prefix, choosing the actor variant that matches
        /// the player's gender.
        /// </summary>
        private void ParseActor()
        {
            actorBase = null;
            actorSingle = null;

            // Splits only at the first ": ", so "Anna: Wait: no" gives actor "Anna" and text
            // "Wait: no".
            string[] split = currentText.Split(new []{TagSeparators.Actor}, 2, System.StringSplitOptions.None);
            if (split.Length > 1)
            {
                // If the prefix is not a known actor, the text is left whole, colon included.
                ActorModelBase actor = _resourceContainer.GetActor(split[0]);
                if (actor != null)
                {
                    actorBase = actor;
                    actorSingle = actor.GetByGender(_gameInfo.playerGender);
                    currentText = split[1];
                }
            }

            // Falls back to the default actor whenever no gendered variant was found, whether or
            // not a name prefix was present.
            if (actorSingle == null)
            {
                actorBase = _resourceContainer.defaultActor;
                actorSingle = _resourceContainer.defaultActor;
            }
        }

        /// <summary>
        /// Flags a location change only when the tag names a location other than the saved one, so
        /// repeating the current location changes nothing.
        /// </summary>
        private void ParseLocation()
        {
            isNeedChangeLocation = false;
            string location = GetValueInTags(TagSeparators.Location);
            // A null value means no Location tag on this line; the saved location is kept.
            if (location != null && !location.Equals(saveData.locationName))
            {
                isNeedChangeLocation = true;
                saveData.locationName = location;
            }
        }

        /// <summary>
        /// Location events pile up in saveData until the location changes.
        /// </summary>
        private void ParseLocationEvents()
        {
            locationEvent = null;
            if (isNeedChangeLocation)
            {
                // Starts a new list on a location change, so events from the previous location are
                // dropped.
                saveData.locationEvents = new List<string>();
            }

            string newLocationEvent = GetValueInTags(TagSeparators.LocationEvent);
            if (newLocationEvent != null)
            {
                locationEvent = newLocationEvent;
                saveData.locationEvents.Add(newLocationEvent);
            }
        }
        
        /// <summary>
        /// Uses the first tag that the resource container maps to an emotion, removes that tag, and
        /// falls back to the default emotion otherwise.
        /// </summary>
        private void ParseEmotion()
        {
            actorEmotion = _resourceContainer.defaultEmotion;

            for (int i = 0; i < currentTags.Count; i++)
            {
                string currentTag = currentTags[i];
                EmotionModel emotion = _resourceContainer.GetEmotion(currentTag);
                if (emotion == null)
                    continue;

                actorEmotion = emotion;
                currentTags.Remove(currentTag);
                break;
            }
        }

        /// <summary>
        /// Runs in order: player name, alias tags, then color names, each replacing every match in
        /// currentText.
        /// </summary>
        private void ParseText()
        {
            ReplacePlayerName();
            ReplaceFormatTags();
            ReplaceColors();
        }

        private void ReplacePlayerName()
        {
            currentText = currentText.Replace(TagSeparators.PlayerName, _gameInfo.playerName); 
        }

        private void ReplaceFormatTags()
        {
            foreach (TagAliasModel tagAlias in _resourceContainer.tagAliases)
            {
                currentText = currentText
                    .Replace(tagAlias.tagAliasStart, tagAlias.tagStart)
                    .Replace(tagAlias.tagAliasEnd, tagAlias.tagEnd);
            }
        }

        /// <summary>
        /// Replaces each color's name, wherever it appears in the text, with its color converted by
        /// ToRGBHex.
        /// </summary>
        private void ReplaceColors()
        {
            foreach (Engine.Unity.Models.ColorModel color in _resourceContainer.colors)
            {
                currentText = currentText.Replace(color.name, color.color.ToRGBHex());
            }
        }

        /// <summary>
        /// Holds only this line's Event tags; a set, so repeated names count once.
        /// </summary>
        private void ParseTagEvents()
        {
            tagEvents = new HashSet<string>(GetValuesInTags(TagSeparators.Event));
        }

        /// <summary>
        /// Adds this line's long events before removing the switched-off ones, so an event turned
        /// on and off in the same line ends up removed.
        /// </summary>
        private void ParseLongEvents()
        {
            List<string> longEvents = GetValuesInTags(TagSeparators.LongEvent);
            saveData.longEvents.AddRange(longEvents);
            
            List<string> offLongEvents = GetValuesInTags(TagSeparators.LongEventOff);
            foreach (string offLongEvent in offLongEvents)
            {
                saveData.longEvents.Remove(offLongEvent);
            }
        }

        /// <summary>
        /// A bare HideObject tag clears the shown object, but a ShowObject tag in the same line is
        /// read afterwards and wins.
        /// </summary>
        private void ParseShowObject()
        {
            if (currentTags.Contains(TagSeparators.HideObject))
            {
                saveData.showedObject = null;
            }
            
            string showObject = GetValueInTags(TagSeparators.ShowObject);
            if (showObject != null)
            {
                saveData.showedObject = showObject;
            }
        }

        private void ParseTutorial()
        {
            tutorialTag = GetValueInTags(TagSeparators.Tutorial);
        }

        /// <summary>
        /// A tag that is exactly "Chat" closes the chat; otherwise a tag starting with "Chat" sets
        /// it.
        /// </summary>
        private void ParseChat()
        {
            bool close = currentTags.Contains(TagSeparators.Chat);
            if (close)
            {
                saveData.chatTag = null;
            }
            else
            {
                string chatTag = GetValueInTags(TagSeparators.Chat);
                if (chatTag != null)
                {
                    // The Chat separator has no trailing space, so "Chat group1" yields " group1",
                    // trimmed here to "group1".
                    saveData.chatTag = chatTag.TrimStart();
                }
            }
        }

        private void ParseSounds()
        {
            ParseSoundtracks();
            ParseSoundPoint();
            ParseAmbientLayers();
        }

        private void ParseSoundtracks()
        {
            saveData.soundtrackName = GetParsedSoundtrack(saveData.soundtrackName, TagSeparators.Soundtrack);
            saveData.ambientTrackName = GetParsedSoundtrack(saveData.ambientTrackName, TagSeparators.AmbientTrack);
        }

        /// <summary>
        /// No tag keeps the current track, a value of "off" returns null, and any other value
        /// becomes the new track name.
        /// </summary>
        private string GetParsedSoundtrack(string soundtrack, string soundtrackTag)
        {
            string newSoundtrack = GetValueInTags(soundtrackTag);
            if (newSoundtrack == null)
                return soundtrack;

            bool isOff = newSoundtrack.Equals(TagSeparators.Off);
            if (isOff)
                return null;
            
            return newSoundtrack;
        }

        private void ParseSoundPoint()
        {
            soundPoint = GetValueInTags(TagSeparators.SoundPoint);
        }

        /// <summary>
        /// The play and stop lists are replaced on every Parse; the saved layer list gains the
        /// played ones, then loses the stopped ones.
        /// </summary>
        private void ParseAmbientLayers()
        {
            ambientLayersToPlay = GetValuesInTags(TagSeparators.AmbientPoint);
            ambientLayersToStop = GetValuesInTags(TagSeparators.AmbientPointOff);

            saveData.ambientLayers.AddRange(ambientLayersToPlay);
            
            for (int i = 0; i < ambientLayersToStop.Count; i++)
            {
                string ambientLayersName = ambientLayersToStop[i];
                saveData.ambientLayers.Remove(ambientLayersName);
            }
        }

        /// <summary>
        /// Unlike the soundtracks, this is overwritten on every line and becomes null when no Cards
        /// tag is present.
        /// </summary>
        private void ParseCardTransition()
        {
            saveData.cardChatName = GetValueInTags(TagSeparators.Cards);
        }

        #endregion

        #region Tags

        /// <summary>
        /// Returns the text after the separator from the first tag that starts with it, removing
        /// that tag by default, or null when none match.
        /// </summary>
        private string GetValueInTags(string separator, bool isDeleteTag = true)
        {
            for (int i = 0; i < currentTags.Count; i++)
            {
                string currentTag = currentTags[i];
                string[] split = currentTag.Split(new[] { separator }, 2, System.StringSplitOptions.None);
                
                // The empty-prefix check makes the separator match only at the start of a tag:
                // "LongEvent x" split on "Event " gives "Long" and "x", so it is not read as an
                // Event.
                if (split.Length > 1 && string.IsNullOrEmpty(split[0]))
                {
                    if (isDeleteTag)
                    {
                        currentTags.RemoveAt(i);
                    }
                    return split[1];
                }
            }
            return null;
        }

        /// <summary>
        /// Same matching as GetValueInTags, but collects every matching value in tag order; returns
        /// an empty list when none match.
        /// </summary>
        private List<string> GetValuesInTags(string separator, bool isDeleteTag = true)
        {
            List<string> values = new List<string>();
            for (int i = 0; i < currentTags.Count; i++)
            {
                string currentTag = currentTags[i];
                string[] split = currentTag.Split(new[] { separator }, 2, System.StringSplitOptions.None);

                if (split.Length > 1 && string.IsNullOrEmpty(split[0]))
                {
                    if (isDeleteTag)
                    {
                        currentTags.RemoveAt(i);
                        // Steps back after a removal, so the tag that moves into this index is
                        // still checked.
                        i--;
                    }
                    values.Add(split[1]);
                }
            }
            return values;
        }

        #endregion
    }
}
