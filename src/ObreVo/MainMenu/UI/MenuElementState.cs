/*
 * Base for menu element states: an instant Activate and an animated ActivateTween acting on
 * element.
 */
using DG.Tweening;
using UnityEngine;

namespace ObreVo.MainMenu.UI
{
    public abstract class MenuElementState : MonoBehaviour
    {
        public MenuUIElement element;

        public abstract void Activate();

        public abstract Tween ActivateTween();
    }
}
