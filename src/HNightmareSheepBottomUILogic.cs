/*
 * Runs the bottom bar of the nightmare sheep screen. It handles the more-cards button, which is
 * paid for with owned bag items, with a currency-1 shop purchase, or by opening the shop. It also
 * shows and hides that button through its animator, and while the button is shown it drives a
 * pulsing scale and outline effect on the button and the wild prop card. `init` takes its UI
 * elements from the model owned by `HGameUI.nightmareSheep`. `onEnter` binds the current card
 * scene and level config and registers the effect targets. The parent UI forwards
 * `SetMoreCardActive` and `OnMoreCardAvailable` calls here.
 */
using System;
using DG.Tweening;
using Game;
using GamePlus.Analysis;
using GamePlus.utils;
using hotfix;
using hotfix.view.tool;
using ShineEngine;
using TriPeaks;
using TriPeaks.Global;
using TriPeaks.UI;
using UnityEngine;
using UnityEngine.UI;
using HRole = HRolePart;

public class HNightmareSheepBottomUILogic : GameUILogicBase
{
  public HPlayer hme = HGameC.player;
  /// <summary>
  /// Pending timeout id for each pulsing transform, so a new scale loop cancels the previous one
  /// instead of running two loops on one object.
  /// </summary>
  private readonly SMap<Transform, int> _noCardTimerMap = new SMap<Transform, int>();
  private UIModel_nightmareSheepUI _model;
  private GMapLevelConfig _levelConfig;
  private CardSceneBase _scene;
  private GameInnerMoreCardTool _moreCardTool;
  private Animator moreCardAnimator;
  private Image moreCardsImg;
  /// <summary>
  /// Stays false until `InitNoCardEffect` has filled the target lists; until then, effect calls do
  /// nothing.
  /// </summary>
  private bool _isNoCardEffectEnable;
  /// <summary>
  /// Current effect state; the scale loops stop at their next timeout once this is false.
  /// </summary>
  private bool _isNoCardEffect;
  private const string NoCardMaterialName = "mat/NoCardOutline.mat";
  private const float NoCardScale = 0.1f;
  private const float NoCardScaleUpDuration = 0.2f;
  private const float NoCardScaleDownDuration = 0.2f;
  private const float NoCardScaleDuration = 1f;
  /// <summary>
  /// Transforms that pulse in scale; `_outlineList` holds the objects that get the outline material
  /// and component. The wild prop card is in both lists.
  /// </summary>
  private readonly SList<UIObject> _scaleList = new SList<UIObject>();
  private readonly SList<UIObject> _outlineList = new SList<UIObject>();

  public GameInnerMoreCardTool MoreCardTool => _moreCardTool;

  /// <summary>
  /// Factory used by `HNightmareSheepUI`, which registers the returned instance as one of its
  /// logics.
  /// </summary>
  public static HNightmareSheepBottomUILogic create()
  {
    HNightmareSheepBottomUILogic sheepBottomUiLogic = new HNightmareSheepBottomUILogic();
    sheepBottomUiLogic.construct(63);
    return sheepBottomUiLogic;
  }

  /// <summary>
  /// Needs the nightmare sheep UI model to exist already, because every element here is looked up
  /// from it.
  /// </summary>
  protected override void init()
  {
    base.init();
    this._model = HGameUI.nightmareSheep.getModel();
    this._moreCardTool = new GameInnerMoreCardTool(this._model.BottomAll_MoreCards);
    this.moreCardAnimator = this._moreCardTool.UIElement.BottomAll_MoreCards_root.gameObject.GetComponent<Animator>();
    this.moreCardsImg = this._moreCardTool.UIElement.BottomAll_MoreCards_root_btn.gameObject.GetComponent<Image>();
    this._moreCardTool.UIElement.BottomAll_MoreCards_root_btn.click = (System.Action) (() => this.OnClickMoreCardBtn());
  }

  protected override void dispose() => base.dispose();

