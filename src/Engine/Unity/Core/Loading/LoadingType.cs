/*
 * Editor-created asset that pairs a transition type with a flag choosing whether a loading screen
 * is shown; LoadController also uses each asset as a dictionary key.
 */
using Engine.Unity.Core.Transition;
using UnityEngine;

namespace Engine.Unity.Core.Loading
{
    [CreateAssetMenu(fileName = "LoadingType", menuName = "Engine/LoadingType")]
    public class LoadingType : ScriptableObject
    {
        [SerializeField] private TransitionType _transitionType;

        [SerializeField] private bool _withLoadingScreen;

        public TransitionType transitionType
        {
            get { return _transitionType; }
        }

        public bool withLoadingScreen
        {
            get { return _withLoadingScreen; }
        }
    }
}
