/*
 * Extends the fade layer with a lock button that finishes it. PrepareLayer surrounds the sprite
 * mask with four collider boxes that fill the rest of the main camera's view, leaving the mask
 * area as a gap, and subscribes to the button. The click handler unsubscribes itself before
 * finishing, so one subscription yields one finish call.
 */
using Engine.Unity.Core.UI;
using System.Collections.Generic;
using UnityEngine;
using UnityToolbag;

namespace Engine.Unity.Core.Tutorial
{
    public class TutorialLayerLockButton : TutorialLayerFade
    {
        [Header("Add elements")]
        public Button2D lockButton;
        public SpriteMask spriteMask;

        [Header("Sorting Layer")]
        [SortingLayer]
        public int sortingLayerID;
        public int sortingOrder;

        private Camera _camera;
        private List<GameObject> _colliders;

        void Awake()
        {
            // Cached here because CreateColliders reads its orthographicSize and aspect, so the
            // camera has to be found before PrepareLayer runs.
            _camera = Camera.main;
        }

        public override void PrepareLayer()
        {
            base.PrepareLayer();
            CreateColliders();

            lockButton.onClick += LockButton_onClick;
        }

        private void CreateColliders()
        {
            _colliders = new List<GameObject>();

            Transform maskTransform = spriteMask.transform;
            // The gap size is the sprite bounds scaled by the mask's local scale only.
            Vector2 spritePartSize = Vector3.Scale(spriteMask.sprite.bounds.size, maskTransform.localScale);
            float halfSpritePartWidth = spritePartSize.x / 2;
            float halfSpritePartHeight = spritePartSize.y / 2;

            // These are the visible world height and width of the view. The boxes are placed with
            // x or y of zero, so they cover the view only when it is centred on the origin.
            float height = _camera.orthographicSize * 2;
            float width = height * _camera.aspect;

            //Left Box
            float leftBoxWidth = maskTransform.position.x + width / 2 - halfSpritePartWidth;
            // Example: a view width of 10, a mask at x 1 and a gap width of 2. The left box is 1 +
            // 5 - 1 = 5 wide and centred at 1 - 1 - 2.5 = -2.5, so it spans -5 to 0. The right box
            // is 10 - 5 - 2 = 3 wide and centred at 1 + 1 + 1.5 = 3.5, so it spans 2 to 5.
            float leftBoxX = maskTransform.position.x - halfSpritePartWidth - leftBoxWidth / 2;
            CreateBlockRaycastBox(leftBoxWidth, height, leftBoxX, 0);

            //Right Box
            float rightBoxWidth = width - leftBoxWidth - spritePartSize.x;
            float rightBoxX = maskTransform.position.x + halfSpritePartWidth + rightBoxWidth / 2;
            CreateBlockRaycastBox(rightBoxWidth, height, rightBoxX, 0);

            //Bottom
            float bottomBoxHeight = maskTransform.position.y + height / 2 - halfSpritePartHeight;
            float bottomBoxY = maskTransform.position.y - halfSpritePartHeight - bottomBoxHeight / 2;
            // The bottom and top boxes repeat the side arithmetic on y but use the full view
            // width, so they overlap the side boxes at the corners.
            CreateBlockRaycastBox(width, bottomBoxHeight, 0, bottomBoxY);

            //Top
            float topBoxHeight = height - bottomBoxHeight - spritePartSize.y;
            float topBoxY = maskTransform.position.y + halfSpritePartHeight + topBoxHeight / 2;
            CreateBlockRaycastBox(width, topBoxHeight, 0, topBoxY);
        }

        private void CreateBlockRaycastBox(float width, float height, float x, float y)
        {
            // Parenting to the layer means the box is disabled with it when Hide deactivates the
            // layer.
            GameObject blockObject = new GameObject("BlockLayer");
            blockObject.transform.SetParent(transform);
            _colliders.Add(blockObject);

            // The renderer is given no sprite, only the sorting layer and order set in the
            // inspector.
            SpriteRenderer spriteRenderer = blockObject.AddComponent<SpriteRenderer>();
            spriteRenderer.sortingLayerID = sortingLayerID;
            spriteRenderer.sortingOrder = sortingOrder;

            BoxCollider2D boxCollider = blockObject.AddComponent<BoxCollider2D>();
            boxCollider.size = new Vector2(width, height);
            blockObject.transform.localScale = Vector3.one;
            // Position is set in world space after parenting, so the box lands at the computed
            // point whatever the layer's own position.
            blockObject.transform.position = new Vector3(x, y, 0);
        }

        private void LockButton_onClick()
        {
            lockButton.onClick -= LockButton_onClick;
            InvokeFinished();
        }
    }
}
