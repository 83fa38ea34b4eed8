/*
 * Adapts the base UI controller to this game's screens. On init it picks the canvas scaler's match
 * axis, sizes the shared dim mask and touch mask to the real screen size, and wires mask clicks.
 * Show requests are routed by type: type 1 ids are checked against function configs and type 2 ids
 * against activity configs, and both either go to special entry points or to a UI mapped by id.
 * Modal UIs are tracked in _realShowUIList, and every add or remove recomputes the mask's sorting
 * order and fades it in or out with DOTween. After a removal, a short timeout counts the visible
 * UIs and fires guide event 1057 when none remain.
 */
using System;
using DG.Tweening;
using GamePlus;
using GamePlus.manager;
using GamePlus.utils;
using ShineEngine;
using Tripeaks.UI;
using Tripeaks.Utils;
using Tripeaks.Utils.bean;
using TriPeaks.Controller;
using TriPeaks.Common.Experiment;
using TriPeaks.Cache;
using TriPeaks.Config;
using TriPeaks.EnumDeclare;
using TriPeaks.Global;
using TriPeaks.UIView;
using TriPeaks.UIView.GameUI;
using UnityEngine;
using UnityEngine.UI;
using Tripeaks.Framework.Utility;

/*
 * UI控制
 * */
public class HGameUIControl : GameUIControl
{

	protected override void initUI()
	{
		HGameUI.init();
	}

	/** 初始化 */
	public override void init()
	{
		base.init();

		CanvasScaler canvasScaler=UIControl.getUIRoot().GetComponent<CanvasScaler>();
		if (canvasScaler != null)
		{
			// Compares how far the screen is stretched on each axis against the reference
			// resolution. For example, with a 1080x1920 reference and a 1080x1600 screen, 1.0 >
			// 0.83, so the scaler matches height (1); otherwise it matches width (0).
			if (Screen.width / canvasScaler.referenceResolution.x > Screen.height / canvasScaler.referenceResolution.y)
			{
				canvasScaler.matchWidthOrHeight = 1;
			}
			else
			{
				canvasScaler.matchWidthOrHeight = 0;
			}
		}
	
		var mask = UIControl.getUIMask();
		if (mask != null)
		{
			RectTransform trans = (RectTransform) mask.transform;
			// The mask covers the real screen size and is centred, so it blocks clicks everywhere
			// behind a modal.
			trans.sizeDelta = new Vector2(BaseSetting.Real_Width, BaseSetting.Real_Height);
			trans.anchoredPosition3D = Vector3.zero;
			var img = mask.transform.GetComponentInChildren<Image>();
			if (img != null)
			{
				// The mask image's authored colour is remembered. MaskFadeIn fades toward its
				// alpha, and MaskFadeOut restores it once the fade to zero ends.
				_maskLastColor = img.color;
			}
		}
		var touchMask = UIControl.getUITouchMask();
		if (touchMask != null)
		{
			RectTransform trans = (RectTransform) touchMask.transform;
			trans.sizeDelta = new Vector2(BaseSetting.Real_Width, BaseSetting.Real_Height);
			trans.anchoredPosition3D = Vector3.zero;
		}
		//遮罩点击
		SetMaskClick();
	}

  
	public override void showUIByEnterScene()
	{
		base.showUIByEnterScene();
	}

	/** 弹出提示框 */
	public override void alert(string msg, Action sureCall)
	{
		// On confirm, every UI is hidden and every WinManager window is closed before sureCall
		// runs.
		HGameUI.alert2.showAlert("", msg, GTextEnum.Okay,
			() =>
			{
				HGameC.ui.hideAllUI();
				Tripeaks.Utils.WinManager.Instance.CloseAll();
				sureCall();
			}, null, TextAnchor.UpperLeft, false, true, true, true);
	}

	public override void notice(string msg)
	{
		HGameUI.getTips().showText(msg, default(Vector3));
	}

	public override void onUIShow(GameUIBase ui)
	{
		base.onUIShow(ui);

		// WinManager is notified first, then the player dispatches 413 with the UI id. onUIHide
		// mirrors this with 414.
		WinManager.Instance.OnWindowShow(ui.id);

		GGameC.player.dispatch(413, ui.id);
	}

