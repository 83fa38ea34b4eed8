/*
 * Runs a surprise-box lottery screen. Open reads a slots info config for the current function id,
 * fills the cost and label texts, subscribes OnComplete to a player event, and renders two hero
 * models into a RenderTexture shown on the screen. The spin buttons call OnClickSpin, which
 * throttles clicks, checks online state and currency, disables touch and asks the player's
 * fruitSlots part to start a lottery. OnComplete turns the result entries into items and flags
 * rare ones. ReceiveReward then plays a box animation and hands the items to the reward popup.
 * Close unsubscribes and restores touch, and Dispose frees the models and texture.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix;

public class FashionSurpriseBoxView
{
	UIElement_fashionSurpriseBoxView _element = null;

	/// <summary>
	/// Handle returned by addListener in Open; Close passes it back to removeListener.
	/// </summary>
	int _listener = 0;
	/// <summary>
	/// Read once, when the view is constructed.
	/// </summary>
	private HPlayer _hme = HGameC.player;

	/// <summary>
	/// Set by OnComplete to the last result, both as converted items and as the raw entries.
	/// </summary>
	private SList<ItemData> _showingReward;
	private SList<DIntData> _sourceReward;

	/// <summary>
	/// Set by Open; OnClickSpin and OnComplete read it, so they rely on Open having run first.
	/// </summary>
	private GFruitSlotsInfoConfig _infoConfig = null;


	/// <summary>
	/// False when the element or its gameObject is null; the delayed effect callback in
	/// ReceiveReward checks it so that it does nothing after Close.
	/// </summary>
	public bool IsShow => this._element?.gameObject != null && _element.gameObject.activeSelf;


	/// <summary>
	/// OnClickSpin ignores clicks until this is over, then restarts it, so spins are spaced by at
	/// least this pass time.
	/// </summary>
	private readonly TimePassData _passData = TimePassData.createForOver(1000);

	private GameObject _skinModelObj;
	private Camera _skinCamera;
	private RenderTexture _renderTexture;
	const string ReplaceSkinModelPath = "prefabs/replaceSkin/replaceSkin.prefab";
	/// <summary>
	/// Hero 2 is shifted by 0.5 * 0.6 = +0.3 on x, and hero 1 by the literal -0.3.
	/// </summary>
	const float HeroSpace = 0.6f;
	/// <summary>
	/// Added to half a hero's wardrobe height to get the camera's orthographic size.
	/// </summary>
	const float CameraSize = -0.2f;
	/// <summary>
	/// Delay before the front box effect appears, counted from the start of ReceiveReward.
	/// </summary>
	const int BoxOpenTime = 1500;


	/// <summary>
	/// Keyed by hero id. LoadHero returns early for ids already present, so reopening the screen
	/// does not create duplicates.
	/// </summary>
	IntObjectMap<NpcWardRobeEntity> _npcEntityArray = new IntObjectMap<NpcWardRobeEntity>();

	private NotifyVerticalPresenter _notifyVerticalPresenter;
	/// <summary>
	/// Default function id. It is replaced only by a positive argument to Open and keeps that value
	/// across later opens.
	/// </summary>
	private int _functionId = 600;

	public FashionSurpriseBoxView(UIElement_fashionSurpriseBoxView element)
	{
		_element = element;
		//hidden until Open, as the screen's prefab holds it (IsShow decides the screen's exit)
		_element.setActive(false);
		_element.Button_close.click = Close;
		_element.Btn_x1.closeVibration();
		_element.Btn_x10.closeVibration();
		_element.Btn_x1.click = () => { this.OnClickSpin(false); };
		_element.Btn_x10.click = () => { this.OnClickSpin(true); };

		NotifyVerticalView notifyVerticalView=new NotifyVerticalView(_element.notifyVerticalView);
		_notifyVerticalPresenter = new NotifyVerticalPresenter(notifyVerticalView);
		_notifyVerticalPresenter.SetNotifyParameter(GGlobal.notify_wardrobeSurpriseBox_open,
			GGlobal.notify_wardrobeSurpriseBox_robot_interval,
			GGlobal.notify_wardrobeSurpriseBox_robot_showWait, GGlobal.notify_wardrobeSurpriseBox_moveSpeed,
			GTextEnum.Wardrobe_slotNotifySuperReward);
	}

	/// <summary>
	/// A functionId of 0 or less keeps the previous _functionId, so the screen reopens on the last
	/// function shown.
	/// </summary>
	public void Open(int functionId = 0)
	{
		_element.setActive(true);
		if (functionId > 0)
		{
			_functionId = functionId;
		}

		_infoConfig = GFruitSlotsInfoConfig.getG(_functionId);
		_hme.fruitSlots.enterFunSlotUI(_functionId);
		_element.Image_currency_x1.load(_infoConfig.slotIcon);
		_element.Image_currency_x10.load(_infoConfig.multipleSlotIcon);
		_element.Text_x1.setString(GTextEnum.Fruit_spin_one);
		_element.Text_x10.setString(string.Format(GTextEnum.Fruit_spin_n, _infoConfig.multipleTimes));
		_element.Text_currency_x1.setString($"{_infoConfig.oneCost}");
		_element.Text_currency_x10.setString($"{_infoConfig.multipleCost}");
		_element.Text_special_x10.setString(GTextEnum.Wardrobe_slotMultipleMustRare);
		_element.Text_probability.setString(GTextEnum.BlindBoxProbability);
		_element.BoxGift.setActive(false);
		// Subscribed on every Open; Close removes it using the stored handle.
		_listener = _hme.addListener(482, OnComplete);

		// The heroes are created only inside the callback because LoadHero parents them to
		// _skinModelObj, which exists only after loading.
		LoadReplaceSkin(() =>
		{
			LoadHero(1);
			LoadHero(2);
		});
		_notifyVerticalPresenter.Start(GTextEnum.Wardrobe_slotNotifySuperReward);
	}

	/// <summary>
	/// Touch is re-enabled here as well, because a spin or box animation may have left it disabled.
	/// </summary>
	public void Close()
	{
		GMainC.audio.playSoundByID(297, true);
		this._element.setActive(false);
		_hme.removeListener(_listener);
		GGameC.touch.SetBuildingAndUITouchEnable(true);
		_notifyVerticalPresenter.Stop();
		HGameUI.wardrobe.ShowHero();
	}

	public void Dispose()
	{
		foreach (var wardRobeEntity in _npcEntityArray)
		{
			wardRobeEntity.Destroy();
		}

		_npcEntityArray.clear();

		UnityEngine.Object.DestroyImmediate(_skinModelObj);
		_notifyVerticalPresenter.Dispose();
		// The texture came from GetTemporary, so it goes back to the temporary pool rather than
		// being destroyed.
		RenderTexture.ReleaseTemporary(_renderTexture);
		_renderTexture = null;
	}

	/// <summary>
	/// On later opens the existing instance is reused, but the render texture is still rebuilt. If
	/// the resource is null, the callback never runs and no heroes load.
	/// </summary>
	private void LoadReplaceSkin(System.Action callback)
	{
		if (_skinModelObj != null)
		{
			SetCameraRender();
            callback?.Invoke();
            return;
		}

		LoadControl.loadOne(ReplaceSkinModelPath, () =>
		{
			object origin = LoadControl.getResource(ReplaceSkinModelPath);
			if (origin != null)
			{
				_skinModelObj = UnityEngine.Object.Instantiate(origin as UnityEngine.Object) as GameObject;
				if (_skinModelObj != null)
				{
					// Parks the model 2000 units along negative x; its Camera child renders it
					// into the texture.
					_skinModelObj.transform.position = Vector3.left * 2000;
				}
				
				SetCameraRender();
                callback?.Invoke();
            }
		});
	}

	/// <summary>
	/// The texture size is the hero rect's width and height truncated to int. Any previous texture
	/// is released first, so each call holds one texture.
	/// </summary>
	void SetCameraRender()
	{
		_skinCamera = _skinModelObj.transform.Find("Camera").GetComponent<Camera>();
		var rect = _element.hero.transform.rect;
		if (_renderTexture != null)
		{
			RenderTexture.ReleaseTemporary(_renderTexture);
		}
		_renderTexture = RenderTexture.GetTemporary((int)rect.width, (int)rect.height, 1, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
		_skinCamera.targetTexture = _renderTexture;
		_element.hero.rawImage.texture = _renderTexture;
		_element.hero.setActive(true);
	}

	/// <summary>
	/// Marks every wardrobe item from the config whose character id equals heroId, then loads the
	/// skin once with all of them applied.
	/// </summary>
	void SetWardrobe(int heroId)
	{
		var infoConfig = GFruitSlotsInfoConfig.getG(_functionId);
		if (infoConfig == null)
		{
			return;
		}

		foreach (int id in infoConfig.wardrobeItemIds)
		{
			if (GWardrobeItemConfig.GetGToB(id, HGameC.player.hrole.IsUseNewRole()).npcCharaterID == heroId)
			{
				_npcEntityArray[heroId].SetWardrobeId(id, true);
			}
		}

		_npcEntityArray[heroId].LoadSkin();
	}

	/// <summary>
	/// The entity is stored before TryShowModel so that the GameObject overload below, passed as
	/// the method group, can find it by id.
	/// </summary>
	void LoadHero(int heroId, System.Action<bool> cb = null)
	{
		if (_npcEntityArray.contains(heroId))
		{
			return;
		}

		NpcWardRobeEntity heroEntity = new NpcWardRobeEntity(heroId, _skinModelObj.transform, true);
		heroEntity.LoadAsset();
		_npcEntityArray.put(heroId, heroEntity);
		cb?.Invoke(false);
		_npcEntityArray[heroId].TryShowModel(LoadHero);
	}

	/// <summary>
	/// Example: a wardrobe height of 4 gives an orthographic size of 4/2 - 0.2 = 1.8. Both heroes
	/// set this, so whichever is shown last decides the size.
	/// </summary>
	void LoadHero(int heroId, GameObject heroObj)
	{
		var npcConfig = GNPCCharaterConfig.getG(heroId);
		float height = npcConfig.wardRobeHeigh / 2 + CameraSize;
		_skinCamera.orthographicSize = height;
		heroObj.SetActive(true);
		heroObj.transform.rotation = Quaternion.Euler(0, 180, 0);
		var pos = _npcEntityArray[heroId].transform.localPosition;
		// Hero 1 ends at x-0.3 with z unchanged; hero 2 ends at x+0.3 with z+1.5; both are at y
		// -1.9.
		_npcEntityArray[heroId].transform.localPosition = new Vector3(pos.x + 0.5f * (heroId == 2 ? HeroSpace : -0.6f),-1.9f, pos.z + (heroId == 1 ? 0 : 1.5f));
		SetWardrobe(heroId);
	}

	private void OnClickSpin(bool isMultiple)
	{
		if (!this._passData.isOver())
		{
			return;
		}

		// Restarted before the online and currency checks, so a rejected attempt still uses up the
		// cooldown.
		this._passData.reStart();

		if (isMultiple) //  x10
		{
			GMainC.audio.playSoundByID(299, true);
		}
		else //  x1
		{
			GMainC.audio.playSoundByID(298, true);
		}

		if (!_hme.hsystem.checkOnline(true))
		{
			return;
		}

		// The cost amount and the currency type are both picked per mode, so x1 and x10 can charge
		// different currencies.
		int needNum = isMultiple ? _infoConfig.multipleCost : _infoConfig.oneCost;
		int costType = isMultiple ? _infoConfig.multipleShopCurrencyType : _infoConfig.shopCurrencyType;
		switch (costType)
		{
			// 金币
			case 1:
				if (!_hme.role.hasCurrency(1, needNum))
				{
					HGameUI.shop.Open(false);
					return;
				}

				break;
			// 免费
			case 2:

				break;
			// 老虎机币
			case 3:
				var slotOneData = _hme.fruitSlots.getFruitSlotOneData(_infoConfig.functionID);
				// Missing slot data counts as not enough.
				if (slotOneData == null || slotOneData.slotAmount < needNum)
				{
					HGameUI.getTips().showText(GTextEnum.Fruit_not_enough_gold);
					return;
				}

				break;
			// 限定币
			case 4:
				if (!_hme.role.hasCurrency(10, needNum))
				{
					HGameUI.getTips().showText(GTextEnum.NotStars_title);
					return;
				}

				break;
			default:

				break;
		}

		// Runs after the currency checks, so a rejected x10 may already have opened the shop or
		// shown a tip.
		if (!_infoConfig.openMultiple && isMultiple)
		{
			return;
		}

		// Touch stays off until ReceiveReward's timer or animation completion, or Close, turns it
		// back on.
		GGameC.touch.SetBuildingAndUITouchEnable(false);
		switch (costType)
		{
			// 金币
			case 1:

				// Shows the balance minus the cost at once, before any server result.
				HGameUI.commonColumn.FakeCoinText(_hme.role.getCurrency(1) - needNum);

				break;
			// 免费
			case 2:

				break;
			// 老虎机币
			case 3:

				break;
			// 限定币
			case 4:

				break;
			default:

				break;
		}

		_hme.hrole.delayRefreshCoin.reStart();
		VibrationControl.play(VibrationType.Fast);
		_hme.fruitSlots.startLottery(_infoConfig.functionID, isMultiple);

		HGameUI.fruitSlots.slotPassData.reStart();
	}

	/// <summary>
	/// Each entry's key selects a reward config. Value 1 with repeatToStar &gt; 0 gives the config
	/// reward with no rare check. A value above 1 gives createItem(value, 1), zeroes value in the
	/// source list and can mark rare. Anything else gives the config reward and can mark rare.
	/// Example: {key 5, value 3} becomes createItem(3, 1) and the entry's value becomes 0.
	/// </summary>
	private void OnComplete(object obj)
	{
		SList<DIntData> list = (SList<DIntData>)obj;
		bool haveRare = false;
		SList<ItemData> listItem = new SList<ItemData>();
		int[] arr = new int[list.Count];
		for (int i = 0; i < list.Count; ++i)
		{
			DIntData data = list[i];
			GFruitSlotsRewardConfig cfg =
				GFruitSlotsRewardConfig.getG(_infoConfig.functionID, data.key);
			if (data.value == 1 && cfg.repeatToStar.value > 0)
			{
				listItem.add(BaseC.logic.createItem(cfg.reward));
			}
			//将重复星星数据转换为衣柜card
			else if (data.value > 1)
			{
				listItem.add(BaseC.logic.createItem(data.value, 1));
				data.value = 0;
				if (cfg.isRare)
				{
					haveRare = true;
				}
			}
			else
			{
				listItem.add(BaseC.logic.createItem(cfg.reward));
				if (cfg.isRare)
				{
					haveRare = true;
				}
			}

			arr[i] = data.key;
		}

		if (haveRare)
		{
			// A single notification, however many rare entries there were.
			InsetOwnNotify();
		}

		_showingReward = listItem;
		_sourceReward = list;

		ReceiveReward(_showingReward, _sourceReward);
	}

	private void ReceiveReward(SList<ItemData> reward, SList<DIntData> source)
	{
		this._element.BoxGift.setActive(true);
		this._element.effect_back.setActive(true);
		this._element.effect_front.setActive(false);
		GGameC.touch.SetBuildingAndUITouchEnable(false);
		// Exactly one reward uses the single-box spine; any other count, including zero, uses the
		// ten-box spine.
		bool isOnlyBox = reward.Count == 1;
		this._element.Spine_box1.setActive(isOnlyBox);
		this._element.Spine_box10.setActive(!isOnlyBox);
		UISkeletonGraphic spine = isOnlyBox ? this._element.Spine_box1 : this._element.Spine_box10;
		// Clearing tracks lets the open animation start from its first frame on each spin.
		spine.skeleton.AnimationState.ClearTracks();
		// The box starts transparent and becomes opaque 50 time units later.
		spine.skeleton.color = new Color(1f, 1f, 1f, 0f);
		TimeDriver.instance.setTimeOut(() => { spine.skeleton.color = new Color(1f, 1f, 1f, 1f); }, 50);
		TimeDriver.instance.setTimeOut(() =>
		{
			GGameC.touch.SetBuildingAndUITouchEnable(true);
			if (!IsShow)
			{
				return;
			}

			if (this._element?.effect_front?.transform == null)
			{
				return;
			}

			this._element.effect_front.setActive(true);
		}, BoxOpenTime);
		// When the animation finishes, the box hides, touch returns, and the converted items go to
		// the reward popup together with the raw source entries.
		spine.skeleton.AnimationState.SetAnimation(0, "idle1", false).Complete += entry =>
		{
			this._element.BoxGift.setActive(false);
			GGameC.touch.SetBuildingAndUITouchEnable(true);

			HGameUI.awesomeItem.show(reward, false, 210, source, -1, true);
			HGameUI.awesomeItem.setHideOverCall(() => { HGameUI.commonColumn.AddDynamicGold(0); });
		};
	}
	
	/// <summary>
	/// Inserts a notification built from the super-reward text with the player's own role name
	/// filled in.
	/// </summary>
	public void InsetOwnNotify()
	{
		this._notifyVerticalPresenter.InsetOwnNotify(new GameNotify.NotifyVerticalParameter()
		{
			Content = string.Format(GTextEnum.Wardrobe_slotNotifySuperReward, GameC.player.role.name)
		});
	}
}
