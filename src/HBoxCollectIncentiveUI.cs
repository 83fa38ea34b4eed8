/*
 * Popup for the box-collect incentive of one function ID, with two states chosen from
 * incentiveEndTime. While the incentive is running it hides the purchase part and shows a
 * countdown; otherwise it shows the purchase part with the cost from the main config. The open
 * button calls BuyIncentive. The BoxCollectBuyIncentive event and the end of the countdown both
 * re-run RefreshUI to switch state.
 */
using ShineEngine;

public class HBoxCollectIncentiveUI : HGameUIBase
{
    public HPlayer hme = HGameC.player;

    private UIModel_boxCollectIncentiveUI _model;

    protected override UIModel createModel()
    {
        return _model = new UIModel_boxCollectIncentiveUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();
        _model.Button_open.click = OnOpenClick;
        _model.Button_close.click = hide;
        registPlayerEventListener(EventType.BoxCollectBuyIncentive, RefreshUI);
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();
        RefreshUI();
    }

    protected override void onExit()
    {
        base.onExit();
    }

    protected override void onRefreshLanguage()
    {
        base.onRefreshLanguage();
        _model.Text_title.setString(GTextEnum.Box_collect_incentive_title);
        _model.Text_prompt.setString(GTextEnum.Box_collect_incentive_desc);
    }

    private void RefreshUI()
    {
        BoxCollectData boxCollectData = hme.boxCollect.getHPartData().funcMap.get(_funcID);
        if (boxCollectData==null)
        {
            return;
        }

        // Remaining milliseconds of the running incentive; for example an end 60000 ms after now
        // gives 60000 and the countdown state, while zero or less gives the purchase state.
        long time = boxCollectData.incentiveEndTime - hme.getTimeMillis();
        if (time > 0)
        {
            // Scaling to zero hides the purchase root while leaving it active.
            _model.root.transform.localScale = UnityEngine.Vector3.zero;
            _model.Text_1.transform.localScale = UnityEngine.Vector3.one;
            _model.Text_1.setString(GTextEnum.Box_collect_button);

            _model.node_time2.setActive(true);
            // When the countdown reaches zero TimeEnd re-runs RefreshUI, which then finds no time
            // left and shows the purchase state.
            initTime(_model.node_time2.transform, time, TimeEnd, null);
        }
        else
        {
            _model.root.transform.localScale = UnityEngine.Vector3.one;
            _model.Text_1.transform.localScale = UnityEngine.Vector3.zero;
            _model.node_time2.setActive(false);
            GBoxCollectMainConfig boxCollectMainConfig = GBoxCollectMainConfig.getG(_funcID);
            if (boxCollectMainConfig!=null)
            {
                // The cost pair gives the currency type as key, used for the icon, and the amount
                // as value.
                _model.Image_cost.load(GCurrencyConfig.getG(boxCollectMainConfig.incentiveCost.key).icon);
                _model.Text_cost.setString("x"+GGameUtils.FormatCoinShow(boxCollectMainConfig.incentiveCost.value));
            }
        }
    }

    private void TimeEnd()
    {
        RefreshUI();
    }

    private void OnOpenClick()
    {
        // Only the purchase request is sent here; the popup changes state when the
        // BoxCollectBuyIncentive event arrives.
        hme.boxCollect.BuyIncentive(_funcID);
    }
}
