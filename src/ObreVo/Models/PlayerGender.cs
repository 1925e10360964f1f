/*
 * Serializable player gender; `Boy`, not `None`, is the zero default.
 */
namespace ObreVo.Models
{
    using System;

    [Serializable]
    public enum PlayerGender
    {
        Boy,
        Girl,
        None,
    }
}
