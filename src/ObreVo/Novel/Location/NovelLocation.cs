/*
 * Represents one scene location: a sprite loaded from a JPEG under streaming assets, plus two
 * lists of animations. Initialize prepares every animation in both lists, and OnShow then plays
 * only the start animations. Calls by name (PrepareAnimation, Animate, LoadAnimations) look up
 * entries only in the animations list, by eventName, so start animations can't be triggered by
 * name. The image is loaded either by awaiting it or by a blocking editor preview. The resulting
 * sprite is cached, so later loads do nothing.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Engine.Core;
using ObreVo.Novel.Managers;
using UnityEngine;

namespace ObreVo.Novel.Location
{
    public class NovelLocation : MonoBehaviour
    {
        [Header("Properties")] public string imageName;

        public SpriteRenderer spriteRenderer;

        [Header("Audio")]
        public Sounds.Models.AudioModel ambientTrack;
        public Sounds.Models.AmbientLayer[] ambientLayers;

        [Header("Animations")]
        public List<LocationAnimation> startAnimations = new List<LocationAnimation>();
        public List<LocationAnimation> animations = new List<LocationAnimation>();

        /// <summary>
        /// For imageName "forest" this joins streamingAssetsPath, the PathInfo.LocationImages
        /// folder and "forest", then appends ".jpg". Because the extension is added after Combine,
        /// imageName must not carry its own extension.
        /// </summary>
        private string imagePath
        {
            get => 
                System.IO.Path.Combine(Application.streamingAssetsPath, ObreVo.Models.PathInfo.LocationImages, imageName) + ".jpg";
        }

        /// <summary>
        /// Set by AssignTextureToRenderer; once it is non-null, both LoadImageAsync and LoadImage
        /// return immediately without reloading.
        /// </summary>
        private Sprite _cachedSprite;

        public virtual void Initialize()
        {
            InitAnimations();
        }
        public virtual void OnShow()
        {
            RunStartAnimations();
        }

        #region Animation

        private void InitAnimations()
        {
            for(int i = 0; i < animations.Count; i++)
                animations[i].OnInitialize();
            for(int i = 0; i < startAnimations.Count; i++)
                startAnimations[i].OnInitialize();
        }
        private void RunStartAnimations()
        {
            for(int i = 0; i < startAnimations.Count; i++)
                startAnimations[i].OnShow();
        }
        
        /// <summary>
        /// Calls OnShow on the named animation; an unknown or empty name is silently ignored.
        /// </summary>
        public void PrepareAnimation(string animName)
        {
            var anim = GetAnimation(animName);

            if (anim is null)
                return;
            
            anim.OnShow();
        }

        /// <summary>
        /// Returns the animation's own task so callers can await it; an unmatched or empty name
        /// gives an already-completed task, so awaiting it returns at once.
        /// </summary>
        public Task Animate(string animName)
        {
            var anim = GetAnimation(animName);

            if (anim != null)
                return anim.Animate();
            else
                return Task.CompletedTask;
        }
        private void AnimationToFinishState(string animName)
        {
            var anim = GetAnimation(animName);

            if (anim is null)
                return;
            
            anim.ToFinishState();
        }

        /// <summary>
        /// Jumps each listed animation straight to its finished state without playing it, skipping
        /// names that have no match.
        /// </summary>
        public void LoadAnimations(List<string> animationNames)
        {
            for (int i = 0; i < animationNames.Count; i++)
            {
                var animName = animationNames[i];
                var anim = GetAnimation(animName);

                if (anim is null)
                    continue;
                
                anim.ToFinishState();
            }
        }
        
        /// <summary>
        /// Linear search of animations only (not startAnimations) by exact eventName; the first
        /// match wins, and a null or empty name returns null without searching.
        /// </summary>
        private LocationAnimation GetAnimation(string animName)
        {
            if(string.IsNullOrEmpty(animName))
                return null;

            for (int i = 0; i < animations.Count; i++)
            {
                var anim = animations[i];

                if (anim.eventName == animName)
                    return anim;
            }

            return null;
        }
        public void OnDeactivate()
        {
            DeactivateAnimations();
        }
        private void DeactivateAnimations()
        {
            for(int i = 0; i < animations.Count; i++)
                animations[i].Deactivate();
            for(int i = 0; i < startAnimations.Count; i++)
                startAnimations[i].Deactivate();
        }
        #endregion
        
        #region Load Image

        public async Task LoadImageAsync()
        {
            if (_cachedSprite != null)
                return;
            
            var texture = await LoadTextureAsync();
            
            AssignTextureToRenderer(texture);
        }
        
        private async Task<Texture> LoadTextureAsync()
        {
            var imagePath = PathHelper.Validate(this.imagePath);
            // The request is disposed when the method returns, after the texture has been read
            // from it.
            using var www = new WWW(imagePath);
            await www;

            return www.textureNonReadable;
        }
        
        /// <summary>
        /// Synchronous variant, exposed in the component's context menu so the image can be
        /// previewed in the editor.
        /// </summary>
        [ContextMenu("Preview image")]
        public void LoadImage()
        {
            if (_cachedSprite != null)
                return;
            
            var texture = LoadTexture();
            
            AssignTextureToRenderer(texture);
        }
        
        private Texture LoadTexture()
        {
            using WWW www = new WWW(imagePath);
            
            // Spins until the request completes, blocking the calling thread for the whole load.
            while (!www.isDone)
            { }

            return www.textureNonReadable;
        }
        
        private void AssignTextureToRenderer(Texture texture)
        {
            // The sprite covers the full texture, with its pivot at the centre (0.5, 0.5).
            _cachedSprite = Sprite.Create(texture as Texture2D, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            spriteRenderer.sprite = _cachedSprite;
        }

        #endregion
    }
}
