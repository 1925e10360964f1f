/*
 * Serializable data for one card: who speaks, with what emotion, the text, and each side's button
 * label and faction outcomes.
 */
using System;
using ObreVo.Models;
using UnityEngine;

namespace ObreVo.Card.Models
{
    [Serializable]
    public class CardModel
    {
        public ActorModelBase actor;
        public EmotionModel emotion;
        [TextArea]
        public string text;

        [Header("Left")]
        public string leftButton;
        public Outcome[] leftOutcomes = new Outcome[0];

        [Header("Right")]
        public string rightButton;
        public Outcome[] rightOutcomes = new Outcome[0];

        public Outcome[] GetOutcomes(CardChoiceType choice)
        {
            // Any choice other than Left, including None, yields the right side's outcomes.
            return choice == CardChoiceType.Left ? leftOutcomes : rightOutcomes;
        }
    }
}
