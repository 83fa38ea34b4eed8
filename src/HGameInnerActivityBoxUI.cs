/*
 * Shows a key-drop popup and a daily progress bar for one of two box activities during a level.
 * CheckActivityBox runs only when the level's useType is 1. It picks activity 921 before 972,
 * stores the choice and the scene references, and shows the UI, whose onEnter then fills the
 * progress bar. ShowActivityBoxDropBeforeLevel blocks input and pops a key prefab that
 * ContinueShowActivityBoxDropBeforeLevel later dismisses; OpenWinstAction fills the bar, flies a
 * key into the collect view and then calls back. onExit releases any key prefab, sequence or
 * timeout still held.
 */
using UnityEngine;
using ShineEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 游戏内活动宝箱掉落栏
/// </summary>
public class HGameInnerActivityBoxUI : HGameUIBase
{
	public HPlayer hme = HGameC.player;
	
	private UIModel_gameInnerActivityBoxUI _model;

	private GMapLevelConfig _mapLevelConfig;
	private CardSceneBase _cardScene;

	/// <summary>
	/// Either 921 or 972 as chosen in CheckActivityBox; while it holds neither, onEnter fills
	/// nothing and OpenWinstAction does nothing.
	/// </summary>
	private int _winstFunctionId;

	private GameObject _keyObj;
	private Sequence _keySequence;
	/// <summary>
	/// Handle returned by setTimeOut for the delayed dismissal; a value above 0 means a timeout is
	/// pending, and it is set to -1 once cleared.
	/// </summary>
	private int _keyTimeoutIndex;

	protected override UIModel createModel()
	{
		return _model=new UIModel_gameInnerActivityBoxUI();
	}
	
	/** 注册逻辑处理 */
	protected override void registLogics()
	{
		base.registLogics();
	}
	
	protected override void init()
	{
		base.init();
	}

	protected override void dispose()
	{
		base.dispose();
	}

	protected override void onEnter()
	{
		base.onEnter();

		if(_winstFunctionId==921)
		{
			InitActivityBoxWinst();
		}
		else if(_winstFunctionId==972)
		{
			InitBoxCollectWinst();
		}
	}

	protected override void onExit()
	{
		base.onExit();

		// Releases the pre-level key popup if the UI closes before it was dismissed, so the prefab
		// load is matched by one unload.
		if (_keyObj!=null)
		{
			LoadControl.unloadOne(CardResource.GAME_ACTIVITY_BOX_KEY_PREFABS_PATH_S);
			GameObject.Destroy(_keyObj);
			_keyObj = null;
		}

		if (_keySequence!=null)
		{
			_keySequence.Kill();
		}

		if (_keyTimeoutIndex>0)
		{
			clearTimeOut(_keyTimeoutIndex);
			_keyTimeoutIndex = -1;
		}
	}

	public void CheckActivityBox()
	{
		_cardScene = HGameC.card.GetCardSceneBase();
		_mapLevelConfig = _cardScene.getGMapLevelConfig();

		// Only levels with useType 1 get either activity; on other levels _winstFunctionId is left
		// unchanged and the UI is not shown.
		if (_mapLevelConfig.useType!=1)
		{
			return;
		}

		// Activity 921 takes precedence: when it shows, 972 is not checked even if it could be
		// joined.
		if (hme.activityBox.IsActivityShow(921))
		{
			_winstFunctionId = 921;
			show();
			return;
		}

		if (hme.hactivity.checkCanJoinActivityForG(544))
		{
			_winstFunctionId = 972;
			show();
		}
	}

	public void ShowActivityBoxDropBeforeLevel()
	{

		// _mapLevelConfig and _cardScene are assigned only in CheckActivityBox, so that must have
		// run before this method.
		if (_mapLevelConfig.useType!=1)
		{
			return;
		}

		if (hme.activityBox.CanDropKey(921))
		{
			string icon=HGameC.player.collectExchange.getItemBigIcon(921);

			ShowActivityBoxDropBeforeLevel(icon, GTextEnum.TreasureChest_chance);
		}
		else if(hme.hactivity.checkCanJoinActivityForG(544))
		{
			//活动未结束再走抽奖流程
			if(HGameC.cardRestore.IsRestored)
			{
				// A restored level skips the popup entirely, so no mask is shown.
				return;
			}

			string icon=hme.boxCollect.BoxCollectIconPath;

			// mainEnterRate 1, 2 or 3 replaces the activity icon with a fixed texture; any other
			// value keeps BoxCollectIconPath.
			switch((int)hme.hrole.mainEnterRate)
			{
				case 1:
				{
					icon="uiTexture/gameInner/baoxiang_ui_icon01.png";
				}
				break;
				case 2:
				{
					icon="uiTexture/gameInner/baoxiang_ui_icon02.png";
				}
				break;
				case 3:
				{
					icon="uiTexture/gameInner/baoxiang_ui_icon03.png";
				}
				break;
			}

			ShowActivityBoxDropBeforeLevel(icon, "chance to win");
		}
	}

