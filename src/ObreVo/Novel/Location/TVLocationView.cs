/*
 * Shows a picture on a TV screen and covers picture changes with a noise overlay and a sound.
 * InitSound must run before a SwitchImageAnimation sequence plays, because the sequence's first
 * callback plays the noise through the stored controller. InitSize passes in the safe area before
 * resizing.
 */
using DG.Tweening;
using Engine.Unity.Graphics;
using Engine.Unity.ScreenTools;
using ObreVo.Sounds;
using ObreVo.Sounds.Models;
using ObreVo.UI;
using UnityEngine;
using Zenject;

namespace ObreVo.Novel.Location
{
    public class TVLocationView : MonoBehaviour 
    {
        [Header("Elements")]
        public SpriteRenderer mainImage;
        
        public SpriteRenderer noise;
        
        public SafeAreaResizer safeAreaResizer;

        [Header("Audio")]
        public AudioModel noiseSound;
        
        private ISoundController _soundController;

        [Header("Animations")] 
        public float noiseShowHideDuration = .4f;
        
        public void InitSound(ISoundController soundController)
        {
            _soundController = soundController;
        }

        public void InitSize(SafeAreaRect safeAreaRect)
        {
            safeAreaResizer.InitSafeArea(safeAreaRect);
            safeAreaResizer.UpdateSize();
        }

        public Tween SwitchImageAnimation(Sprite image, GameObject layerToHide = null)
        {
            // Noise is made visible but transparent so the first fade runs from 0 to 1. The sprite
            // swap and optional layer hide fire while noise is fully opaque, and the sequence
            // lasts twice noiseShowHideDuration.
            noise.gameObject.SetActive(true);
            noise.SetAlpha(0);

            return DOTween.Sequence()
                .AppendCallback(() => { _soundController.Play(noiseSound); })
                .Append(noise.DOFade(1, noiseShowHideDuration))
                .AppendCallback(() => { mainImage.sprite = image; })
                .AppendCallback(() => { if (layerToHide != null) layerToHide.SetActive(false); })
                .Append (noise.DOFade(0, noiseShowHideDuration))
                .AppendCallback(() => { noise.gameObject.SetActive(false); });
        }
    }
}
