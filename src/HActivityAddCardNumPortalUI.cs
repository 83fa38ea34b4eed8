/*
 * Popup for the add-card-number portal activity. On enter it requires the player to be online,
 * loads the portal config keyed by efq, fills the texts and shows a countdown when a portal
 * already exists; it hides itself if any step fails. Confirm asks the activity manager for a map
 * id, sends the open request and enters the main level.
 */
using ShineEngine;
using hotfix;

public class HActivityAddCardNumPortalUI : HGameUIBase
{
    private UIModel_activityAddCardNumPortalUI _model;
    private GActivityAddCardNumPortalConfig _portalConfig;
    public HPlayer hme = HGameC.player;

    /// <summary>
    /// Click throttle: confirm is ignored until this is over, then restarted, so rapid repeat
    /// clicks send one request.
    /// </summary>
    private TimePassData _clickTimePassData = TimePassData.createForOver(100);

    protected override UIModel createModel()
    {
        return _model = new UIModel_activityAddCardNumPortalUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();
        _model.Button_confirm.click = OnButtonConfirmClick;
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();
        if (!hme.hsystem.checkOnline(true))
        {
            this.hide();
            return;
        }
        // A missing config is logged with efq and the popup closes.
        _portalConfig = GActivityAddCardNumPortalConfig.getG(efq);
        if (_portalConfig == null)
        {
            Ctrl.errorLog("加n传送门没有没有配置，functionId:", efq);
            this.hide();
            return;
        }

        _model.Text_title.setText(GTextEnum.AddCardNumPortal_title);
        _model.Text_content.setText(string.Format(GTextEnum.AddCardNumPortal_content, _portalConfig.addCardNum.ToString()));
        _model.Button_confirm.setTextString(GTextEnum.AddCardNumPortal_confirm);
        // The countdown node appears only when the manager reports an existing portal.
        if (Singleton<AddCardNumPortalActivityManager>.Instance.CheckHasAddNumPortal())
        {
            _model.node_time.setActive(true);
            InitTime();
        }
        else
        {
            _model.node_time.setActive(false);
        }
        Singleton<AddCardNumPortalActivityManager>.Instance.Log_addN_open();
    }

    protected override void onExit()
    {
        base.onExit();
    }

    private void OnButtonConfirmClick()
    {
        if (!_clickTimePassData.isOver()) return;
        _clickTimePassData.reStart();
        // A map id of 0 means no portal can be opened, so the popup just closes.
        int mapId = Singleton<AddCardNumPortalActivityManager>.Instance.CheckCanOpenAddNumPortal();
        if (mapId == 0)
        {
            this.hide();
            return;
        }
        if (!hme.hsystem.checkOnline(true))
        {
            this.hide();
            return;
        }
        // The request is sent before the popup hides and the player enters the main level.
        Singleton<AddCardNumPortalActivityManager>.Instance.OpenPortalRequest(mapId);
        this.hide();
        hme.hrole.enterMainLevel();
    }

    private void InitTime()
    {
        long timeMillis = DateControl.getTimeMillis();
        // Remaining milliseconds; example: an end time 90000 ms from now passes 90000 to initTime,
        // while zero or less closes the popup at once.
        long timeTemp = Singleton<AddCardNumPortalActivityManager>.Instance.GetAddNumPortalEndTime() - timeMillis;
        if (timeTemp <= 0)
        {
            this.hide();
            return;
        }
        // The popup closes when the countdown finishes.
        initTime(_model.node_time.transform, timeTemp, () =>
        {
            this.hide();
        }, null);
    }
}
