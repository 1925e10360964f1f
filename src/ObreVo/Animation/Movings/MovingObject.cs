using System;
using UnityEngine;

namespace ObreVo.Animation.Movings
{
    /// <summary>
    /// An object and the transform whose place it takes.
    /// </summary>
    [Serializable]
    public class MovingObject
    {
        public GameObject target;
        public Transform initerTransform;
    }
}
