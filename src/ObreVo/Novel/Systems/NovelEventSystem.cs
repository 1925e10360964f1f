/*
 * Base for systems that turn story steps into events: a subclass fills the shared events list in
 * ParseEvents or ParseExitEvents through CreateEvent, which gives each new event the model the
 * scheduler returns for its type. Prepare should run before each parse so the list is emptied, and
 * ConstructEventSystem must have run before any event is created.
 */
using System.Collections.Generic;
using ObreVo.Models;
using ObreVo.Novel.Events;
using Zenject;

namespace ObreVo.Novel.Systems
{
    /// <summary>
    /// Turns each story step into events; the manager gathers them from every system and runs them
    /// in the scheduler's order.
    /// </summary>
    public abstract class NovelEventSystem : NovelSystem
    {
        /// <summary>
        /// Filled through AddEvent and, within this class, emptied only by Prepare, so events pile
        /// up across parses if Prepare is skipped.
        /// </summary>
        public List<NovelEvent> events { get; } = new List<NovelEvent>();

        private EventSchelduler _scheduler;

        [Inject]
        public void ConstructEventSystem(EventSchelduler scheduler)
        {
            _scheduler = scheduler;
        }

        public virtual void Prepare()
        {
            events.Clear();
        }

        public abstract void ParseEvents();

        /// <summary>
        /// Events for the end of the chapter.
        /// </summary>
        public virtual void ParseExitEvents()
        {
        }

        protected T CreateEvent<T>(NovelEventType type) where T : NovelEvent, new()
        {
            var novelEvent = new T();
            // The event is initialized before it is added, so the list never receives an event
            // without its model; a missing scheduler fails here.
            novelEvent.Initialize(_scheduler.GetEventModel(type));
            AddEvent(novelEvent);
            return novelEvent;
        }

        protected void CreateAwaitEvent(NovelEventType type, AwaitActionEvent.ActionEventDelegate action)
        {
            CreateEvent<AwaitActionEvent>(type).Construct(action);
        }

        protected void CreateActionEvent(NovelEventType type, ActionEvent.ActionEventDelegate action)
        {
            CreateEvent<ActionEvent>(type).Construct(action);
        }

        /// <summary>
        /// Every CreateEvent call passes through here, so an override sees each event a subclass
        /// creates.
        /// </summary>
        protected virtual void AddEvent(NovelEvent novelEvent)
        {
            events.Add(novelEvent);
        }

        protected bool IsHasTagEvent(StringModel tag)
        {
            // Compares only the tag's value string, so two StringModel objects with equal values
            // match.
            return story.tagEvents.Contains(tag.value);
        }

        protected bool IsHasLongTagEvent(StringModel tag)
        {
            return story.saveData.longEvents.Contains(tag.value);
        }
    }
}
