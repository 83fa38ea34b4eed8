/*
 * Holds the data for a level-up reward bubble. It shows the reward icon from the group-and-level
 * config, sits offsetY above its anchor, and can clone its icon for a fly-out effect.
 * SetBuildingLevelUpData must run before GetCloneIcon, because both read the config.
 */
using System;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class BuildingLevelUpData : SceneTipsData
{
    private UIButton btn;
    private UIImageLoader iconLoader;
    private GFunctionBuildingLevelUPConfig levelUPConfig;
    private Transform iconTran;

    protected override void Init()
    {
        base.Init();
        var curTransform = this.transform;
        btn = new UIButton();
        btn.init(curTransform.gameObject);
        iconTran = curTransform.Find("anim/icon");
        iconLoader = new UIImageLoader();
        iconLoader.init(iconTran.gameObject);

        btn.click = BtnClick;
    }

    public void SetBuildingLevelUpData(int groupId, int level)
    {
        levelUPConfig = GFunctionBuildingLevelUPConfig.getG(groupId, level);
        iconLoader.load(levelUPConfig.rewardIcon);
        worldOffsetPosition = Vector3.up * levelUPConfig.offsetY;
    }
    private void BtnClick()
    {
        // Ignored while offline; otherwise it calls GetForbidState and discards the result.
        if (!HGameC.player.hsystem.checkOnline())
            return;
        Singleton<BuildingInputSystem>.Instance.GetForbidState();
    }

    public GameObject GetCloneIcon()
    {
        // The copy is placed beside the bubble in the same parent; the caller is responsible for
        // destroying it.
        var icon = UnityEngine.Object.Instantiate(iconTran.gameObject);
        var iconLoader = new UIImageLoader();
        iconLoader.init(icon);
        iconLoader.load(levelUPConfig.rewardIcon);
        icon.transform.SetParent(transform.parent, false);
        return icon;
    }
}
