using ShineEngine;
using System;
using TriPeaks;
using Tripeaks.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix
{
    /// <summary>
    /// Dialog for picking how many of one item to sell or use; the chosen count goes to the
    /// caller's callback.
    /// </summary>
    public class HPropDetailUI : HGameUIBase
    {
        public HPlayer hme = HGameC.player;

        private int count = 1;

        UIModel_propDetailUI _model;

        protected override UIModel createModel()
        {
            return _model = new UIModel_propDetailUI();
        }


        protected override void registLogics()
        {
        }

        protected override void init()
        {
            base.init();
            _model.Slider.onValueChanged.AddListener(OnValueChange);
            _model.Button_sell.click = OnClickSell;
            _model.Button_use.click = OnClickUse;
            _model.Button_minus.longPress = OnDesLongPess;
            _model.Button_add.longPress = OnAddLongPess;
            _model.Button_bg.click = OnClose;
        }
        public enum ShowType
        {
            Sell,
            Use,
        }

        private ShowType showType;
        private ItemData itemData;
        private Action<int> _callBack;
        private int parice;

        protected override void onEnter()
        {
            base.onEnter();
            // Arguments are [ShowType, ItemData, Action<int>]. Fewer than three, or an item count
            // of zero, closes the dialog at once.
            if (_showArgs == null || _showArgs.Length < 3)
            {
                OnClose();
                return;
            }

            showType = (ShowType)_showArgs[0];
            itemData = (ItemData)_showArgs[1];
            _callBack = (Action<int>)_showArgs[2];
            if (itemData.num == 0)
            {
                OnClose();
                return;
            }
            RushDetail();
            RushanLanuage();
        }

        private void RushDetail()
        {
            var config = GItemConfig.getG(itemData.id);
            parice = config.sellPrice;
            _model.Image_item.load(config.icon);
            _model.Text_name.setString(BaseC.logic.replaceText(1, config.name));
            _model.Text_num.setString(itemData.num.ToString());
            // OnValueChange is called directly afterwards, so count, totals and button states are
            // set even when the slider raises no change event.
            _model.Slider.value = 1;
            _model.Slider.slider.maxValue = itemData.num;
            OnValueChange(1);
            _model.Text_total.setString(string.Format("{0}/{1}", count.ToString(), itemData.num));
            _model.gold.gameObject.SetActive(showType != ShowType.Use);
            _model.Button_sell.gameObject.SetActive(showType == ShowType.Sell);
            _model.Button_use.gameObject.SetActive(showType == ShowType.Use);
        }

        private void OnValueChange(float value)
        {
            count = (int)value;
            LimitPropCount();
            _model.Text_total.setString(string.Format("{0}/{1}", count.ToString(), itemData.num));
            if (showType == ShowType.Sell)
            {
                // The sell total is count times unit price. Example: 3 × 50 shows 150.
                _model.gold_Text_num.setString((count * parice).ToString());
            }
        }

        /// <summary>
        /// Setting the slider value raises OnValueChange, which clamps the count again and
        /// refreshes the totals.
        /// </summary>
        private void OnDesLongPess()
        {
            GMainC.audio.playSoundByID(73);
            count -= 1;
            LimitPropCount();
            _model.Slider.value = count;
        }

        private void OnAddLongPess()
        {
            GMainC.audio.playSoundByID(73);
            count += 1;
            LimitPropCount();
            _model.Slider.value = count;
        }

        /// <summary>
        /// Keeps count within 1..num and greys out whichever button sits at a bound. When num is 1
        /// both buttons are disabled.
        /// </summary>
        private void LimitPropCount()
        {
            if (count < 1)
            {
                count = 1;
                Debug.Log(_model.Slider.value);
                _model.Slider.value = count;
            }

            if (count > itemData.num)
            {
                count = itemData.num;
                _model.Slider.value = count;
            }

            if (count <= 1)
            {
                _model.Button_minus.button.enabled = false;
                GGameUtils.turnGray(_model.Button_minus.gameObject);
            }
            else
            {
                _model.Button_minus.button.enabled = true;
                GGameUtils.removeMaterial(_model.Button_minus.gameObject);
            }

            if (count >= itemData.num)
            {
                _model.Button_add.button.enabled = false;
                GGameUtils.turnGray(_model.Button_add.gameObject);
            }
            else
            {
                _model.Button_add.button.enabled = true;
                GGameUtils.removeMaterial(_model.Button_add.gameObject);
            }
        }

        /// <summary>
        /// Without a callback the dialog stays open and nothing is passed on.
        /// </summary>
        private void OnClickSell()
        {
            if (_callBack != null)
            {
                _callBack(count);
                OnClose();
            }
        }

        private void OnClickUse()
        {
            if (_callBack != null)
            {
                _callBack(count);
                OnClose();
            }
        }

        private void RushanLanuage()
        {
            _model.Text_own.setString(GTextEnum.Itemnumber);
            _model.Button_sell.transform.Find("Text").GetComponent<Text>().text = GTextEnum.Itemsell;
            _model.Button_use.transform.Find("Text").GetComponent<Text>().text = GTextEnum.Use_it;
            _model.gold_Text_price.setString(GTextEnum.Price);
            _model.Text_con.setString(GTextEnum.Click_to_close);
        }

        private void OnTouched(object obj)
        {
            if ((bool)obj)
            {
                OnClose();
            }
        }

        private void OnClose()
        {
            base.hide();
        }

        protected override void onExit()
        {
            base.onExit();
        }

        protected override void onResize()
        {
            base.onResize();
        }


        protected override void dispose()
        {
            base.dispose();
            _model.Slider.onValueChanged.RemoveListener(OnValueChange);
        }
    }
}
