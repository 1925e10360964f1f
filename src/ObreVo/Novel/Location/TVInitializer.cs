/*
 * On initialization, hands the TV view the inherited sound controller and safe-area rect.
 */
using UnityEngine;
using Zenject;

namespace ObreVo.Novel.Location
{
    public class TVInitializer : LocationAnimation
    {
        public TVLocationView tv;

        public override void OnInitialize()
        {
            tv.InitSound(soundController);
            tv.InitSize(safeAreaRect);
        }
    }
}
