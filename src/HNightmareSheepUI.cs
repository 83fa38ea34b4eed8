/*
 * Drives the nightmare sheep game screen. It shows the coin label, the wild prop card, the sheep
 * grass goal and the intro animations, and it hands the more-cards behaviour to
 * `HNightmareSheepBottomUILogic`. On enter it loads the nightmare config, sets the goal to grass
 * weight times the scene's grass count, moves the bars off screen and blocks input. Timed bubble
 * steps then re-enable input and start the game. Each grass eaten adds weight; crossing a fifth of
 * the goal plays a sheep-grow and grass-shrink tween, and reaching the goal ends the game. After
 * the first grass, a 5-second fallback ends the game as well.
 */
using System;
using System.Text;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using Game;
using hotfix.view.tool;
using ShineEngine;
using Tripeaks.Framework.Utility;
using Tripeaks.Utils;
using TriPeaks;
using TriPeaks.Global;
using UnityEngine;
using UnityEngine.UI;
using EnumDeclare = TriPeaks.EnumDeclare;

public class HNightmareSheepUI : HGameInnerUIBase
{
  public HPlayer hme = HGameC.player;
  public HNightmareSheepBottomUILogic bottomLogic = HNightmareSheepBottomUILogic.create();
  private UIModel_nightmareSheepUI _model;
  private CardSceneBase _scene;
  protected long dynamicGold;
  protected long originGold;
  private GameInnerNightmareSheep _nightmareSheep;
  private GGameNightmareConfig _gameNightmareConfig;
  /// <summary>
  /// Weight eaten so far; `_totalWeight` is the goal that `InitGoal` computes.
  /// </summary>
  private int _curWeight;
  private int _totalWeight;
  private float _grassRootWidth;
  private float _grasslandWidth;
  private bool _isGamePartComplete;
  /// <summary>
  /// Id of the fallback end-game timer; 0 means none is armed yet. It is reset on each enter.
  /// </summary>
  private int _timeKey;
  private int _totalSheepAniStage = 5;
  private int _curSheepAniStage = 1;
  /// <summary>
  /// Weight per animation stage, equal to `_totalWeight` / `_totalSheepAniStage` in integer
  /// division.
  /// </summary>
  private int _sheepAniStageWidth = 1;
  /// <summary>
  /// Cumulative scale of the grass roots; each stage divides it by `_sceneScaleRate`, so 1 becomes
  /// about 0.870 and then 0.756.
  /// </summary>
  private float _curSceneRate = 1f;
  private float _sceneScaleRate = 1.15f;
  private Sequence _sheepTweener;
  private StringBuilder _curSB = new StringBuilder();
  protected GameInnerWildPropTool _wildPropTool;
  private Vector2 _bottomPos;
  private Vector2 _topPos;

  protected override UIModel createModel() => (UIModel) (this._model = new UIModel_nightmareSheepUI());

  protected override void registLogics() => this.addLogic((UILogicBase) this.bottomLogic);

  public UIModel_nightmareSheepUI getModel() => this._model;

  protected override void init()
  {
    base.init();
    // The handler for the last of these events expects a `bool[2]` payload; see
    // `OnSetMoreCardActive`.
    this.registPlayerEventListener(7, new Action<object>(this.RefreshCurrency));
    this.registPlayerEventListener(70, new Action<object>(this.OnBagChange));
    this.registPlayerEventListener(689, new Action(this.OnGameCardIntoAniEnd));
    this.registPlayerEventListener(715, new Action<object>(this.OnSetMoreCardActive));
    this.InitNightMareSheep();
    this._model.columnItem.Button.click = (System.Action) (() => this.OnGoldClick());
    this._model.Button_close.click = (System.Action) (() => this.OpenSet());
    this._wildPropTool = new GameInnerWildPropTool(this._model.propCard_wild);
    this.InitAni();
  }

  protected override void dispose()
  {
    base.dispose();
    this._nightmareSheep.Dispose();
  }

  /// <summary>
  /// The order matters: the config must be loaded before `_nightmareSheep` reads its grass weight,
  /// and `_scene` must be set before `PrepareAni` and `InitGoal` use it.
  /// </summary>
  protected override void onEnter()
  {
    base.onEnter();
    this.originGold = this.hme.role.getCurrency(1);
    int nightmareId = Singleton<CardConditionUtil>.Instance.getNightmareId();
    this._gameNightmareConfig = GGameNightmareConfig.getG(nightmareId);
    this._nightmareSheep.Open();
    this._nightmareSheep.sheepGrassWeight = this._gameNightmareConfig.sheepGrassWeight;
    this.bottomLogic.show();
    this._wildPropTool.OnEnter();
    this._model.columnItem.Image_icon.load(ConstData.PATH_GOLD);
    this.EndGameSetCoin(this.hme.role.getCurrency(1));
    this._scene = HGameC.card.GetCardSceneBase();
    this.RefreshPropList();
    this.PrepareAni();
    // The sheep intro starts 1000 ms after enter, while the bars are still off screen.
    this.setTimeOut((Action) (() => this.PlaySheepAni()), 1000);
    this.InitGoal();
    this._isGamePartComplete = false;
    this._timeKey = 0;
  }

