using UnityEngine;

namespace ObreVo.Card.UI
{
    /// <summary>
    /// Marks how much a previewed choice would change a faction.
    /// </summary>
    public abstract class OutcomeElementBase : MonoBehaviour
    {
        public abstract void ResetElement();

        public abstract void Show(float change, float currentValue);

        public abstract void Hide();
    }
}
