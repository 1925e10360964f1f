/*
 * Asset holding the ordered list of menu entries the main menu creates its cards from.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ObreVo.MainMenu.Models
{
    [CreateAssetMenu(fileName = "MenuElements", menuName = "ObreVo/Menu/Elements")]
    public class MenuElements : ScriptableObject
    {
        public List<MenuElementBase> elements;
    }
}
