/*
 * Runs a loading screen that plays the defender ball animation and cycles random tips in a text
 * mesh. PrepareToLoad resets and starts the animation and shows a first tip. StartLoading then
 * loops fade-out, text swap and fade-in until the object goes inactive, and FinishLoad kills the
 * animation tweens. Tip order comes from a shuffled index list that is used up and then rebuilt.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DG.Tweening;
using Engine.Core.Collections.Generic;
using Engine.Unity.Core.Asyncs;
using ObreVo.Loading;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace Engine.Unity.Core.Loading
{
    public class TipsLoadScreen : LoadingScreen
    {
        [Header("Text Properties")]
        public TextMeshPro tipText;

        [SerializeField]
        [Header("Defender")] 
        private DefenderLoadAnimation _defender;

        [TextArea]
        [Header("Tips")] 
        public string[] tips;

        [SerializeField]
        [Header("Debug")] 
        private bool _isTestWithoutLoading;

        //Private
        private List<int> _tipsRange;
        
        //Params
        public float shownTime = 1f;
        public float showHideDuration = 0.5f;

        private void Awake()
        {
            // With the debug flag on, the screen drives itself, preparing in Awake and starting in
            // Start with no outside caller.
            if (_isTestWithoutLoading)
                PrepareToLoad();
        }

        private void Start()
        {
            if (_isTestWithoutLoading)
                StartLoading();
        }

        public override void PrepareToLoad()
        {
            base.PrepareToLoad();
            _defender.ResetElement();
            _defender.StartAnimation();
            
            InitFirstTip();
        }

        public override void StartLoading()
        {
            base.StartLoading();
            ShowTips();
        }

        private void InitFirstTip()
        {
            // Needs at least one tip, since index 0 is read right away.
            _tipsRange = GenerateTipsRange(tips.Length);

            var tipIndex = _tipsRange[0];
            // Alpha is forced to 1 because an earlier run may have left the text faded out.
            tipText.alpha = 1;
            tipText.text = tips[tipIndex];
            _tipsRange.RemoveAt(0);
        }
        
        private async void ShowTips()
        {
            await ShowNextTip().GetAwaiter();
            
            // Each pass waits for the whole tip tween, then loops only while the object is still
            // active.
            if (gameObject.activeSelf)
                ShowTips();
        }

        private Tween ShowNextTip()
        {
            // With defaults one cycle lasts 2s: 1s shown, 0.5s fade out, text swap, then 0.5s fade
            // in.
            var output = DOTween.Sequence().SetDelay(shownTime);
            
            output.Append(tipText.DOFade(0, showHideDuration));
            output.AppendCallback(AssignNextTip);
            output.Append(tipText.DOFade(1, showHideDuration));

            return output;
        }

        private void AssignNextTip()
        {
            // Once every index has been used, a fresh shuffle starts the next pass.
            if (_tipsRange.Count == 0) 
                _tipsRange = GenerateTipsRange(tips.Length);

            var randomIndex = Random.Range(0, _tipsRange.Count - 1);
            var tipIndex = _tipsRange[randomIndex];
            _tipsRange.RemoveAt(randomIndex);
            
            tipText.text = tips[tipIndex];
        }

        private List<int> GenerateTipsRange(int length)
        {
            var tipsRange = Enumerable.Range(0, length).ToList();
            tipsRange.Shuffle();
            return tipsRange;
        }
        
        public override void FinishLoad()
        {
            base.FinishLoad();
            _defender.KillTweens();
        }
    }
}
