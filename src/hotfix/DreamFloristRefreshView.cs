/*
 * Shows a confirmation panel for refreshing florist orders. Open fills in the cost icon and amount
 * from the main config's refreshOrderConsumables. The confirm button checks, in order, the click
 * throttle, the online state and the player's currency against that same cost before sending the
 * refresh request, and the close button only hides the panel.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix {
    public class DreamFloristRefreshView {

        private UIElement_dreamFloristRefreshView _uiElement;
        public HPlayer hme = HGameC.player;
        TimePassData _clickTimePassData = TimePassData.createForOver(100);
        private int _functionId;
        private GDreamFloristMainConfig _mainConfig;

        /// <summary>
        /// Buttons are wired once here, so Open can be called again for another function id without
        /// re-registering.
        /// </summary>
        public DreamFloristRefreshView(UIElement_dreamFloristRefreshView uiElement) {
            _uiElement = uiElement;
            _uiElement.Button_confirm.click = OnButtonConfirmClick;
            _uiElement.Button_close.click = OnButtonCloseClick;
        }

        public void Open(int functionId) {
            _uiElement.setActive(true);
            _functionId = functionId;
            _mainConfig = GDreamFloristMainConfig.getG(_functionId);
            // The cost is a key/value pair: the key is a currency id, looked up for its icon, and
            // the value is the amount, shown as for example "x50".
            DIntData costData = _mainConfig.refreshOrderConsumables;
            GCurrencyConfig itemConfig = GCurrencyConfig.getG(costData.key);
            
            _uiElement.dreamFloristItem.icon.load(itemConfig.icon);
            _uiElement.dreamFloristItem.text.setText("x" + costData.value);
            
            _uiElement.Text_refresh.setText(GTextEnum.Dreamflorist_refresh);
            _uiElement.Button_confirm.setTextString(GTextEnum.Refresh);
        }

        public void Dispose() {
            
        }

        public void Close() {
            _uiElement.setActive(false);
        }

        /// <summary>
        /// The same throttle pattern as the pot's water button guards this press. The request goes
        /// out with -1 as its second argument, and the panel is not closed here.
        /// </summary>
        private void OnButtonConfirmClick() {
            if (!_clickTimePassData.isOver()) {
                return;
            }
            _clickTimePassData.reStart();
            if (!hme.hsystem.checkOnline(true)) {
                return;
            }
            DIntData costData = _mainConfig.refreshOrderConsumables;
            if (!hme.role.hasCurrency(costData.key,costData.value)) {
                HGameUI.getTips().showText(GTextEnum.Dreamflorist_not_enough_money, default(Vector3), 1200);
                return;
            }

            hme.dreamFlorist.RefreshOrderRequest(_functionId,-1);
        }

        private void OnButtonCloseClick() {
            Close();
        }

    }

    /// <summary>
    /// Plain holder of UI references for shared florist widgets, with no behavior of its own.
    /// </summary>
    public class UIModel_dreamFloristCommonUI {
        public UIElement_commonResourceColumnItem waterResourceColumnItem;
        public UIButton Button_reap;
        public UIObject flowerDisc;
        public UIButton Button_flowerDisc;
        public UIObject sack;
        public UIObject Effect_sack;
        public UISkeletonGraphic Spine_sack;
        public UIText Text_sack;
        public UIText Text_waterTime;
    }
}
