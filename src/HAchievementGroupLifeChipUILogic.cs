/*
 * Lists collection topics from the player's achievement data, showing each with its name and icon
 * in a scroll view; clicking a row opens that topic's card view. On enter it keeps only positive
 * topic keys, sorts them ascending, and drops ids that have no config. Opening a topic is blocked
 * until a delayed-hotfix check for the card-collect bundle passes. When that bundle's hotfix-end
 * event arrives, the same list is bound again so visible rows redraw.
 */
using System.Linq;
using ShineEngine;
using UnityEngine;

/// <summary> 碎片 个人收藏UI界面 </summary>
public class HAchievementGroupLifeChipUILogic : HGameUILogicBase
{
    private HAchievementGroupUILogic _parentUI;
    /// <summary>
    /// Fetched again on every access through the property, so each read reflects the player's
    /// current achievement map.
    /// </summary>
    private IntObjectMap<IntSet> data => hme.cardCollect.GetAchievementData(); 

    private UIModel_achievementGroupLifeChipUILogic _model;
    public HPlayer hme = HGameC.player;

    private SList<GCardCollectTopicConfig> _list;
    private int _openItemIndex;
    private float _progress;

    protected override void init()
    {
        base.init();

        //滚动列表的回调
        _model.sScrollView.setDataAction(RefreshItem);
        // Only events carrying the card-collect bundle id cause a redraw.
        registPlayerEventListener(PlayerEventKeyType.DelayHotfixEnd, OnDelayHotfixEnd);
    }

    public static HAchievementGroupLifeChipUILogic create()
    {
        HAchievementGroupLifeChipUILogic tempLogic = new HAchievementGroupLifeChipUILogic();
        tempLogic.construct(UILogicType.achievementLifeChip);
        return tempLogic;
    }

    protected override UIModel createModel()
    {
        return _model = new UIModel_achievementGroupLifeChipUILogic();
    }

    protected override void initModelObject()
    {
        // The cast requires the parent to be an HAchievementGroupUILogic; any other parent throws
        // InvalidCastException here.
        _parentUI = (HAchievementGroupUILogic)getParent();

        // Passing false keeps local values, so the offset and scale below are measured inside the
        // parent's cardCollect node.
        _modelObject.transform.SetParent( _parentUI.GetModel().cardCollect.transform, false);
        _modelObject.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(50, 50);
        _modelObject.transform.localScale = Vector3.one * 1.25f;
    }

    protected override void onEnter()
    {
        base.onEnter();
        // On null or empty data nothing is rebuilt; _list and the scroll view keep whatever an
        // earlier enter left.
        if (data == null || data.Count <= 0) 
        {
            return;
        }

        _list = new SList<GCardCollectTopicConfig>();
        
        // Example: keys {3, 0, 1} give topics 1 then 3, because zero and negative keys are
        // filtered out before sorting.
        foreach (int topicId in data.getKeys().Where(topicId => topicId > 0).OrderBy(topicId => topicId))
        {
            GCardCollectTopicConfig temp = GCardCollectTopicConfig.getG(topicId);
            if (temp != null)
            {
                _list.add(temp);
            }
        }

        _model.sScrollView.setDataList(_list);

        GameC.guide.triggerEvent(GGuideEvent.OpenLifeChip);
        // The result is discarded here; OnClickTopic runs the same check again at click time.
        GameC.resourceInfo.checkDelayHotfix(GGlobal.cardCollectAchievementBundleHotfixInfoId);
    }

    protected override void onExit()
    {
        base.onExit();
    }

    //刷新view的数据显示
    private void RefreshItem(int index, int dataIndex)
    {
        // dataIndex points into _list, while index is the reused grid slot.
        GCardCollectTopicConfig data = _list[dataIndex];
        UIElement_lifeChip widget = _model.sScrollView.getGrid(index);
        if (data == null || widget == null)
        {
            return;
        }

        // The handler is reassigned on each refresh, so a recycled grid always opens the topic it
        // currently shows.
        widget.Button.click = () => OnClickTopic(data.id);
        widget.desc.setString(data.topicName);
        widget.Image.load(data.topicIcon);
    }

    private void OnClickTopic(int topicId)
    {
        if (!GameC.resourceInfo.checkDelayHotfix(GGlobal.cardCollectAchievementBundleHotfixInfoId))
        {
            DelayHotfixTool.showPromptText(GGlobal.cardCollectAchievementBundleHotfixInfoId);
            return;
        }
        HGameUI.lifeChipAchievementCard.show(topicId);
    }

    private void OnDelayHotfixEnd(object obj)
    {
        // The object must be a boxed int equal to the bundle id; other hotfix ids and other types
        // are ignored.
        if (obj is int && (int)obj == GGlobal.cardCollectAchievementBundleHotfixInfoId)
        {
            _model.sScrollView.setDataList(_list);
        }
    }
}
