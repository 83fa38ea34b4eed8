/*
 * Draws a common item cell from the base pipeline's hooks. refreshNum places the count text,
 * applies numCoefficient and shows buff badges for timed items. refreshIcon chooses between the
 * regular prop image and the building icon, and refreshTagIcon picks a tag from showType.
 * Constructor options stay fixed per instance, while numCoefficient and callWay persist across
 * later itemData calls. Subclasses call refreshTextPosition(true) to hide the count when something
 * else replaces it.
 */
using System;
using DG.Tweening;
using DG.Tweening.Core.Enums;
using ShineEngine;
using Tripeaks.Utils;
using trip.gameplay;
using UnityEngine;
using UnityEngine.UI;

namespace src.game.view.tool;

//上下显示文字的点
public enum CommonTextPosition
{
    UP,
    DOWN,
    /// <summary>
    /// refreshTextPosition has no case for this value, so no count text is shown.
    /// </summary>
    NONE
}

/// <summary>
/// 普通展示工具
/// </summary>
public class ItemCommonShowTool : ItemShowTool
{
    private UIElement_itemCommon2 _model;
    //是不是显示x1
    private bool isShowX1;
    private CommonTextPosition textPosition = CommonTextPosition.DOWN;
    private bool needFormatCoin = true;
    /// <summary>
    /// With value 252 and activity 422 open, the count gets an extra percent badge.
    /// </summary>
    private int callWay;
    private bool _isBuildIcon;
    /// <summary>
    /// Multiplies the displayed count and the treasure-hunt buff minutes. Only itemDataCoefficient
    /// changes it, and it carries over to later itemData calls.
    /// </summary>
    private int numCoefficient = 1;

    public ItemCommonShowTool(UIElement_itemCommon2 model)
        : this(model, CommonTextPosition.DOWN, false, true, false)
    {
    }

    public ItemCommonShowTool(UIElement_itemCommon2 model, CommonTextPosition textPosition, bool isShowX1 = false,
        bool needFormatCoin = true, bool canClick=false)
        : base(false)
    {
        _model = model;
        this.textPosition = textPosition;
        this.isShowX1 = isShowX1;
        this.needFormatCoin = needFormatCoin;
        // The click closure reads the current config when clicked, so it follows whichever item is
        // shown at that time.
        GGameUtils.setGrayButton(_model.prop, false, canClick);
        if (canClick)
        {
            _model.prop.click = () =>
            {
                if (_itemConfig != null && !String.IsNullOrEmpty(itemConfig.explain))
                {
                    HGameC.tutorial.ShowItemInfo(_itemConfig.explain);
                }
            };
        }
    }

    public void SetNeedFormatCoin(bool need)
    {
        needFormatCoin = need;
    }

    public void setCallWay(int callWay)
    {
        this.callWay = callWay;
    }

    public override void itemData(ItemData item)
    {
        base.itemData(item);
    }

    public void itemDataCoefficient(ItemData item, int numCoefficient)
    {
        // Set before base.itemData so refreshNum already sees the multiplier.
        this.numCoefficient = numCoefficient;
        base.itemData(item);
    }

    protected override void init()
    {
    }

    protected override void empty()
    {
    }

    protected virtual void refreshTextPosition(bool forceHide =false)
    {

        var num = getItemNum();
        // For example, 1 item with a coefficient of 3 gives 3, which passes the check below and
        // shows "x3".
        num *= numCoefficient;
        _model.upText.gameObject.SetActive(false);
        _model.downText.gameObject.SetActive(false);
        _model.Text_percent.gameObject.SetActive(false);
        _model.Image_percent.gameObject.SetActive(false);

        // All four count and percent nodes are hidden first, so forceHide leaves nothing visible.
        if (forceHide)
        {
            return;
        }

        if (num <= 1 && !isShowX1)
        {
            return;
        }
        switch (textPosition)
        {
            case CommonTextPosition.UP:
                _model.upText.gameObject.SetActive(true);
                InitNumText(_model.upText, num);
                break;
            case CommonTextPosition.DOWN:
                _model.downText.gameObject.SetActive(true);
                InitNumText(_model.downText, num);
                break;
        }

        // The percent badge is reached only when a count text was shown.
        if (callWay == 252 && hme.hactivity.checkCanJoinActivityForG(ActivitySEnum.ActivitySEnumType.Activity422.type)) 
        {
            _model.Text_percent.gameObject.SetActive(true);
            _model.Image_percent.gameObject.SetActive(true);
            var percentText = string.Format("+{0}%", GGlobal.harvestCoinPercent);
            _model.Text_percent.setString(percentText);
        }
    }

