/*
 * Reward panel for the items passed as _showArgs[0]: up to three go in the middle row, four to six
 * in the middle_double layout. onEnter rebuilds the slot tools from each container's children.
 * refreshItems then hides every slot, fills one per item and moves the active container by item
 * count. With no show arguments the panel hides itself.
 */
using ShineEngine;
using src.game.view.tool;
using TriPeaks.UI;
using UnityEngine;

public class HBundle3UI : HGameUIBase
{
    public HPlayer hme = HGameC.player;

    private UIModel_bundle3UI _model;

    private readonly SList<ItemCommonShowTool> itemTools = new SList<ItemCommonShowTool>();
    private readonly SList<ItemCommonShowTool> doubleItemTools = new SList<ItemCommonShowTool>();

    /// <summary>
    /// 重写createModel这个函数，取得绑定的这个界面的model的父类指针，并且设置绑定的这个赋值给model
    /// @return 
    /// </summary>
    protected override UIModel createModel()
    {
        return _model = new UIModel_bundle3UI();
    }

    /// <summary>
    /// 控件初始化
    /// </summary>
    protected override void init()
    {
        base.init();
        _model.Button_close.click = Close;
        _model.Button_middle_Button.click = Close;
        // With the close button hidden, the middle button is the only control bound to Close.
        _model.Button_close.setActive(false);
    }

    /// <summary>
    /// 页面中需要的一些数据在这初始化
    /// </summary>
    protected override void onEnter()
    {
        base.onEnter();
        itemTools.clear();
        doubleItemTools.clear();
        fillTools(_model.middle.transform, itemTools);
        fillTools(_model.middle_double.transform, doubleItemTools);
        refreshItems();
    }

    /// <summary>
    /// Wraps children named item1, item2 and so on up to the child count. onEnter clears both lists
    /// first, so each opening starts from the full set of slots.
    /// </summary>
    private void fillTools(Transform root, SList<ItemCommonShowTool> tools)
    {
        int childCount = root.childCount;
        for (int i = 0; i < childCount; i++)
        {
            UIElement_itemCommon2 element = new UIElement_itemCommon2();
            element.init(root.Find("item" + (i + 1)).gameObject);
            tools.add(new ItemCommonShowTool(element, CommonTextPosition.UP, true, true, false));
        }
    }

    private void refreshItems()
    {
        if (_showArgs.Length == 0)
        {
            hide();
            return;
        }

        SList<ItemData> items = (SList<ItemData>) _showArgs[0];
        int count = items.Count;
        SList<ItemCommonShowTool> tools = count <= 3 ? itemTools : doubleItemTools;
        foreach (ItemCommonShowTool tool in tools)
        {
            tool.setActive(false);
        }

        _model.middle.setActive(false);
        _model.middle_double.setActive(false);
        if (count <= 3)
        {
            _model.middle.setActive(true);
        }
        else
        {
            _model.middle_double.setActive(true);
            if (count == 4)
                tools.remove(2);
        }

        for (int i = 0; i < count; i++)
        {
            ItemData data = items[i];
            ItemConfig config = data.config;
            // A first use action whose first value is 125 stores its second value in
            // PlayerUtil.awesomeSkinId.
            if (config.useActions.Length > 0 && config.useActions[0][0] == 125)
            {
                PlayerUtil.awesomeSkinId = config.useActions[0][1];
            }
            tools[i].itemData(data);
            tools[i].setActive(true);
        }

        Vector3 middlePos = _model.middle.transform.localPosition;
        Vector3 doublePos = _model.middle_double.transform.localPosition;
        // Each extra item in the single row moves it 107 units further left (-218, -325, -432).
        // Five and six items share one offset, and any other count keeps the current position.
        switch (count)
        {
            case 1:
                _model.middle.transform.localPosition = new Vector3(-218, middlePos.y);
                break;
            case 2:
                _model.middle.transform.localPosition = new Vector3(-325, middlePos.y);
                break;
            case 3:
                _model.middle.transform.localPosition = new Vector3(-432, middlePos.y);
                break;
            case 4:
                _model.middle_double.transform.localPosition = new Vector3(-325, doublePos.y);
                break;
            case 5:
            case 6:
                _model.middle_double.transform.localPosition = new Vector3(-432, doublePos.y);
                break;
        }

        _model.Button_middle_liuguang.setActive(true);
    }

    private void Close()
    {
        hide();
    }
}
