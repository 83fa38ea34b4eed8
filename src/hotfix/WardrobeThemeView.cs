/*
 * Runs the wardrobe theme offer popup for activity 466. AutoOpen checks the activity, loads the
 * theme config and applies a daily open limit and cooldown kept in player save. Open then fills in
 * the texts, price and prosperity, and loads an offscreen replaceSkin prefab whose camera renders
 * two dressed NPC heroes into a temporary RenderTexture shown by the hero image. Once the skin is
 * loaded, heroes 1 and 2 are created and the slide-in tween runs, which can be followed by a
 * countdown that closes the view. Closing slides everything out, and Dispose releases the tween,
 * entities, prefab instance and texture.
 */
using System;
using DG.Tweening;
using ShineEngine;
using TriPeaks.Global;
using UnityEngine;
using UnityEngine.Rendering;

namespace hotfix
{
	public class WardrobeThemeView
	{
		/// <summary>
		/// Caches the start positions that OpenAni and CloseAni tween back to, wires both buttons,
		/// and sizes bg to cover the screen at the base aspect ratio. For a base ratio of 0.5 on a
		/// 1080x1920 screen (ratio 0.5625, so wider), bg becomes 1080 x 2160: it fills the width
		/// and overflows vertically.
		/// </summary>
		public WardrobeThemeView(UIElement_wardrobeThemeView uiElement)
		{
			this._uiElement = uiElement;
			this._rectSize = this._uiElement.transform.rect.size;
			this._heroStartPos = this._uiElement.hero.transform.anchoredPosition;
			this._borderStartPos = this._uiElement.border.transform.anchoredPosition;
			this._bgStartPos = this._uiElement.bg.transform.anchoredPosition;
			this._uiElement.Button_close.click = new Action(this.OnBtnCloseClick);
			this._uiElement.Button_buy.click = new Action(this.OnBtnBuyClick);
			float baseRatio = ConstData.BASE_WIDTH / ConstData.BASE_HEIGHT;
			int real_Width = BaseSetting.Real_Width;
			int real_Height = BaseSetting.Real_Height;
			float screenRatio = (float)real_Width / (float)real_Height;
			if (screenRatio >= baseRatio)
			{
				this._uiElement.bg.transform.sizeDelta = new Vector2((float)real_Width, (float)real_Width / baseRatio);
			}
			else
			{
				this._uiElement.bg.transform.sizeDelta = new Vector2((float)real_Height * baseRatio, (float)real_Height);
			}
		}

		/// <summary>
		/// Sets _wardrobeThemeConfig, without which Open does nothing. The view is hidden when the
		/// activity can't be joined, when it has no theme config, or when CheckAutoOpen refuses.
		/// </summary>
		public void AutoOpen()
		{
			if (!this.hme.hactivity.checkCanJoinActivityForG(466))
			{
				this.SetActive(false);
				return;
			}
			this._wardrobeThemeConfig = GWardrobeThemeConfig.getG(GActivityConfig.getG(466).functionID);
			if (this._wardrobeThemeConfig == null)
			{
				this.SetActive(false);
				return;
			}
			if (this.CheckAutoOpen())
			{
				this.Open(true);
				return;
			}
			this.SetActive(false);
		}

		/// <summary>
		/// RefreshThemeInfo runs at once, while the heroes and the slide-in wait for the skin
		/// prefab to load asynchronously.
		/// </summary>
		public void Open(bool isShowCountDown = true)
		{
			this.BuyState = false;
			if (this._wardrobeThemeConfig == null)
			{
				return;
			}
			this.hme.wardrobe.LogWardrobeThemeOpen();
			this._uiElement.setActive(true);
			this._uiElement.Image_preview.load(this._wardrobeThemeConfig.wardrobeTexture);
			this._uiElement.Text_title.setString(GTextEnum.Wardrobe_theme_title);
			this._uiElement.Text_tips_acquire.setString(GTextEnum.WardrobeTipsAcquire);
			this._uiElement.Text_buy.setString(GTextEnum.Buy);
			this._uiElement.hero.setActive(false);
			// LoadHero returns early for ids already loaded, so reopening reuses the existing
			// entities.
			this.LoadReplaceSkin(delegate
			{
				this.LoadHero(1, (Action<bool>)null);
				this.LoadHero(2, (Action<bool>)null);
				this.OpenAni(isShowCountDown);
			});
			this.RefreshThemeInfo();
			// CloseAni moves bg off the top, so it is returned to its start position here.
			this._uiElement.bg.transform.anchoredPosition = this._bgStartPos;
		}