	public override void onUIHide(GameUIBase ui)
	{
		base.onUIHide(ui);

		WinManager.Instance.OnWindowHide(ui.id);

		GGameC.player.dispatch(414, ui.id);
	}

	public void setUIMaskActive(bool isActive)
	{
		var mask = UIControl.getUIMask();
		if (mask != null)
		{
			mask.SetActive(isActive);
		}
	}

	/// <summary>
	/// Returns true only when the config exists and checkDelayHotfix is false for its
	/// bundleHotfixInfoID. A missing config, or any type other than 1 or 2, returns false and lets
	/// the action proceed.
	/// </summary>
	private bool checkNeedDelayHotfix(int type, int id)
	{
		switch(type)
		{
			case 1:
			{
				var config = GFunctionConfig.getG(id);
				if (config != null && !GameC.resourceInfo.checkDelayHotfix(config.bundleHotfixInfoID))
				{
					return true;
				}
			}
				break;
			case 2:
			{
				var config = GActivityConfig.getG(id);
				if (config != null && !GameC.resourceInfo.checkDelayHotfix(config.bundleHotfixInfoID))
				{
					return true;
				}
			}
				break;
		}
		return false;
	}

	override protected void executeShowUIAction(int type,int id,object[] args)
	{
		// A pending delayed hotfix blocks the whole action, including the type 3 close-all.
		if (checkNeedDelayHotfix(type, id))
		{
			return;
		}

		switch(type)
		{
			case 1:
				if (id == 323)
				{
					HGameC.player.building.OpenMapTaskRandom();
					return;
				}

				if (id == 426)
				{
					Singleton<AdventureControl>.Instance.EnterAdventure(id);
					return;
				}
				
				//LTE活动
				if (id == 526)
				{
					Singleton<LteFbControl>.Instance.ClickEnterLteFb();
					return;
				}

				//DLC
				if(id == 218)
				{
					HGameC.player.dlc.enterDlcUI();
					return;
				}
				
				//装修
				if(id == 606)
				{
					HGameUI.gameOuter.onDecorateClick();
					return;
				}
				
				// Without a decorate area, nothing opens. During the new-hand phase with keep
				// value 526031 at 0, all windows are also closed. Inside the edit-mode callback,
				// that value decides the rest: 0 opens nothing, 1 or 2 opens only the decorate UI,
				// and 3 or more (or outside new-hand) also opens the decorate shop with args after
				// the decorate UI finishes showing.
				if (id == 721)
				{
					//判断有沒有解鎖裝修功能
					if (!Singleton<DecorateControl>.Instance.CheckHasArea())
					{
						//如果是新手期 并关闭所有UI 防止弹框
						if (BaseSetting.needNewHand && HGameC.player.system.getKeepInt(526031) == 0)
						{
							WinManager.Instance.CloseAll();
						}
						return;
					}
					Singleton<DecorateControl>.Instance.enterEditMode(delegate
					{ 
						//新手期 并关闭所有UI 防止弹框
						if (BaseSetting.needNewHand && HGameC.player.system.getKeepInt(526031) == 0)
						{
							return;
						}
						HGameUI.decorate.Open();
						if (BaseSetting.needNewHand && HGameC.player.system.getKeepInt(526031) <3)
						{
							return;
						}
						HGameUI.decorate.setShowOverCall(delegate
						{
							HGameUI.decorateShop.Open(false,args);
						});
					});
					return;
				}

				if (id == 698)
				{
					if (!HGameC.player.func.isFunctionOpen(698))
					{
						// The required level is read from the second element of the function's
						// first open condition and formatted into the tip.
						int lv=((FunctionConfig)GFunctionConfig.getG(698)).openConditions[0][1];
						HGameUI.getTips().showText(string.Format(GTextEnum.Task_tips_1, lv), default(Vector3));
						return;
					}

					HGameC.player.community.OnCommunityClick();
					return;
				}
				if (id == 91)
				{
					if (!HGameC.player.func.isFunctionOpen(91))
					{
						int lv=((FunctionConfig)GFunctionConfig.getG(91)).openConditions[0][1];
						HGameUI.getTips().showText(string.Format(GTextEnum.Task_tips_2, lv), default(Vector3));
						return;
					}

					HGameUI.gameOuter.OnBtnChangeSkin();
					return;
				}

				// Ids with no special case and no mapping fall through and do nothing.
				if(UIConfig.functionIDToUIIDdic.contains(id))
				{
					toShowUIByTypeArgs(getUIByID(UIConfig.functionIDToUIIDdic.get(id)),args);
					return;
				}
				
				break;

			case 2:
				if (id == 411)
				{
					if (!HGameC.player.hactivity.checkCanJoinActivityForG(id, false))
					{
						return;
					}

					GActivityConfig conf = GActivityConfig.getG(id);
					// The adventure is entered with the activity config's functionID, not the
					// activity id.
					Singleton<AdventureControl>.Instance.EnterAdventure(conf.functionID);
					return;
				}
				if (id == 476)
				{
					if (!HGameC.player.hsystem.checkOnline(true))
					{
						return;
					}

					Singleton<DinnerPartyRoomControl>.Instance.EnterRoom();
					return;
				}
				if(id == 514)
				{
					if(!HGameC.player.hsystem.checkOnline(true))
					{
						return;
					}
					Singleton<DinnerPartyMergeRoomControl>.Instance.EnterRoom();
					return;
				}

				//小游戏处理
				if (HGameC.player.miniGame.CheckIsMiniGameById(id))
				{
					if (!HGameC.player.hsystem.checkOnline(true))
					{
						return;
					}
					
					HGameC.player.miniGame.EnterMiniGame(id);
					return;
				}

				if(UIConfig.activityIDToUIIDdic.contains(id))
				{
					toShowUIByTypeArgs(getUIByID(UIConfig.activityIDToUIIDdic.get(id)),args);
					return;
				}

				break;
			case 3:
				WinManager.Instance.CloseAll();
				break;
		}
	}

