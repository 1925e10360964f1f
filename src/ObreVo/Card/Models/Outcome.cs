/*
 * Serializable pairing of a faction with an integer change amount.
 */
using System;
using UnityEngine;
namespace ObreVo.Card.Models
{
    [Serializable]
    public class Outcome
    {
        public FactionType faction;

        public int change;
    }
}