		public void SetActive(bool active)
		{
			this._uiElement.setActive(active);
		}

		/// <summary>
		/// Clears the countdown interval first, so it stops firing while the view closes.
		/// </summary>
		public void Close(bool isAni = true)
		{
			this.ClearTimeKey();
			if (isAni)
			{
				this.CloseAni();
				return;
			}
			this.SetActive(false);
		}

		/// <summary>
		/// Kills the tween without completion callbacks, destroys every hero entity and the prefab
		/// instance, and returns the temporary RenderTexture to Unity's pool.
		/// </summary>
		public void Dispose()
		{
			this.ClearTimeKey();
			if (this._scoreSequence != null && this._scoreSequence.IsPlaying())
			{
				this._scoreSequence.Kill(false);
			}
			foreach (NpcWardRobeEntity npcWardRobeEntity in this.m_npcEntityArray)
			{
				npcWardRobeEntity.Destroy();
			}
			this.m_npcEntityArray.clear();
			if (this.skinModelObj != null)
			{
				UnityEngine.Object.DestroyImmediate(this.skinModelObj);
			}
			if (this.renderTexture != null)
			{
				RenderTexture.ReleaseTemporary(this.renderTexture);
			}
			this.renderTexture = null;
		}

		private void OnBtnCloseClick()
		{
			GMainC.audio.playSoundByID(280, true);
			this.Close(true);
		}

		/// <summary>
		/// btnPassData throttles taps: a tap is ignored until the interval it was created with
		/// (1000) has passed since the last accepted tap. This relies on RefreshThemeInfo having
		/// set _operationsActivity1Config.
		/// </summary>
		private void OnBtnBuyClick()
		{
			if (!this.btnPassData.isOver())
			{
				return;
			}
			this.btnPassData.reStart();
			GMainC.audio.playSoundByID(279, true);
			if (!this.hme.hactivity.checkCanJoinActivityForG(466))
			{
				this.SetActive(false);
				return;
			}
			this.BuyState = true;
			this.activity1Tool.buyOnce(this._operationsActivity1Config.id, null);
		}

		/// <summary>
		/// Places hero off the left edge and border off the right edge, each by half the view width
		/// plus 450, then slides both back in parallel over 0.3 s. Building and UI touch stays
		/// disabled until the slide completes.
		/// </summary>
		private void OpenAni(bool isShowCountDown = true)
		{
			GGameC.touch.SetBuildingAndUITouchEnable(false);
			if (this._scoreSequence != null && this._scoreSequence.IsPlaying())
			{
				this._scoreSequence.Kill(false);
			}
			float slideTime = 0.3f;
			this._uiElement.Text_continue.setActive(false);
			this._uiElement.Button_close.setActive(false);
			this._uiElement.hero.transform.anchoredPosition = new Vector2(this._heroStartPos.x - (this._rectSize.x / 2f + 450f), this._heroStartPos.y);
			this._uiElement.border.transform.anchoredPosition = new Vector2(this._borderStartPos.x + (this._rectSize.x / 2f + 450f), this._borderStartPos.y);
			this._scoreSequence = DOTween.Sequence();
			this._scoreSequence.Join(this._uiElement.hero.transform.DOAnchorPosX(this._heroStartPos.x, slideTime, false));
			this._scoreSequence.Join(this._uiElement.border.transform.DOAnchorPosX(this._borderStartPos.x, slideTime, false));
			// Kill(false) skips this callback. OnKill also fires on the automatic kill after
			// completion, and it clears the field so later IsPlaying checks see no stale sequence.
			this._scoreSequence.OnComplete(delegate
			{
				this._uiElement.Button_close.setActive(true);
				GGameC.touch.SetBuildingAndUITouchEnable(true);
				if (isShowCountDown)
				{
					this.EnterCountdown();
				}
			}).OnKill(delegate
			{
				this._scoreSequence = null;
			});
		}

