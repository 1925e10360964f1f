/*
 * Keeps one background location on screen, switching and animating it as story events come in.
 * Initialize restores the saved location directly, with no transition. During event parsing, a
 * pending location change becomes a LocationChange event that wraps SwitchLocation in a
 * transition, and a pending location event becomes a LocationAnimate event. Location instances are
 * made from prefabs, cached in a dictionary and parked inactive in the view's pool while not
 * shown. Subscribers are told of each deactivation and activation.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Engine.Unity.Core.Asyncs;
using Engine.Unity.Core.Transition;
using Engine.Unity.ScreenTools;
using UnityEngine;
using Zenject;
using ObreVo.Models;
using ObreVo.Models.Save;
using ObreVo.Novel.Events;
using ObreVo.Novel.Location;
using ObreVo.Novel.Models;
using ObreVo.Novel.UI;
using ObreVo.Sounds;

namespace ObreVo.Novel.Systems
{
    public class BackgroundSystem : NovelEventSystem
    {
        public delegate void LocationDelegate(NovelLocation location);

        [Header("View")]
        public BackgroundView backgroundView;
        public SafeAreaRect safeAreaRect;

        [Header("Transition")]
        public TransitionType transitionType;

        [Header("Systems")]
        public BackgroundMoveSystem backgroundMoveSystem;

        /// <summary>
        /// Both events start with an empty handler, so they can be invoked without a null check
        /// when nothing has subscribed.
        /// </summary>
        public event LocationDelegate onDeactivateLocation = (NovelLocation a) => { };
        public event LocationDelegate onActivateLocation = (NovelLocation a) => { };

        private ITransitionController _transitionController;
        private ISoundController _soundController;
        private NovelResourceContainer _resourceContainer;
        private GameInfo _gameInfo;
        private UserSaveModel _userData;
        private Dictionary<string, NovelLocation> _locationDict = new Dictionary<string, NovelLocation>();
        
        public NovelLocation currentLocation { get; private set; }

        [Inject]
        public void ConstructSystems(ITransitionController transitionController, ISoundController soundController)
        {
            _transitionController = transitionController;
            _soundController = soundController;
        }

        [Inject]
        public void ConstructInfo(NovelResourceContainer resourceContainer, GameInfo gameInfo, UserSaveModel userData)
        {
            _resourceContainer = resourceContainer;
            _gameInfo = gameInfo;
            _userData = userData;
        }

        public override void Initialize()
        {
            LoadStartBackground();
        }

        /// <summary>
        /// Being async void, this returns to Initialize before the image has loaded.
        /// </summary>
        private async void LoadStartBackground()
        {
            if (string.IsNullOrEmpty(story.saveData.locationName))
            {
                return;
            }
            
            // Clearing the flag keeps TrySwitchLocation from queuing a second, transitioned switch
            // to the saved location while the flag stays false.
            story.isNeedChangeLocation = false;
            
            await SwitchLocation(GetLocation(story.saveData.locationName));
            
            // Saved animation state is applied only after the image load and InitCurrentLocation
            // have finished.
            currentLocation.LoadAnimations(story.saveData.locationEvents);
        }

        public override void ParseEvents()
        {
            TrySwitchLocation();
            AnimateLocation();
        }

        private void TrySwitchLocation()
        {
            if (string.IsNullOrEmpty(story.saveData.locationName) || !story.isNeedChangeLocation)
            {
                return;
            }
            
            // Registers ChangeLocationEvent to run as a LocationChange event, not immediately.
            CreateAwaitEvent(NovelEventType.LocationChange, ChangeLocationEvent);
        }

        /// <summary>
        /// Begin is awaited before the move reset and the swap, and Finish after them, so the swap
        /// happens between the two halves of the transition. OnShow runs only after Finish.
        /// </summary>
        private async Task ChangeLocationEvent()
        {
            NovelLocation location = GetLocation(story.saveData.locationName);
            await _transitionController.Begin(transitionType);
            backgroundMoveSystem.ResetMove();
            await SwitchLocation(location);
            await _transitionController.Finish(transitionType);
            location.OnShow();
        }

        private void AnimateLocation()
        {
            if (story.locationEvent == null)
            {
                return;
            }
            
            LocationAnimateEvent e = CreateEvent<LocationAnimateEvent>(NovelEventType.LocationAnimate);
            e.Construct(story.locationEvent, this);
        }

        /// <summary>
        /// The outgoing location is reparented to the pool, deactivated, hidden and reported before
        /// the new one is assigned. On the first call currentLocation is null, so only the
        /// activation side runs. The new image is awaited before InitCurrentLocation, so
        /// onActivateLocation subscribers get a loaded, initialized location.
        /// </summary>
        public async Task SwitchLocation(NovelLocation location)
        {
            if (currentLocation != null)
            {
                currentLocation.transform.SetParent(backgroundView.locationPool);
                currentLocation.OnDeactivate();
                currentLocation.gameObject.SetActive(false);
                onDeactivateLocation(currentLocation);
            }
            currentLocation = location;

            await currentLocation.LoadImageAsync();
            
            InitCurrentLocation();
            onActivateLocation(currentLocation);
        }

        private void InitCurrentLocation()
        {
            // Moving it to the visible root at zero local position undoes the pool placement from
            // GetLocation or an earlier deactivation.
            currentLocation.transform.SetParent(backgroundView.locationRoot);
            currentLocation.transform.localPosition = Vector3.zero;
            currentLocation.gameObject.SetActive(true);

            // Animations get their dependencies before Initialize and PrepareAnimation run.
            for (int i = 0; i < currentLocation.animations.Count; i++)
            {
                currentLocation.animations[i].Construct(backgroundMoveSystem, safeAreaRect, _soundController);
            }
            
            currentLocation.Initialize();
            // story.locationEvent may be null here; AnimateLocation checks for null before using
            // the same value.
            currentLocation.PrepareAnimation(story.locationEvent);
        }
        
        private NovelLocation GetLocation(string bgName)
        {
            // The resource name depends on both bgName and the player's gender, so one background
            // name can resolve to different prefabs.
            string locationName = _resourceContainer.GetLocationName(bgName, _gameInfo.playerGender);
            if (_locationDict.ContainsKey(locationName))
            {
                return _locationDict[locationName];
            }
            NovelLocation resource = _resourceContainer.GetLocationPrefab(locationName);
            // A new instance starts inactive in the pool and is shown only when SwitchLocation
            // activates it.
            NovelLocation location = Object.Instantiate(resource, backgroundView.locationPool);
            location.gameObject.SetActive(false);
            // Stored under imageName while looked up under locationName; these must match or a new
            // copy is made on every request.
            _locationDict.Add(location.imageName, location);
            return location;
        }
    }
}
