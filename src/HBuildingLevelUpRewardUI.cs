/*
 * Claims every building level-up reward the player can claim as the panel opens, and shows one
 * cloned icon per claimed reward in a horizontal row. Clicking the mask flies the icons along an
 * arc toward the outer open-button position, and the panel hides once every icon lands or after
 * four seconds. The cloned icons live in cacheLoader, and onExit destroys them and resets the
 * click flag and landed count.
 */
using System;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 热更-建筑升级大奖
/// </summary>
public class HBuildingLevelUpRewardUI:HGameUIBase
{
    private UIModel_buildingLevelUpRewardUI _model;
    /** 服务器玩家 */
    public HPlayer hme=HGameC.player;
    /// <summary>
    /// Cloned reward icons in creation order; PlayEffect indexes into it and onExit destroys each
    /// entry.
    /// </summary>
    private SList<ImageLoader> cacheLoader=new SList<ImageLoader>();
    /// <summary>
    /// Set by the first click so later clicks do nothing until enter or exit resets it.
    /// </summary>
    private bool isFly;
    /// <summary>
    /// Icons whose flight has finished, compared against cacheLoader.Count to decide when to hide.
    /// </summary>
    private int count;
    protected override UIModel createModel()
    {
        return _model=new UIModel_buildingLevelUpRewardUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();
        _model.mask.click = BtnReward;
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();
        isFly = false;
        // Re-enabled so new icons line up in a row; BtnReward disables it before tweening them.
        _model.layout.gameObject.GetComponent<HorizontalLayoutGroup>().enabled = true;
        hme.functionBuildingLevelUP.getHPartData().dataMap.forEachS((id,data) =>
        {
            if (hme.functionBuildingLevelUP.IsCanReward(id))
            {
                // The reward is claimed here on open; the click only plays the animation.
                hme.functionBuildingLevelUP.receiveReward(id);
                var icon = GetIcon();
                icon.load(GFunctionBuildingLevelUPConfig.getG(data.id, data.level).rewardIcon);
                icon.gameObject.SetActive(true);
            }
        });
    }

    protected override void onExit()
    {
        base.onExit();
        for (int i=0; i< cacheLoader.Count; i++)
        {
            //防止残留
            GameObject.DestroyImmediate(cacheLoader[i].gameObject);
        }
        cacheLoader.clear();
        count = 0;
        isFly = false;
    }

    private void BtnReward()
    {
        if (isFly) return;
        isFly = true;
        setTimeOut(() => {hide(); }, 4000);
        // Disabled so the layout group does not override the tweened positions.
        _model.layout.gameObject.GetComponent<HorizontalLayoutGroup>().enabled = false;
        Vector3 pos = HGameUI.gameOuter.GetOpenBtnPos();
        for (int i= 0; i< cacheLoader.Count; i++)
        {
            // Reparenting keeps the world position, so localPosition below is read relative to the
            // panel root.
            cacheLoader[i].transform.SetParent(_model.transform);
            Vector3[] posArr = new Vector3[3];
            posArr[0] = cacheLoader[i].transform.localPosition;
            posArr[2] = pos;
            // Control point is the midpoint raised 200 units: from (0,0,0) to (400,0,0) it is
            // (200,200,0), giving an arc.
            posArr[1] = ((posArr[0] + posArr[2]) / 2) + Vector3.up * 200;
            PlayEffect(i, posArr);
        }
    }

    private void PlayEffect(int i,Vector3[] position)
    {
        cacheLoader[i].transform.DOScale(0.2f, 0.7f);
        cacheLoader[i].transform.DOLocalPath(position, 0.8f, PathType.CatmullRom, PathMode.TopDown2D)
            .OnComplete(() =>
        {
            cacheLoader[i].gameObject.SetActive(false);
            count = count + 1;
            // With three icons, hide runs when the third flight completes.
            if (count >= cacheLoader.Count)
            {
                hide();
            } 
        }).SetAutoKill();
    }

    private ImageLoader GetIcon()
    {
        GameObject obj = GameObject.Instantiate(_model.icon.gameObject);
        obj.transform.SetParent(_model.layout.transform, false);
        var loader = obj.GetComponent<ImageLoader>();
        cacheLoader.add(loader);
        return loader;
    }
}
