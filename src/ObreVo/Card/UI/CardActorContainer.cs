/*
 * Fills a card view from a card and an actor: the choice texts come from the card, the sprite from
 * the actor's emotion set for the card's emotion, and the sheet tint from the actor's color.
 */
using ObreVo.Card.Models;
using ObreVo.Core.Types;
using ObreVo.Models;
using UnityEngine;
using Zenject;

namespace ObreVo.Card.UI
{
    public class CardActorContainer : CardViewContainer
    {
        [Header("Actor")]
        public SpriteRenderer actorSprite;

        public void ParseCard(CardModel card, ActorSingle actor)
        {
            cardView.InitText(card.leftButton, card.rightButton);
            actor.Initialize();
            actorSprite.sprite = actor.emotions.GetEmotionSprite(card.emotion);
            cardView.sheetSprite.color = actor.cardColor.color;
        }
    }
}