  /// <summary>
  /// The scene and level config are fetched on each enter, not in `init`, because they belong to
  /// the current game.
  /// </summary>
  protected override void onEnter()
  {
    base.onEnter();
    this._scene = HGameC.card.GetCardSceneBase();
    this._levelConfig = this._scene.getGMapLevelConfig();
    this._moreCardTool.OnEnter();
    this.InitNoCardEffect();
  }

  protected override void onExit() => base.onExit();

  /// <summary>
  /// Chooses one of three paths. If the owned count of item {111,1} covers the role's cost, those
  /// items are spent. Otherwise, if currency 1 covers `getAddCardCost`, the owned items are
  /// removed, a shop entry is bought and the shortfall is consumed. Otherwise the shop opens, but
  /// only if the online check passes.
  /// </summary>
  private void OnClickMoreCardBtn()
  {
    GameC.guide.triggerEvent(1009);
    int f1 = this.hme.hbag.getAllToolPropNum(new int[2]
    {
      111,
      1
    });
    HRole hrole1 = this.hme.hrole;
    int propCostNum1 = hrole1.getPropCostNum();
    if (f1 >= propCostNum1)
    {
      this._scene.UseMoreCardFiveAddDropItem();
      GGameC.player.dispatch(411, (object) 1);
      this.hme.hbag.UserItemOffline(new int[2]
      {
        111,
        1
      }, true, hrole1.getPropCostNum());
      HGameC.cardRecord.RecordCommand(CardRecordCommandType.GameInnerUI, 2, 1);
    }
    else
    {
      // Shortfall between the cost and the owned items; for example, cost 3 with 1 owned gives 2.
      int num = hrole1.getPropCostNum() - f1;
      GCoinShopPropConfig g = GCoinShopPropConfig.getG(GGlobal.betAddCardItemId);
      int key = g.shopIDs[0];
      // A bet-specific shop entry is used only when `numBet` has at least 3 entries and the
      // shortfall is 1 to 3; a shortfall of 2 picks `betShopIDs[1]`, and anything else keeps
      // `shopIDs[0]`.
      if (g.numBet.Length >= 3 && num >= 1 && num <= 3)
        key = g.betShopIDs[num - 1];
      GCoinShopConfig gcoinShopConfig = GCoinShopConfig.getG(key);
      int addCardCost = this._moreCardTool.getAddCardCost();
      if (this.hme.hrole.hasCurrency(1, (long) addCardCost))
      {
        this._scene.UseMoreCardFiveAddDropItem();
        if (this._levelConfig.useType == 14)
          EventTracker.Instance().Add("cost_currency", (object) (1.ToString() + "," + addCardCost.ToString())).Add("level_num", (object) (this._scene.CurLayer + 1)).LogEvent("daily_game_add_five_card_buy");
        this.hme.hrole.delayRefreshCoin.reStart();
        // The partially owned items are removed first, so the purchase plus the shortfall together
        // stand for the full cost.
        if (f1 > 0)
          this.hme.hbag.RemoveItemOffline(new int[2]{ 111, 1 }, f1);
        // The purchase counter read here is raised by `OnMoreCardAvailable`, so repeated buys pass
        // a growing count to the store.
        int buyPropTimes = this._scene.GetGamePropPart().getBuyPropTimes(ConstData.item_add_card);
        this.hme.store.buyShopItemOffLine(3, gcoinShopConfig.id, buyPropTimes);
        GamePlusLog.Instance.GpLogGoldSpend("gold_buy_additional", addCardCost, PlayerUtil.GetItemConfigByProductId(gcoinShopConfig.id).id.ToString(), "addCard");
        this.hme.hbag.UserItemOffline(GGlobal.betAddCardItemId, true, num);
        HGameC.cardRecord.RecordCommand(CardRecordCommandType.GameInnerUI, 2, 3, addCardCost);
      }
      else
      {
        // Offline, the click ends without recording a command.
        if (!this.hme.hsystem.checkOnline(true))
          return;
        HGameC.cardRecord.RecordCommand(CardRecordCommandType.GameInnerUI, 2, 2);
        HGameUI.nightmareSheep.ShopOpen(false);
      }
    }
  }

