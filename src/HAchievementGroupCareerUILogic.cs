/*
 * Lists career statistics as one row per career config, in sorted key order. Each row shows the
 * config's icon and explain text beside the player's saved count for it. init registers the row
 * callback and caches the sorted keys. onEnter rebuilds the rows from the current save data every
 * time, so the counts reflect the moment the screen opens.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using GamePlus.Analysis;

/// <summary>
/// 生涯成就
/// </summary>
public class HAchievementGroupCareerUILogic : HGameUILogicBase
{
    /** 玩家 */
    public HPlayer hme = HGameC.player;
    /// <summary>
    /// Rebuilt on every onEnter; refreshItem indexes it by dataIndex.
    /// </summary>
    private SList<CareerItem> CareerItems;
    private IntList sortData;


    private UIModel_achievementGroupCareerUILogic _model;
    protected override UIModel createModel()
    {
        return _model = new UIModel_achievementGroupCareerUILogic();
    }
    
    public static HAchievementGroupCareerUILogic create()
    {
        HAchievementGroupCareerUILogic instance = new HAchievementGroupCareerUILogic();
        instance.construct(UIType.AchievementGroupCareer);
        return instance;
    }
    
    protected override void initModelObject()
    {
	    base.initModelObject();
	    // Puts the view at 50,50 and scales it 1.25 times, the same as the achievement list tab.
	    _modelObject.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(50,50);
	    _modelObject.transform.localScale = Vector3.one * 1.25f;
    }

    private class CareerItem
    {
        public string icon;
        public string desc;
        public int num;
    }
    
    protected override void init()
    {
        base.init();
        CareerItems = new SList<CareerItem>();
        _model.sScrollView.setDataAction(refreshItem);
        sortData = GAchievementCareerConfig.getGDic().getSortedKeyList();
    }
    
    protected override void dispose()
    {
	    base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();
        CareerItems?.clear();
        var datas = hme.hachievement.getHPartData().careerSaveDatas;
        foreach (var id in sortData)
        {
            var config = GAchievementCareerConfig.getG(id);
            // A config with no saved entry counts as 0.
            var count = datas.get(config.id)?.num ?? 0;
            var d = new CareerItem
            {
                desc = config.explain,
                num = count,
                icon = config.icon
            };
            CareerItems.add(d);
        }
        _model.sScrollView.setDataList(CareerItems);

        EventTracker.Instance().LogEvent("career_in");
    }

    private void refreshItem(int index, int dataIndex)
    {
        var data = CareerItems[dataIndex];
        var grid = _model.sScrollView.getGrid(index);
        // Long icon strings show the icon root and hide num2; shorter ones show num2 instead.
        bool isEmoji = data.icon.Length > 10;//emoji长度都大于10
        grid.icon_root.setActive(isEmoji);
        grid.num2.setActive(!isEmoji);
        grid.icon.load(data.icon);
        grid.desc.setString(data.desc);
        grid.num.setString(data.num.ToString() ?? "");
        grid.num2.setString(data.num.ToString() ?? "");
    }

    protected override void onExit()
    {
        base.onExit();
    }
}
