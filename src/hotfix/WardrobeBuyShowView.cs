/*
 * Builds the purchase preview list for a set of wardrobe shop items and renders each row in the
 * scroll view. RefreshOneShowItem sorts the given shop ids into skins obtained through activities
 * or blind boxes and items bought with currency, and records one buy entry per id. The scroll view
 * calls RendererBatchBugItem with a data index into that entry list. The buy button hands control
 * to the main UI, which opens the end view.
 */
using DG.Tweening;
using ShineEngine;
using UnityEngine;

namespace hotfix
{
    public class WardrobeBuyShowView
    {
        private UIElement_wardrobeBuyShowView _uiElement;
        private bool isFullMoney;
        public HPlayer hme = HGameC.player;
        private HWardrobeUI _mainUI;

        //新的物品，要购买的，不可批量购买的
        private SList<WardrobeItemBuyData> _batchBuyDatas = new SList<WardrobeItemBuyData>();
        //新的物品，要购买的，可批量购买的，不包括活动皮肤和盲盒的
        private IntList _buyShopIds = new IntList();
        //新的物品，显示的
        private IntList _showShopIds = new IntList();
        //新的物品，已拥有的，活动皮肤id列表
        private IntList _acheBuySkinId = new IntList();

        private Color _costStartColor;
        //木箱背景
        private Vector2 _scrollViewSize;
        //金板背景
        private Vector2 _bgStartSize;

        /// <summary>
        /// Captures the cost text's starting colour and the starting sizes of the scroll view and
        /// background before anything changes them. It also registers the row renderer, so the
        /// scroll view can draw rows only after this has run.
        /// </summary>
        public WardrobeBuyShowView(UIElement_wardrobeBuyShowView uiElement, HWardrobeUI mainUI)
        {
            _mainUI = mainUI;
            _uiElement = uiElement;
            _uiElement.Button_buy.click = OnBtnBuyClick;
            _costStartColor = _uiElement.Text_cost.text.color;
            _uiElement.sScrollView.setDataAction(RendererBatchBugItem);
            _scrollViewSize = _uiElement.sScrollView.transform.sizeDelta;
            _bgStartSize = _uiElement.bg.transform.sizeDelta;
        }

        public void SetActive(bool active)
        {
            _uiElement.setActive(active);
        }
        
        /// <summary>
        /// The two true flags are passed to the main UI's ShowEndView. This view does no buying of
        /// its own.
        /// </summary>
        void OnBtnBuyClick()
        {
            _mainUI.ShowEndView(true, true);
        }

        /// <summary>
        /// The caller's list is stored by reference, not copied. The three result lists are cleared
        /// first, so each call reflects only the new ids.
        /// </summary>
        public void RefreshOneShowItem(IntList showShopList)
        {
            _showShopIds = showShopList;
            
            _acheBuySkinId.clear();
            _buyShopIds.clear();
            _batchBuyDatas.clear();

            float sumGold = 0;
            float sumProsperity = 0;
            int type = 0;

            showShopList.forEach(shopItemId =>
            {
                var shopConfig = GWardrobeShopConfig.getG(shopItemId);
                var itemConfig = GWardrobeItemConfig.GetGToB(shopConfig.wardrobeItemId, HGameC.player.hrole.IsUseNewRole());

                var cCurrency = shopConfig.costCoin;
                float value = 0;
                // A key of 0 or less counts as free: value stays 0 and type keeps the last
                // positive key seen earlier in the list, or 0 if there was none.
                if (cCurrency.key > 0)
                {
                    type = cCurrency.key;
                    value = cCurrency.value;
                }

                _batchBuyDatas.add(new WardrobeItemBuyData(shopItemId, type, value));

                // Activity and blind-box skins go only to _acheBuySkinId. Every other item goes to
                // _buyShopIds and adds its price and prosperity to the running sums.
                if (shopConfig.sellType == WardrobeType.HuodongSkin || shopConfig.sellType == WardrobeType.MingXiangSkin)
                {
                    _acheBuySkinId.add(shopItemId);
                }
                else
                {
                    _buyShopIds.add(shopItemId);
                    sumGold += value;
                    sumProsperity += itemConfig.prosperity;
                }
            });
        }
        
        /// <summary>
        /// itemIndex selects the pooled grid cell and dataIndex selects the entry in
        /// _batchBuyDatas. Activity and blind-box skins hide the coin row's parent and show a text
        /// saying how they are obtained. Other items show the prosperity icon and a "+N" prosperity
        /// gain.
        /// </summary>
        private void RendererBatchBugItem(int itemIndex, int dataIndex)
        {
            UIElement_wardrobeShowItem temp = _uiElement.sScrollView.getGrid(itemIndex);
            WardrobeItemBuyData itemBuyData = _batchBuyDatas[dataIndex];
            var shopConfig = GWardrobeShopConfig.getG(itemBuyData.wardrobeShopId);
            var itemConfig = GWardrobeItemConfig.GetGToB(shopConfig.wardrobeItemId, HGameC.player.hrole.IsUseNewRole());
            temp.Image_item.load(itemConfig.show);
            
            if (shopConfig.sellType == WardrobeType.HuodongSkin)
            {
                temp.Text_tip.setActive(true);
                temp.coin.transform.parent.gameObject.SetActive(false);
                temp.Text_tip.setString(GTextEnum.Wardrobe_buyShow_getByActivity);
            }
            else if (shopConfig.sellType == WardrobeType.MingXiangSkin)
            {
                temp.Text_tip.setActive(true);
                temp.coin.transform.parent.gameObject.SetActive(false);
                temp.Text_tip.setString(GTextEnum.Wardrobe_buyShow_getByBlindBox);
            }
            else
            {
                temp.Text_tip.setActive(false);
                temp.coin.transform.parent.gameObject.SetActive(true);
                temp.coin.load(GGlobal.prosperityIcon);
                temp.price.setString($"+{itemConfig.prosperity}");
            }
        }
    }
}