		/// <summary>
		/// Resets hero and border to their start positions and slides them out sideways over 0.3 s.
		/// Meanwhile bg moves up to half the view height plus half its own height over 0.4 s, so
		/// the view hides after 0.4 s.
		/// </summary>
		private void CloseAni()
		{
			GGameC.touch.SetBuildingAndUITouchEnable(false);
			if (this._scoreSequence != null && this._scoreSequence.IsPlaying())
			{
				this._scoreSequence.Kill(false);
			}
			float time = 0.3f;
			this._uiElement.Text_continue.setActive(false);
			this._uiElement.Button_close.setActive(false);
			this._uiElement.hero.transform.anchoredPosition = new Vector2(this._heroStartPos.x, this._heroStartPos.y);
			this._uiElement.border.transform.anchoredPosition = new Vector2(this._borderStartPos.x, this._borderStartPos.y);
			Vector2 endValue = new Vector2(0f, this._rectSize.y / 2f + this._uiElement.bg.transform.rect.size.y / 2f);
			this._uiElement.bg.transform.anchoredPosition = this._bgStartPos;
			this._scoreSequence = DOTween.Sequence();
			this._scoreSequence.Join(this._uiElement.hero.transform.DOAnchorPosX(this._heroStartPos.x - (this._rectSize.x / 2f + 450f), time, false));
			this._scoreSequence.Join(this._uiElement.border.transform.DOAnchorPosX(this._borderStartPos.x + (this._rectSize.x / 2f + 450f), time, false));
			this._scoreSequence.Join(this._uiElement.bg.transform.DOAnchorPos(endValue, 0.4f, false));
			this._scoreSequence.OnComplete(delegate
			{
				this.SetActive(false);
				GGameC.touch.SetBuildingAndUITouchEnable(true);
			}).OnKill(delegate
			{
				this._scoreSequence = null;
			});
		}

		/// <summary>
		/// Counts down from 5 on each 1000 ms tick. Ticks bring it to 4, 3, 2, 1 and 0, and the
		/// sixth tick makes it -1 and closes the view, about six seconds after the start.
		/// </summary>
		private void EnterCountdown()
		{
			this._uiElement.Text_continue.setActive(true);
			this.ClearTimeKey();
			this._countDownTimes = 5;
			this.RefreshTicketTime();
			this._timeKey = TimeDriver.instance.setInterval(delegate(int time)
			{
				this._countDownTimes--;
				this.RefreshTicketTime();
				if (this._countDownTimes < 0)
				{
					this.Close(true);
				}
			}, 1000);
		}

		private void RefreshTicketTime()
		{
			this._uiElement.Text_continue.setString(string.Format(GTextEnum.Wardrobe_theme_countDown, this._countDownTimes.ToString()));
		}

		/// <summary>
		/// _timeKey starts at 0 and is set to -1 after clearing, so only a positive key from
		/// setInterval is cleared.
		/// </summary>
		private void ClearTimeKey()
		{
			if (this._timeKey > 0)
			{
				TimeDriver.instance.clearInterval(this._timeKey);
				this._timeKey = -1;
			}
		}

