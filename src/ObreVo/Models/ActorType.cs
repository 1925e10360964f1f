/*
 * Serializable actor kinds; `Actor` is the zero default, followed by `Player`, `Narrative`,
 * `Transformer`.
 */
namespace ObreVo.Models
{
    using System;

    [Serializable]
    public enum ActorType
    {
        [UnityEngine.Serialization.FormerlySerializedAs("Alter")]
        Actor,
        Player,
        Narrative,
        Transformer,
    }
}