  /// <summary>
  /// `raycastTarget` is set on every call. The appear or disappear animation plays only when the
  /// state actually changes, so repeated calls don't replay it. While active, every call shows the
  /// button again and refreshes its drop item.
  /// </summary>
  public void SetMoreCardActive(bool InActive, bool needLog = true)
  {
    this.moreCardsImg.raycastTarget = InActive;
    if (InActive != this._moreCardTool.MoreCardBtnState)
    {
      this._moreCardTool.MoreCardBtnState = InActive;
      this.moreCardAnim(InActive, needLog);
    }
    if (InActive)
    {
      this._moreCardTool.showMoreCardBtn();
      GamePlusLog.Instance.setIsShowAddCards(true);
    }
    if (!InActive)
      return;
    this._moreCardTool.SetDropItem();
  }

  /// <summary>
  /// Wraps the effect in a try/catch so that a failure in it is only logged locally and doesn't
  /// break the animation path that calls it.
  /// </summary>
  public void SetNoCardEffect(bool isActive)
  {
    try
    {
      this.SetNoCardEffect1(isActive);
    }
    catch (Exception)
    {
      Ctrl.localLog("SetNoCardEffect error");
    }
  }

  /// <summary>
  /// The show log is written only on appear and only when `needLog` is true; disappear always turns
  /// the effect off.
  /// </summary>
  private void moreCardAnim(bool InActive, bool needLog = true)
  {
    if (InActive)
    {
      this.moreCardAnimator.SetInteger(CardResource.UI_ANIM_PARAM_NAME_S, CardResource.UI_ANIM_APPEAR_PLAY_KEY_I);
      this.SetNoCardEffect(true);
      if (!needLog)
        return;
      this._moreCardTool.addFiveShowLog();
    }
    else
    {
      this.moreCardAnimator.SetInteger(CardResource.UI_ANIM_PARAM_NAME_S, CardResource.UI_ANIM_DISAPPEAR_PLAY_KEY_I);
      this.SetNoCardEffect(false);
    }
  }

  /// <summary>
  /// The enable flag is set before `SetNoCardEffect(false)` so that this call really clears any
  /// leftover outline material and components.
  /// </summary>
  private void InitNoCardEffect()
  {
    this._scaleList.add((UIObject) this._moreCardTool.UIElement.BottomAll_MoreCards_root);
    this._outlineList.add(this._moreCardTool.UIElement.BottomAll_MoreCards_root_bg5);
    this._outlineList.add(this._moreCardTool.UIElement.BottomAll_MoreCards_root_wild);
    this._scaleList.add(this._model.propCard_wild.PropCard);
    this._outlineList.add(this._model.propCard_wild.PropCard);
    this._isNoCardEffectEnable = true;
    this.SetNoCardEffect(false);
  }