	public override void toShowUIByTypeArgs(GameUIBase ui, object[] args)
	{
		// The enter-level UI is opened through gameOuter.ShowPlay; every other UI goes through
		// WinManager.OpenWin with -1 and the args.
		if (ui.id == HGameUI.enterLevel.id)
		{
			HGameUI.gameOuter.ShowPlay(true,args);
		}
		else
		{
			WinManager.Instance.OpenWin(ui,true,-1,args);
		}

	}

	/** 隐藏除UI_ID外的所有UI 一般用于过场景处理 */
	public void HideAllUIExpect()
	{
		// Hides every registered UI except ids 155, 109, 264 and 553.
		foreach (var ui in uiDic)
		{
			if(ui.id!=155
				&&ui.id!=109
				&&ui.id!=264
				&& ui.id!=553)
			{
				ui.hide();
			}
		}
	}

	/** 处理APP事件 不需要打AS3回包 ac action处理 */
	public override void repoterAction(int actionType)
	{
		switch(actionType)
		{
			case 1:
				//改变UDID
				MainC.save.clearLoginCache();
                //在登陆动画播放之后才会设置, 没播放的话,他就是第一次玩
                MainC.save.setBool(GMainC.mainLogin.playCGId, false);
                //记录身份标识重置
                MainC.save.setBool(ConstData.USER_UID_RESET, true);
                PlayerPrefs.DeleteAll();
                HGameC.loginController.saveLocalPlatform(TimeUtil.GetLocalTss(), "visitor", true);
                break;
            case 2:
                //测试广告
                SdkMnager.AdsSup.ShowTestAd();
                break;
            case 3:
                //切换3D计时查看器
                GameObject obj = GameObject.Find("Main/UIContainer/InspecterCanvas");
                obj.SetActive(!obj.activeInHierarchy);
                break;
        }
	}

	//判断是否显示等待框
	public override void showNetDelay(bool isShow)
	{
		// The isShow checks keep the loading UI from being shown or hidden twice.
		if(isShow)
		{
			if(!HGameUI.loading.isShow)
				HGameUI.loading.show();
		}
		else
		{
			if(HGameUI.loading.isShow)
				HGameUI.loading.hide();
		}
	}

