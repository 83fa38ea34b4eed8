/*
 * Shows a list of reward items in a scrolling grid, together with an optional point count and an
 * empty-state message when the list has no items. onEnter resets the per-show state and picks
 * either the list panel or the empty panel. On the list path it fills the scroll view and shows
 * the inject animation after a delay. The scroll view calls back for each cell, and each cell's
 * display tool is built once and then reused. The receive button closes the window, and onExit
 * resets the show state of every cached tool.
 */
using System;
using ShineEngine;
using Tripeaks.Framework.Utility;
using UnityEngine;


public class HMonopolyAutoRewardUI : HGameUIBase
{
    /// <summary>
    /// Created in createModel and used for every view lookup in this window.
    /// </summary>
    private UIModel_monopolyAutoRewardUI _model;
    private GameObject _effect;
    
    public HPlayer hme = HGameC.player;

    /// <summary>
    /// Keyed by grid cell index, not data index, so a recycled cell keeps its tool and only gets
    /// new data bound; emptied in init.
    /// </summary>
    private IntObjectMap<src.game.view.tool.ItemAwesomeShowTool> _itemToolMap = new IntObjectMap<src.game.view.tool.ItemAwesomeShowTool>();
    private bool showYanhua;
    private int buildingId;
    private int callWay = -1;
    private int autoCloseTag = -1;
    private Action closeAction;
    private int showOffset;
    /// <summary>
    /// Milliseconds before the inject animation appears; onEnter copies it into showOffset.
    /// </summary>
    private const int ItemShowTimeOffset = 500;
    private bool isCanClose;
    /// <summary>
    /// Comes from _showArgs[0]; onEnter reads Count on it, so the first show argument must be a
    /// non-null list, and with no argument the list from the previous show stays.
    /// </summary>
    private SList<ItemData> showItems;
    /// <summary>
    /// Subtracted from the player's coin balance in onRefreshCurrency; onEnter resets it to 0, so
    /// the column then shows the real balance.
    /// </summary>
    private int coinNum;
    private int _callWay;
    private CanvasGroup _canvasGroup;
    
    private string _commonResourceIcon = null;
    private int _commonResourceNum = 0;
    private int _commonResourceFinallyNum = 0;
    protected override UIModel createModel()
    {
        return _model = new UIModel_monopolyAutoRewardUI();
    }

    protected override void init()
    {
        base.init();

        _model.Button_receive.click = OnReceive;
        // The CanvasGroup on the animator's GameObject; onEnter sets its alpha back to 1 on each
        // show.
        _canvasGroup = _model.animator.gameObject.GetComponent<CanvasGroup>();
        //添加监听
        registPlayerEventListener(PlayerEvent.LANGUAGE_CHANGE, onRefreshLanguage);
        registPlayerEventListener(PlayerEvent.USE_CURRENCY_SUCCESS, onRefreshCurrency);
        // The scroll view calls OnRendererRewardItem for each cell it lays out.
        _model.sScrollView.setDataAction(OnRendererRewardItem);
        _itemToolMap.clear();
        // With the Destroy hide type the window is torn down after hiding, not kept for reuse.
        setHideOverType(UIBase.HideOverType.Destroy);
    }

    /// <summary>
    /// itemIndex is the grid cell and dataIndex indexes showItems; the first render of a cell wraps
    /// it in a new tool and caches it, and both branches bind showItems[dataIndex].
    /// </summary>
    private void OnRendererRewardItem(int itemIndex, int dataIndex)
    {
        var gird = _model.sScrollView.getGrid(itemIndex);
        if (!_itemToolMap.contains(itemIndex))
        {
            _itemToolMap.put(itemIndex, makeAwesomeTool(gird.gameObject));
            _itemToolMap.get(itemIndex).itemData(showItems.get(dataIndex));
        }
        else
        {
            _itemToolMap.get(itemIndex).itemData(showItems.get(dataIndex));
        }
    }

    /// <summary>
    /// Wraps the cell's GameObject in a UIElement_awesomeitem, resets its scale to one and turns
    /// off coin formatting for the tool.
    /// </summary>
    private src.game.view.tool.ItemAwesomeShowTool makeAwesomeTool(GameObject go)
    {
        var model = new UIElement_awesomeitem();
        model.init(go);
        model.transform.localScale = Vector3.one;
        var itemTool = new src.game.view.tool.ItemAwesomeShowTool(model);
        itemTool.SetNeedFormatCoin(false);
        return itemTool;
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();
        coinNum = 0;
        _callWay = 0;
        showOffset = ItemShowTimeOffset;
        isCanClose = false;
        SetTitle(0);
        GMainC.audio.playSoundByID(4);
        showYanhua = false;
        if (_showArgs.Length >= 1)
        {
            showItems = (SList<ItemData>) _showArgs[0];
        }

        
        SetComResourcesItemActive(false);
        if (_showArgs.Length > 1)
        {
            var param = _showArgs[1];
            // Only an int second argument updates pointCount; any other type leaves the previous
            // text in place.
            if (param is int)
            {
                _model.pointCount.setString(param+"");
            }
        }
        SetInjectAnimActive(false);
        // A non-empty list shows the list panel and starts the scroll view; an empty list shows
        // the no-reward text and sets isCanClose right away.
        if (showItems.Count > 0)
        {
            _model.empty.setActive(false);
            _model.nor.setActive(true);
            RefreshTaskScrollView();
        }
        else
        {
            _model.emptyText.setString(GTextEnum.Millionaire_noreward);
            isCanClose = true;
            _model.empty.setActive(true);
            _model.nor.setActive(false);
        }
        _model.spine.setActive(false);
        _model.spinegift.gameObject.SetActive(false);
        HGameUI.shop.hide();
        _canvasGroup.alpha = 1;
        // showYanhua was set false earlier in onEnter, so at this point the "yanhua" child is
        // hidden and "caidai" is shown.
        _model.inject_anim.transform.Find("yanhua").gameObject.SetActive(showYanhua);
        _model.inject_anim.transform.Find("caidai").gameObject.SetActive(!showYanhua);
    }

