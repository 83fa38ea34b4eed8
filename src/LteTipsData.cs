/*
 * Drives the floating tip over one room of a scene by switching its child panels on and off as the
 * room's level changes: the completion effect, building effect, lock board, prosperity popup and
 * resident avatar. LoadPrefab loads each panel's prefab into its placeholder the first time that
 * panel is shown. Code that touches a panel's widgets therefore runs in the callback LoadPrefab
 * calls after loading. SetData compares the stored level with the new one and picks one of three
 * paths: a plain redraw, FakeRoomStatus for a drop, or SwitchRoomStatusOut/In for a rise, which
 * can play the completion effect, a sound and an animated resident refresh. Init must run before
 * any Show call, because it fills the loaded-state map that LoadPrefab reads for all five
 * placeholders.
 */
using System;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using ShineEngine;
using UnityEngine.UI;
using Hotfix;


public class LteTipsData : SceneTipsData
{
	private int _roomId;

	private LteFbControl.RoomItemData _data;

	/// <summary>
	/// Last room level applied by SetData; while it is 0, SetData skips its level comparison and
	/// falls through to the full redraw.
	/// </summary>
	private int _level;

	private UIObject _complete;

	private UIObject _building;

	// 上锁挂牌系统相关
	private UIObject _lockedBoard;
	private UIImage _lockedMaskImage;
	private UIText _lockedBoardText;
	private UIObject _lockedWay1;
	private UIText _lockedWay1Text;
	private UIImage _lockedWay1Image;
	private UIObject _lockedWay2;
	private UIText _lockedWay2Text;
	private UIImage _lockedWay2Image;

	private UIObject _prosperity;
	private UIObject _prosperityAlign;
	private UIText _prosperityText;

	private UIObject _resident;

	// 住户相关
	private UIObject _residentLayout;
	private UIImage _residentImageHeadBg;
	private UIImage _residentImageHeadBgGreen;
	private UIImageLoader _residentImageHead;
	private UISlider _residentSlider;

	private UIText _residentTextProgress;
	private UIObject _residentEffectUnlock;
	private UIObject _residentEffectLevelUp;
	private int _showCurrency;
	/// <summary>
	/// Resident progress last shown without animation; the animated branch of
	/// RefreshResidentProgress uses it as the tween's start value and does not write it back.
	/// </summary>
	private int _showProgress;
	private UIButton _residentButton;

	/// <summary>
	/// Per placeholder, whether its prefab has been instantiated under it; LoadPrefab sets an entry
	/// to true once and nothing in this class sets it back.
	/// </summary>
	private readonly SMap<UIObject, bool> _prefabLoadedMap = new SMap<UIObject, bool>();

	private const string CompletePrefabPath    = "prefabs/lte/LteTipsCompleteEffect.prefab";
	private const string LockBoardPrefabPath   = "prefabs/lte/LteTipsLockBoard.prefab";
	private const string BuildingPrefabPath    = "prefabs/lte/LteTipsBuildingEffect.prefab";
	private const string ProsperityPrefabPath  = "prefabs/lte/LteTipsProsperity.prefab";
	private const string ResidentPrefabPath    = "prefabs/lte/LteTipsResidentLayout.prefab";

	private HPlayer _hme => HGameC.player;

	/// <summary>
	/// Finds the five placeholders under the bg child and marks each as not yet loaded; LoadPrefab
	/// indexes this map by placeholder, so every placeholder passed to it has to be registered
	/// here.
	/// </summary>
	protected override void Init()
	{
		base.Init();
		var process = transform.Find("bg");
		_complete = LoadUiObject<UIObject>(process, "complete");
		_building = LoadUiObject<UIObject>(process, "building");
		_lockedBoard = LoadUiObject<UIObject>(process, "lockBoard");
		_prosperity = LoadUiObject<UIObject>(process, "prosperity");
		_resident = LoadUiObject<UIObject>(process, "resident");
		_prefabLoadedMap[_complete] = false;
		_prefabLoadedMap[_building] = false;
		_prefabLoadedMap[_lockedBoard] = false;
		_prefabLoadedMap[_prosperity] = false;
		_prefabLoadedMap[_resident] = false;
	}

