/*
 * Builds the in-game wild prop card. It shows how many of the item the player owns, the buy cost
 * when the player is short, a sale badge, a level lock and an optional timed drop item, and routes
 * card taps to the card scene. OnEnter must run before the other methods because it caches the
 * scene and level config they read. Each refresh also records the shown data with the card
 * recorder.
 */
using TriPeaks.EnumDeclare;
using TriPeaks.Global;
using UnityEngine.UI;

namespace hotfix.view.tool
{
    public class GameInnerWildPropTool
    {
        public HPlayer hme = HGameC.player;
        private UIElement_propCard _uiElement;
        private CardSceneBase _scene;
        private GMapLevelConfig _levelConfig;

        public GameInnerWildPropTool(UIElement_propCard uiElement)
        {
            this._uiElement = uiElement;
        }

        /*
         * onEnter
        */
        public void OnEnter()
        {
            _scene = HGameC.card.GetCardSceneBase();
            _levelConfig = _scene.getGMapLevelConfig();
        }

        //初始化uiElement_PropCard
        public void InitPropCards(int tempItemId)
        {
            var uiElement = _uiElement;
            var itemId = tempItemId;
            var _itemConfig = GItemConfig.getG(itemId);
            var _num = hme.hbag.getBagNumByItemId(itemId);
            uiElement.CountText.setString(_num.ToString());
            uiElement.Count.setActive(_num > 0);
            // This is positive when the player owns fewer than the required cost. For example, a
            // cost of 3 with 1 owned leaves 2 to buy.
            var tempNum = hme.hrole.getPropCostNum() - _num;
            if (tempNum <= 0)
            {
                uiElement.Count.load(GGlobal.prop_enough_circle);
                uiElement.CountText.text.color = ConstData.PROP_ENOUGH_COLOR;
                uiElement.buy.setActive(false);
                // The record holds 1, the owned count, the drop item id and the buy cost, which is
                // 0 when no purchase is needed.
                HGameC.cardRecord.RecordCommand(CardRecordCommandType.GameInnerUIData, new[] { 1, _num, _scene.UseWildAddDropItemId, 0 });
            }
            else
            {
                uiElement.Count.load(GGlobal.prop_not_enough_circle);
                uiElement.CountText.text.color = ConstData.PROP_NOT_ENOUGH_COLOR;
                uiElement.buy.setActive(true);
                int buyTimes = HGameC.card.GetCardSceneBase().GetGamePropPart().getBuyPropTimes(itemId);
                // The price depends on the buy count from the scene's prop part and on the missing
                // amount.
                int costNum = hme.store.getWildCost(buyTimes, tempNum);
                uiElement.buy_Text_cost.setString(costNum.ToString());
                HGameC.cardRecord.RecordCommand(CardRecordCommandType.GameInnerUIData,
                    new[] { 1, _num, _scene.UseWildAddDropItemId, costNum });
            }

            uiElement.Image.load(_itemConfig.iconBig);
            uiElement.Text.setString("Lv " + _itemConfig.limitGameLevel);

            uiElement.sale.setActive(false);
            if (_num == 0)
            {
                // The sale badge appears only when none are owned and the discount is below 1. It
                // shows the percent off; for example, 0.75 shows 25.
                var discount = hme.hrole.getDiscount(3);
                if (discount < 1)
                {
                    uiElement.sale.setActive(true);
                    uiElement.sale_Text_sale.setString(((int)((1 - discount) * 100)).ToString());
                }
            }

            uiElement.eff_add.setActive(false);
            uiElement.ImageUse.setActive(false);
            // Below the item's level the card is locked and tapping is disabled, and the "Lv" text
            // shows only in this case.
            if (_levelConfig.level < _itemConfig.limitGameLevel)
            {
                uiElement.ImageLock.setActive(true);
                uiElement.BlackCard.setActive(true);
                uiElement.Text.setActive(true);
                uiElement.PropCard.button.interactable = false;
            }
            else
            {
                uiElement.ImageLock.setActive(false);
                uiElement.BlackCard.setActive(false);
                uiElement.Text.setActive(false);
                uiElement.PropCard.button.interactable = true;
            }

            InitPropCardDropItem(_scene.UseWildAddDropItemId);

            // Assigning replaces any earlier handler, so calling this again does not stack clicks.
            uiElement.PropCard.click = () => this.onPropCardClick(itemId);
        }

        public void onPropCardClick(int propId)
        {
            // Taps are ignored while cards are moving, outside the PowerTime end state, or below
            // the item's level. Only when none of these apply is the scene told of the operation,
            // and then the prop runs.
            if (_scene.ConnectCardsMoving)
                return;
            if ((int)_scene.GetGameTargetPart().curEndState != (int)EndState.PowerTime)
            {
                return;
            }

            var item = GItemConfig.getG(propId);
            if (_levelConfig.level < item.limitGameLevel)
                return;
            _scene.operateClick();

            _scene.genCardProp(propId).onPropCardClick();
            return;
        }

        //限时掉落物品
        public void InitPropCardDropItem(int itemId)
        {
            var uiElement = _uiElement;
            var icon = HGameC.player.collectExchange.getItemIcon(itemId);
            // An empty or null icon hides the drop image and its effect.
            if (string.IsNullOrEmpty(icon))
            {
                uiElement.Image_dropItem.setActive(false);
                uiElement.awesomeitem_effUI.setActive(false);
                return;
            }

            uiElement.Image_dropItem.setActive(true);
            uiElement.awesomeitem_effUI.setActive(true);
            ShineEngine.GViewUtils.SetImageItem(uiElement.Image_dropItem.imageLoader,
                uiElement.Image_dropItem.image.rectTransform.sizeDelta.y, true);
            uiElement.Image_dropItem.load(icon);
        }
    }
}