  protected override void onExit()
  {
    base.onExit();
    this.ClearSheepTweener();
  }

  /// <summary>
  /// The shop opens only when no window is current, the shop isn't already among the open windows,
  /// neither end screen is showing, and the online check passes.
  /// </summary>
  private void OnGoldClick()
  {
    if (WinManager.Instance.CurrentWin != null || WinManager.Instance.isInWins(HGameUI.shop.id) || HGameUI.endGame.isShow || HGameUI.nightmareEndGame.isShow || !this.hme.hsystem.checkOnline(true))
      return;
    this.shopOpen2();
  }

  private void shopOpen(bool isSub)
  {
    this.GetMoreCardTool().addFiveActionLog(HGameInnerBottomUILogic.AddFiveActionType.Shop, false);
    HGameUI.shop.Open(isSub);
  }

  private void shopOpen2()
  {
    this.GetMoreCardTool().addFiveActionLog(HGameInnerBottomUILogic.AddFiveActionType.Shop, false);
    HGameUI.shop.Open2(false, new object[] { ConstData.shopParams1 });
  }

  private void OpenSet() => HGameUI.nightmareEndGame.show(false);

  private void RefreshCurrency(object args)
  {
    // Only changes to currency type 1 refresh the label.
    if ((int) args != 1)
      return;
    this.EndGameSetCoin(this.hme.role.getCurrency(1));
  }

  private void OnBagChange(object obj)
  {
    this.RefreshPropList();
    if (this._scene != null)
      this._scene.checkFreeAdd5Enough();
    if (this.bottomLogic == null)
      return;
    this.GetMoreCardTool().RefreshMoreCard();
  }

  /// <summary>
  /// The label shows the given coins minus the store's `buyPrePropCost`, and `originGold` keeps
  /// that net value.
  /// </summary>
  public void EndGameSetCoin(long coins)
  {
    coins -= this.hme.store.buyPrePropCost();
    this._model.columnItem.Text_num.setString(NumberUtil.SimplifyNumberLength(coins));
    this.originGold = coins;
  }

  private void OnGameCardIntoAniEnd()
  {
    this.PlayPropShowAni();
    this.PlayTopAni();
  }

  private void InitNightMareSheep()
  {
    this._nightmareSheep = new GameInnerNightmareSheep(this._model.nightmareSheep);
    this._nightmareSheep.Close();
    this._nightmareSheep.Init();
    this._nightmareSheep.RegisterListen(new Action(this.OnEatGrass));
    this._grassRootWidth = this._model.nightmareSheep.grassRoot.transform.rect.width;
    this._grasslandWidth = this._model.nightmareSheep.grassRoot.transform.GetChild(0).GetComponent<RectTransform>().rect.width;
  }

  /// <summary>
  /// Example with a weight of 10 and 10 grass: the goal is 100 and each stage is 20. When the
  /// weight reaches 30, it is more than 1 × 20, so the stage becomes 2 and the tween plays. At most
  /// one stage advances per eat, even if the weight skips past several.
  /// </summary>
  private void OnEatGrass()
  {
    this._curWeight += this._gameNightmareConfig.sheepGrassWeight;
    this.SetCurGoal(this._curWeight);
    if (this._curWeight > this._curSheepAniStage * this._sheepAniStageWidth)
    {
      ++this._curSheepAniStage;
      this.SheepEatAni();
    }
    if (this._curWeight >= this._totalWeight)
      this.GameTargetComplete();
    this.GameTargetCompleteTimeOut();
  }

  /// <summary>
  /// Arms once per game, and only while the target part has no end state, so the game ends 5 s
  /// after the first eat even if the goal isn't reached.
  /// </summary>
  private void GameTargetCompleteTimeOut()
  {
    if (this._timeKey > 0 || this._scene.GetGameTargetPart().curEndState != EnumDeclare.EndState.Null)
      return;
    this._timeKey = this.setTimeOut((Action) (() => this.GameTargetComplete()), 5000);
  }