	/// <summary>
	/// Sets the placeholder's visibility, then makes sure its prefab exists before running
	/// callback. When hiding, or when showing a placeholder that is already loaded, callback runs
	/// at once and nothing is loaded. Otherwise the asset loads asynchronously. loadOver then runs
	/// once with a UIObject wrapping the new instance so the caller can bind widgets, and callback
	/// runs after it. Until loading finishes callback does not run, so callers place their widget
	/// access inside it.
	/// </summary>
	private void LoadPrefab(bool isShow, UIObject parentObject, string path, Action<UIObject> loadOver = null, Action callback = null)
	{
		parentObject.setActive(isShow);
		if (!isShow || _prefabLoadedMap[parentObject])
		{
			callback?.Invoke();
			return;
		}
		LoadControl.loadOne(path,() =>
		{
			// Two show calls can each start a load before either finishes; the later completion
			// finds the flag already set and only runs its callback, so the prefab is instantiated
			// once.
			if (_prefabLoadedMap[parentObject])
			{
				callback?.Invoke();
				return;
			}
			var obj = LoadControl.getAsset(path);
			var trans = obj.transform;
			// Parenting under the placeholder and resetting to an identity local transform puts
			// the instance exactly on the placeholder.
			trans.SetParent(parentObject.transform);
			trans.localPosition = Vector3.zero;
			trans.localScale = Vector3.one;
			trans.localRotation = Quaternion.identity;
			var layout = new UIObject();
			layout.init(trans.gameObject);
			_prefabLoadedMap[parentObject] = true;
			loadOver?.Invoke(layout);
			callback?.Invoke();
			// The load handle is released only after the instance exists and its widgets have been
			// bound.
			LoadControl.unloadOne(path);
		});
	}

	private void ShowComplete(bool isShow, Action callback = null)
	{
		LoadPrefab(isShow, _complete, CompletePrefabPath,_ =>
		{

		},callback);
	}

	/// <summary>
	/// Binds the lock board widgets on first load; OnClickRoomLock reads them only inside its
	/// callback, which runs after this binding.
	/// </summary>
	private void ShowLockedBoard(bool isShow, Action callback = null)
	{
		LoadPrefab(isShow, _lockedBoard, LockBoardPrefabPath,layout =>
		{
			_lockedMaskImage = LoadUiObject<UIImage>(layout, "Mask_lock");
			_lockedBoardText = LoadUiObject<UIText>(layout, "Text_lock");
			_lockedWay1 = LoadUiObject<UIObject>(layout, "way/lock_word1");
			_lockedWay1Text = LoadUiObject<UIText>(_lockedWay1, "Text_lock_way1");
			_lockedWay1Image = LoadUiObject<UIImage>(_lockedWay1, "Image_lock_check1");
			_lockedWay2 = LoadUiObject<UIObject>(layout, "way/lock_word2");
			_lockedWay2Text = LoadUiObject<UIText>(_lockedWay2, "Text_lock_way2");
			_lockedWay2Image = LoadUiObject<UIImage>(_lockedWay2, "Image_lock_check2");
		},callback);
	}

	private void ShowBuilding(bool isShow, Action callback = null)
	{
		LoadPrefab(isShow, _building, BuildingPrefabPath, _ =>
		{

		}, callback);
	}

	private void ShowProsperity(bool isShow, Action callback = null)
	{
		LoadPrefab(isShow, _prosperity, ProsperityPrefabPath, layout =>
		{
			_prosperityAlign = LoadUiObject<UIObject>(layout, "align");
			_prosperityText = LoadUiObject<UIText>(_prosperityAlign, "Text_prosperity");
		}, callback);
	}

