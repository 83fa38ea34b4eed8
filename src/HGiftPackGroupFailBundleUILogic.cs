/*
 * Runs the fail bundle page inside the gift pack group window, showing two fixed offers, left and
 * right, each taken from a shop good id held by player util. init builds item slot tools for both
 * columns and subscribes to an event that redraws both offers. onEnter redraws them and starts a
 * one-shot poll, which collects the active slot animators and plays them one after another. Each
 * offer's button turns gray and ignores clicks once a saved flag marks that good as bought.
 */
using System.Collections.Generic;
using DG.Tweening;
using GamePlus;
using GamePlus.Analysis;
using GamePlus.bean;
using src.game.view.tool;
using ShineEngine;
using TriPeaks.UI;
using src.hotfix.component.Tripeaks.Utils;
using Tripeaks.Utils;
using Tripeaks.Utils.bean;
using Tripeaks.Utils.config;
using Tripeaks.Utils.Data;
using Tripeaks.Utils.events;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;


/// <summary>
/// 【giftPackGroupFailBundleUILogic】UI
/// </summary>
public class HGiftPackGroupFailBundleUILogic : HGameUILogicBase
{
    public HPlayer hme = HGameC.player;
    private int _TerverIndex = -1;
    private int _timeIndex = -1;
	private UIModel_giftPackGroupFailBundleUILogic _model;
	private List<Animator> anims;
    private int animIndex;
    public static HGiftPackGroupFailBundleUILogic create()
    {
        var logic = new HGiftPackGroupFailBundleUILogic();
        // 48 is passed to construct as this logic's id.
        logic.construct(48);
        return logic;
    }

    protected override UIModel createModel()
    {
        return _model = new UIModel_giftPackGroupFailBundleUILogic();
    }

    protected override void initModelObject()
    {
        // 挂载到特定的预设脚本GameObject下
        _modelObject.transform.SetParent(HGameUI.giftPackGroup.getModel().failBundle.transform, false);
        _modelObject.transform.localPosition = Vector3.zero;
        base.initModelObject();
    }

    protected override void init()
    {
        base.init();
	    anims = new List<Animator>(10);
        // Both lists are cleared first, so a repeated init does not duplicate tools.
        _leftItemCommonShowTools.clear();
        _rightItemCommonShowTools.clear();
        // Slots are looked up by the name itemCommon2 plus an index, so a column with N children
        // must hold children named itemCommon20 up to itemCommon2 followed by N-1.
        for (int i = 0; i < _model.right.transform.childCount; i++)
        {
            UIElement_itemCommon2 itemCommon2 = new UIElement_itemCommon2();
            itemCommon2.init(_model.right.transform.Find("itemCommon2" + i).gameObject);
            _rightItemCommonShowTools.add(new ItemCommonShowTool(itemCommon2));
        }
        for (int i = 0; i < _model.left.transform.childCount; i++)
        {
            UIElement_itemCommon2 itemCommon2 = new UIElement_itemCommon2();
            itemCommon2.init(_model.left.transform.Find("itemCommon2" + i).gameObject);
            _leftItemCommonShowTools.add(new ItemCommonShowTool(itemCommon2));
        }
        // Event 560 redraws both offers.
        registPlayerEventListener(560, onRefreshFailBundle);
    }

    
    
    // 析构方法（释放UI时调用）
    protected override void dispose()
    {
        base.dispose();
    }

    protected override void hideOver()
    {
        base.hideOver();
        // When hiding finishes, both intervals are stopped and their handles reset.
        if (this._TerverIndex != -1)
        {
            this.clearInterval(this._TerverIndex);
            this._TerverIndex = -1;
        }
        if (this._timeIndex != -1)
        {
            this.clearInterval(this._timeIndex);
            this._timeIndex = -1;
        }
    }
    
    private ShineEngine.SList<ItemCommonShowTool> _leftItemCommonShowTools = new ShineEngine.SList<ItemCommonShowTool>();
    private ShineEngine.SList<ItemCommonShowTool> _rightItemCommonShowTools = new ShineEngine.SList<ItemCommonShowTool>();
    
    protected override void onEnter()
    {
        base.onEnter();
        _model.title_txt.setString(FunctionConfig.get((int) FunctionBundle.FailBundle).showName);
	    // anims is emptied on each opening so that the animators are collected again without
	    // repeats.
	    anims.Clear();
        onRefreshView();
        EventTracker.Instance().LogEvent("fail_bundle_in");
        // CheckContent runs on the first tick and then clears itself, so the animators are
        // gathered once per opening.
        _TerverIndex = setInterval(CheckContent, 50);
        HGameC.playerUtil.EnterFunction((int)FunctionBundle.FailBundle);
    }
    
    private void onRefreshFailBundle()
    {
        onRefreshView();
    }
    