  /// <summary>
  /// Only an off-to-on change starts the effect: the wild tip animation is hidden, scale loops
  /// start, and the outline material loads asynchronously. On a later off call, the material and
  /// outline components are removed. An on call while already on changes nothing.
  /// </summary>
  public void SetNoCardEffect1(bool isActive)
  {
    if (!this._isNoCardEffectEnable)
      return;
    if (isActive && !this._isNoCardEffect)
    {
      HGameUI.nightmareSheep.hideWildCloverTipAnim();
      foreach (UIObject scale in this._scaleList)
        this.MoreCardEffectScaleUp(scale.transform);
      Action resHandler = (Action) (() =>
      {
        foreach (UIObject outline in this._outlineList)
        {
          if (!((UnityEngine.Object) outline.gameObject == (UnityEngine.Object) null))
          {
            Image component1 = outline.gameObject.GetComponent<Image>();
            if ((UnityEngine.Object) component1 != (UnityEngine.Object) null)
              component1.material = LoadControl.getResource("mat/NoCardOutline.mat") as Material;
            // Existing `NoCardOutline` components are destroyed before one new component is added,
            // so an object carries at most one freshly refreshed outline.
            foreach (NoCardOutline component2 in outline.gameObject.GetComponents<NoCardOutline>())
              UnityEngine.Object.Destroy((UnityEngine.Object) component2);
            outline.gameObject.AddComponent<NoCardOutline>().Refresh(8f, 5f);
          }
        }
        // The loaded resource is released once every outline target has been assigned its
        // material.
        LoadControl.unloadOne("mat/NoCardOutline.mat");
      });
      LoadControl.loadOne("mat/NoCardOutline.mat", resHandler, -1);
    }
    else
    {
      if (isActive)
        return;
      foreach (UIObject outline in this._outlineList)
      {
        if (!((UnityEngine.Object) outline.gameObject == (UnityEngine.Object) null))
        {
          Image component = outline.gameObject.GetComponent<Image>();
          if ((UnityEngine.Object) component != (UnityEngine.Object) null)
            component.material = (Material) null;
          foreach (NoCardOutline component1 in outline.gameObject.GetComponents<NoCardOutline>())
            UnityEngine.Object.Destroy((UnityEngine.Object) component1);
        }
      }
    }
    this._isNoCardEffect = isActive;
  }

  /// <summary>
  /// Scale loop: after 1000 ms, grow x and y by 0.1 over 0.2 s, then shrink back and schedule
  /// again, so a scale of 1 goes 1 → 1.1 → 1 → wait. The loop ends when a timeout fires while the
  /// effect is off. Z is left unchanged.
  /// </summary>
  private void MoreCardEffectScaleUp(Transform transform)
  {
    if ((UnityEngine.Object) transform == (UnityEngine.Object) null)
      return;
    int val;
    if (this._noCardTimerMap.tryGetValue(transform, out val))
      this.clearTimeOut(val);
    int num = this.setTimeOut((Action) (() =>
    {
      if (!this._isNoCardEffect || (UnityEngine.Object) transform == (UnityEngine.Object) null)
        return;
      Vector3 localScale = transform.localScale;
      transform.DOScale(new Vector3(localScale.x + 0.1f, localScale.y + 0.1f, localScale.z), 0.2f).onComplete = (TweenCallback) (() => this.MoreCardEffectScaleDown(transform));
    }), 1000);
    // Only a positive timer id is stored as the transform's pending timer.
    if (num <= 0)
      return;
    this._noCardTimerMap.put(transform, num);
  }

  /// <summary>
  /// Undoes the 0.1 growth relative to the current scale, then re-arms the delayed grow.
  /// </summary>
  private void MoreCardEffectScaleDown(Transform transform)
  {
    Vector3 localScale = transform.localScale;
    transform.DOScale(new Vector3(localScale.x - 0.1f, localScale.y - 0.1f, localScale.z), 0.2f).onComplete = (TweenCallback) (() => this.MoreCardEffectScaleUp(transform));
  }

  /// <summary>
  /// Hides the button and adds `extraCardNum` cards to the scene. It then raises the purchase
  /// counter that the buy path reads. Only a paid use refreshes the tool and the coin label, and
  /// the action log is skipped when the scene reports a gift pack was used.
  /// </summary>
  public void OnMoreCardAvailable(bool notFree)
  {
    this.moreCardsImg.raycastTarget = false;
    this.SetMoreCardActive(false);
    this._scene.onClickMoreCardBtn(this._levelConfig.extraCardNum);
    this._scene.GetGamePropPart().addBuyPropTimes(ConstData.item_add_card);
    if (notFree)
    {
      this._moreCardTool.OnMoreCardAvailable(notFree);
      HGameUI.nightmareSheep.EndGameSetCoin(this.hme.role.getCurrency(1));
    }
    if (this._scene.IsUseGiftPack())
      return;
    this._moreCardTool.addFiveActionLog(HGameInnerBottomUILogic.AddFiveActionType.UseAdd5, true);
  }
}
