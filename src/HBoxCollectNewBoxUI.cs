/*
 * Popup that offers to open one new box. onEnter takes the box id from the second show argument
 * and shows that box's icon and open cost. The open button sends an OpenBox request if the player
 * has enough currency; otherwise it opens the star detail screen or the shop. When the
 * BoxCollect_OpenBoxCollect event delivers the item list, a 2500 ms opening animation plays, then
 * the rewards are shown, and this popup hides once the reward popup closes.
 */
using ShineEngine;
using Spine;
using Spine.Unity;
using TriPeaks.Global;

public class HBoxCollectNewBoxUI : HGameUIBase
{
    public HPlayer hme = HGameC.player;

    private UIModel_boxCollectNewBoxUI _model;

    //当前新宝箱
    private int _boxId;
    /// <summary>
    /// Reset to true on each onEnter and set to false once an open request is sent, so repeated
    /// clicks send only one request per showing.
    /// </summary>
    private bool _canClickOpenBox;

    protected override UIModel createModel()
    {
        return _model = new UIModel_boxCollectNewBoxUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();
        registPlayerEventListener(EventType.BoxCollect_OpenBoxCollect, OnOpenBoxCollect);

        _model.Button_close.click = OnClickBtnClose;
        _model.Button_giveUp.click = OnClickBtnClose;
        _model.Button_open.click = OnClickBtnOpen;
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();
        // With fewer than two show arguments _boxId keeps its previous value, which is 0 the first
        // time.
        if (_showArgs.Length > 1)
        {
            _boxId = (int)_showArgs[1];
        }
        _canClickOpenBox = true;

        RefreshUI();
    }

    protected override void onRefreshLanguage()
    {
        base.onRefreshLanguage();
        _model.Button_giveUp.setTextString(GTextEnum.Newchest_collect_desc_23);
        _model.Text_open.setString(GTextEnum.Newchest_collect_desc_9);
        _model.Text_title.setString(GTextEnum.Newchest_collect_desc_21);
        _model.Text_prompt.setString(GTextEnum.Newchest_collect_desc_22);
    }

    protected override void onExit()
    {
        base.onExit();
    }

    private void RefreshUI()
    {
        var next = GBoxCollectBoxConfig.getG(_funcID, _boxId);
        if (next != null)
        {
            _model.Image_cost.load(GCurrencyConfig.getG(next.openCost.key).icon);
            _model.Text_cost.setString($"x{next.openCost.value}");
            _model.Image_box.load(GItemConfig.getG(next.itemId).icon);
        }
        // The opening animation stays hidden until the open event arrives.
        _model.spine.setActive(false);
    }

    private void OnClickBtnClose()
    {
        hide();
    }

    private void OnClickBtnOpen()
    {
        if (!_canClickOpenBox)
        {
            return;
        }

        var next = GBoxCollectBoxConfig.getG(_funcID, _boxId);
        if (next != null)
        {
            if (hme.role.hasCurrency(next.openCost.key, next.openCost.value))
            {
                _canClickOpenBox = false;
                // The flag is cleared before the request is sent and is not set back here, so the
                // button stays inert until the next onEnter.
                hme.boxCollect.OpenBox(_funcID, -1, _boxId, true);
            }
            else
            {
                 // A missing Star currency leads to the star detail screen; any other currency
                 // leads to the shop.
                 if (next.openCost.key == CurrencyType.Star)
                {
                    HGameUI.starDetail.Open();
                }
                else
                {
                    HGameUI.shop.Open();
                }
            }
        }
    }

    private void OnOpenBoxCollect(object obj)
    {
        // A copy of the reward list is taken because it is used only after the 2500 ms delay.
        var list = ((SList<ItemData>)obj).clone();
        // The skin comes from hme.boxCollect.BoxId, not _boxId; if no config is found the
        // animation is skipped and the rewards are shown at once.
        GBoxCollectBoxConfig config = GBoxCollectBoxConfig.getG(_funcID, hme.boxCollect.BoxId);
        if (config != null)
        {
            _model.spine.setActive(true);
            _model.box.skeleton.Skeleton.SetSkin(config.spineName);
            _model.box.skeleton.AnimationState.SetAnimation(0, "kai", false);
            _model.light.skeleton.AnimationState.SetAnimation(0, "kai", false);
            setTimeOut(() =>
            {
                _model.spine.setActive(false);
                OpenBoxReward(list);
            }, 2500);
        }
        else
        {
            OpenBoxReward(list);
        }
    }

    private void OpenBoxReward(SList<ItemData> list)
    {
        if (list != null && list.size() > 0)
        {
            // hide runs after the reward popup closes; with a null or empty list nothing is shown
            // and this popup stays open.
            HGameUI.awesomeItem.addHideOverCall(hide);
            HGameUI.awesomeItem.show(list);
        }
    }
}
