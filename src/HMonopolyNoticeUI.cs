/*
 * Shows the notice for the activity whose id is the first show argument, with its background and
 * texts taken from the activity and notice configs. While isActivityOpenNotice holds, a countdown
 * to the activity's next start replaces the go button, and RushBtn is passed to initTime to swap
 * them back. Otherwise the button shows straight away. Pressing go hides the notice and opens the
 * window mapped to the activity.
 */
using ShineEngine;

public class HMonopolyNoticeUI : HGameUIBase
{
    public HPlayer hme = HGameC.player;
    private UIModel_monopolyNoticeUI _model;
    /// <summary>
    /// Set from _showArgs[0] on each show and used by the language, button and go handlers.
    /// </summary>
    private int activityId;

    protected override UIModel createModel()
    {
        return _model = new UIModel_monopolyNoticeUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();

        _model.Button_level.click = OnClickGo;
        _model.btn_close.click = hide;
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();

        // 参数默认为机制表活动ID
        if (_showArgs.Length > 0)
        {
            // The first argument must be a boxed int activity id.
            activityId = (int) _showArgs[0];

            onRefreshLanguage();

            var functionConf = GActivityConfig.getG(activityId);

            _model.img_icon.load(functionConf.noticeBg);

            if (hme.hactivity.isActivityOpenNotice(activityId))
            {
                _model.node_time.setActive(true);

                if (functionConf != null)
                {
                    // Milliseconds from now until the activity's next start time, used as the
                    // countdown length.
                    long time = functionConf.startTimeT.getNextTime() - DateControl.getTimeMillis();
                    initTime(_model.node_time.transform, time, RushBtn);
                }

                _model.Button_level.setActive(false);
            }
            else
            {
                RushBtn();
            }
        }
    }

    private void RushBtn()
    {
        // Swaps the timer for the go button and fires the guide event with the activity id as a
        // string.
        _model.node_time.setActive(false);
        _model.Button_level.setActive(true);
        GameC.guide.triggerEvent(GuideEvent.CLIENT_SHOW_LOGIN_NOTICE_SEC, activityId + "");
    }

    /*刷新语言*/
    private void onRefreshLanguage()
    {
        // The notice texts are looked up by the activity's functionID, not by the activity id
        // itself.
        GActivityNoticeConfig langConfig = GActivityNoticeConfig.getG(GActivityConfig.getG(activityId).functionID);

        _model.txt_title.setString(langConfig.title);
        _model.txt_dse.setString(langConfig.dse);
    }

    private void OnClickGo()
    {
        hide();
        
        // The target window comes from activityIDToUIIDdic, and the activity's functionID is
        // passed to WinManager.OpenWin.
        var noticeFunctionID = GActivityConfig.getG(activityId).functionID;
        var viewUIID = UIConfig.activityIDToUIIDdic.get(activityId);
        var viewUI = HGameC.ui.getUIByID(viewUIID);

        Tripeaks.Utils.WinManager.Instance.OpenWin(viewUI, false, -1, noticeFunctionID, true);
    }

    protected override void onExit()
    {
        base.onExit();
    }
}
