/*
 * Drives the x1–x4 bet multiplier widget on the level-entry UI. The constructor hooks the button
 * clicks and a player touch listener, then starts loading a shared fade-border material
 * asynchronously. When the material loads, each overlay image gets its own copy, so each overlay's
 * "_Percent" fill can be set or tweened on its own. RefreshBet waits until the load finishes,
 * recording a pending refresh to replay then; after that it either animates the fill or sets it
 * directly. The lock setters control which tiers can be reached, and clicking a locked tier shows
 * a timed tip. Dispose undoes the listener, the timer and the material copies.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

namespace src.game.view.tool;

public class EnterLevelBetShowTool
{
	public const float TweenDuration = 0.6f;

	/// <summary>
	/// Full length of one fill or empty tween; chained cascades use half of it per step.
	/// </summary>
	private float _tweenDuration;

	private UIElement_enterLevelBet2 _enterLevelBet;

	/// <summary>
	/// True means tier 2 is unlocked: SetLockState hides its lock icon and RefreshBet lets the tier
	/// fill.
	/// </summary>
	private bool _bet2LockState;

	private bool _bet3LockState;

	private bool _bet4LockState;

	private string _bet2LockPrompt;

	private string _bet3LockPrompt;

	/// <summary>
	/// Which tip is open: 0 for none, 2 or 3 for the button it points at.
	/// </summary>
	private int _tipsIndex;

	private int _onTouchIndex;

	/// <summary>
	/// Timer handle from TimeDriver; 0 means no timer has been set yet.
	/// </summary>
	private int _tipsTimeOutIndex;

	private Vector3 _normalLevelBetScale;

	/// <summary>
	/// Holds the x2, x3 and x4 overlay images in that order; index i pairs with _cacheMaterials[i].
	/// </summary>
	private System.Collections.Generic.List<UnityEngine.UI.Image> _needAddFadeBorderMatList;
	private System.Collections.Generic.List<UnityEngine.Material> _cacheMaterials;

	private bool _initFadeMaterialDone;

	/// <summary>
	/// Set when RefreshBet runs before the material has loaded, so the load callback replays it.
	/// </summary>
	private bool _needRefreshBet;

	/// <summary>
	/// Current multiplier, as last passed to RefreshBet.
	/// </summary>
	private int _bet;

	private int _maxBet;

	/// <summary>
	/// Its raycastTarget is switched on only while the tier is locked, so the click reaches the tip
	/// handler.
	/// </summary>
	private EmptyRaycast _btn_bet_x2;

	private EmptyRaycast _btn_bet_x3;

	private EmptyRaycast _btn_bet_x4;

	public EnterLevelBetShowTool(UIElement_enterLevelBet2 enterLevelBet)
	{
		_enterLevelBet = enterLevelBet;
		// Three tiers until SetMaxBet says otherwise.
		_maxBet = 3;
		_enterLevelBet.bet_x2.click = OnClickButtonBet2;
		_enterLevelBet.bet_x3.click = OnClickButtonBet3;
		_normalLevelBetScale = _enterLevelBet.gameObject.transform.localScale;
		_btn_bet_x2 = _enterLevelBet.bet_x2.button.GetComponent<EmptyRaycast>();
		_btn_bet_x3 = _enterLevelBet.bet_x3.button.GetComponent<EmptyRaycast>();
		_btn_bet_x4 = _enterLevelBet.bet_x4.button.GetComponent<EmptyRaycast>();

		_enterLevelBet.bet_x2_over.setActive(true);
		_enterLevelBet.bet_x3_over.setActive(true);
		_enterLevelBet.bet_x4_over.setActive(true);
		// The returned index is kept so Dispose can remove exactly this listener.
		_onTouchIndex = HGameC.player.addListener(402, OnTouched);
		_tweenDuration = 0.5f;
		_needAddFadeBorderMatList = new System.Collections.Generic.List<UnityEngine.UI.Image>();
		_needAddFadeBorderMatList.Add(_enterLevelBet.bet_x2_over.image);
		_needAddFadeBorderMatList.Add(_enterLevelBet.bet_x3_over.image);
		_needAddFadeBorderMatList.Add(_enterLevelBet.bet_x4_over.image);
		_cacheMaterials = new System.Collections.Generic.List<UnityEngine.Material>();
		// Must run after the image list is filled, because the load callback walks that list.
		InitFadeMaterial();
	}

	public void SetMaxBet(int maxBet)
	{
		_maxBet = maxBet;
		// Any value other than 4 hides the x4 button.
		if (_maxBet == 4)
		{
			_enterLevelBet.bet_x4.setActive(true);
		}
		else
		{
			_enterLevelBet.bet_x4.setActive(false);
		}
	}

	/// <summary>
	/// Strips the fade material from overlays below the current tier. For example, with _bet 3 it
	/// clears indices 0 and 1 (x2, x3) and leaves x4 alone; SetImageMaterialNormal puts them back.
	/// </summary>
	public void SetImageMaterialNone()
	{
		for (int i = 0; i < _needAddFadeBorderMatList.Count; i++)
		{
			if (i < _bet - 1)
			{
				_needAddFadeBorderMatList[i].material = null;
			}
		}
	}

	/// <summary>
	/// Reassigns the cached copies by index; before the material has loaded the cache is empty and
	/// nothing changes.
	/// </summary>
	public void SetImageMaterialNormal()
	{
		if (_cacheMaterials != null && _cacheMaterials.Count > 0)
		{
			for (int i = 0; i < _needAddFadeBorderMatList.Count; i++)
			{
				if (i < _cacheMaterials.Count)
				{
					_needAddFadeBorderMatList[i].material = _cacheMaterials[i];
				}
			}
		}
	}

	/// <summary>
	/// True arguments mean unlocked. The prompts are the texts the matching button's tip shows
	/// while that tier is locked.
	/// </summary>
	public void SetBetLock(bool bet2LockState, bool bet3LockState = true, string bet2LockPrompt = "", string bet3LockPrompt = "")
	{
		CloseTips();
		SetLockState(bet2LockState, bet3LockState);
		_bet2LockPrompt = bet2LockPrompt;
		_bet3LockPrompt = bet3LockPrompt;
	}

	/// <summary>
	/// Unlocks tiers 2 and 3 when the player's normal level has reached the global thresholds, and
	/// useType 11 unlocks both. For example, at level 5 with thresholds 3 and 8, tier 2 opens and
	/// tier 3 gets a prompt formatted with 8.
	/// </summary>
	public void SetMainLevelBetLock()
	{
		CloseTips();
		int normalLeveLevel = HGameC.player.hrole.getNormalLeveLevel();
		int realMapLevelLevel = HGameC.player.hrole.getRealMapLevelLevel(normalLeveLevel);
		GMapLevelConfig data = GMapLevelConfig.getG(HGameC.player.hrole.getNewAbnTestType(), realMapLevelLevel);
		bool enough_level_to_bet_2 = normalLeveLevel >= GGlobal.enterRate2Open;
		bool enough_level_to_bet_3 = normalLeveLevel >= GGlobal.enterRate3Open;
		if (data.useType == 11)
		{
			enough_level_to_bet_2 = true;
			enough_level_to_bet_3 = true;
		}
		SetLockState(enough_level_to_bet_2, enough_level_to_bet_3);
		_bet2LockPrompt = ((!_bet2LockState) ? string.Format(GTextEnum.EnterLevelBetLockPrompt, GGlobal.enterRate2Open) : "");
		_bet3LockPrompt = ((!_bet3LockState) ? string.Format(GTextEnum.EnterLevelBetLockPrompt, GGlobal.enterRate3Open) : "");
	}

	public void RefreshBet(int bet, bool animation = false)
	{
		// The previous value tells a drop from 3 or 4 down to 2 apart from a rise from 1 up to 2.
		int previousBet = _bet;
		_bet = bet;
		// Before the load, the overlays carry no fade material. So only the textures are set, the
		// overlays are shown for unlocked tiers already reached, and the refresh is marked for
		// replay.
		if (!_initFadeMaterialDone)
		{
			RefreshImageLoader();
			_needRefreshBet = true;
			_enterLevelBet.bet_x2_over.setActive(_bet2LockState && bet >= 2);
			_enterLevelBet.bet_x3_over.setActive(_bet3LockState && bet >= 3);
			_enterLevelBet.bet_x4_over.setActive(true);
			return;
		}
		// The widget pulses to 1.1x and back over one tween length. Textures swap up front when
		// rising above 1, but only after the pulse when dropping to 1, because RefreshImageLoader
		// then hides the overlays that are still fading out.
		if (animation)
		{
			if (_bet > 1)
			{
				RefreshImageLoader();
			}
			float duration = _tweenDuration / 2f;
			_enterLevelBet.gameObject.transform.DOScale(_normalLevelBetScale * 1.1f, duration).onComplete = delegate
			{
				_enterLevelBet.gameObject.transform.DOScale(_normalLevelBetScale, duration).onComplete = delegate
				{
					if (_bet <= 1)
					{
						RefreshImageLoader();
					}
				};
			};
			// Fills the newly reached tier from 0 to 1: x3 for bet 3, x4 for bet 4 when four tiers
			// exist.
			if (bet >= 3)
			{
				if (_maxBet == 4)
				{
					if (bet == 3)
					{
						PlayTween(_enterLevelBet.bet_x3_over.image.material, 0f, 1f, _tweenDuration);
					}
					else
					{
						PlayTween(_enterLevelBet.bet_x4_over.image.material, 0f, 1f, _tweenDuration);
					}
				}
				else
				{
					PlayTween(_enterLevelBet.bet_x3_over.image.material, 0f, 1f, _tweenDuration);
				}
			}
			else if (bet == 2)
			{
				// Coming down from above 2 empties x3; otherwise fills x2.
				if (previousBet > 2)
				{
					PlayTween(_enterLevelBet.bet_x3_over.image.material, 1f, 0f, _tweenDuration);
				}
				else
				{
					PlayTween(_enterLevelBet.bet_x2_over.image.material, 0f, 1f, _tweenDuration);
				}
			}
			else if (_maxBet == 4)
			{
				PlayTween(_enterLevelBet.bet_x4_over.image.material, 1f, 0f, duration, delegate
				{
					PlayTween(_enterLevelBet.bet_x3_over.image.material, 1f, 0f, duration, delegate
					{
						PlayTween(_enterLevelBet.bet_x2_over.image.material, 1f, 0f, duration);
					});
				});
			}
			else if (_bet3LockState)
			{
				PlayTween(_enterLevelBet.bet_x3_over.image.material, 1f, 0f, duration, delegate
				{
					PlayTween(_enterLevelBet.bet_x2_over.image.material, 1f, 0f, duration);
				});
			}
			else
			{
				PlayTween(_enterLevelBet.bet_x2_over.image.material, 1f, 0f, _tweenDuration);
			}
			return;
		}
		// Without animation, each tier is set fully on or off. For example, bet 3 with tier 2
		// unlocked and tier 3 locked gives 1, 0, 0.
		RefreshImageLoader();

		Material mat = _enterLevelBet.bet_x2_over.image.material;
		SetPercent(mat, _bet2LockState && bet >= 2 ? 1 : 0);

		Material mat3 = _enterLevelBet.bet_x3_over.image.material;
		SetPercent(mat3, _bet3LockState && bet >= 3 ? 1 : 0);

		Material mat4 = _enterLevelBet.bet_x4_over.image.material;
		SetPercent(mat4, bet >= 4 ? 1 : 0);
	}

	/// <summary>
	/// Tweens a local float from start to end, writes it to the material on every update, then runs
	/// the callback on completion, which lets calls chain.
	/// </summary>
	private void PlayTween(Material mat, float start, float end, float duration, Action callBack = null)
	{
		float value = start;
		DOTween.To(() => value, delegate(float x)
		{
			value = x;
		}, end, duration).OnUpdate(delegate
		{
			SetPercent(mat, value);
		}).onComplete = delegate
		{
			callBack?.Invoke();
		};
	}

	private void SetPercent(Material mat, float value)
	{
		mat.SetFloat("_Percent", value);
	}

	/// <summary>
	/// Exactly 3 selects the three-tier layout; any other value uses the four-tier one.
	/// </summary>
	private void RefreshImageLoader()
	{
		if (_maxBet == 3)
		{
			RefreshImageLoader3();
		}
		else
		{
			RefreshImageLoader4();
		}
	}

	/// <summary>
	/// Bet 1 hides both overlays and bet 2 shows x2. Any higher bet shows all overlays and switches
	/// every tier to the second texture set.
	/// </summary>
	private void RefreshImageLoader3()
	{
		if (_bet == 1)
		{
			_enterLevelBet.bet_x1_over.load("uiTexture/level/jinguanjiemian_ui_icon_nandulv_01.png");
			_enterLevelBet.bet_x2_over.setActive(false);
			_enterLevelBet.bet_x3_over.setActive(false);
		}
		else if (_bet == 2)
		{
			_enterLevelBet.bet_x1_over.load("uiTexture/level/jinguanjiemian_ui_icon_nandulv_01.png");
			_enterLevelBet.bet_x2_over.setActive(true);
			_enterLevelBet.bet_x2_over.load("uiTexture/level/jinguanjiemian_ui_icon_nandulv_02.png");
			_enterLevelBet.bet_x3_over.setActive(false);
		}
		else
		{
			_enterLevelBet.bet_x1_over.load("uiTexture/level/jinguanjiemian_ui_icon_nanduhuang_01.png");
			_enterLevelBet.bet_x2_over.setActive(true);
			_enterLevelBet.bet_x2_over.load("uiTexture/level/jinguanjiemian_ui_icon_nanduhuang_02.png");
			_enterLevelBet.bet_x3_over.setActive(true);
			_enterLevelBet.bet_x3_over.load("uiTexture/level/jinguanjiemian_ui_icon_nanduhuang_03.png");
		}
	}

	/// <summary>
	/// Same pattern with four tiers; the texture set only switches at bet 4, so bet 3 keeps the
	/// first set.
	/// </summary>
	private void RefreshImageLoader4()
	{
		if (_bet == 1)
		{
			_enterLevelBet.bet_x1_over.load("uiTexture/level/jinguanjiemian_ui_icon_nandulv_01.png");
			_enterLevelBet.bet_x2_over.setActive(false);
			_enterLevelBet.bet_x3_over.setActive(false);
			_enterLevelBet.bet_x4_over.setActive(false);
		}
		else if (_bet == 2)
		{
			_enterLevelBet.bet_x1_over.load("uiTexture/level/jinguanjiemian_ui_icon_nandulv_01.png");
			_enterLevelBet.bet_x2_over.setActive(true);
			_enterLevelBet.bet_x2_over.load("uiTexture/level/jinguanjiemian_ui_icon_nandulv_02.png");
			_enterLevelBet.bet_x3_over.setActive(false);
			_enterLevelBet.bet_x4_over.setActive(false);
		}
		else if (_bet == 3)
		{
			_enterLevelBet.bet_x1_over.load("uiTexture/level/jinguanjiemian_ui_icon_nandulv_01.png");
			_enterLevelBet.bet_x2_over.setActive(true);
			_enterLevelBet.bet_x2_over.load("uiTexture/level/jinguanjiemian_ui_icon_nandulv_02.png");
			_enterLevelBet.bet_x3_over.setActive(true);
			_enterLevelBet.bet_x3_over.load("uiTexture/level/jinguanjiemian_ui_icon_nandulv_03.png");
			_enterLevelBet.bet_x4_over.setActive(false);
		}
		else
		{
			_enterLevelBet.bet_x1_over.load("uiTexture/level/jinguanjiemian_ui_icon_nanduhuang_01.png");
			_enterLevelBet.bet_x2_over.setActive(true);
			_enterLevelBet.bet_x2_over.load("uiTexture/level/jinguanjiemian_ui_icon_nanduhuang_02.png");
			_enterLevelBet.bet_x3_over.setActive(true);
			_enterLevelBet.bet_x3_over.load("uiTexture/level/jinguanjiemian_ui_icon_nanduhuang_03.png");
			_enterLevelBet.bet_x4_over.setActive(true);
			_enterLevelBet.bet_x4_over.load("uiTexture/level/jinguanjiemian_ui_icon_nanduhuang_04.png");
		}
	}

	/// <summary>
	/// The x4 tier never shows a lock and never catches clicks, whatever the arguments.
	/// </summary>
	private void SetLockState(bool bet2LockState, bool bet3LockState)
	{
		_bet2LockState = bet2LockState;
		_bet3LockState = bet3LockState;
		_enterLevelBet.bet_x2_lock.setActive(!_bet2LockState);
		_btn_bet_x2.raycastTarget = !_bet2LockState;
		_enterLevelBet.bet_x3_lock.setActive(!_bet3LockState);
		_btn_bet_x3.raycastTarget = !_bet3LockState;
		_enterLevelBet.bet_x4_lock.setActive(false);
		_btn_bet_x4.raycastTarget = false;
	}

	/// <summary>
	/// Resetting the index lets the same button open its tip again.
	/// </summary>
	private void CloseTips()
	{
		_tipsIndex = 0;
		_enterLevelBet.tips.setActive(false);
	}

	/// <summary>
	/// The old timer is cleared first so it cannot close this new tip early. The tip sits 100 units
	/// above its button and closes itself after the global delay.
	/// </summary>
	private void ShowTips(string text, int tipsIndex)
	{
		_tipsIndex = tipsIndex;
		ClearTipsTimeOut();
		_enterLevelBet.tips.setActive(true);
		UIObject tipsTarget = GetTipsTarget();
		_enterLevelBet.tips.transform.anchoredPosition = tipsTarget.transform.anchoredPosition + new Vector2(0f, 100f);
		_enterLevelBet.tips_text.setString(text);
		_tipsTimeOutIndex = TimeDriver.instance.setTimeOut(delegate
		{
			CloseTips();
		}, GGlobal.enterLevelBetLockTipsTime);
	}

	/// <summary>
	/// Any index other than 2 points at the x3 button.
	/// </summary>
	private UIObject GetTipsTarget()
	{
		if (_tipsIndex == 2)
		{
			return _enterLevelBet.bet_x2;
		}
		return _enterLevelBet.bet_x3;
	}

	private void ClearTipsTimeOut()
	{
		if (_tipsTimeOutIndex > 0)
		{
			TimeDriver.instance.clearTimeOut(_tipsTimeOutIndex);
		}
	}

	/// <summary>
	/// On success, one copy is instantiated per overlay so their fills stay independent. If the
	/// resource is missing, it only prints, and _initFadeMaterialDone stays false, so RefreshBet
	/// keeps deferring.
	/// </summary>
	private void InitFadeMaterial()
	{
		_initFadeMaterialDone = false;
		string materialName = GGlobal.fadeBorderUIPath;
		LoadControl.loadOne(materialName, delegate
		{
			Material mat = LoadControl.getResource(materialName) as Material;
			if (!mat)
			{
				Ctrl.print("addImageMaterial material not exist!", materialName);
			}
			else
			{
				_initFadeMaterialDone = true;
				for (int i = 0; i < _needAddFadeBorderMatList.Count; i++)
				{
					Material cacheMat = UnityEngine.Object.Instantiate(mat);
					_cacheMaterials.Add(cacheMat);
					_needAddFadeBorderMatList[i].material = cacheMat;
				}
				if (_needRefreshBet)
				{
					// The overlays are reactivated first; the replayed RefreshBet then hides the
					// ones above the bet through RefreshImageLoader.
					_enterLevelBet.bet_x2_over.setActive(true);
					_enterLevelBet.bet_x3_over.setActive(true);
					_enterLevelBet.bet_x4_over.setActive(true);
					RefreshBet(_bet, false);
					_needRefreshBet = false;
				}
			}
		});
	}

	private void OnClickButtonBet2()
	{
		// Reacts only while locked, and not again while this button's own tip is showing.
		if (!_bet2LockState && _tipsIndex != 2)
		{
			ShowTips(_bet2LockPrompt, 2);
		}
	}

	private void OnClickButtonBet3()
	{
		if (!_bet3LockState && _tipsIndex != 3)
		{
			ShowTips(_bet3LockPrompt, 3);
		}
	}

	private void OnTouched(object obj)
	{
		// obj is cast to bool, so the event must carry a boxed bool; true closes any open tip.
		if (((bool)obj) && _tipsIndex != 0)
		{
			CloseTips();
		}
	}

	/// <summary>
	/// Index 2 uses the x2 lock and any other value the x3 lock. After 0.5s the lock fades out and
	/// grows to 1.5x over 0.7s, then is hidden with its alpha and scale restored so it can play
	/// again.
	/// </summary>
	public void ShowLockShow(int index)
	{
		UIImage lockImage;
		if (index == 2)
		{
			lockImage = _enterLevelBet.bet_x2_lock;
		}
		else
		{
			lockImage = _enterLevelBet.bet_x3_lock;
		}
		if (lockImage != null)
		{
			lockImage.setActive(true);
			Tweener tweener = lockImage.image.DOFade(0f, 0.7f);
			tweener.SetDelay(0.5f);
			tweener.onComplete = delegate
			{
				lockImage.setActive(false);
				Color color = lockImage.image.color;
				color.a = 1f;
				lockImage.image.color = color;
			};
			Vector3 scale = lockImage.transform.localScale;
			Tweener scaleTweener = lockImage.transform.DOScale(lockImage.transform.localScale.x * 1.5f, 0.7f);
			scaleTweener.SetDelay(0.5f);
			scaleTweener.onComplete = delegate
			{
				lockImage.transform.localScale = scale;
			};
		}
	}

	/// <summary>
	/// Leaves the instance unusable, since fields are nulled. The instantiated copies are destroyed
	/// and the shared material resource is unloaded.
	/// </summary>
	public void Dispose()
	{
		ClearTipsTimeOut();
		HGameC.player.removeListener(402, _onTouchIndex);
		// Detaches the materials from the images before their copies are destroyed below.
		for (int i = 0; i < _needAddFadeBorderMatList.Count; i++)
		{
			_needAddFadeBorderMatList[i].material = null;
		}
		_needAddFadeBorderMatList.Clear();
		_needAddFadeBorderMatList = null;
		_enterLevelBet.doDispose();
		_enterLevelBet = null;
		_btn_bet_x2 = null;
		_btn_bet_x3 = null;
		_bet2LockPrompt = null;
		_bet3LockPrompt = null;
		for (int i = 0; i < _cacheMaterials.Count; i++)
		{
			var mat = _cacheMaterials[i];
			if (mat != null)
			{
				UnityEngine.Object.Destroy(mat);
			}
		}
		_cacheMaterials.Clear();
		_cacheMaterials = null;
		LoadControl.unloadOne(GGlobal.fadeBorderUIPath);
	}
}
