/*
 * Serializable settings for one event, holding its type, how it executes, and an execution order
 * hidden from the inspector.
 */
using System;
using UnityEngine;

namespace ObreVo.Novel.Events
{
    [Serializable]
    public class NovelEventTypeModel
    {
        #region Fields

        [SerializeField] private NovelEventType _type;
        public EventExecutionType executionType;
        [HideInInspector] public int executionOrder;

        #endregion

        #region Be Used

        public NovelEventType type => _type;

        #endregion
    }
}