	private void ShowResident(bool isShow, Action callback = null)
	{
		LoadPrefab(isShow, _resident, ResidentPrefabPath, layout =>
		{
			_residentLayout = layout;
			_residentImageHeadBg = LoadUiObject<UIImage>(_residentLayout, "Image_headBg");
			// The head background node is bound twice, once as an image and once as a button, and
			// the button's click opens the room through ClickResidentToBuild.
			_residentButton = LoadUiObject<UIButton>(_residentLayout, "Image_headBg");
			_residentImageHeadBgGreen = LoadUiObject<UIImage>(_residentImageHeadBg, "Image_headBg_green");
			_residentImageHead = LoadUiObject<UIImageLoader>(_residentImageHeadBg, "Image_head");
			_residentEffectUnlock = LoadUiObject<UIObject>(_residentLayout, "Effect_unlock");
			_residentEffectLevelUp = LoadUiObject<UIObject>(_residentLayout, "Effect_levelUp");
			_residentSlider= LoadUiObject<UISlider>(_residentImageHeadBg, "Image_slider");
			_residentTextProgress = LoadUiObject<UIText>(_residentSlider, "Text_progress");
			_residentButton.click = ClickResidentToBuild;
		}, callback);
	}

	public void RefreshPos(Vector3 offset)
	{
		this.worldOffsetPosition = offset;
	}

	/// <summary>
	/// Reactivates the tip and applies a room's data. If the new level is lower than the stored
	/// one, the change goes through FakeRoomStatus; if it is higher, through SwitchRoomStatusOut.
	/// In both cases _level is updated and the method returns. An unchanged level on a tip that
	/// already has data does nothing. Otherwise every panel is hidden and the needed ones are shown
	/// again.
	/// </summary>
	public void SetData(LteFbControl.RoomItemData itemData)
	{
		if (transform != null)
		{
			transform.gameObject.SetActive(true);
		}
		// Captured before _data is overwritten, so the unchanged-level shortcut below applies only
		// from the second call on.
		var isInited = this._data != null;
		_data = itemData;

		if (_level != 0)
		{
			if (_level > itemData.Level)
			{
				FakeRoomStatus(itemData.Level);
				_level = itemData.Level;
				return;
			}
			if (_level < itemData.Level)
			{
				SwitchRoomStatusOut(_level, itemData.Level);
				_level = itemData.Level;
				return;
			}
		}
		if (isInited && _level == itemData.Level)
		{
			return;
		}
		_level = itemData.Level;
		ShowComplete(false);
		ShowBuilding(false);
		ShowLockedBoard(false);
		ShowProsperity(false);
		ShowResident(false);
		// With MaxLevel 5, levels 1 to 4 show the building effect; level 5 counts as finished, and
		// 0 or below shows none.
		if (itemData.Level > 0 && itemData.Level != itemData.MaxLevel)
		{
			ShowBuilding(true);
		}

		// 住户
		if (itemData.Level >= -1)
		{
			RefreshResident(itemData.Level);
		}
	}

	/// <summary>
	/// Redraws the panels for a level lower than the stored one, without animation; unlike the full
	/// redraw in SetData it leaves the prosperity panel as it is.
	/// </summary>
	private void FakeRoomStatus(int level)
	{
		ShowComplete(false);
		ShowBuilding(false);
		ShowLockedBoard(false);
		ShowResident(false);

		if (_data == null)
		{
			return;
		}
		
		if (level > 0 && level != _data.MaxLevel)
		{
			ShowBuilding(true);
		}

		// 住户
		if (level >= -1)
		{
			RefreshResident(level);
		}
	}

	/// <summary>
	/// Handles a level rise. If the room moves from building (prev between 1 and MaxLevel-1)
	/// straight to MaxLevel, the building effect is hidden first, then SwitchRoomStatusIn draws the
	/// new state. With MaxLevel 5, prev 4 and now 5 hides it, while prev 2 and now 3 leaves it
	/// shown.
	/// </summary>
	private void SwitchRoomStatusOut(int prev, int now)
	{
		if (_data == null)
		{
			SwitchRoomStatusIn(prev, now);
			return;
		}
		if (prev > 0 && prev != _data.MaxLevel && now == _data.MaxLevel)
		{
			// 从建造中变到建造完成
			ShowBuilding(false);
		}
		SwitchRoomStatusIn(prev, now);
	}

