/*
 * Runs the battle-pass version of the dream florist screen on top of HDreamFloristUI. FloristInit
 * copies this layout's widgets into the shared _commonModel and wires the buttons. FloristEnter
 * starts the battle-pass top view and calls OpenMain, which sends the open request, refreshes
 * water, pots and the flower book, and blocks screen clicks for 300 ms. On a harvest, the pot view
 * plays its own animation, then a flower icon tweens onto the top view's score icon, and the
 * tween's kill callback advances the score slider and may queue a guide dialog.
 */
using System;
using DG.Tweening;
using ShineEngine;
using src.game.view.tool;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class HDreamFloristBPUI : HDreamFloristUI
{
    /// <summary>
    /// Set once in createModel; every widget lookup below reads this typed instance.
    /// </summary>
    private UIModel_dreamFloristBPUI _model;

    private hotfix.ActivityBattlePassTopView _battlePassTopView;

    /// <summary>
    /// Holds the single running fly tween; ClearTweener kills it before a new one starts, and its
    /// OnKill callback sets it back to null.
    /// </summary>
    private Sequence _sequence;

    public HPlayer hme = HGameC.player;

    /// <summary>
    /// Reused list: RefreshFlowerBookData clears and refills it, then hands it to the scroll.
    /// </summary>
    private SList<hotfix.DreamFloristBookData> _floristBookDatas = new SList<hotfix.DreamFloristBookData>();

    protected override UIModel createModel()
    {
        // Stores the instance it returns, so the base class and this class share one model object.
        return _model = new UIModel_dreamFloristBPUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();
        registPlayerEventListener(414, OnUIHide);
    }

    protected override void FloristInit()
    {
        // Shared florist logic works through _commonModel, so these references must be copied
        // before InitPotUIView and InitDiscUIView run below.
        _commonModel.flowerDisc = _model.flowerDisc;
        _commonModel.Button_flowerDisc = _model.Button_flowerDisc;
        _commonModel.Button_reap = _model.Button_reap;
        _commonModel.waterResourceColumnItem = _model.waterResourceColumnItem;
        _commonModel.sack = _model.sack;
        _commonModel.Effect_sack = _model.Effect_sack;
        _commonModel.Spine_sack = _model.Spine_sack;
        _commonModel.Text_sack = _model.Text_sack;
        _commonModel.Text_waterTime = _model.Text_waterTime;

        _enterLevelBtnViewTool = new EnterLevelBtnViewTool(_model.enterLevelBtnView, OnButtonEnterLevelClick);
        _activityGiftShowTool = new ActivityGiftShowTool(_model.btnGiftShow);
        _resourceColumnShowTool = new ResourceColumnShowTool(_model.commonResourceColumn.gameObject);
        // Currency type 1 gets a click handler; currency type 10 is added without one.
        _resourceColumnShowTool.AddResourceByCurrencyType(1, OnClickBtnNodeCoin);
        _resourceColumnShowTool.AddResourceByCurrencyType(10);

        _battlePassTopView = new hotfix.ActivityBattlePassTopView(_model.activityBattlePassTopView);

        _commonModel.waterResourceColumnItem.Button.click = OnWaterButtonClick;

        _commonModel.Button_flowerDisc = _model.Button_flowerDisc;
        _model.Button_close.click = OnButtonCloseClick;
        _model.Button_help.click = OnButtonHelpClick;
        _commonModel.Button_reap.click = OnButtonReapClick;
        _commonModel.Button_flowerDisc.click = OnButtonFlowerDiscClick;

        _model.Button_handbook.click = OnButtonHandbookClick;
        _model.Button_flowerBookBg.click = OnButtonHandbookBgClick;

        _model.btnActivityShop.btnActivityShop.click = OnActivityShopButtonClick;

        // These run last, after _commonModel and the tools are filled, because they read them.
        InitPotUIView(_model.potRoot);
        InitDiscUIView(_model.flowerDisc);
        InitFlowerBook();
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void FloristDispose()
    {
        _battlePassTopView?.Dispose();
    }

    protected override void FloristEnter()
    {
        // The top view is entered for this activity before OpenMain. The delay flag is set here,
        // and the harvest path later animates the slider through PlaySliderAnim.
        _battlePassTopView.onEnter(_activityId, true, true, true);
        _battlePassTopView.IsDelayRefreshNum = true;
        PlaySoundByID(353);
        OpenMain();
        // Each time the activity shop hides, this repeats OpenMain's sack check and open request:
        // a sack count of 2 gives Seed, 0 gives Node.
        HGameUI.activityShop.addHideOverCall(()=>
        {
            _openSackNum = hme.dreamFlorist.CheckFloristSackNum(_functionId);
            _viewState = _openSackNum>0?ViewState.Seed:ViewState.Node;
            hme.dreamFlorist.OpenFloristRequest(_functionId);
        });
        HActivityShopUI.CheckShopButton(_functionId,_model.btnActivityShop);
    }

    protected override void onExit()
    {
        base.onExit();
    }

    protected override void FloristExit()
    {
        _battlePassTopView?.onExit();
    }

    private void OnButtonCloseClick()
    {
        // A close press first shuts an open flower book and returns; only a press with the book
        // closed hides the screen.
        if (_model.flowerBookPanel.gameObject.activeSelf)
        {
            CloseFlowerBookPanel();
            return;
        }
        hide();
    }

    void OnButtonHandbookClick()
    {
        OpenFlowerBookPanel();
    }

    void OnButtonHandbookBgClick()
    {
    }

    private void OnButtonReapClick()
    {
        // Throttles taps. The timer restarts before the online check, so a tap made while offline
        // still starts the wait.
        if (!_clickTimePassData.isOver())
        {
            return;
        }
        
        _clickTimePassData.reStart();
        
        if(!hme.hsystem.checkOnline(true))
            return;
        
        hme.dreamFlorist.HarvestFlowerRequest(_functionId, 0);
    }

    private void OnUIHide(object InId)
    {
        int temp = (int) InId;
    }

    protected override void OpenMain()
    {
        // Clears guides queued on an earlier visit so they are not replayed.
        GuideList.clear();
        
        CloseDiscView(false);

        // The state is Node unless at least one sack is open, in which case it is Seed.
        _openSackNum = hme.dreamFlorist.CheckFloristSackNum(_functionId);
        _enterLevelBtnViewTool.RefreshLevel();
        _viewState = ViewState.Node;
        if (_openSackNum > 0)
        {
            _viewState = ViewState.Seed;
        }

        hme.dreamFlorist.OpenFloristRequest(_functionId);

        InitTime(_model.node_time.transform);

        InitWaterColumn();
        RefreshWaterColumn();

        _activityGiftShowTool.initData(_functionId, GTextEnum.Newracing_gift, () =>
        {
        });

        // 屏蔽点击
        SetScreenClickActive(false);
        InitPotView();
        RefreshPotView();
        
        RefreshFlowerBookData();
        
        CloseFlowerBookPanel();
        
        // After 300 ms, clicks are re-enabled. The first-open dialog is checked only in Node
        // state, so it is skipped when sacks are waiting.
        setTimeOut(() =>
        {
            SetScreenClickActive(true);
            
            if (_viewState == ViewState.Node)
            {
                CheckAndPlayFirstOpenDialog();
            }
        }, 300);
    }

    // 播种对话
    protected override void CheckPlanFlowerHasGuide()
    {
        // Each guide check pairs a dialog id with a word-guide id. When CheckCanBPGuide refuses,
        // it returns without queueing anything.
        int specificDialogId = 859001;
        int showWordGuideId = 1243;
        if (!hme.dreamFlorist.CheckCanBPGuide(specificDialogId))
        {
            return;
        }
        
        AddGuide(new DIntData(){key = showWordGuideId,value = specificDialogId});

        CheckGuide();
    }

    // 浇水对话
    protected override void CheckUserWaterGuide(Action callback)
    {
        int specificDialogId = 859002;
        int showWordGuideId = 1244;
        if (!hme.dreamFlorist.CheckCanBPGuide(specificDialogId))
        {
            return;
        }
        // The caller's callback runs only when the guide is allowed, and before it is queued.
        callback?.Invoke();
        AddGuide(new DIntData(){key = showWordGuideId,value = specificDialogId});

        CheckGuide();
    }

    // 收获花朵对话
    protected override void CheckHarvestFlowerGuide(Action callback)
    {
        int specificDialogId = 859003;
        int showWordGuideId = 1245;
        if (!hme.dreamFlorist.CheckCanBPGuide(specificDialogId))
        {
            return;
        }
        
        // As with the water guide, a refused guide also skips the callback.
        callback?.Invoke();
        AddGuide(new DIntData(){key = showWordGuideId,value = specificDialogId});

        CheckGuide();
    }

    // 收获奖励对话
    protected void CheckHarvestRewardGuide()
    {
        int specificDialogId = 859004;
        int showWordGuideId = 1246;
        if (!hme.dreamFlorist.CheckCanBPGuide(specificDialogId))
        {
            return;
        }
        
        AddGuide(new DIntData(){key = showWordGuideId,value = specificDialogId});

        CheckGuide();
    }

    // 升级对话
    public void CheckHarvestLevelGuide()
    {
        int specificDialogId = 859006;
        int showWordGuideId = 1247;
        if (!hme.dreamFlorist.CheckCanBPGuide(specificDialogId))
        {
            return;
        }
        
        AddGuide(new DIntData(){key = showWordGuideId,value = specificDialogId});

        CheckGuide();
    }
    
    #region 图鉴

    void InitFlowerBook()
    {
        _model.sScroll.setDataAction(OnFlowerBookDisplay);
    }

    private void RefreshFlowerBookData()
    {
        // The score icon comes from the battle pass's scoreCurrency; a missing currency config
        // gives an empty icon path.
        var bpConfig = GActivityBattlePassMainConfig.getG(_functionId);
        var icon = GCurrencyConfig.getG(bpConfig.scoreCurrency);
        _floristBookDatas.clear();
        // Assumes funcConfigMap has an entry for _functionId; each flower config becomes one book
        // row, in config order.
        var dreamFloristFlowerConfigs = GDreamFloristFlowerConfig.funcConfigMap.get(_functionId);
        
        for (int i = 0; i < dreamFloristFlowerConfigs.Count; i++)
        {
            var data = new hotfix.DreamFloristBookData();
            var dreamFloristFlowerConfig = dreamFloristFlowerConfigs[i];
            data.FlowerConfig = dreamFloristFlowerConfigs[i];
            data.ScoreIcon = icon == null ? "" : icon.icon;
            // The score defaults to 1. If the flower item's first use action is of Currency type,
            // its third entry is used instead: for example, {Currency, x, 5} gives 5. The item
            // needs at least one use action with three entries.
            data.ScoreNum = 1;
            var tempItemConfig = GItemConfig.getG(dreamFloristFlowerConfig.flowerItem);
            if (tempItemConfig.useActions[0][0] == (int) ItemUseActionType.Currency)
            {
                data.ScoreNum = tempItemConfig.useActions[0][2];
            }
            _floristBookDatas.add(data);
        }
        _model.sScroll.setDataList(_floristBookDatas);
    }

    void OnFlowerBookDisplay(UIElement_dreamFloristBookItem uiElement,object arg2)
    {
        hotfix.DreamFloristBookData floristBookData = (hotfix.DreamFloristBookData) arg2;
        var dreamFloristFlowerConfig = floristBookData.FlowerConfig;
        uiElement.Image_flower.load(dreamFloristFlowerConfig.discIconPath);
        uiElement.Text_name.setString(dreamFloristFlowerConfig.name);
        // Sums every growth stage time in seconds and shows mm:ss. For example, 30+45+90 = 165
        // gives 2 minutes and 45 seconds, shown as "02:45". Totals of 100 minutes or more print
        // three minute digits.
        var totalSeconds = 0;
        for(int i = 0;i<dreamFloristFlowerConfig.growthStateElapsedTime.Length;i++)
        {
            totalSeconds += dreamFloristFlowerConfig.growthStateElapsedTime[i];
        }

        var minutes = totalSeconds / 60;
        var seconds = totalSeconds - minutes * 60;
        
        uiElement.Text_time.setText(string.Format("{0:D2}:{1:D2}",minutes,seconds));
        uiElement.Image_score.load(floristBookData.ScoreIcon);
        uiElement.Text_score.setString(floristBookData.ScoreNum.ToString());
    }

    void OpenFlowerBookPanel()
    {
        _model.flowerBookPanel.setActive(true);
    }

    void CloseFlowerBookPanel()
    {
        _model.flowerBookPanel.setActive(false);
    }

    #endregion

    #region 收获动画

    protected override void HarvestFlower(int potId, int seedId)
    {
        // Pot data and pot view are both looked up by the same potId; both must exist for the
        // callbacks below.
        var floristPotData = hme.dreamFlorist.GetDreamFloristData(_functionId).potMap.get(potId);
        var itemView = _potViewMap.get(potId);
        itemView.HarvestFlower(floristPotData, () =>
        {
            // Clicks stay blocked from the end of the pot's harvest animation until the fly
            // tween's callback finishes.
            SetScreenClickActive(false);
            FlyBPScoreAni(itemView,seedId,()=> 
            {
                _battlePassTopView.PlaySliderAnim(null);
                // The reward dialog is queued only when IsCanReceiveReward returns a non-null
                // result.
                if (hme.activityBattlePass.IsCanReceiveReward(_functionId) != null)
                {
                    CheckHarvestRewardGuide();
                }
                SetScreenClickActive(true);
            });
        });
    }

    private void FlyBPScoreAni(hotfix.DreamFloristPotItemView itemView,int seedId,Action callback)
    {
        var bpConfig = GActivityBattlePassMainConfig.getG(_functionId);

        // The icon starts at the harvest effect's origin, takes the score icon's size at twice its
        // scale, and is then reparented to the score icon. SetParent keeps world position by
        // default, so tweening localPosition to zero moves it onto the score icon's pivot.
        var startPos = itemView._uiElement.effect_harvest.transform as RectTransform;
        var endPos = _battlePassTopView._model.scoreIcon.transform as RectTransform;
        var flyObj = new GameObject("flyIcon");
        flyObj.transform.SetParent(startPos);
        var image = flyObj.AddComponent<Image>();
        var uiLoaderContainer = flyObj.AddComponent<ImageLoader>();
        var flyTransform = flyObj.GetComponent<RectTransform>();
        var dreamFloristFlowerConfig = GDreamFloristFlowerConfig.getG(_functionId, seedId);
        if (dreamFloristFlowerConfig!=null)
        {
            // Without a flower config, the icon has no image loaded but still flies.
            uiLoaderContainer.load(dreamFloristFlowerConfig.discIconPath);
        }
        flyTransform.localPosition = Vector3.zero;
        flyTransform.sizeDelta = endPos.sizeDelta;
        flyTransform.localScale = endPos.localScale * 2;
        image.transform.SetParent(endPos);
        // Killing a running sequence fires its OnKill, which destroys that icon and runs that
        // harvest's callback before the new tween starts.
        ClearTweener();
        _sequence = DOTween.Sequence();
        _sequence.Join(flyTransform.DOLocalMove(Vector3.zero, 0.8f));
        _sequence.OnComplete(() => {

        });

        // DOTween kills finished tweens by default, so this runs on normal completion as well as
        // on ClearTweener. It is the single place where the icon is destroyed and the callback
        // runs.
        _sequence.OnKill(() => {
            GameObject.Destroy(flyObj);
            _sequence = null;
            callback?.Invoke();
        });

    }

    private void ClearTweener()
    {
        // Only a playing sequence is killed; a paused or finished one is left alone.
        if (_sequence != null && _sequence.IsPlaying())
        {
            _sequence.Kill();//手动停止动画
        }
    }

    #endregion
}