	/// <summary>
	/// Dispatches on the activity chosen in CheckActivityBox; for any other _winstFunctionId it
	/// returns without invoking callback, so a caller waiting on it does not continue.
	/// </summary>
	public void OpenWinstAction(System.Action callback)
	{
		if(_winstFunctionId==921)
		{
			OpenActivityBoxWinst(callback);
			return;
		}

		if(_winstFunctionId==972)
		{
			OpenBoxCollectWinst(callback);
			return;
		}
	}

	#region 通用钥匙关卡前弹出
	/// <summary>
	/// Input stays blocked from ShowMask until ContinueShowActivityBoxDropBeforeLevel reaches its
	/// cleanup branch; a missing asset and a caught exception both lead to HideMask as well.
	/// </summary>
	private void ShowActivityBoxDropBeforeLevel(string icon, string desc)
	{
		//屏蔽屏幕点击
		ShowMask();

		LoadControl.loadOne(CardResource.GAME_ACTIVITY_BOX_KEY_PREFABS_PATH_S, () =>
		{
			try
			{
				_keyObj = LoadControl.getAsset(CardResource.GAME_ACTIVITY_BOX_KEY_PREFABS_PATH_S) as GameObject;
				// A missing asset lifts the mask and releases the load at once, with no popup
				// shown.
				if (_keyObj==null)
				{
					HideMask();
					LoadControl.unloadOne(CardResource.GAME_ACTIVITY_BOX_KEY_PREFABS_PATH_S);
					return ;
				}

				Transform ui = _keyObj.transform;

				Transform key = ui.Find("key");

				Text textChance = key.Find("Text_chance").GetComponent<Text>();
				textChance.gameObject.SetActive(true);
				textChance.text = desc;
				ImageLoader imageKey = key.Find("Image_key").GetComponent<ImageLoader>();
				imageKey.gameObject.SetActive(true);
				GViewUtils.SetImageItem(imageKey, imageKey.image.rectTransform.sizeDelta.y, true);
				imageKey.load(icon);
				key.Find("Text_count").GetComponent<Text>().gameObject.SetActive(false);

				GGameUtils.setCusParent(ui, _model.transform);

				// Pop-in starts from scale 0, grows to 1.2 over 0.25, then settles to 1 over 0.15,
				// ending at 0.4.
				key.localScale = Vector3.zero;

				_keySequence = DOTween.Sequence();
				_keySequence.Append(key.DOScale(1.2f, 0.25f));
				_keySequence.Insert(0.25f, key.DOScale(1, 0.15f));
				// Natural completion and a tap on Button_mask both call the same method, which
				// handles the two stages of dismissal.
				_keySequence.OnComplete(ContinueShowActivityBoxDropBeforeLevel);

				UIButton btn = new UIButton();
				btn.init(ui.Find("Button_mask").gameObject);
				btn.click = ContinueShowActivityBoxDropBeforeLevel;
				btn.setActive(true);
			}
			catch (System.Exception ex)
			{
				Ctrl.errorLog(ex);
				ContinueShowActivityBoxDropBeforeLevel();
			}
		});
	}

	/// <summary>
	/// Dismisses in two stages. While _keySequence is set, the first call kills it, snaps the key
	/// to full size and reschedules itself after 1000. The next call, from that timeout or an
	/// earlier tap, cancels any pending timeout, lifts the mask and destroys the popup. Example:
	/// with no tap, the pop-in ends at 0.4, the timeout fires 1000 later and cleanup runs; a tap at
	/// 0.2 cuts straight to full size and still waits 1000 unless tapped again.
	/// </summary>
	public void ContinueShowActivityBoxDropBeforeLevel()
	{
		if (_keySequence!=null)
		{
			//动画未播放完毕 继续播放
			_keySequence.Kill();
			_keySequence = null;
			_keyObj.transform.Find("key").localScale = Vector3.one;
			_keyTimeoutIndex = setTimeOut(ContinueShowActivityBoxDropBeforeLevel, 1000);
			return;
		}

		if (_keyTimeoutIndex>0)
		{
			clearTimeOut(_keyTimeoutIndex);
			_keyTimeoutIndex = -1;
		}

		// Reached only once _keySequence is null, so the mask stays up through the whole display.
		HideMask();

		if (_keyObj != null)
		{
			LoadControl.unloadOne(CardResource.GAME_ACTIVITY_BOX_KEY_PREFABS_PATH_S);
			GameObject.Destroy(_keyObj);
			_keyObj = null;
		}
	}

