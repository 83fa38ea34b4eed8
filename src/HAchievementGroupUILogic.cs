/*
 * Runs the achievement group panel, which nests three child tab logics under the function group's
 * achievement container and switches between them with a tab tool. The children are registered
 * twice: through addLogic so they follow this panel's lifecycle, and through the tab tool so the
 * label_up toggles select them. On each enter a tab index is taken from the show arguments or from
 * the tool's current tab, the labels are localized, and the red dots are refreshed. The third
 * toggle is shrunk away when the player has no card-collection achievement. Red-point and language
 * player events keep the header current afterwards.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class HAchievementGroupUILogic : HGameUILogicBase
{
    private UIModel_achievementGroupUILogic _model;

    private GUITabLogicTool _uiTabLogicTool = new GUITabLogicTool();

    /// <summary>
    /// Built once with this object, and the same three instances are handed to both addLogic and
    /// the tab tool.
    /// </summary>
    private HAchievementGroupAchievementUILogic achievementUILogic = HAchievementGroupAchievementUILogic.create();
    private HAchievementGroupMemoryUILogic memoryUILogic = HAchievementGroupMemoryUILogic.create();
    private HAchievementGroupLifeChipUILogic cardCollectUILogic = HAchievementGroupLifeChipUILogic.create();

    /// <summary>
    /// Read from HGameC.player when this object is constructed, so it holds whichever player
    /// existed at that moment.
    /// </summary>
    public HPlayer hme = HGameC.player;

    /// <summary>
    /// Returns the same field as GetModel; both give null until createModel has run.
    /// </summary>
    public UIModel_achievementGroupUILogic getModel()
    {
        return _model;
    }

    protected override void initModelObject()
    {
        // Passing false keeps the local transform instead of preserving the world position, and
        // the position is then zeroed so the panel sits at the container's origin.
        _modelObject.transform.SetParent(HGameUI.functionGroup.getModel().achievementUILogic.transform, false);
        _modelObject.transform.localPosition = Vector3.zero;

        base.initModelObject();
    }

    protected override UIModel createModel()
    {
        return _model = new UIModel_achievementGroupUILogic();
    }

    public UIModel_achievementGroupUILogic GetModel()
    {
        return _model;
    }

    public static HAchievementGroupUILogic create()
    {
        var t = new HAchievementGroupUILogic();
        t.construct(UIType.achievementGroupUILogic);
        return t;
    }

    protected override void registLogics()
    {
        addLogic(achievementUILogic);
        addLogic(memoryUILogic);
        addLogic(cardCollectUILogic);
    }
    
    private void AddTabLogic()
    {
        _uiTabLogicTool.addLogic(achievementUILogic);
        _uiTabLogicTool.addLogic(memoryUILogic);
        _uiTabLogicTool.addLogic(cardCollectUILogic);
    }

    protected override void init()
    {
        base.init();
        
        // The tool is bound to the label_up toggle row before the children are added to it.
        _uiTabLogicTool.init(_model.label_up);
        AddTabLogic();

        registPlayerEventListener(PlayerEventType.RedPointChanged, RedPointCallback);
        registPlayerEventListener(PlayerEventType.RefreshLanguage, onRefreshLanguage);
    }

    protected override void onEnter()
    {
        base.onEnter();

        int tab = 0;
        // Only a second show argument selects the tab: for arguments {a, 2} the tab is 2, while
        // fewer arguments fall back to the tool's current tab. The value must be a boxed int or
        // the cast throws.
        if(_showArgs != null && _showArgs.Length > 1)
        {
            tab = (int)_showArgs[1];
        }
        else
        {
            tab = _uiTabLogicTool.getTab();
        }

        // A negative index from either source, such as -1, becomes tab 0.
        if (tab < 0) tab = 0;

        // Labels are localized before the tab is switched on, so the shown tab already has its
        // text.
        onRefreshLanguage();
        _uiTabLogicTool.setTabAndOn(tab, _showArgs);


        RefreshFuncGroupRedPoint();
        // Without a card-collection achievement, toggle3 is hidden in both label rows by scaling
        // it to zero rather than deactivating it.
        if(!hme.cardCollect.HasAchievement())
        {
            _model.label.transform.Find("label_up/toggle3").transform.localScale = Vector3.zero;
            _model.label.transform.Find("label_up1/toggle3").transform.localScale = Vector3.zero;
        }
        else
        {
            GameC.guide.triggerEvent(1221);
        }
    }
    private void SetHand()
    {
        int receiveCount = hme.hachievement.getHPartData().myselfMemoryReceiveSet.Count;
        int canReceiveCount = HGameC.redPoint.get(RedPointType.memory);
        bool have = receiveCount < 5 && canReceiveCount > 0;
        if (have)
        {
            _model.hand.skeleton.AnimationState.SetAnimation(0, "dianji", true);
        }
        _model.hand.setActive(have);
    }

    private void onRefreshLanguage()
    {
        // Each tab label exists twice, in the blue label_up row and the yellow label_up1 row, and
        // both get the same text.
        SetLabel("label_up/toggle0/blue/Text", GTextEnum.Bag_label_achieve);
        SetLabel("label_up/toggle1/blue/Text", GTextEnum.Bag_label_memory);
        SetLabel("label_up/toggle3/blue/Text", GTextEnum.CardCollection_setting_tab);
        SetLabel("label_up1/toggle0/yellow/Text", GTextEnum.Bag_label_achieve);
        SetLabel("label_up1/toggle1/yellow/Text", GTextEnum.Bag_label_memory);
        SetLabel("label_up1/toggle3/yellow/Text", GTextEnum.CardCollection_setting_tab);
    }

    private void SetLabel(string path, string txt)
    {
        // Transform.Find returns null for a missing path, so a renamed child makes this line
        // throw.
        _model.label.transform.Find(path).GetComponent<Text>().text = txt;
    }

    private void RedPointCallback(object obj)
    {
        // The argument is unboxed as int; only the achievement-group and memory types cause a
        // refresh, and every other type is ignored.
        int rType = (int)obj;
        if(rType == RedPointType.achievementGroup || rType == RedPointType.memory)
        {
            RefreshFuncGroupRedPoint();
        }
    }

    private void RefreshFuncGroupRedPoint()
    {
        int achievement = HGameC.redPoint.get(RedPointType.achievementGroup);
        int memory = HGameC.redPoint.get(RedPointType.memory);
        // Red dots exist only in the label_up1 row, and each one shows when its count is above
        // zero.
        SetRedPoint("label_up1/toggle0/Image_red", achievement > 0);
        SetRedPoint("label_up1/toggle1/Image_red", memory > 0);
        // The toggle3 dot is switched off on every refresh.
        SetRedPoint("label_up1/toggle3/Image_red", false);
    }

    private void SetRedPoint(string path,bool visible)
    {
        _model.label.transform.Find(path).gameObject.SetActive(visible);
    }

    public void Close()
    {
        hide();
    }

    protected override void onExit()
    {
        // The tab tool is hidden before the base exit runs.
        _uiTabLogicTool.hide();
        base.onExit();
    }

    protected override void dispose()
    {
        base.dispose();
        _uiTabLogicTool.dispose();
    }
}
