/*
 * Shows a reward popup with up to 15 granted items or building skins, laid out in three rows of
 * five slots. On entry it loops the "idle" animation, fills the slots from the first show argument
 * (an SList<ItemData> or an SList<int> of skin ids) and sets the header from an optional string
 * second argument, or a default text if there is none. A flat slot index is mapped to a row
 * container and a child by name. The receive button hides the popup, and leaving it plays the
 * player's building level-up animation.
 */
using ShineEngine;
using TriPeaks.Global;
using TriPeaks.UI;
using UnityEngine;

/// <summary>
///  (awesomeItemSimpleUI)
/// </summary>
public class HAwesomeItemSimpleUI : HGameUIBase
{

    public HPlayer hme=HGameC.player;
    
    private UIModel_awesomeItemSimpleUI _model;
    private int dataLen;
    /// <summary>
    /// Slot capacity: three rows of five.
    /// </summary>
    private const int MAX_COUNT=15;
    protected override UIModel createModel()
    {
        return _model=new UIModel_awesomeItemSimpleUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();
        
        _model.Button_receive.click = this.hide;
        
    }

    protected override void dispose()
    {
        base.dispose();
        
    }

    protected override void onEnter()
    {
        base.onEnter();
        _model.spine.skeleton.AnimationState.SetAnimation(0,"idle",true);
        // SetReward must run first because it sets dataLen; the mask is shown only when there are
        // three or fewer entries.
        SetReward();
        _model.mask.setActive(dataLen<=3);
        if (((object[])_showArgs).Length>1)
        {
            _model.Text_got.setString((string)((object[])_showArgs)[1]);
        }
        else
        {
            _model.Text_got.setString(GTextEnum.You_Got);
        }
    }

    private void SetReward()
    {
        SList<ItemData> listItem = null;
        SList<int> listSkin = null;
        bool isItem = true;
        // The runtime type picks the mode: an item list, or else the argument is cast to a list of
        // skin ids.
        if (((object[])_showArgs)[0] is SList<ItemData>)
        {
            listItem = ((object[])_showArgs)[0] as SList<ItemData>;
            dataLen = listItem.length();
        }
        else
        {
            listSkin = (SList<int>)((object[])_showArgs)[0];
            dataLen = listSkin.length();
        }
        // Clamps the count, so 18 entries show only the first 15.
        dataLen = dataLen >= MAX_COUNT ? MAX_COUNT : dataLen;
        isItem = listItem != null;
        string displayText = null;
        if (((object[])_showArgs).Length > 1)
        {
            displayText = (string)((object[])_showArgs)[1];
        }
        
        _model.item_item0.setActive(true);
        // A row is shown only when entries reach it, e.g. 7 entries show rows 0 and 1 but not row
        // 2.
        _model.item_item1.setActive(dataLen > 5);
        _model.item_item2.setActive(dataLen > 10);

        for (int i = 0; i < dataLen; i++)
        {
            //根据类型指定 item
            int count = 0;
            string icon = "";
            string name = "";
            GItemConfig itemConfig = null;
            if (isItem)
            {
                var itemData = listItem.get(i);
                itemConfig = GItemConfig.getG(itemData.id);
                count = itemData.num;
                icon = itemConfig.icon;
                
                // A name is set only when the first use action's first value is 125; otherwise the
                // label falls back to the count.
                if(itemConfig.useActions.Length>0&&itemConfig.useActions[0][0]==125)
                    name = itemConfig.name;
            }
            else
            {
                int id = listSkin.get(i);
                count = 1;
                icon = GBuildingItemConfig.getG(id).icon;
                // Each skin overwrites this value, so the last id in the list is what remains.
                PlayerUtil.awesomeSkinId = id;
            }

            var item = getChildByIndex(i);
            item.SetActive(true);
            // A new element wrapper is bound to the slot object on every pass.
            UIElement_awesomeitemSimple element = new UIElement_awesomeitemSimple();
            element.init(item);
            item.SetActive(true);
            
            // 判断物品类型,区分卡包和道具
            if (itemConfig != null)
            {
                int itemType = GetItemType(itemConfig);
                // Type 2 uses the card visual with its own icon loader; every other type uses the
                // prop visual.
                if (itemType == 2)
                {
                    element.prop.setActive(false);
                    element.card.setActive(true);
                    
                    var transform = element.card.transform as RectTransform;
                    var iconLoader = transform.Find("Image_item").GetComponent<ImageLoader>();
                    iconLoader.setOverFunc(() =>
                    {
                        if (iconLoader.image.sprite == null)
                            return;
                        
                        // Keeps the current width and sets height to width divided by the sprite
                        // ratio, e.g. a 200x100 sprite (ratio 2) at width 80 gets height 40.
                        float imageRatio = iconLoader.sprite.rect.width / iconLoader.sprite.rect.height;       //坍塌图的宽高比 
                        RectTransform rectTransform = iconLoader.GetComponent<RectTransform>();
                        rectTransform.sizeDelta = new Vector2(rectTransform.rect.width, rectTransform.rect.width/imageRatio);
                        
                    });
                    iconLoader.load(itemConfig.icon);
                }
                else
                {
                    element.prop.setActive(true);
                    element.card.setActive(false);
                }
            }
            
            element.Image_item.setActive(isItem);
            element.buildIcon.setActive(!isItem);
            if (isItem)
                element.Image_item.load(icon);
            else
                element.buildIcon_Image_item.load(icon);
            
            if (!StringUtils.isNullOrEmpty(name))
            {
                element.Text.setString(name);
                element.Text.setActive(true);
            }
            else
            {
                // The label reads like "x3", and is hidden for a count of 1, which is always the
                // case for skins.
                element.Text.setString("x" + count);
                element.Text.setActive(count > 1);
            }
        }
        
        // Hides the unused slots left over from an earlier, longer list.
        for (int i = dataLen; i < MAX_COUNT; i++)
        {
            getChildByIndex(i).SetActive(false);
        }
    }