		/// <summary>
		/// Keeps the last open time in ms under WardrobeThemeDefineCD and today's open count under
		/// WardrobeThemeDefineLimit. A passing check also records the open, so each call that
		/// returns true counts as one open.
		/// </summary>
		private bool CheckAutoOpen()
		{
			long stringLong = HGameC.playerSave.getStringLong("WardrobeThemeDefineCD");
			long timeMillis = DateControl.getTimeMillis();
			long sinceLastOpen = timeMillis - stringLong;
			// The first check on a new day, as TimeUtils.isSameDay judges the stored and current
			// times, opens the view and resets the count to 1.
			if (!TimeUtils.isSameDay(stringLong, timeMillis))
			{
				HGameC.playerSave.setStringLong("WardrobeThemeDefineCD", timeMillis);
				HGameC.playerSave.setStringLong("WardrobeThemeDefineLimit", 1L);
				return true;
			}
			long openCount = HGameC.playerSave.getStringLong("WardrobeThemeDefineLimit");
			// On the same day the view opens only while fewer than limitTimes opens have happened
			// and more than showCD seconds have passed. With limitTimes 3 and showCD 600: an open
			// at 10:00 (count 1) blocks 10:05, allows 10:11 (count 2), and after a third open
			// nothing more opens that day.
			if (openCount < (long)this._wardrobeThemeConfig.limitTimes && sinceLastOpen / 1000L > (long)this._wardrobeThemeConfig.showCD)
			{
				HGameC.playerSave.setStringLong("WardrobeThemeDefineCD", timeMillis);
				openCount += 1L;
				HGameC.playerSave.setStringLong("WardrobeThemeDefineLimit", openCount);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sums the prosperity of theme items the player doesn't own yet, then resolves the offer
		/// from the first id in showIDList and shows its price and discount. A missing tool or
		/// missing activity data stops before the price is set.
		/// </summary>
		private void RefreshThemeInfo()
		{
			float prosperityTotal = 0f;
			int[] wardrobeIds = this._wardrobeThemeConfig.wardrobeIds;
			for (int i = 0; i < wardrobeIds.Length; i++)
			{
				int wardrobeItemId = wardrobeIds[i];
				GWardrobeItemConfig gtoB = GWardrobeItemConfig.GetGToB(wardrobeItemId, HGameC.player.hrole.IsUseNewRole());
				if (gtoB == null)
				{
					Ctrl.errorLog("主题服装不存在,wardrobeItemId is " + wardrobeItemId.ToString());
				}
				else if (!this.hme.wardrobe.hasWardrobeItem(gtoB.id))
				{
					prosperityTotal += gtoB.prosperity;
				}
			}
			// Caps the displayed total at 99999.
			if (prosperityTotal > 99999f)
			{
				prosperityTotal = 99999f;
			}
			this._uiElement.Text_prosperity.setString(prosperityTotal.ToString());
			this._uiElement.Image_prosperity.load(GGlobal.prosperityIcon);
			this.activity1Tool = this.hme.hfunc.getOperationsActivity1Tool(this._wardrobeThemeConfig.id);
			if (this.activity1Tool == null)
			{
				Ctrl.errorLog("op礼包数据未找到：id：" + this._wardrobeThemeConfig.id.ToString());
				return;
			}
			OperationsActivity1ToolData activityData = this.activity1Tool.GetActivityData();
			if (activityData == null)
			{
				Ctrl.errorLog("op礼包数据未找到：id：" + this._wardrobeThemeConfig.id.ToString());
				return;
			}
			int id = activityData.showIDList[0];
			float num2 = 0f;
			GOperationsActivity1Config g = GOperationsActivity1Config.getG(id);
			this._operationsActivity1Config = g;
			// Type 1 takes costCurrency[1] of the coin-shop entry and type 2 takes the Android
			// price of the RMB-shop entry. Any other type leaves the cost at 0.
			if (g.shopCurrencyType == 1)
			{
				num2 = (float)GCoinShopConfig.getG(g.productId).costCurrency[1];
				this.hme.wardrobe.LogWardrobeThemePurchase("");
			}
			else if (g.shopCurrencyType == 2)
			{
				GRmbShopConfig g2 = GRmbShopConfig.getG(g.productId);
				num2 = g2.androidPrice;
				this.hme.wardrobe.LogWardrobeThemePurchase(g2.id);
				FbEventLog.Instance.log_view_content(g.productId);
			}
			this._uiElement.Text_cost.setString(num2.ToString());
			if (g.discount > 0f)
			{
				this._uiElement.Text_goldDiscount.transform.parent.gameObject.SetActive(true);
				// Shows the share that is paid, so a discount of 0.2 displays 80%.
				this._uiElement.Text_goldDiscount.setString((1f - g.discount) * 100f + "%");
				return;
			}
			this._uiElement.Text_goldDiscount.transform.parent.gameObject.SetActive(false);
		}

		/// <summary>
		/// Reuses the prefab instance when it exists. Otherwise the prefab loads asynchronously,
		/// and callback runs only once getResource returns a non-null resource.
		/// </summary>
		private void LoadReplaceSkin(Action callback)
		{
			if (this.skinModelObj != null)
			{
				this.SetCameraRender();
				if (callback != null)
				{
					callback();
				}
				return;
			}
			LoadControl.loadOne("prefabs/replaceSkin/replaceSkin.prefab", delegate
			{
				object resource = LoadControl.getResource("prefabs/replaceSkin/replaceSkin.prefab");
				if (resource != null)
				{
					this.skinModelObj = (UnityEngine.Object.Instantiate(resource as UnityEngine.Object) as GameObject);
					// Parked 1000 units to the left in world space, where only its own camera
					// renders it.
					this.skinModelObj.transform.position = Vector3.left * 1000f;
					this.SetCameraRender();
					if (callback != null)
					{
						callback();
					}
				}
			}, -1);
		}

		/// <summary>
		/// Releases any previous temporary texture before taking a new 700x800 ARGB32 one. The
		/// camera renders into it and the hero RawImage displays it.
		/// </summary>
		private void SetCameraRender()
		{
			this.skinCamera = this.skinModelObj.transform.Find("Camera").GetComponent<Camera>();
			if (this.renderTexture != null)
			{
				RenderTexture.ReleaseTemporary(this.renderTexture);
			}
			this.renderTexture = RenderTexture.GetTemporary(700, 800, 1, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
			this.skinCamera.targetTexture = this.renderTexture;
			this._uiElement.hero.rawImage.texture = this.renderTexture;
			this._uiElement.hero.setActive(true);
		}

		/// <summary>
		/// Applies to this hero's entity every theme item whose npcCharaterID matches the hero,
		/// then loads the skin. Items without a config are skipped.
		/// </summary>
		private void SetWardrobe(int heroId)
		{
			int[] wardrobeIds = this._wardrobeThemeConfig.wardrobeIds;
			for (int i = 0; i < wardrobeIds.Length; i++)
			{
				int wardrobeItemId = wardrobeIds[i];
				GWardrobeItemConfig gtoB = GWardrobeItemConfig.GetGToB(wardrobeItemId, HGameC.player.hrole.IsUseNewRole());
				if (gtoB != null && gtoB.npcCharaterID == heroId)
				{
					this.m_npcEntityArray[heroId].SetWardrobeId(wardrobeItemId, true);
				}
			}
			this.m_npcEntityArray[heroId].LoadSkin();
		}

		/// <summary>
		/// Parents the entity under the skin prefab, so LoadReplaceSkin must have finished first.
		/// cb gets false right after creation, before the model shows, and TryShowModel later calls
		/// the private overload.
		/// </summary>
		public void LoadHero(int heroId, Action<bool> cb = null)
		{
			if (this.m_npcEntityArray.contains(heroId))
			{
				return;
			}
			NpcWardRobeEntity value = new NpcWardRobeEntity(heroId, this.skinModelObj.transform, false);
			value.LoadAsset();
			this.m_npcEntityArray.put(heroId, value);
			if (cb != null)
			{
				cb(false);
			}
			this.m_npcEntityArray[heroId].TryShowModel(new Action<int, GameObject>(this.LoadHero));
		}

		private void LoadHero(int heroId, GameObject heroObj)
		{
			// The orthographic size is half the hero's wardrobe height plus heroSpace, so a height
			// of 2 gives 1.1. Both heroes share skinCamera, so the last hero to load sets it.
			float cameraSize = GNPCCharaterConfig.getG(heroId).wardRobeHeigh / 2f + this.heroSpace;
			this.skinCamera.orthographicSize = cameraSize;
			heroObj.SetActive(true);
			heroObj.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
			// Hero 2 moves 0.5 right, and any other hero moves 0.5 left and +1.5 in z.
			if (heroId == 2)
			{
				Vector3 localPosition = this.m_npcEntityArray[heroId].transform.localPosition;
				this.m_npcEntityArray[heroId].transform.localPosition = new Vector3(localPosition.x + 0.5f, localPosition.y, localPosition.z);
			}
			else
			{
				Vector3 localPosition2 = this.m_npcEntityArray[heroId].transform.localPosition;
				this.m_npcEntityArray[heroId].transform.localPosition = new Vector3(localPosition2.x + -0.5f, localPosition2.y, localPosition2.z + 1.5f);
			}
			this.SetWardrobe(heroId);
		}

		private UIElement_wardrobeThemeView _uiElement;

		public HPlayer hme = HGameC.player;

		private GameObject skinModelObj;

		private Camera skinCamera;

		private RenderTexture renderTexture;

		private const string replaceSkinModelPath = "prefabs/replaceSkin/replaceSkin.prefab";

		private OperationsActivity1Tool activity1Tool;

		private GWardrobeThemeConfig _wardrobeThemeConfig;

		private GOperationsActivity1Config _operationsActivity1Config;

		private int _timeKey;

		private int _countDownTimes;

		private bool isFullMoney;

		private Vector2 _rectSize;

		/// <summary>
		/// Set true when buy is accepted and reset to false on each Open.
		/// </summary>
		public bool BuyState;

		private Vector2 _heroStartPos;

		private Vector2 _borderStartPos;

		private Vector2 _bgStartPos;

		private Sequence _scoreSequence;

		/// <summary>
		/// Hero entities keyed by hero id. LoadHero skips any id already present.
		/// </summary>
		private IntObjectMap<NpcWardRobeEntity> m_npcEntityArray = new IntObjectMap<NpcWardRobeEntity>();

		private const string WardrobeThemeDefineCD = "WardrobeThemeDefineCD";

		private const string WardrobeThemeDefineLimit = "WardrobeThemeDefineLimit";

		private float heroSpace = 0.1f;

		private TimePassData btnPassData = TimePassData.createForOver(1000);
	}
}