	/// <summary>
	/// Errors reaching the scene's preset-prop mask are logged rather than thrown, so the popup
	/// flow still continues.
	/// </summary>
	private void ShowMask()
	{
		try
		{
			_cardScene.GetGameInner()._gameInnerPresetProp.showMask();
		}
		catch (System.Exception ex)
		{
			Ctrl.errorLog(ex);
		}
	}

	/// <summary>
	/// Also logs instead of throwing, so cleanup after it still destroys the popup.
	/// </summary>
	private void HideMask()
	{
		try
		{
			_cardScene.GetGameInner()._model.PresetProp.setActive(false);
		}
		catch (System.Exception ex)
		{
			Ctrl.errorLog(ex);
		}
	}
	#endregion

	#region 魔法钥匙集

	#region 金色活动宝箱
	private void InitActivityBoxWinst()
	{
		_model.activityBoxWinst.setActive(false);

		GActivityBoxMainConfig config = GActivityBoxMainConfig.getG(921);

		int todayWinst = hme.activityBox.GetTodayWinst();
		// A completed daily count leaves the bar hidden. With winstNum 0, any non-negative count
		// returns here, so the division below never divides by zero.
		if (todayWinst >= config.winstNum)
		{
			return;
		}

		_model.activityBoxWinst.setActive(true);

		// Example: 3 of 5 gives a slider value of 0.6 and the text "3/5"; the clamp keeps the
		// slider within 0 to 1.
		_model.Slider_activityBoxWinst.value = MathUtils.clamp((float)todayWinst / config.winstNum, 0, 1);
		_model.Text_BoxWinst.setString(string.Format("{0}/{1}", todayWinst, config.winstNum));
		_model.Image_activityBoxWinst.load(hme.collectExchange.getItemIcon(921));
	}

	/// <summary>
	/// The slider tweens to full over 0.5 and the text shows winstNum/winstNum. The key prefab is
	/// then loaded and flown from the bar icon into the collect bottle, using the _cardScene set by
	/// CheckActivityBox.
	/// </summary>
	public void OpenActivityBoxWinst(System.Action callback)
	{
		GActivityBoxMainConfig config = GActivityBoxMainConfig.getG(921);

		DOTween.To(() => _model.Slider_activityBoxWinst.value, x => _model.Slider_activityBoxWinst.value = x, 1, 0.5f).OnComplete(() =>
		{
			_model.Text_BoxWinst.setString(string.Format("{0}/{1}", config.winstNum, config.winstNum));

			LoadControl.loadOne(CardResource.GAME_ACTIVITY_BOX_KEY_PREFABS_PATH_S, () =>
			{
				GameObject keyObj = LoadControl.getAsset(CardResource.GAME_ACTIVITY_BOX_KEY_PREFABS_PATH_S) as GameObject;
				Transform ui = keyObj.transform;

				Transform key = ui.Find("key");

				key.Find("Text_chance").GetComponent<Text>().gameObject.SetActive(false);
				ImageLoader imageKey = key.Find("Image_key").GetComponent<ImageLoader>();
				imageKey.gameObject.SetActive(true);
				string icon=HGameC.player.collectExchange.getItemBigIcon(921);
				GViewUtils.SetImageItem(imageKey, imageKey.image.rectTransform.sizeDelta.y, true);
				imageKey.load(icon);
				Text textCount = key.Find("Text_count").GetComponent<Text>();
				// Only a winstItemNum of 1 hides the count; any other value shows it, for example
				// 3 as "x3".
				if (config.winstItemNum == 1)
				{
					textCount.gameObject.SetActive(false);
				}
				else
				{
					textCount.gameObject.SetActive(true);
					textCount.text = string.Format("x{0}", config.winstItemNum);
				}

				ui.Find("Button_mask").GetComponent<Button>().gameObject.SetActive(false);

				GGameUtils.setCusParent(ui, _model.transform);

				key.localScale = Vector3.zero;

				Sequence sequence = DOTween.Sequence();
				// Set in world space after reparenting so the key starts over the bar icon; the
				// local move then brings it to the centre of its new parent.
				key.position = _model.Image_activityBoxWinst.transform.position;
				sequence.Append(key.DOLocalMove(Vector3.zero, 0.5f));
				sequence.Join(key.DOScale(1, 0.5f));

				// Timeline: from 0 to 0.5 the key flies in and grows to 1, from 0.5 to 1 it holds,
				// and from 1 to 1.4 it rotates, moves to the bottle and shrinks to 0.1 together.
				float delayTime=1;

				sequence.Insert(delayTime, key.DORotate(new Vector3(0, 0, -10), 0.4f));
				sequence.Insert(delayTime, key.DOLocalMove(_cardScene.GetGameInner().GameInnerCollectView.GetBottlePos(), 0.4f));
				sequence.Insert(delayTime, key.DOScale(0.1f, 0.4f));

				sequence.OnComplete(() =>
				{
					if (keyObj!=null)
					{
						GameObject.Destroy(keyObj);
					}
					LoadControl.unloadOne(CardResource.GAME_ACTIVITY_BOX_KEY_PREFABS_PATH_S);
					
					// The collect view count rises by one, and callback runs 1000 later.
					_cardScene.GetGameInner().GameInnerCollectView.RefreshCollectNum(1);

					setTimeOut(callback, 1000);
				});
			});
		});
	}
	#endregion
	#endregion