	public override void addRealShow(UIBase ui)
	{
		// Each shown UI's canvas overrides sorting with its configured layer, so the layer number
		// alone decides stacking.
		Canvas canvas = ui.gameObject.GetComponent<Canvas>();
		if(canvas!=null)
		{
			canvas.overrideSorting = true;
			canvas.sortingOrder=ui.getUIConfig().layer;//分层
		}

		// Only modal UIs enter _realShowUIList. A repeat add of a modal UI returns before the mask
		// is refreshed. Non-modal UIs still refresh the mask order but pass false, so no fade-in
		// starts.
		if (ui.getUIConfig().isModal)
		{
			//已显示
			if (_realShowUIList.indexOf(ui) != -1)
			{
				return;
			}
			_realShowUIList.add(ui);
		}
		
		//点击事件阻挡
		refreshUIMask(ui.getUIConfig().isModal);
}

	/// <summary>
	/// _maskLastColor is black until init copies the mask image colour.
	/// </summary>
	private Color _maskLastColor = Color.black;
	/// <summary>
	/// Fade-in starts from this 0.2 alpha.
	/// </summary>
	private Color _maskTransparentColor = new Color(0, 0, 0, 0.2f);
	/// <summary>
	/// Holds the order saved by setMask; -1 means no forced order is waiting to be restored.
	/// </summary>
	private int _maskLastOrder = -1;
	/// <summary>
	/// Modal UIs in show order; the last entry receives mask clicks.
	/// </summary>
	private SList<UIBase> _realShowUIList = new SList<UIBase>();
	private float _fadeTime = 0.2f;
	/// <summary>
	/// Handle of the pending all-hidden check; -1 means none is scheduled.
	/// </summary>
	private int _hideCheckIndex = -1;
	
	public override void removeRealShow(UIBase ui)
	{
		if (ui.getUIConfig().isModal)
		{
			_realShowUIList.removeObj(ui);
		}
		refreshUIMask(ui.getUIConfig().isModal);

		// Cancelling the pending check means several hides in a row produce one check, 50 after
		// the last one.
		if (_hideCheckIndex != -1)
		{
			TimeDriver.instance.clearTimeOut(_hideCheckIndex);
		}

		_hideCheckIndex = TimeDriver.instance.setTimeOut(checkOnAllUIHideTrigger, 50);
	}

	private void checkOnAllUIHideTrigger()
	{
		_hideCheckIndex = -1;
		if (getShowUINum() == 0)
		{
			GameC.guide.triggerEvent(1057);
		}
	}

	/// <summary>
	/// Counts shown UIs but skips gameOuter, buildSpeak, trophyTips and sceneTips. The DIntData box
	/// lets the lambda increment the total.
	/// </summary>
	public int getShowUINum()
	{
		var result = new DIntData();
		result.value = 0;
		uiDic.forEachValue((v)=> {
			if (v.isShow && v != HGameUI.gameOuter&&v!=HGameUI.buildSpeak&&v!=HGameUI.trophyTips&&v!=HGameUI.sceneTips)
			{
				result.value++;
			}
		});
		return result.value;
	}

	private void refreshUIMask(bool isModal)
	{
		var mask = UIControl.getUIMask();
		if (mask == null)
		{
			return;
		}

		// With no modal UI left, the mask fades out and its order is left unchanged.
		if (_realShowUIList.size() == 0)
		{
			//遮罩黑影消失
			MaskFadeOut();
			return;
		}
		
		//最高一个下层UI的order
		var maxSorting=0;
		// Each modal gives layer − 1, or layer − 2 when its H config shows a curtain background;
		// the mask takes the largest value, never below 0. For example, layers 10 and 20 (the
		// second with a curtain) give 9 and 18, so the mask sits at 18, just under the top modal.
		for(int i=0;i<_realShowUIList.Count;++i)
		{
			var ui=_realShowUIList[i];
			var c=HUIConfig.getH(ui.getUIConfig().id);
			
			var sorting = ui.getUIConfig().layer - 1;
			if(c.isShowCurtainBg)
			{
				sorting--;
			}
			
			if(sorting>maxSorting)
			{
				maxSorting=sorting;
			}
		}
		
		//设置遮罩的order
		var canvas=mask.GetComponent<Canvas>();
		canvas.sortingOrder=maxSorting;

		// This also runs when a modal is removed while others remain, which restarts the fade-in
		// at the new order.
		if (isModal)
		{
			//打开遮罩黑影动画
			MaskFadeIn();
		}
	}