  /// <summary>
  /// The end-state check and `_isGamePartComplete` make sure `doNightmareSheepGameOver` runs only
  /// once, whether it is triggered by the goal or by the fallback.
  /// </summary>
  private void GameTargetComplete()
  {
    if (this._scene.GetGameTargetPart().curEndState != EnumDeclare.EndState.Null || this._isGamePartComplete)
      return;
    this._isGamePartComplete = true;
    this._scene.GetGameTargetPart().doNightmareSheepGameOver();
  }

  private void InitGoal()
  {
    this._curWeight = 0;
    this._curSheepAniStage = 1;
    this._curSceneRate = 1f;
    this._totalWeight = this._gameNightmareConfig.sheepGrassWeight * this._scene.NightmareSheepGrassNum;
    this._model.Text_Goal.setText(string.Format("Goal\n{0}Kg", (object) this._totalWeight.ToString()));
    this.SetCurGoal(this._curWeight);
    // A goal below 5 gives a stage width of 0, so every eat with positive weight advances a stage.
    this._sheepAniStageWidth = this._totalWeight / this._totalSheepAniStage;
    this.SetGrassRectMask();
  }

  private void SetCurGoal(int weight)
  {
    this._curSB.Clear();
    this._curSB.Append(string.Format("{0}Kg", (object) weight.ToString()));
    this._model.Text_cur.setText(this._curSB.ToString());
  }

  /// <summary>
  /// Only a sequence that is still playing is killed; the kill handler then clears the field.
  /// </summary>
  private void ClearSheepTweener()
  {
    if (this._sheepTweener == null || !this._sheepTweener.IsPlaying())
      return;
    this._sheepTweener.Kill();
  }

  /// <summary>
  /// The sheep grows to 1.15 over 0.3 s, then returns to 1 over 0.5 s. During that return, both
  /// grass roots scale to the new `_curSceneRate`. The mask padding also tweens from the first
  /// child's current x to (`_grasslandWidth` × rate − `_grassRootWidth`) / 2.
  /// </summary>
  private void SheepEatAni()
  {
    this._curSceneRate /= this._sceneScaleRate;
    this.ClearSheepTweener();
    this._sheepTweener = DOTween.Sequence();
    float growTime = 0.3f;
    float shrinkTime = 0.5f;
    this._sheepTweener.Join(this._model.spine_sheep.transform.DOScale(Vector3.one * this._sceneScaleRate, growTime).SetEase<Tweener>(Ease.Linear));
    this._sheepTweener.Insert(growTime, this._model.spine_sheep.transform.DOScale(Vector3.one, shrinkTime).SetEase<Tweener>(Ease.Linear));
    this._sheepTweener.Insert(growTime, this._model.nightmareSheep.grassRoot.transform.DOScale(Vector3.one * this._curSceneRate, shrinkTime).SetEase<Tweener>(Ease.Linear));
    this._sheepTweener.Insert(growTime, this._model.nightmareSheep.grassBigRoot.transform.DOScale(Vector3.one * this._curSceneRate, shrinkTime).SetEase<Tweener>(Ease.Linear));
    float endValue = (this._grasslandWidth * this._curSceneRate - this._grassRootWidth) / 2f;
    int childCount = this._model.nightmareSheep.grassRoot.transform.childCount;
    RectMask2D firstMask = this._model.nightmareSheep.grassRoot.transform.GetChild(0).GetComponent<RectMask2D>();
    float curOffset = firstMask.padding.x;
    this._sheepTweener.Insert(growTime, DOTween.To((DOGetter<float>) (() => curOffset), (DOSetter<float>) (x =>
   {
     curOffset = x;
     // The same horizontal padding is applied to every grass child, with a fixed −20 vertically.
     Vector4 padding = new Vector4(curOffset, -20f, curOffset, -20f);
     for (int index = 0; index < childCount; ++index)
     {
       RectMask2D mask = this._model.nightmareSheep.grassRoot.transform.GetChild(index).GetComponent<RectMask2D>();
       mask.padding = padding;
     }
   }), endValue, shrinkTime).SetEase<TweenerCore<float, float, FloatOptions>>(Ease.Linear));
    this._sheepTweener.OnComplete<Sequence>((TweenCallback) (() => {}));
    this._sheepTweener.OnKill<Sequence>((TweenCallback) (() => this._sheepTweener = (Sequence) null));
  }

  /// <summary>
  /// Gives each grass child's mask equal left and right padding; for example, a grassland width of
  /// 1000 and a root width of 600 at zero weight give 200 on each side. The width factor falls
  /// linearly from 1 to 0.8 as the weight reaches the goal.
  /// </summary>
  private void SetGrassRectMask()
  {
    float widthRate = (float) this._curWeight / (float) this._totalWeight;
    widthRate = 1f - widthRate * 0.2f;
    float width = (this._grasslandWidth * widthRate - this._grassRootWidth) / 2f;
    int childCount = this._model.nightmareSheep.grassRoot.transform.childCount;
    for (int index = 0; index < childCount; ++index)
    {
      RectMask2D mask = this._model.nightmareSheep.grassRoot.transform.GetChild(index).GetComponent<RectMask2D>();
      mask.padding = new Vector4(width, -20f, width, -20f);
    }
  }

