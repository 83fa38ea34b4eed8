/*
 * Draws an item cell in the bag view: the small icon over a white background, an abbreviated
 * count, and a highlight line hidden for every new item. base(false) turns off expiry tracking.
 */
using UnityEngine;
using ShineEngine;

namespace src.game.view.tool;

/// <summary>
/// 背包界面道具基础展示
/// </summary>
public class ItemBagShowTool : ItemShowTool
{
    private UIElement_itemBag _model;

    public ItemBagShowTool(UIElement_itemBag model) : base(false)
    {
        _model = model;
    }

    public override void itemData(ItemData item)
    {
        base.itemData(item);
        _model.light_line.setActive(false);
    }

    protected override void init()
    {
    }

    protected override void empty()
    {
    }

    protected override void refreshNum(int num)
    {
        // Counts below 10000 show as digits, exactly 10000 as "1w", and anything above as "1w+".
        // For example, 9999 shows "9999" and 25000 shows "1w+".
        if (num < 10000)
        {
            _model.Text_num.setString(num.ToString());
        }
        else if (num == 10000)
        {
            _model.Text_num.setString("1w");
        }
        else
        {
            _model.Text_num.setString("1w+");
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
        _model.Image_item.load(smallIcon);
        _model.bg_white1.gameObject.SetActive(true);
    }

    public void SetIconScaleLoaded()
    {
        // Replaces the image's load-finished callback with one that does nothing.
        _model.Image_item.setOverFunc(() =>
        {
        });
    }
}
