/*
 * Overlay with a skip button for a building-task NPC dialog. Entering slides the top bar in and
 * restarts a TimePassData timer, and a click only skips once that timer reports over.
 */
using DG.Tweening;
using GamePlus.manager;
using ShineEngine;
using src.game.control;
using UnityEngine;

public class HBuildingTaskNpcSpeakSkipUI : HGameUIBase
{
    public HPlayer hme = HGameC.player;

    private UIModel_buildingTaskNpcSpeakSkipUI _model;
    //时间控制器
    private TimePassData _passData = TimePassData.createForOver(500);

    protected override UIModel createModel()
    {
        return _model = new UIModel_buildingTaskNpcSpeakSkipUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();
        _model.Button_skip.click = OnClickButtonSkip;
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();
        _passData.reStart();
        _model.Text_skip.setString(GTextEnum.Click_skip);
        PlayAnimation();
    }

    protected override void onExit()
    {
        base.onExit();
    }

    private void PlayAnimation()
    {
        // The top bar starts 150 units up and slides down to 0 over 0.3 seconds.
        _model.top.transform.anchoredPosition = new Vector2(0, 150);
        _model.top.transform.DOAnchorPosY(0, 0.3f);
    }

    private void OnClickButtonSkip()
    {
        // Restarting the timer after an accepted click blocks a second skip until the timer runs
        // out again.
        if (!_passData.isOver())
            return;
        _passData.reStart();
        Singleton<BuildingTaskActionController>.Instance.SkinDialogAction();
        hide();
    }
}