	/// <summary>
	/// Draws the state after a rise: the completion effect and its sound play when the new level is
	/// above 1, and the building effect shows while the level lies between 1 and MaxLevel-1.
	/// </summary>
	private void SwitchRoomStatusIn(int prev, int now)
	{
		// 关闭两个面板
		ShowComplete(false);
		ShowLockedBoard(false);
		if (now > 1)
		{
			ShowComplete(true);
			GMainC.audio.playSoundByID(355, true);
		}
		// 显示建造中
		if (now > 0 && now != _data.MaxLevel)
		{
			ShowBuilding(true);
		}
		// 住户
		if (now >= -1)
		{
			// The resident refresh is animated in every case but the step from -1 to 1, which
			// refreshes without animation.
			RefreshResident(now, prev != -1 || now != 1);
		}
	}

	// 点击房间上锁面板
	public void OnClickRoomLock(int roomId)
	{
		// The click is ignored when no data is set, when the level is below -2, when the room
		// config is not open, or for a dinner party room before its start time.
		if (_data == null || _data.Level < -2)
		{
			return;
		}
		var roomConfig = GPersonalAdventureRoomConfig.getG(roomId);
		if (!roomConfig.open)
		{
			return;
		}
		if (roomConfig.dinnerPartyActId > 0)
		{
			// 晚宴大厅需要在活动开始后才可点击
			if (DateControl.getTimeMillis() < roomConfig.dinnerPartyStartTimeT.getNextTime())
			{
				return;
			}
		}
		// The board lists up to two unlock conditions, finishing another room and reaching a main
		// level. A row is hidden when its config value is 0, and its check image shows whether the
		// player already meets the condition.
		ShowLockedBoard(true, () =>
		{
			_lockedWay1.setActive(roomConfig.unlockRoomId != 0);
			if (roomConfig.unlockRoomId != 0)
			{
				var unlockRoomConfig = GPersonalAdventureRoomConfig.getG(roomConfig.unlockRoomId);
				_lockedWay1Text.setString(string.Format(GTextEnum.LteFinishRoom, unlockRoomConfig.name));
				var isOk = _hme.personalAdventure.checkAllFurnitureMaxLevel(526, roomConfig.unlockRoomId);
				_lockedWay1Image.setActive(isOk);
			}
			_lockedWay2.setActive(roomConfig.unlockLevel != 0);
			if (roomConfig.unlockLevel != 0)
			{
				_lockedWay2Text.setString(string.Format(GTextEnum.LteFinishMainLevel, roomConfig.unlockLevel));
				var isOk = _hme.hrole.getHPartData().levelLevel >= roomConfig.unlockLevel;
				_lockedWay2Image.setActive(isOk);
			}

			_lockedBoardText.setText(GTextEnum.Lte_unlockWay);

			_lockedMaskImage.setActive(true);
			// Clicking the mask closes the board; assigning click on every open replaces the
			// previous handler rather than adding one.
			_lockedMaskImage.click = () =>
			{
				ShowLockedBoard(false);
				_lockedMaskImage.setActive(false);
			};
		});
	}

	// 显示繁荣值加成
	public void ShowProsperityUp(int delta)
	{
		// Shows "+delta" (delta 30 gives "+30") and floats it 100 units up over 1.5 seconds, then
		// hides the panel. DOKill and the position reset make a new call restart from zero instead
		// of stacking on a running tween.
		ShowProsperity(true, () =>
		{
			_prosperityAlign.transform.DOKill();
			_prosperityAlign.transform.localPosition = Vector3.zero;
			_prosperityText.setString(string.Format("+{0}", delta));
			_prosperityAlign.transform.DOLocalMoveY(100, 1.5f).OnComplete(()=>
			{
				ShowProsperity(false);
			});
		});
	}
	
