/*
 * Asset listing the finish containers; one card is built per entry.
 */
using UnityEngine;

namespace ObreVo.FinishGame.Models
{
    public class FinishMenuModel : ScriptableObject
    {
        public FinishElementContainer[] elements;
    }
}