    private void InitNumText(ShineEngine.UIText text, int num)
    {
        if (isActionType(ItemConfig.TYPE_ACTION_147_EXCAVATE_USD))
        {
            // Excavate-USD items use their own format; other items get an "x" prefix and, when
            // needFormatCoin is set, FormatCoinShow with argument 5.
            text.setString(GGameUtils.FormatExcavateUSD(num));
        }
        else if(needFormatCoin)
        {
            text.setString("x" + GGameUtils.FormatCoinShow(num, 5));
        }
        else
        {
            text.setString("x" + num.ToString());
        }
    }
    protected override void refreshNum(int num)
    {
        refreshTextPosition();
        _model.buff.setActive(false);

        if (isActionType(ItemConfig.TYPE_ACTION_131_EVENT_STONE) ||
            isActionType(ItemConfig.TYPE_ACTION_130_RTRUE_CORN)) //事件符石
        {
            _model.buff.setActive(true);
            // The first action is read as [type, id, sale, minTime], so it needs four entries.
            var actions = itemConfig.useActions[0];
            int id = actions[1];
            var sale = actions[2];
            var minTime = actions[3];
            var Text_sale = _model.buff.transform.Find("sale/Text_sale").GetComponent<UnityEngine.UI.Text>();
            Text_sale.gameObject.SetActive(true);
            // Integer arithmetic: a sale of 250 gives 100 - 25 = 75.
            Text_sale.text = (100 - sale / 10).ToString();
            var Text_times = _model.buff.transform.Find("times_text").GetComponent<UnityEngine.UI.Text>();
            Text_times.gameObject.SetActive(true);
            _model.buff.transform.Find("sale").gameObject.SetActive(sale > 0);

            if (isActionType(ItemConfig.TYPE_ACTION_131_EVENT_STONE))
            {
                Text_times.text = "X" + minTime;
            }
            else
            {
                // minTime is treated as seconds. 3600 gives "60m", while 5400 gives 90 minutes and
                // shows "1h" because of integer division.
                var minute = minTime / 60;
                if (minute <= 60)
                {
                    Text_times.text = minute.ToString() + "m";
                }
                else
                {
                    var hour = minute / 60;
                    Text_times.text = hour.ToString() + "h";
                }
            }
        }
        else if (isActionType(ItemConfig.TYPE_ACTION_114_BUFF_DISCOUNT)) //限时折扣卡
        {
            _model.buff.setActive(true);
            var actions = itemConfig.useActions[0];
            int id = actions[1];
            var time = actions[2];
            var Text_sale =
                _model.buff.transform.Find("sale/Text_sale").GetComponent<UnityEngine.UI.Text>();
            Text_sale.gameObject.SetActive(false);
            var Text_times = _model.buff.transform.Find("times_text").GetComponent<UnityEngine.UI.Text>();
            Text_times.gameObject.SetActive(true);
            _model.buff.transform.Find("sale").gameObject.SetActive(false);
            // The same rule: a time of 7200 gives 120 minutes and shows "2h".
            var minute = time / 60;
            if (minute <= 60)
            {
                Text_times.text = minute.ToString() + "m";
            }
            else
            {
                var hour = minute / 60;
                Text_times.text = hour.ToString() + "h";
            }
        }
        else if (isActionType(ItemConfig.TYPE_ACTION_145_TREASUREHUNT_BUFF)) //双倍奖励卡
        {
            var minute = 0;
            // Buff seconds times count times coefficient, in minutes. For example, 300 * 2 * 1 /
            // 60 shows "10m". This always writes downText, replacing the count text drawn earlier.
            minute = itemConfig.getTreasureHuntDoubleBuffTime() * num * numCoefficient / 60;
            _model.downText.setText(minute.ToString() + "m");
        }
    }

    protected override void refreshExplain(string name)
    {
    }

    protected override void refreshOverDate(bool isOverDate)
    {
    }

    protected override void refreshOverDateTime(long lastTime)
    {
    }

    protected override void refreshIcon(string smallIcon, string bigIcon)
    {
        base.refreshIcon(smallIcon, bigIcon);
        _model.bg_white1.gameObject.SetActive(false);

        // Building actions draw the building config's icon in buildIcon and hide the prop image.
        _isBuildIcon = isActionType(ItemConfig.TYPE_ACTION_125_BUILD);
        _model.prop_Image_item.setActive(!_isBuildIcon);
        _model.buildIcon.setActive(_isBuildIcon);
        if (_isBuildIcon)
        {
            GBuildingItemConfig bConfig = GBuildingItemConfig.getG(itemConfig.useActions[0][1]);
            _model.buildIcon_Image_item.load(bConfig.icon);
        }
        else
        {
            if (isActionType(ItemConfig.TYPE_ACTION_128))
            {
                GWardrobeItemConfig config = GWardrobeItemConfig.GetGToB(itemConfig.useActions[0][1], HGameC.player.hrole.IsUseNewRole());
                _model.prop_Image_item.load(config.show);
                // Returns early, leaving the visibility set just above with the prop image shown.
                return;
            }

            // A small icon path containing "png/buildIcon" is also drawn in buildIcon.
            if (smallIcon.Contains("png/buildIcon"))
            {
                _model.buildIcon_Image_item.load(smallIcon);
                _isBuildIcon = true;
            }
            else
            {
                if (isActionType(ItemConfig.TYPE_ACTION_114_BUFF_DISCOUNT) && itemConfig?.useActions?.Length > 0)
                {
                    int id = itemConfig.useActions[0][1];
                    var disPrefab = GBuffDiscountConfigConfig.getG(id);
                    // 聚宝盆icon切换
                    if (disPrefab != null)
                    {
                        smallIcon = disPrefab.icon;
                    }
                }
                _model.prop_Image_item.load(smallIcon);
                _isBuildIcon = false;
            }
            // Set again because _isBuildIcon may have changed in this branch.
            _model.prop_Image_item.setActive(!_isBuildIcon);
            _model.buildIcon.setActive(_isBuildIcon);
        }
    }

    protected override void refreshTagIcon()
    {
        // Only the diy and building showType values keep the tag visible, each with its own image.
        _model.Image_tag.setActive(true);
        if (_itemConfig.showType <= 0)
        {
            _model.Image_tag.setActive(false);
        }
        else if (_itemConfig.showType == (int)GTagType.itemTag_diy)
        {
            _model.Image_tag.load(GGlobal.itemTagPath_diy);
        }
        else if (_itemConfig.showType == (int)GTagType.itemTag_building)
        {
            _model.Image_tag.load(GGlobal.itemTagPath_building);
        }
        else
        {
            _model.Image_tag.setActive(false);
        }
    }

    public void setActive(bool active)
    {
        _model.setActive(active);
    }

    public UIElement_itemCommon2 getModel()
    {
        return _model;
    }
}
