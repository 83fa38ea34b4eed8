/*
 * Shows an activity's grand prize together with a row of per-stage rewards. RewardShow reads the
 * background path, the coin position and the coin scale from GActivityGrandRewardConfig, stores
 * the reward id and stage list, pauses the outer move control and shows the panel. onEnter shows
 * the coin amount only when the reward's first item is currency 1, binds the stage entries to the
 * layout's existing children, and then slides the bottom panel up and fades in the overlay. onExit
 * resumes the move control that RewardShow paused.
 */
using DG.Tweening;
using UnityEngine;
using ShineEngine;
using UnityEngine.UI;
using src.game.view.tool;
using Tripeaks.Framework.Utility;

public class HActivityGrandRewardShow2UI : HGameUIBase
{
    private UIModel_activityGrandRewardShow2UI _model;
    public HPlayer hme = HGameC.player;
    
    private int _rewardId = -1;
    private string _imgShowPath;

    private Vector2 _rewardPos;
    private float _rewardScale;
    /// <summary>
    /// Each entry's key is a RewardConfig id for that stage, and a value of 1 marks the stage as
    /// complete.
    /// </summary>
    private SList<DIntData> _rewardList;
    protected override UIModel createModel()
    {
        return _model = new UIModel_activityGrandRewardShow2UI();
    }

    protected override void init()
    {
        base.init();
        _model.btnClose.click = hide;
    }

    protected override void onEnter()
    {
        base.onEnter();
        _model.imgShow.load(_imgShowPath);
        _model.Text_tittle.setString(GTextEnum.PuzzleGameGrandPrize);
        
        // The coin badge is hidden when there is no reward id, no config, no items, or a first
        // item that is not currency 1. The last two cases also write a log line.
        if (_rewardId <= 0 || RewardConfig.get(_rewardId) == null) _model.coin.gameObject.SetActive(false);
        else
        {
            RewardConfig config = RewardConfig.get(_rewardId);
            if (config.items.Length <= 0)
            {
                _model.coin.gameObject.SetActive(false);
                Ctrl.localLog("@策划，没有副本大奖, reward id " + _rewardId);
            }
            else
            {
                GItemConfig item = GItemConfig.getG(config.items[0].key);
                if (!item.isTargetCurrency(1))
                {
                    _model.coin.gameObject.SetActive(false);
                    Ctrl.localLog("@策划，忘记奖励第一个是金币的约定了吗, reward id " + _rewardId);
                }
                else
                {
                    _model.coin.gameObject.SetActive(true);
                    _model.coin.transform.anchoredPosition = _rewardPos;
                    _model.coin.transform.localScale = Vector3.one * _rewardScale;

                    // The coin amount is passed through SimplifyNumberLength before display.
                    var simplifyNumberLength = NumberUtil.SimplifyNumberLength(config.items[0].value);
                    _model.txtCoin.setString(simplifyNumberLength);
                }
            }
        }
        
        // Wraps the children already placed under the layout and hides them all, so the number of
        // visible slots is fixed by the layout, not by the data.
        SList<UIElement_activityGrandRewardShowItem> itemsList = new SList<UIElement_activityGrandRewardShowItem>();
        int count = _model.layout.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            UIElement_activityGrandRewardShowItem element = new UIElement_activityGrandRewardShowItem();
            Transform child = _model.layout.transform.GetChild(i);
            element.init(child.gameObject);
            itemsList.add(element);
            element.setActive(false);
        }
            
        // Entries beyond the child count are dropped: with 5 stages and 4 children, only stages 1
        // to 4 appear. Children past the list length stay hidden.
        for (int i = 0; i < _rewardList.Count; i++)
        {
            if (i >= itemsList.Count) break;
            DIntData rewardInfo = _rewardList[i];
            UIElement_activityGrandRewardShowItem element = itemsList[i];
            element.setActive(true);
            ShowRewardElement(element, rewardInfo, i + 1);
        }
        
        // Starts the bottom panel one screen height below its resting place and makes the fade
        // overlay transparent.
        _model.bottom3.transform.localPosition = new Vector2(0, -BaseSetting.Real_Height);
        _model.fade.transform.GetComponent<CanvasGroup>().alpha = 0;
        
        // After a 200 setTimeOut delay the panel slides to y 0 over 0.3 s. A nested 300 delay,
        // counted from the start of the slide, then fades the overlay in over 0.2 s.
        setTimeOut( () =>
        {
            _model.bottom3.transform.DOLocalMoveY(0, 0.3f);
            
            setTimeOut( () =>
            {
                _model.fade.transform.GetComponent<CanvasGroup>().DOFade(1, 0.2f);
            }, 300);
        }, 200);
  
    }

    /// <summary>
    /// Labels the slot with its 1-based stage number. A reward with a single show item displays
    /// that item; otherwise it displays the first item that is not currency 1, and nothing if every
    /// item is currency 1.
    /// </summary>
    private void ShowRewardElement(UIElement_activityGrandRewardShowItem element, DIntData reward, int index)
    {
        element.Text_stage.setString(string.Format(GTextEnum.GemstoneMerge_stage, index));

        ItemCommonShowTool showTool = new ItemCommonShowTool(element.itemCommon2, CommonTextPosition.DOWN, true);
        SList<ItemData> itemDatas = RewardConfig.get(reward.key).getShowItems();
        if (itemDatas.Count == 1) showTool.itemData(itemDatas[0]);
        else
        {
            foreach (ItemData itemData in itemDatas)
            {
                if (GItemConfig.getG(itemData.id).isTargetCurrency(1))
                {
                    continue;
                }

                showTool.itemData(itemData);
                break;
            }
        }

        element.Image_complete.setActive(reward.value == 1);
    }

    protected override void onExit()
    {
        base.onExit();
        // Releases the pause that RewardShow set before showing.
        HGameUI.gameOuter.MoveCtrlPause(false);
    }

    public void RewardShow(int functionId, int rewardId, SList<DIntData> list)
    {
        // These early returns leave the previous state untouched and neither pause the move
        // control nor show the panel.
        if (functionId <= 0) return;
        GActivityGrandRewardConfig config = GActivityGrandRewardConfig.getG(functionId);
        if (config == null) return;
        _rewardId = rewardId;
        _rewardList = list;
        _imgShowPath = config.bgPath;
        _rewardPos = Vector2.zero;
        // A non-empty posArr is read as x at index 0 and y at index 1.
        if (config.posArr != null && config.posArr.Length != 0)
        {
            _rewardPos = new Vector2(config.posArr[0], config.posArr[1]);
        }

        // The scale defaults to 1.2 unless the config gives a positive value.
        _rewardScale = 1.2f;
        if (config.scale > 0)
            _rewardScale = config.scale;

        HGameUI.gameOuter.MoveCtrlPause(true);
        show();
    }
}