  public void hideWildCloverTipAnim()
  {
    this._model.propCard_wild.gameObject.GetComponent<Animator>().SetTrigger("idle");
  }

  public void RefreshPropList() => this._wildPropTool.InitPropCards(ConstData.item_wild);

  /// <summary>
  /// The payload is read as [active, needLog].
  /// </summary>
  private void OnSetMoreCardActive(object obj)
  {
    bool[] flagArray = (bool[]) obj;
    this.bottomLogic.SetMoreCardActive(flagArray[0], flagArray[1]);
  }

  public override void SetMoreCardActive(bool InActive, bool needLog = true) => this.bottomLogic.SetMoreCardActive(InActive, needLog);

  public override void OnMoreCardAvailable(bool notFree) => this.bottomLogic.OnMoreCardAvailable(notFree);

  public override GameInnerMoreCardTool GetMoreCardTool() => this.bottomLogic.MoreCardTool;

  public override void ShopOpen(bool isSub) => this.shopOpen(isSub);

  public override void AddDynamicGold(System.Action callback = null) => this.EndGameSetCoin(this.hme.role.getCurrency(1));

  public override Transform GetUITransRoot() => this.getModel().transform;

  public override UIElement_propCard GetPropCardWildUI() => this._model.propCard_wild;

  /// <summary>
  /// `functionID` is ignored; every collected item flies to the grassland.
  /// </summary>
  public override void FlyToCollectBag(int functionID, Transform trans) => this._nightmareSheep.FlyToGrassland(trans, this._model.transform);

  /// <summary>
  /// Records the designed positions once, so later animations can offset from them and return to
  /// them.
  /// </summary>
  private void InitAni()
  {
    this._bottomPos = this._model.bottom.transform.anchoredPosition;
    this._topPos = this._model.top.transform.anchoredPosition;
  }

  /// <summary>
  /// Blocks all card clicks, hides the bubble and the current-weight label, and moves the bottom
  /// bar 366 units down and the top bar 350 units up.
  /// </summary>
  private void PrepareAni()
  {
    this._scene.allclickEnable(false, false);
    this._model.bubbleRoot.setActive(false);
    this._model.Text_cur.transform.parent.gameObject.SetActive(false);
    this._model.bottom.transform.anchoredPosition = (Vector2) new Vector3(this._bottomPos.x, this._bottomPos.y - 366f, 0.0f);
    this._model.top.transform.anchoredPosition = (Vector2) new Vector3(this._topPos.x, this._topPos.y + 350f, 0.0f);
  }

  /// <summary>
  /// Timeline from this call: at 0 s, the bubble shows text. At 1 s, the icon replaces the text,
  /// clicks are re-enabled and the game starts. At 2 s, the bubble hides and the current-weight
  /// label appears.
  /// </summary>
  private void PlaySheepAni()
  {
    this._model.bubbleRoot.setActive(true);
    this._model.bubble_text.setActive(true);
    this._model.bubble_icon.setActive(false);
    this.setTimeOut((Action) (() =>
    {
      this._model.bubble_text.setActive(false);
      this._model.bubble_icon.setActive(true);
      this._scene.allclickEnable(true, true);
      this._scene.gameInnerCompleted();
      this._scene.GameInitStart();
      this.setTimeOut((Action) (() =>
      {
        this._model.bubbleRoot.setActive(false);
        this._model.Text_cur.transform.parent.gameObject.SetActive(true);
      }), 1000);
    }), 1000);
  }

  /// <summary>
  /// Runs when the card intro ends: the bottom bar restarts from its offset position and slides
  /// back to its designed Y over 0.8 s, and `PlayTopAni` does the same for the top bar.
  /// </summary>
  private void PlayPropShowAni()
  {
    this._model.bottom.transform.anchoredPosition = (Vector2) new Vector3(this._bottomPos.x, this._bottomPos.y - 366f, 0.0f);
    DOTweenModuleUI.DOAnchorPosY(this._model.bottom.transform, this._bottomPos.y, 0.8f, false);
  }

  private void PlayTopAni()
  {
    this._model.top.transform.anchoredPosition = (Vector2) new Vector3(this._topPos.x, this._topPos.y + 350f, 0.0f);
    DOTweenModuleUI.DOAnchorPosY(this._model.top.transform, this._topPos.y, 0.8f, false);
  }
}
