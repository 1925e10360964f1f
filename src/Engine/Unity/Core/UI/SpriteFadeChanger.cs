/*
 * Sets a sprite's alpha from a ChangingFloat each frame, updating the float first and then
 * applying its value to the renderer.
 */
using Engine.Unity.Core.Mathl;
using Engine.Unity.Graphics;
using UnityEngine;

namespace Engine.Unity.Core.UI
{
    [RequireComponent(typeof(SpriteRenderer))]
    public class SpriteFadeChanger : MonoBehaviour
    {
        public ChangingFloat alphaChangingFloat;
        
        private SpriteRenderer _spriteRenderer;

        private void Awake()
        {
            _spriteRenderer = GetComponent<SpriteRenderer>();
        }

        private void Update()
        {
            // Updating before reading means the alpha applied reflects this frame's update.
            alphaChangingFloat.Update();
            _spriteRenderer.SetAlpha(alphaChangingFloat.value);
        }
    }
}