    private void RefreshTaskScrollView()
    {
        // Feeds the list to the scroll view, then schedules the inject animation after showOffset
        // milliseconds, which is 500 on a fresh entry.
        _model.sScrollView.setDataList(showItems);
        _model.sScrollView.gridForEach((grid) => { });

        setTimeOut(() => { SetInjectAnimActive(true); }, showOffset);
    }
    
    private void SetTitle(int type)
    {
        // Type 0 shows the title and plays "chuxian" once on track 0; any other value hides the
        // title.
        if (type == 0)
        {
            _model.title.setActive(true);
            _model.title.skeleton.AnimationState.SetAnimation(0, "chuxian", false);
            return;
        }
        
        _model.title.setActive(false);
    }

    private void ShowItem()
    {
      
    }

    private void refreshItemTool(src.game.view.tool.ItemAwesomeShowTool tool, ItemData itemData, int index)
    {
        tool.getModel().eff.setActive(true);
        tool.getModel().eff_box.setActive(false);
        tool.setCallWay(_callWay);
        tool.itemData(itemData);
        if (tool.isTargetCurrency((int) ResourceType.Coin))
        {
            coinNum = tool.getItemNum();
            if (HGameUI.commonColumn.isShow)
            {
                HGameUI.commonColumn.RefreshCoinText(hme.role.getCurrency((int) ResourceType.Coin) - coinNum);
            }
        }

        if (tool.isSpecial())
        {
            isCanClose = true;
            showYanhua = true;
        }
        showOffset += 150;
        tool.showDelay(showOffset);
    }

    private void SetInjectAnimActive(bool active)
    {
        _model.inject_anim.setActive(active);
    }

    /*刷新语言*/
    private void onRefreshLanguage()
    {

    }

    private void OnReceive()
    {
        OnClose();
    }

    /// <summary>
    /// Hides first, then re-enables touch, then runs closeAction if one is set and clears it so a
    /// later close cannot run it again.
    /// </summary>
    private void OnClose()
    {
        hide();
        GUIControl.setTouchEnabled(true);
        closeAction?.Invoke();
        closeAction = null;
    }

    protected override void onExit()
    {
        // Cancels the pending auto-close timer when one was stored, before the base exit runs.
        if (autoCloseTag > 0)
        {
            clearTimeOut(autoCloseTag);
            autoCloseTag = -1;
        }

        base.onExit();
        // Tools stay in the map for the next show; only their show state is reset here.
        _itemToolMap?.forEach((id, itemTool) => { itemTool.ClearShowState(); });
        _commonResourceIcon = null;
    }

    protected override void onResize()
    {
        base.onResize();
    }

    /// <summary>
    /// Does nothing unless the window is shown and initialised. args is read as a boxed int, and
    /// only the value 1 refreshes the coin column, and only while that column is shown.
    /// </summary>
    public void onRefreshCurrency(object args)
    {
        if (!isShow || !inited)
        {
            return;
        }

        if (args != null && (int) args == 1 && HGameUI.commonColumn.isShow)
        {
            // Shows the balance minus coinNum, and only a positive result is written; e.g. balance
            // 1200 and coinNum 200 show 1000, while 0 and 0 leave the text unchanged.
            long showCoin = hme.role.getCurrency((int) ResourceType.Coin) - coinNum;
            if (showCoin > 0)
            {
                HGameUI.commonColumn.RefreshCoinText(showCoin);
            }
        }
    }

    private void SetComResourcesItemActive(bool active)
    {
        _model.commonResourceItem.setActive(active);
    }

    private void RefreshComResourcesItemActive(string icon,int num, int finallyNum)
    {
        SetComResourcesItemActive(true);
        _commonResourceIcon = icon;
        _commonResourceNum = num;
        _commonResourceFinallyNum = finallyNum;
        _model.commonResourceItemIcon.load(_commonResourceIcon);
        RefreshComResourcesItemText(_commonResourceNum);
        float time = 0;
        var key = 0;
        key = setUpdate(() =>
        {
            time += Time.deltaTime;
            _model.commonResourceItem.transform.position = HGameUI.commonColumn.GetStarButtonWorldPos();
            if (time >= 1f && key != 0)
            {
                clearUpdate(key);
            }
        });
    }

    private void RefreshComResourcesItemText(int num)
    {
        // The count is shortened by NumberUtil.SimplifyNumberLength before it is displayed.
        _model.commonResourceItemNum.setString(NumberUtil.SimplifyNumberLength(num));
    }
}