	#region 临时活动魔法钥匙集
	/// <summary>
	/// Works like InitActivityBoxWinst but reads config 972, the boxCollect count and its icon
	/// path.
	/// </summary>
	private void InitBoxCollectWinst()
	{
		_model.activityBoxWinst.setActive(false);

		GBoxCollectMainConfig config = GBoxCollectMainConfig.getG(972);

		int todayWinst = hme.boxCollect.GetTodayWinst();
		if (todayWinst >= config.winstNum)
		{
			return;
		}

		_model.activityBoxWinst.setActive(true);

		_model.Slider_activityBoxWinst.value = MathUtils.clamp((float)todayWinst / config.winstNum, 0, 1);
		_model.Text_BoxWinst.setString(string.Format("{0}/{1}", todayWinst, config.winstNum));
		_model.Image_activityBoxWinst.load(hme.boxCollect.BoxCollectIconPath);
	}

	/// <summary>
	/// Runs the same flight as OpenActivityBoxWinst, except the key image comes from item 978 and
	/// no count label is shown.
	/// </summary>
	public void OpenBoxCollectWinst(System.Action callback)
	{
		GBoxCollectMainConfig config = GBoxCollectMainConfig.getG(972);

		DOTween.To(() => _model.Slider_activityBoxWinst.value, x => _model.Slider_activityBoxWinst.value = x, 1, 0.5f).OnComplete(() =>
		{
			_model.Text_BoxWinst.setString(string.Format("{0}/{1}", config.winstNum, config.winstNum));

			LoadControl.loadOne(CardResource.GAME_ACTIVITY_BOX_KEY_PREFABS_PATH_S, () =>
			{
				GameObject keyObj = LoadControl.getAsset(CardResource.GAME_ACTIVITY_BOX_KEY_PREFABS_PATH_S) as GameObject;
				Transform ui = keyObj.transform;

				Transform key = ui.Find("key");

				key.Find("Text_chance").GetComponent<Text>().gameObject.SetActive(false);
				ImageLoader imageKey = key.Find("Image_key").GetComponent<ImageLoader>();
				imageKey.gameObject.SetActive(true);
				string icon=hme.collectExchange.getItemIcon(978);
				GViewUtils.SetImageItem(imageKey, imageKey.image.rectTransform.sizeDelta.y, true);
				imageKey.load(icon);
				key.Find("Text_count").GetComponent<Text>().gameObject.SetActive(false);

				ui.Find("Button_mask").GetComponent<Button>().gameObject.SetActive(false);

				GGameUtils.setCusParent(ui, _model.transform);

				key.localScale = Vector3.zero;

				Sequence sequence = DOTween.Sequence();
				key.position = _model.Image_activityBoxWinst.transform.position;
				sequence.Append(key.DOLocalMove(Vector3.zero, 0.5f));
				sequence.Join(key.DOScale(1, 0.5f));

				float delayTime=1;

				sequence.Insert(delayTime, key.DORotate(new Vector3(0, 0, -10), 0.4f));
				sequence.Insert(delayTime, key.DOLocalMove(_cardScene.GetGameInner().GameInnerCollectView.GetBottlePos(), 0.4f));
				sequence.Insert(delayTime, key.DOScale(0.1f, 0.4f));

				sequence.OnComplete(() =>
				{
					if (keyObj != null)
					{
						GameObject.Destroy(keyObj);
					}
					LoadControl.unloadOne(CardResource.GAME_ACTIVITY_BOX_KEY_PREFABS_PATH_S);

					_cardScene.GetGameInner().GameInnerCollectView.RefreshCollectNum(1);

					setTimeOut(callback, 1000);
				});
			});
		});
	}
	#endregion
}