	//强制UIMask
	public void setMask(int order, float alpha)
	{
		var mask = UIControl.getUIMask();
		if (mask == null)
		{
			return;
		}

		// The current order is kept for resumeMask, and the mask is then forced to the given order
		// and an opaque black at the given alpha.
		_maskLastOrder = mask.GetComponent<Canvas>().sortingOrder;
		mask.GetComponent<Canvas>().sortingOrder = order;
		if (!mask.gameObject.activeSelf)
		{
			setUIMaskActive(true);
		}
		var img = mask.transform.GetComponentInChildren<Image>();
		if (img == null)
		{
			return;
		}
		var color = new Color(0, 0, 0, alpha);
		img.color = color;
	}

	//恢复强制UIMask
	public void resumeMask()
	{
		var mask = UIControl.getUIMask();
		if (mask == null)
		{
			return;
		}
		// Without a saved order there is nothing to restore, so the mask is left as it is.
		if (_maskLastOrder == -1)
		{
			return;
		}
		mask.GetComponent<Canvas>().sortingOrder = _maskLastOrder;
		_maskLastOrder = -1;
		
		MaskFadeOut();
	}

	private Tweener _fadeOutTweener;
	private Tweener _fadeInTweener;

	private void MaskFadeOut()
	{
		GameObject mask = UIControl.getUIMask();
		if (mask == null)
		{
			return;
		}

		// An inactive mask is faded out only while a fade-in is still running; that tween is
		// killed so the fade-out can take over.
		if (!mask.gameObject.activeSelf)
		{
			if (_fadeInTweener == null)
			{
				return;
			}
			//遮罩被关闭，且是淡入中
			//掐断淡入动画，执行淡出动画
			_fadeInTweener.Kill();
		}

		var maskImage = mask.transform.GetComponentInChildren<Image>();
		if (maskImage == null)
		{
			return;
		}

		// An earlier fade-out is completed first so its callback restores the colour before the
		// new tween starts. On completion the mask is deactivated and its colour reset.
		CompleteFadeOutAnim();
		_fadeOutTweener = maskImage.DOFade(0, _fadeTime).OnComplete(() =>
		{
			setUIMaskActive(false);
			maskImage.color = _maskLastColor;
			_fadeOutTweener = null;
		});
	}

	private void CompleteFadeOutAnim()
	{
		if(_fadeOutTweener!=null)
		{
			_fadeOutTweener.Complete();
		}
	}
	
	private void MaskFadeIn()
	{
		GameObject mask = UIControl.getUIMask();
		if (mask == null)
		{
			return;
		}

		// Completing a pending fade-out runs its callback, which deactivates the mask. That is why
		// the mask is reactivated afterwards, not before.
		CompleteFadeOutAnim();
		setUIMaskActive(true);

		Image maskImage = mask.transform.GetComponentInChildren<Image>();
		if (maskImage == null)
		{
			return;
		}

		maskImage.color = _maskTransparentColor;
		_fadeInTweener = maskImage.DOFade(_maskLastColor.a, _fadeTime).OnComplete(() =>
		{
			_fadeInTweener = null;
		});
	}

	private void SetMaskClick()
	{
		var mask = UIControl.getUIMask();
		if (mask == null)
		{
			return;
		}
		var maskImage = mask.transform.GetComponentInChildren<Image>();
		// A PointerBehaviour is added if missing; assigning onClick replaces any earlier handler.
		var maskPointer = maskImage.GetComponent<PointerBehaviour>();
		if (maskPointer == null)
		{
			maskPointer = maskImage.gameObject.AddComponent<PointerBehaviour>();
		}

		maskPointer.onClick = OnMaskClick;
	}

	private void OnMaskClick()
	{
		// Only the top modal is asked, and it reacts only if it is an HGameUIBase whose H config
		// sets maskClickHide.
		var lastUI = _realShowUIList.getLast();
		var lastHUI = lastUI as HGameUIBase;
		if (lastHUI != null && HUIConfig.getH(lastUI.getUIConfig().id).maskClickHide)
		{
			lastHUI.OnMaskClick();
		}
	}
}