    /// <summary>
    /// Maps a flat index to a row and a child, e.g. i=7 gives item_item1's child "item2".
    /// </summary>
    GameObject getChildByIndex(int i)
    {
        GameObject obj=null;
        if (i < 5)
        {
             obj = _model.item_item0.transform.Find("item" + i).gameObject;
        }
        else if (i<10)
        {
            obj = _model.item_item1.transform.Find("item" + (i - 5)).gameObject;
        }
        else
        {
            obj = _model.item_item2.transform.Find("item" + (i - 10)).gameObject;
        }

        return obj;
    }

    /// <summary>
    /// The checks run in order, so an item matching several rules takes the first one: coin
    /// currency (3), then VIP currency (5), then second type 303 (6), then action type 121 (2);
    /// anything else returns 1.
    /// </summary>
    private int GetItemType(GItemConfig itemConfig)
    {
        bool isCoin = itemConfig.isTargetCurrency(1);
        bool isVipPoint = itemConfig.isTargetCurrency(10);

        if (isCoin)
            return 3;
        if (isVipPoint)
            return 5;
        if (itemConfig.secondType == 303)
            return 6;
        if (IsTargetType(itemConfig,121))
            return 2;
        if (itemConfig.id == ConstData.item_undersee ||
            itemConfig.id == ConstData.item_slot ||
            itemConfig.id == ConstData.item_doubleStreak ||
            itemConfig.id == ConstData.item_tips)
            return 1;

        return 1;
    }

    private bool IsTargetType(GItemConfig itemConfig,int type)
    {
        // True only when the first action's first value equals type; a null or empty action array
        // gives false.
        int[][] awesomeActions = itemConfig.useActions;
        // 如果有值，而且第一个参数为目标类型的时候
        if (awesomeActions != null && awesomeActions.Length > 0 && awesomeActions[0][0] == type)
        {
            return true;
        }
        return false;
    }
    protected override void onExit()
    {
        base.onExit();
        // Runs on every exit, including the hide triggered by the receive button.
        hme.functionBuildingLevelUP.PlayBuildingLevelUpAnim();
    }
}
