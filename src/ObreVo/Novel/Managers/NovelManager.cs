/*
 * Drives an ink story through a scene. OnInitialize sets up the scheduler and resources, builds a
 * ParsedStory, runs the init systems, loads the start ink, continues once, then initializes the
 * remaining systems. Each time ParsedStory raises onContinue, the story advances one line and
 * every event system parses its events, which are then ordered and invoked. When the ink finishes,
 * subclasses decide what happens; exit events are gathered separately and fired together.
 */
using System.Collections.Generic;
using System.Linq;
using Engine.Unity.Core.Scenes;
using Ink.Runtime;
using ObreVo.Models;
using ObreVo.Novel.Events;
using ObreVo.Novel.Models;
using ObreVo.Novel.Systems;
using UnityEngine;
using Zenject;
using Debug = UnityEngine.Debug;

namespace ObreVo.Novel.Managers
{
    public abstract class NovelManager : SceneCore
    {
        #region Fields and Attributes
        protected GameInfo gameInfo;
        protected EventSchelduler eventScheduler;
        protected NovelResourceContainer resourceContainer;
        protected ParsedStory parsedStory;

        #region Abstract

        protected abstract TextAsset GetStartInkFile();

        protected abstract void OnInkChapterFinished();

        #endregion

        [Header("Init Systems")]
        public List<NovelSystem> initSystems = new List<NovelSystem>();

        [Header("Systems")]
        public List<NovelSystem> systems = new List<NovelSystem>();
        public List<NovelEventSystem> eventSystems = new List<NovelEventSystem>();
        #endregion

        /// <summary>
        /// Called by Zenject injection, which must happen before OnInitialize, since that method
        /// uses all three dependencies.
        /// </summary>
        [Inject]
        public void Construct(GameInfo gameInfo, EventSchelduler scheduler, NovelResourceContainer resourceContainer)
        {
            this.gameInfo = gameInfo;
            this.eventScheduler = scheduler;
            this.resourceContainer = resourceContainer;
        }

        /// <summary>
        /// Order matters: the resource container must be initialized before ParsedStory.Init
        /// receives it, and the late systems get the story only after the first line has been
        /// continued and parsed.
        /// </summary>
        protected override void OnInitialize()
        {
            eventScheduler.Initialize();
            resourceContainer.Initialize();
            
            InitParsedStory();
            InitInkFile(GetStartInkFile());
                 
            StoryContinue();
            InitLateSystems();
        }

        private void InitParsedStory()
        {
            parsedStory = new ParsedStory();
            parsedStory.Init(resourceContainer, gameInfo);
            parsedStory.onContinue += ParsedStory_onContinue;
            parsedStory.onFinished += OnInkChapterFinished;

            // Init systems run here, before any ink file has been loaded into the story.
            InitStartSystems();
        }
        
        public virtual void InitInkFile(TextAsset textAsset)
        {
            var story = new Ink.Runtime.Story(textAsset.text);
            parsedStory.InitStory(story, textAsset.name);
        }

        /// <summary>
        /// Advances at most one line; Parse runs even when the story cannot continue, such as at a
        /// choice or at the end.
        /// </summary>
        protected void StoryContinue()
        {
            if (parsedStory.inkStory.canContinue)
            {
                parsedStory.inkStory.Continue();
            }

            parsedStory.Parse();
        }
        
        private void InitStartSystems()
        {
            for (int i = 0; i < initSystems.Count; i++)
            {
                initSystems[i].InsertStory(parsedStory);
                initSystems[i].Initialize();
            }
        }

        private void InitLateSystems()
        {
            for (int i = 0; i < systems.Count; i++)
            {
                systems[i].InsertStory(parsedStory);
                systems[i].Initialize();
            }

            for (int i = 0; i < eventSystems.Count; i++)
            {
                eventSystems[i].InsertStory(parsedStory);
                eventSystems[i].Initialize();
            }
        }

        private void ParsedStory_onContinue()
        {
            StoryContinue();
            ParseEvents();
        }

        /// <summary>
        /// Prepare is called before ParseEvents on each system, and that system's events list is
        /// then copied into one combined list.
        /// </summary>
        protected void ParseEvents()
        {
            Debug.Log("--- Start parse events ---");
            var eventList = new List<NovelEvent>();
            
            for (int i = 0; i < eventSystems.Count; i++)
            {
                var system = eventSystems[i];
                system.Prepare();
                system.ParseEvents();

                eventList.AddRange(system.events);
            }   
            
            // OrderBy is a stable sort: events with executionOrder 2, 0, 1 run as 0, 1, 2, and
            // events with equal order keep the order of their systems.
            eventList = eventList.OrderBy(e => e.eventModel.executionOrder).ToList();
            
            InvokeEvents(eventList);
        }

        /// <summary>
        /// Events run in list order. An Await event holds back all later ones until its task
        /// completes, while an Inkstep event is started without waiting. Any other execution type
        /// is prepared but not invoked.
        /// </summary>
        private async void InvokeEvents(List<NovelEvent> eventList)
        {
            for (int i = 0; i < eventList.Count; i++)
            {
                var ev = eventList[i];
                ev.Prepare();
                
                if (ev.eventModel.executionType == EventExecutionType.Inkstep)
                    ev.InvokeWithoutAwait();
                else if (ev.eventModel.executionType == EventExecutionType.Await)
                    await ev.InvokeAsync();
            }
        }

        /// <summary>
        /// Unlike ParseEvents, exit events are not sorted, and every one is fired without awaiting,
        /// whatever its execution type.
        /// </summary>
        protected void InvokeExitEvents()
        {
            var eventList = new List<NovelEvent>();
            
            for (int i = 0; i < eventSystems.Count; i++)
            {
                var system = eventSystems[i];
                system.Prepare();
                system.ParseExitEvents();

                eventList.AddRange(system.events);
            }   
            
            for (int i = 0; i < eventList.Count; i++)
            {
                eventList[i].InvokeWithoutAwait();
            }
        }

        /// <summary>
        /// Detaching both handlers means the story no longer calls back into this manager once it
        /// is destroyed.
        /// </summary>
        protected virtual void OnDestroy()
        {
            parsedStory.onContinue -= ParsedStory_onContinue;
            parsedStory.onFinished -= OnInkChapterFinished;
            
            initSystems = new List<NovelSystem>();
            systems = new List<NovelSystem>();
            eventSystems = new List<NovelEventSystem>();
        }
    }
}
