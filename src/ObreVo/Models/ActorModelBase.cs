/*
 * Abstract actor asset with a name and a points value; subclasses supply initialization and
 * per-gender lookup.
 */
using Engine.Unity.Models;
using UnityEngine;

namespace ObreVo.Models
{
    public abstract class ActorModelBase:ScriptableObject
    {
        public string name;
        public ScriptableValue relPointsVariable;
        
        public abstract void Initialize();
        public abstract ActorSingle GetByGender(PlayerGender gender);
    }
}