    private void onRefreshView()
    {
        refreshSetBundleItem(HGameC.playerUtil.failBundle1GoodId, GGlobal.failBundle1Discount, _model.Button_left_liuguang,
            _model.Button_left_Text, _model.Button_left_Button, _model.sale_left, _model.sale_left_Text_sale1,
            _leftItemCommonShowTools);
        refreshSetBundleItem(HGameC.playerUtil.failBundle2GoodId, GGlobal.failBundle2Discount, _model.Button_right_liuguang,
            _model.Button_right_Text, _model.Button_right_Button, _model.sale_right, _model.sale_right_Text_sale1,
            _rightItemCommonShowTools);
    }

    private void CheckContent(int passTime)
    {
        // The reward slots shown, left column then right, are played in that order.
        for (int i = 0; i < _model.left.transform.childCount; i++)
        {
            AddAnimator(_model.left.transform.GetChild(i));
        }
        for (int i = 0; i < _model.right.transform.childCount; i++)
        {
            AddAnimator(_model.right.transform.GetChild(i));
        }
        StartPlayAnim();
        if (_TerverIndex > 0)
        {
            this.clearInterval(_TerverIndex);
            _TerverIndex = -1;
        }
    }

    /// <summary>
    /// 开始动画
    /// </summary>
    private void StartPlayAnim()
    {
        animIndex = 0;
        // Each 50 tick starts the next animator, so 6 slots start 50 apart over 300.
        _timeIndex = setInterval(PlayAnimator, 50);
    }

    private void AddAnimator(Transform root)
    {
        Animator animator = root.GetComponent<Animator>();
        // Only slots active in the hierarchy join the sequence, so hidden empty slots are skipped.
        if (animator != null && animator.transform.gameObject.activeInHierarchy)
        {
            anims.Add(animator);
        }
    }

    private void PlayAnimator(int passTime)
    {
        // Once past the last animator, the interval is cleared.
        if (animIndex > anims.Count - 1)
        {
            if (_timeIndex > 0)
            {
                this.clearInterval(_timeIndex);
            }
            return;
        }
        Animator animator = anims[animIndex];
        animator.enabled = true;
        string name = "New State 0";
        // The animator restarts this state from the beginning on layer 0.
        animator.Play(name,0,0);
        animIndex++;
    }
    

    // 开始隐藏（此时播放关闭动画，当关闭动画播放完后，会自动调用dispose）
    protected override void onExit()
    {
        base.onExit();
    }


    private void RefOpenTime()
    {
        if (HGameC.playerSave.getStringLong("faile_bundle") < 1)
        {
            long endTs = DateControl.getTimeMillis() + GGlobal.failBundleCowntDown * 1000;
            HGameC.playerSave.setStringLong("faile_bundle", endTs);
        }
    }
    
    private void refreshSetBundleItem(int failBundleGoodId, float failBundleDiscount, UIRawImage liuguang, UIText button_Text, UIButton button_Button, UIObject sale, UIText sale_Text_sale, SList<ItemCommonShowTool> itemCommonShowTools)
    {
        GRmbShopConfig shopConfig = GRmbShopConfig.getG(failBundleGoodId);
        FbEventLog.Instance.log_view_content(failBundleGoodId);
        SList<ItemData> items = RewardConfig.get(shopConfig.rewardID).getShowItems();
        // Slots beyond the reward count are emptied and hidden; with 4 slots and 3 rewards, slot 3
        // is hidden.
        for (int i = 0; i < itemCommonShowTools.length(); i++)
        {
            if (i < items.length())
            {
                itemCommonShowTools.get(i).itemData(items.get(i));
            }
            else
            {
                itemCommonShowTools.get(i).itemData(null);
                itemCommonShowTools.get(i).setActive(false);
            }
        }
        // The bought flag is read from the player save key fail_bundle_{goodId}, and the shine
        // effect shows only when the good is not bought.
        bool charged = HGameC.playerSave.getBool(string.Format("fail_bundle_{0}",failBundleGoodId));
        liuguang.setActive(!charged);
        if (charged)
        {
            GGameUtils.turnGray(button_Button.gameObject);
        }
        else
        {
            GGameUtils.removeMaterial(button_Button.gameObject);
        }
        // The label shows the platform price of the good.
        button_Text.setString(OsUtil.Price(shopConfig.id).ToString() ?? "");
        // Old listeners are removed before adding, so each refresh leaves one handler.
        button_Button.button.onClick.RemoveAllListeners();
        button_Button.button.onClick.AddListener(() =>
        {
            // charged is captured when the view is drawn, so after a purchase the button ignores
            // clicks only once the view is redrawn, for example by event 560.
            if (charged)
            {
                return;
            }
            EventTracker.Instance().LogEvent("fail_bundle_start_buy");
            // The purchase callback is empty, and the FailBundle function id is passed as the last
            // argument.
            HGameC.purchase.Purchase(shopConfig.id, result => 
            {
            }, 0,0,"",-1,-1,string.Format("{0}", (int) FunctionBundle.FailBundle));
        });
        // A positive discount shows the sale badge as discount × 100, so 0.5 shows 50; zero or
        // less hides the badge.
        if (failBundleDiscount > 0)
        {
            sale.setActive(true);
            sale_Text_sale.setString(string.Format("{0}",failBundleDiscount*100));
        }
        else
        {
            sale.setActive(false);
        }
        
    }
}