	public void HideTip()
	{
		if (transform != null)
		{
			transform.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Scales the tip inversely to the main camera's orthographic size to keep its on-screen size
	/// steady: size 4.5 gives scale 1, size 9 gives 0.5.
	/// </summary>
	public override bool Tick()
	{
		var camera = Camera.main;
		if (camera != null)
		{
			var scale = 4.5f / camera.orthographicSize;
			transform.localScale = Vector3.one * scale;
		}
	
		return base.Tick();
	}
	
	// 住户
	public void RefreshResident(int level, bool isAnim = false)
	{
		// Does nothing while the resident system is off, or when no resident config names this
		// room.
		if (!Singleton<LteResidentSysControl>.Instance
			    .IsOpenLteResidentSystem())
			return;
		var resident = GLteResidentInfoConfig.getGDic().Select(r => r)
			.FirstOrDefault(r => r.roomId == _data.Id);
		if (resident == null)
			return;
		// Resident level is the room level minus one, floored at 0, against a maximum of MaxLevel
		// - 1; room level 3 with MaxLevel 5 gives 2 of 4.
		var curResidentLevel = Math.Max(level - 1, 0);
		var maxResidentLevel = _data.MaxLevel - 1;
		if (isAnim)
		{
			// The animated path waits 500 ms and stops if the tip was destroyed or hidden in the
			// meantime.
			TimeDriver.instance.setTimeOut(() =>
			{
				if (this.transform ==null||!transform.gameObject.activeSelf)
				{
					return;
				}
				// Resident level 0 means the resident was just unlocked: the unlock animation and
				// effect play, and the level-up effect shows from 500 ms to 2000 ms.
				if (curResidentLevel == 0)
				{
					this.ShowResident(true, () =>
					{
						_residentImageHead.load(resident.icon);
						_residentEffectUnlock.setActive(false);
						_residentEffectLevelUp.setActive(false);
						_resident.transform.GetComponent<Animation>().Play();
						_residentEffectUnlock.setActive(true);
						TimeDriver.instance.setTimeOut(() =>
						{
							_residentEffectLevelUp?.setActive(true);
						}, 500);
						TimeDriver.instance.setTimeOut(() =>
						{
							_residentEffectLevelUp?.setActive(false);
						}, 2000);
						RefreshResidentProgress(curResidentLevel, maxResidentLevel, true);
						RefreshResidentRoomCurrency(curResidentLevel, true);
					});
				}
				else
				{
					// A higher resident level only switches the level-up effect on.
					this.ShowResident(true, () =>
					{
						_residentImageHead.load(resident.icon);
						_residentEffectUnlock.setActive(false);
						_residentEffectLevelUp.setActive(false);
						_residentEffectLevelUp?.setActive(true);
						RefreshResidentProgress(curResidentLevel, maxResidentLevel, true);
						RefreshResidentRoomCurrency(curResidentLevel, true);
					});
				}
				
			}, 500);
		}
		else
		{
			// Without animation, the resident panel shows when its level is above 0 or
			// GetLteResidentAnima returns true for it; otherwise the panel is hidden.
			this.ShowResident(Singleton<LteResidentSysControl>.Instance.GetLteResidentAnima(resident.id)
				|| curResidentLevel > 0, () =>
			{
				// When hiding, the callback runs even if the prefab never loaded, so this check
				// keeps it from touching unbound widgets.
				if (!_prefabLoadedMap[_resident])
				{
					return;
				}
				_residentImageHead.load(resident.icon);
				_residentEffectUnlock.setActive(false);
				_residentEffectLevelUp.setActive(false);
				RefreshResidentProgress(curResidentLevel, maxResidentLevel, false);
				RefreshResidentRoomCurrency(curResidentLevel, false);
			});
		}
	}
	
	/// <summary>
	/// For resident level above 0, computes the currency total into _showCurrency; level 0 or below
	/// keeps the previous value. Currency type 1 sums the first level entries of levelCoin, so
	/// [10,20,30] at level 2 gives 30. Any other type adds, over every furniture, the positive
	/// currencyNum of the level-up config at index level - 1, and skips furniture with too few
	/// entries.
	/// </summary>
	public void RefreshResidentRoomCurrency(int level, bool isAnim = false)
	{
		if (level > 0)
		{
			var roomConfig = GPersonalAdventureRoomConfig.getG(_data.Id);
			var currencyConfig = GCurrencyConfig.getG(roomConfig.currencyType);
			if (roomConfig.currencyType == 1)
			{
				int cr = 0;
				for (int i = 0; i < roomConfig.levelCoin.Length; i++)
				{
					if (i < level)
					{
						cr += roomConfig.levelCoin[i];
					}
				}
				_showCurrency = cr;
			}
			else
			{
				int total = 0;
				foreach (var fId in roomConfig.furnitureIds)
				{
					var fConfig = GPersonalAdventureFurnitureConfig.getG(fId);
					if (fConfig.levelUpId.Length > level - 1)
					{
						var lvConfig = GPersonalAdventureLevelUPConfig.getG(fConfig.levelUpId[level - 1]);
						if (lvConfig != null && lvConfig.currencyNum > 0)
						{
							total += lvConfig.currencyNum;
						}
					}
				}
				_showCurrency = total;
			}
		}
	}

	/// <summary>
	/// Shows current out of max on the slider, or the full state once current reaches max. The
	/// animated branch tweens from _showProgress over 0.5 seconds and truncates the value to an
	/// integer for the text. When the tween completes, it applies the same final state as the plain
	/// branch.
	/// </summary>
	public void RefreshResidentProgress(int current, int max, bool isAnim = false)
	{
		if (_data == null)
		{
			return;
		}
		if (!isAnim)
		{
			if (current >= max)
			{
				this.ShowResidentFull();
			}
			else
			{
				_residentSlider.setActive(true);
				_residentSlider.value = (float) current / max;
				_residentImageHeadBgGreen.setActive(false);
				_residentTextProgress.setText($"{current}/{max}");
			}
			_showProgress = current;
		}
		else
		{
			DOTween.To(()=>_showProgress,level=>
			{
				_residentSlider.value = (float) level / max;
				_residentTextProgress.setText($"{(int)level}/{max}");
			},(float)current,0.5f).OnComplete(()=>
			{
				if (current >= max)
				{
					this.ShowResidentFull();
				}
				else
				{
					_residentSlider.setActive(true);
					_residentSlider.value = (float) current / max;
					_residentImageHeadBgGreen.setActive(false);
					_residentTextProgress.setText($"{current}/{max}");
				}
			});
		}
	}

	/// <summary>
	/// The full state swaps the slider for the green background.
	/// </summary>
	public void ShowResidentFull()
	{
		_residentSlider.setActive(false);
		_residentImageHeadBgGreen.setActive(true);
	}

	/// <summary>
	/// For a dinner party room whose activity is open, this enters the party room. Any other room,
	/// or a party room whose activity is closed, switches the game state to the personal adventure
	/// view for this room's id.
	/// </summary>
	private void ClickResidentToBuild()
	{
		var roomConfig = GPersonalAdventureRoomConfig.getG(_data.Id);
		if (roomConfig.dinnerPartyActId > 0)
		{
			var isOpen = HGameC.player.hactivity.isActivityOpen(roomConfig.dinnerPartyActId);
			if (isOpen)
			{
				Singleton<DinnerPartyRoomControl>.Instance.EnterRoom();
				return;
			}
		}
		Singleton<GameStateMachine>.Instance.ChangeState(GameStateEnum.PersonalAdventure, null,_data.Id);
		
	}

	/// <summary>
	/// _residentLayout is set only once the resident prefab has loaded.
	/// </summary>
	public Vector3 GetLayoutPos()
	{
		return _residentLayout.transform.position;
	}
}
