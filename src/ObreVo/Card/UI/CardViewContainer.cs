/*
 * Holds the card view element that derived containers fill.
 */
using UnityEngine;

namespace ObreVo.Card.UI
{
    public class CardViewContainer : MonoBehaviour
    {
        public CardViewElement cardView;
    }
}
