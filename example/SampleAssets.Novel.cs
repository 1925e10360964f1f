/*
 * Creates the novel's resources: an emotion set with calm as default, the narrator and two actors
 * with blank portraits, three location prefabs, the event types with their execution modes, and
 * the relation variables. The location builders make inactive prefabs; the street one moves a car
 * on the "car" event and the school one shakes its picture on start. Everything lands in static
 * fields that the scene builders read.
 */
using System.Collections.Generic;
using System.Linq;
using Engine.Unity.Models;
using ObreVo.Animation.Movings;
using ObreVo.Effects;
using ObreVo.Models;
using ObreVo.Novel.Events;
using ObreVo.Novel.Location;
using ObreVo.Novel.Models;
using ObreVo.UI;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// The novel's assets: speakers and emotions, locations, the event order and the ink variables
    /// kept across chapters.
    /// </summary>
    public static partial class SampleAssets
    {
        public static NovelResourceContainer novelResources;
        public static EventSchelduler eventSchelduler;
        public static ScriptableValue[] relVariables;

        static partial void CreateNovelAssets()
        {
            // calm is only the default emotion and is not in emotions, so no portrait is named
            // after it.
            var calm = Emotion("calm");
            var emotions = new[] { Emotion("happy"), Emotion("sad") };

            novelResources = Build.Asset<NovelResourceContainer>("NovelResourceContainer");
            // The narrator's novel name is empty, while its asset and portraits are still named
            // Narrator.
            novelResources.defaultActor = Actor("Narrator", "", ActorType.Narrative, emotions);
            novelResources.actors = new ActorModelBase[] { Actor("Alex", "Alex", ActorType.Actor, emotions), Actor("Player", "Player", ActorType.Player, emotions) };
            novelResources.emotions = emotions;
            novelResources.defaultEmotion = calm;
            // Three location prefabs; only street and school carry animations.
            novelResources.locationPrefabs = new[] { Location("abstract"), Street(), School() };
            // These resources are given as empty collections, not null.
            novelResources.locationGenderInfos = new LocationGenderInfo[0];
            novelResources.objectSprites = new Sprite[0];
            novelResources.colors = new ColorModel[0];
            novelResources.tagAliases = new TagAliasModel[0];
            var friends = Build.Asset<StringModel>("Friends");
            friends.value = "Chat: Friends";
            novelResources.chatNames = new List<StringModel> { friends };
            novelResources.chatActors = new List<ActorSingle>();

            eventSchelduler = Build.Asset<EventSchelduler>("EventSchelduler");
            // Each pair becomes one model added to eventTypes in this list order, with Await or
            // FireAndForget as its execution type.
            foreach (var (type, execution) in new[]
            {
                (NovelEventType.ActorHide, EventExecutionType.FireAndForget),
                (NovelEventType.LocationChange, EventExecutionType.Await),
                (NovelEventType.LocationMove, EventExecutionType.FireAndForget),
                (NovelEventType.LocationAnimate, EventExecutionType.Await),
                (NovelEventType.ActorShow, EventExecutionType.Await),
                (NovelEventType.ActorChangeEmotion, EventExecutionType.FireAndForget),
                (NovelEventType.TextBlockChangeText, EventExecutionType.FireAndForget),
                (NovelEventType.CardTransition, EventExecutionType.Await),
                (NovelEventType.ChoiceShow, EventExecutionType.Await),
                (NovelEventType.WaitContinueTouch, EventExecutionType.Await),
                (NovelEventType.WaitMakeChoice, EventExecutionType.Await),
                (NovelEventType.ChoiceHide, EventExecutionType.Await),
                (NovelEventType.ContinueStory, EventExecutionType.FireAndForget),
            })
            {
                // _type is non-public, so Build.Set writes it; Set returns the same model, so
                // executionType can be set next.
                var model = Build.Set(new NovelEventTypeModel(), "_type", type);
                model.executionType = execution;
                eventSchelduler.eventTypes.Add(model);
            }

            // One ScriptableValue per ink variable name used by the factions and finish
            // conditions; these are instances apart from the same-named ones made in the card and
            // menu parts.
            relVariables = new[] { "rel_family", "rel_friends", "rel_couple", "rel_class", "family_good", "friends_good" }
                .Select(name => Build.Asset<ScriptableValue>(name)).ToArray();
        }

        private static EmotionModel Emotion(string tag)
        {
            var emotion = Build.Asset<EmotionModel>(tag);
            emotion.tag = tag;
            return emotion;
        }

        /// <summary>
        /// The portrait sprites are named after the actor and the emotion.
        /// </summary>
        private static ActorSingle Actor(string assetName, string novelName, ActorType type, EmotionModel[] emotions)
        {
            var actor = Build.Asset<ActorSingle>(assetName);
            // novelName may differ from assetName, as with the narrator's empty name; the
            // portraits still use assetName.
            actor.name = novelName;
            actor.type = type;
            actor.emotions = Build.Asset<EmotionSpritePack>(assetName + "Emotions");
            actor.emotions.defaultSprite = Portrait(assetName);
            actor.emotions.emotionSprites = emotions
                .Select(emotion => new EmotionSprite { emotion = emotion, sprite = Portrait(assetName + "_" + emotion.tag) }).ToArray();
            return actor;
        }

        private static Sprite Portrait(string name)
        {
            var sprite = Build.BlankSprite();
            sprite.name = name;
            return sprite;
        }

        private static NovelLocation Location(string imageName)
        {
            // Build.Prefab places it under the inactive [Prefabs] holder, so it stays idle until
            // instantiated.
            var location = Build.Prefab<NovelLocation>(imageName);
            location.imageName = imageName;
            // The picture renderer sits on a child named Image; School adds its shake to that
            // child.
            location.spriteRenderer = Build.Add<SpriteRenderer>("Image", location.transform);
            return location;
        }

        /// <summary>
        /// The "car" event drives the car to its parking mark.
        /// </summary>
        private static NovelLocation Street()
        {
            var street = Location("street");
            var car = Build.Sprite("Car", street.transform);
            // The car starts at x -5 and its mark sits at x 2, both local to the street, 7 units
            // apart.
            car.transform.localPosition = new Vector3(-5f, 0f, 0f);
            var mark = Build.Object("CarMark", street.transform).transform;
            mark.localPosition = new Vector3(2f, 0f, 0f);
            var animation = Build.Add<SetPositionObjectsAnimation>("CarAnimation", street.transform);
            animation.eventName = "car";
            animation.objects = new[] { new MovingObject { target = car.gameObject, initerTransform = mark } };
            street.animations.Add(animation);
            return street;
        }

        /// <summary>
        /// The school's picture shakes once when it is shown.
        /// </summary>
        private static NovelLocation School()
        {
            var school = Location("school");
            var shake = school.spriteRenderer.gameObject.AddComponent<ShakeTransform>();
            shake.config = Build.Asset<ShakeConfigModel>("SchoolShake");
            // Half a second; other ShakeConfigModel fields keep their defaults.
            shake.config.duration = 0.5f;
            var animation = Build.Add<ShakeLocationAnimation>("Shake", school.transform);
            animation.shakeTransform = shake;
            // Added to startAnimations, unlike the street's car move, which goes to animations
            // under an event name.
            school.startAnimations.Add(animation);
            return school;
        }
    }
}
