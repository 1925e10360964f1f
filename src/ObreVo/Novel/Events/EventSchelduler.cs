using System.Collections.Generic;
using UnityEngine;

namespace ObreVo.Novel.Events
{
    /// <summary>
    /// The kinds of novel events in the order they run within a story step.
    /// </summary>
    [CreateAssetMenu(fileName = "EventSchelduler", menuName = "ObreVo/Novel/EventSchelduler")]
    public class EventSchelduler : ScriptableObject
    {
        public List<NovelEventTypeModel> eventTypes = new List<NovelEventTypeModel>();

        private Dictionary<NovelEventType, NovelEventTypeModel> _models;

        /// <summary>
        /// The execution order is the position in the list.
        /// </summary>
        public void Initialize()
        {
            _models = new Dictionary<NovelEventType, NovelEventTypeModel>();
            for (int i = 0; i < eventTypes.Count; i++)
            {
                eventTypes[i].executionOrder = i;
                _models[eventTypes[i].type] = eventTypes[i];
            }
        }

        public NovelEventTypeModel GetEventModel(NovelEventType type)
        {
            return _models[type];
        }
    }
}
