/*
 * Gives a building item a Klondike tip in the scene and opens the Klondike UI when the item is
 * clicked.
 */
using ShineEngine;
using UnityEngine;

namespace hotfix
{
    public class BuildKlondikeComponent : BuildComponentBase
    {
        public override void OnAwake(BuildItemEntity bu)
        {
            base.OnAwake(bu);
            buildItem.click += FunctionClick;
        }

        public override void OnDestory()
        {
            base.OnDestory();
            buildItem.click -= FunctionClick;
        }

        public override void OnStart()
        {
            base.OnStart();
            SetPopItemActive();
        }
        
        public void SetPopItemActive()
        {
            if (null == buildItem.transform)
            {
                return;
            }
            
            // No tip is refreshed in DLC or adventure mode, though the click handler still opens
            // the UI then.
            if (false == Singleton<DlcControl>.Instance.isInDlc && false == Singleton<AdventureControl>.Instance.IsInAdventure)
            {
                HGameUI.sceneTips.RefreshComponent<KlondikeTipsComponent>(new object[]{buildItem});
            }
        }

        private void FunctionClick()
        {
            HGameUI.klondike.Open();
        }
    }
}
