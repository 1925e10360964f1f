/*
 * Scene-wide lookup asset for actors, emotions, object sprites, chat names and locations.
 * Initialize turns the actor, emotion, sprite and chat-name arrays into dictionaries, and it must
 * run before any of the dictionary-backed getters, which return null for unknown keys. Location
 * prefabs and gendered location names are instead searched linearly over their arrays on each
 * call.
 */
using System.Collections.Generic;
using Engine.Unity.Models;
using ObreVo.Models;
using ObreVo.Novel.Location;
using UnityEngine;

namespace ObreVo.Novel.Models
{
    [CreateAssetMenu(fileName = "NovelResourceContainer", menuName = "ObreVo/Novel/ResourceContainer")]
    public class NovelResourceContainer : ScriptableObject
    {
        #region Fields and Attributes
        [Header("Actors")]
        public ActorModelBase[] actors;
        public ActorSingle defaultActor;
        private Dictionary<string, ActorModelBase> _actorDict;
        
        [Header("Locations")]
        public LocationGenderInfo[] locationGenderInfos;
        public NovelLocation[] locationPrefabs;
        
        [Header("Emotions")]
        public EmotionModel[] emotions;
        public EmotionModel defaultEmotion;
        private Dictionary<string, EmotionModel> _emotionDict;
        
        [Header("Objects")]
        public Sprite[] objectSprites;
        private Dictionary<string, Sprite> _objectSpriteDict;
        
        [Header("Tag properties")]
        [Space] public ColorModel[] colors;
        [Space] public TagAliasModel[] tagAliases;
        
        [Header("Chat")]
        public List<StringModel> chatNames;
        public Dictionary<string, string> _chatDict;
        public List<ActorSingle> chatActors;
        public StringModel customChatName;
        
        #endregion    

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so two actors, emotions, sprites or chat names
        /// sharing a name or tag stop initialization at that entry. Calling Initialize again
        /// rebuilds every dictionary from scratch.
        /// </summary>
        public void Initialize()
        {
            _actorDict = new Dictionary<string, ActorModelBase>();
            
            foreach (var actor in actors)
            {
                // Each actor is initialized here as it is registered, keyed by its asset name.
                actor.Initialize();
                _actorDict.Add(actor.name, actor);
            }

            _emotionDict = new Dictionary<string, EmotionModel>();

            foreach (var emotion in emotions)
            {
                _emotionDict.Add(emotion.tag, emotion);
            }

            _objectSpriteDict = new Dictionary<string, Sprite>();

            foreach (var sprite in objectSprites)
            {
                _objectSpriteDict.Add(sprite.name, sprite);
            }

            _chatDict = new Dictionary<string, string>();
            foreach (var stringModel in chatNames)
            {
                _chatDict.Add(stringModel.name, stringModel.value);
            }
        }

        /// <summary>
        /// As in the other dictionary getters, a null name throws from ContainsKey, and an unknown
        /// name yields null.
        /// </summary>
        public ActorModelBase GetActor(string novelName)
        {
            if (_actorDict.ContainsKey(novelName))
                return _actorDict[novelName];

            return null;
        }

        /// <summary>
        /// Matches on the prefab's imageName, so the location name is also its image file name; the
        /// first match wins, otherwise null.
        /// </summary>
        public NovelLocation GetLocationPrefab(string locationName)
        {
            for (int i = 0; i < locationPrefabs.Length; i++)
            {
                var prefab = locationPrefabs[i];
                
                if (prefab.imageName == locationName)
                    return prefab;
            }

            return null;
        }

        /// <summary>
        /// Returns the gender-specific name from the first matching entry; with no match, the input
        /// name comes back unchanged.
        /// </summary>
        public string GetLocationName(string locationName, PlayerGender gender)
        {
            for (int i = 0; i < locationGenderInfos.Length; i++)
            {
                var genderInfo = locationGenderInfos[i];
                
                if (genderInfo.name == locationName)
                    return genderInfo.GetName(gender);
            }
            
            return locationName;
        }

        public Sprite GetObjectSprite(string objectName)
        {
            if (_objectSpriteDict.ContainsKey(objectName))
                return _objectSpriteDict[objectName];

            return null;
        }

        public EmotionModel GetEmotion(string tag)
        {
            if (_emotionDict.ContainsKey(tag))
                return _emotionDict[tag];

            return null;
        }

        public string GetChatName(string chatTag)
        {
            if (_chatDict.ContainsKey(chatTag))
                return _chatDict[chatTag];

            return null;
        }
    }
}
