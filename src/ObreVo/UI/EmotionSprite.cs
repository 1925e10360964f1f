/*
 * Serializable pair of an emotion and the sprite showing it.
 */
using System;
using ObreVo.Models;
using UnityEngine;

namespace ObreVo.UI
{
    [Serializable]
    public class EmotionSprite
    {
        public EmotionModel emotion;
        public Sprite sprite;
    }
}
