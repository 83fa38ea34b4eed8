/*
 * Runs a timed card-matching minigame inside a video. Entering with a config id plays the start
 * clip. A per-frame check pauses the clip at the configured millisecond mark and deals a shuffled
 * grid of face-down cards. A matching second card clears both cards with fly and fade tweens, a
 * mismatch flips both back after a delay, and the last pair is cleared automatically. Clearing
 * every card reports success and resumes the clip, whose end shows the reward and closes the panel
 * behind a curtain; if the countdown runs past zero first, failure is reported instead.
 */
using DG.Tweening;
using Game;
using ShineEngine;
using System.Linq;
using System.Collections.Generic;
using TriPeaks.Global;
using UnityEngine.Video;
using UnityEngine.UI;

/// <summary>
/// 噩梦翻牌面板
/// </summary>
public class HNightmareUI:HGameUIBase
{
	/// <summary>
	/// Player whose role receives the success or failure report; read once when the panel object is
	/// created.
	/// </summary>
	public HPlayer hme = HGameC.player;

	private UIModel_nightmareUI _model;
	private GGameNightmareConfig _nightmareConfig;
	private VideoPlayer _videoPlayer;
	private UnityEngine.RenderTexture _renderTex;
	private bool _isPause=false;//暂停状态
	private bool _isCompleted=false;//完成状态

	private const float SliderLength = 707f;
	private const float CardFlopTime1 = 0.2f;
	private const float CardFlopTime2 = 0.2f;

	/// <summary>
	/// Handle of the per-frame video check; -1 means none is registered, and onExit only clears
	/// handles above zero.
	/// </summary>
	private int _videoUpdateIndex = -1;
	/// <summary>
	/// Seconds left on the countdown, seeded from the config and decremented once per interval
	/// tick.
	/// </summary>
	private int _restTime = -1;
	private int _gameIntervalIndex = -1;//倒计时定时器

	/// <summary>
	/// Face resource id per card slot, in shuffled order; GetClearElement writes -1 into a slot
	/// once its card is cleared, which is how the last pair is found.
	/// </summary>
	private int[] _cardResource;
	private UIElement_nightmareCard[] _cardElement;
	private int _cardCount;
	/// <summary>
	/// -1 while no face-up card is waiting for its partner.
	/// </summary>
	private int _selectIndex = -1;//选中牌的id
	private int _restCard = -1;//剩余牌数

	protected override ShineEngine.UIModel createModel()
	{
		return _model = new UIModel_nightmareUI();
	}

	protected override void init()
	{
		base.init();
		_model.Button_close.click = TryEndGame;
	}

	protected override void onEnter()
	{
		base.onEnter();
		// Without a config id in the show arguments, a known config, or a positive card count, the
		// panel hides itself at once and nothing is dealt.
		if(_showArgs == null || _showArgs.Length < 1)
		{
			hide();
			return;
		}
		int configID = (int)_showArgs[0];
		_nightmareConfig = GGameNightmareConfig.getG(configID);
		if(_nightmareConfig == null)
		{
			hide();
			return;
		}

		_cardCount = _nightmareConfig.cardNum;
		if(_cardCount <= 0)
		{
			hide();
			return;
		}

		// Everything but the video stays hidden until the clip reaches its pause point; the card
		// template itself is only ever cloned.
		_model.nightmareCard.setActive(false);
		_model.GameTable.setActive(false);
		_model.Effect_clear.setActive(false);
		_model.Button_close.setActive(false);
		_model.node_time.setActive(false);
		_model.progress.setActive(false);
		_model.Effect_tail.setActive(false);
		_model.animator.transform.GetComponent<UnityEngine.Animator>().enabled = false;

		LoadVideo(_nightmareConfig.startMV);
	}

	protected override void onExit()
	{
		base.onExit();
		// Restores input in case the panel closes while an animation had it switched off.
		GGameC.touch.SetBuildingAndUITouchEnable(true);
		if(_videoUpdateIndex>0)
		{
			clearUpdate(_videoUpdateIndex);
			_videoUpdateIndex = -1;
		}

		if(_gameIntervalIndex>0)
		{
			clearInterval(_gameIntervalIndex);
			_gameIntervalIndex = -1;
		}

		GMainC.audio.playSoundByID(1);
		if(MainC.audio.musicSwitch)
			GMainC.audio.pauseMusic(false);
	}

	private void LoadVideo(string videoPath)
	{
		VideoClip clip = UnityEngine.Resources.Load(videoPath) as VideoClip;
		PlayVideo(clip);
	}

	private void PlayVideo(VideoClip video)
	{
		_videoPlayer = _model.videoplay.transform.GetComponent<VideoPlayer>();

		RawImage videoImage = _model.videotex.transform.GetComponent<RawImage>();

		// Fits the design aspect ratio inside the screen; e.g. with a ratio of 0.5625 and a
		// 1080x2400 screen (0.45, narrower), the width stays 1080 and the height becomes 1080 /
		// 0.5625 = 1920.
		float designRatio = ConstData.BASE_WIDTH / ConstData.BASE_HEIGHT;
		int realWidth = BaseSetting.Real_Width;
		int realHeight = BaseSetting.Real_Height;
		if(realWidth / (float)realHeight >= designRatio)
			realWidth = (int)(realHeight * designRatio);
		else
			realHeight = (int)(realWidth / designRatio);
		_model.videotex.transform.sizeDelta = new UnityEngine.Vector2(realWidth, realHeight);

		// The previous render texture is destroyed before a new one is made, so repeated playback
		// does not leave textures behind.
		if(_renderTex != null)
			UnityEngine.Object.Destroy(_renderTex);
		UnityEngine.RenderTexture renderTex = new UnityEngine.RenderTexture(realWidth, realHeight, 0, UnityEngine.RenderTextureFormat.ARGB32);
		_renderTex = renderTex;
		_videoPlayer.targetTexture = renderTex;
		videoImage.texture = renderTex;

		// A missing clip leaves the sized texture bound, but no playback and no pause check are
		// set up, so the card game is not reached from here.
		if(video == null)
		{
			UnityEngine.Debug.Log("没有加载到视频");
			return;
		}
		_videoPlayer.clip = video;
		_videoPlayer.playbackSpeed = 1;

		if(MainC.audio.musicSwitch)
		{
			_videoPlayer.SetTargetAudioSource(0,_videoPlayer.GetComponent<UnityEngine.AudioSource>());
		}
		
		// Background music is paused once the clip is prepared, so only the video's own audio is
		// heard.
		_videoPlayer.prepareCompleted += (source) =>
		{
			if(MainC.audio.musicSwitch)
				GMainC.audio.pauseMusic(true);
		};
		_videoPlayer.gameObject.SetActive(true);
		_videoPlayer.Play();

		// Removing before adding keeps exactly one end handler even if PlayVideo runs again.
		_videoPlayer.loopPointReached -= OnVideoLoopPointReached;
		_videoPlayer.loopPointReached += OnVideoLoopPointReached;

		if(_videoUpdateIndex>0)
		{
			clearUpdate(_videoUpdateIndex);
		}
		// Each frame compares playback time in milliseconds with mvPause; e.g. with mvPause 3500
		// the clip pauses on the first frame at or after 3.5 s, music resumes and cards are dealt.
		// The check removes itself first so this happens once.
		_videoUpdateIndex = setUpdate(() =>
		{
			if(_videoPlayer.time * 1000 >= _nightmareConfig.mvPause)
			{
				clearUpdate(_videoUpdateIndex);
				_videoUpdateIndex = -1;

				_videoPlayer.Pause();

				GMainC.audio.playSoundByID(274);
				if(MainC.audio.musicSwitch)
					GMainC.audio.pauseMusic(false);

				StartGame();
			}
		});
	}

	/// <summary>
	/// Reached when the clip plays to its end, which after GameComplete leads to the reward.
	/// </summary>
	private void OnVideoLoopPointReached(VideoPlayer source)
	{
		PlayerOver();
	}

	private void PlayerOver()
	{
		if(_videoPlayer!=null)
		{
			_videoPlayer.Stop();
			_videoPlayer = null;
		}

		if(MainC.audio.musicSwitch)
			GMainC.audio.pauseMusic(false);

		ShowReward();
	}

	private void StartGame()
	{
		_model.GameTable.setActive(true);
		_model.Button_close.setActive(true);
		_model.node_time.setActive(true);
		_model.progress.setActive(true);
		_model.Image_progress.setActive(true);
		_model.animator.transform.GetComponent<UnityEngine.Animator>().enabled = true;

		NewGame();

		_isPause = false;
		_isCompleted = false;
		// With countdown 60 the label starts at 60; ticks show 59 down to 0, and the 61st tick
		// takes it to -1 and ends the game.
		_restTime = _nightmareConfig.countdown;
		_model.node_time.Text_time.setText(TimeUtils.getTimeStringByMillis((long)(_restTime * 1000), false, false));
		if(_gameIntervalIndex>0)
		{
			clearInterval(_gameIntervalIndex);
		}
		_gameIntervalIndex = setInterval((d) =>
		{
			// Paused ticks are skipped entirely, so time spent in the end-game dialog is not
			// counted.
			if(_isPause)
			{
				return;
			}
			--_restTime;
			if(_restTime >= 0)
			{
				_model.node_time.Text_time.setText(TimeUtils.getTimeStringByMillis((long)(_restTime * 1000), false, false));
			}
			else
			{
				// _isCompleted is set once the final pairs are sure to clear, so running out
				// during their animation does not report failure.
				if(!_isCompleted)
				{
					GameOver();
				}
				if(_gameIntervalIndex > 0)
				{
					clearInterval(_gameIntervalIndex);
				}
				_gameIntervalIndex = -1;
			}
		}, 1000);
	}

	private void NewGame()
	{
		_selectIndex = -1;
		_restCard = -1;
		InitGameTable();
		// prev and now both equal cardCount, meaning zero cleared, so the bar is set empty without
		// a tween.
		RefreshProgress(_cardCount,_cardCount);
	}

	private void ClearGameTable()
	{
		// Unity defers Destroy to the end of the frame, so the child count and indices stay valid
		// during this loop.
		int Childnum = _model.GameTable.transform.childCount;
		for(int i = 0; i < Childnum; ++i)
		{
			UnityEngine.Object.Destroy(_model.GameTable.transform.GetChild(i).gameObject);
		}
	}

	private void InitGameTable()
	{
		ClearGameTable();

		int cardNum = _cardCount;
		int groupNum = _nightmareConfig.cardGroupNum;
		// Cards per face; e.g. 12 cards in 6 groups gives 2 of each face.
		int numInGp = cardNum / groupNum;
		if(cardNum % groupNum != 0)
		{
			Ctrl.errorLog(string.Format("翻牌卡牌组数配置错误 cardNum:{0} groupNum:{1}", cardNum, groupNum));
		}

		int group = _nightmareConfig.resources;

		// Ids of all face resources in the configured group, in random order via a random sort
		// key.
		List<int> IDGp = GFlopCardsResourcesConfig.getGDic()
			.Where(r=> r.group == group)
			.Select(r=>r.id)
			.OrderBy(r=> MathUtils.random()).ToList();
		// Both configuration checks only log an error; dealing continues with whatever counts
		// result.
		if(IDGp.Count*numInGp<cardNum)
		{
			Ctrl.errorLog(string.Format("翻牌卡牌正面资源数量不足 group:{0}", group));
		}

		_cardResource = new int[cardNum];
		_cardElement = new UIElement_nightmareCard[cardNum];
		_restCard = cardNum;

		// 发牌类型随机
		for(int i = 0; i < cardNum / numInGp; ++i)
		{
			// Group i puts the i-th shuffled id into numInGp consecutive slots; with 12 cards and
			// numInGp 2, slots 0-1 get the first id, 2-3 the second, and so on before the whole
			// array is shuffled again.
			for(int j = 0; j < numInGp; ++j)
			{
				_cardResource[i * numInGp + j] = IDGp[i ];
			}
		}

		_cardResource = _cardResource.OrderBy(r=> MathUtils.random()).ToArray();

		// 生成卡面
		for(int i = 0; i < cardNum; ++i)
		{
			// Copied per iteration so each click handler captures its own slot rather than the
			// shared loop variable.
			int index = i;

			var goclone = UnityEngine.Object.Instantiate(_model.nightmareCard.gameObject,_model.GameTable.transform);
			UIElement_nightmareCard element = new UIElement_nightmareCard();
			element.init(goclone); element.setActive(true);

			element.back.setActive(true);
			// Each clone shows the shared back image; its front image is loaded now but stays
			// hidden until flipped.
			element.back.transform.GetComponent<ImageLoader>().load(GGlobal.flopCard_cardBack);

			element.front.setActive(false);
			element.Image.load(GFlopCardsResourcesConfig.getG(_cardResource[i]).cardFront);

			// The handler sits on the back element, which is hidden while the card is face up.
			element.back.click = () => OnClickCard(index);

			_cardElement[i] = element;
		}
	}

	private void OnClickCard(int index)
	{
		// Input is off from the click until the flip and its outcome finish; a first card
		// re-enables it directly, a second leaves that to the restore or clear path.
		GGameC.touch.SetBuildingAndUITouchEnable(false);
		FlopCard(index, () =>
		{
			if(_selectIndex >= 0)
			{
				// Two cards match when their slots hold the same resource id.
				if(_cardResource[_selectIndex] == _cardResource[index])
				{
					PlaySoundByID(179);
					ClearTwoCards(_selectIndex,index);
				}
				else
				{
					PlaySoundByID(180);
					ResumeTwoCards(_selectIndex,index);
				}
				_selectIndex = -1;
			}
			else
			{
				_selectIndex = index;
				PlaySoundByID(178);
				GGameC.touch.SetBuildingAndUITouchEnable(true);
			}
		});
	}

	/// <summary>
	/// 翻牌
	/// </summary>
	private void FlopCard(int index, System.Action callback = null)
	{
		// Two 0.2 s halves: the back turns to 90° on Y, is swapped for the front set at 90°, which
		// turns back to 0°, so the face appears mid-turn; the callback runs after both.
		var element = _cardElement[index];
		element.back.transform.rotation = UnityEngine.Quaternion.Euler(0, 0, 0);
		element.back.transform.DORotate(new UnityEngine.Vector3(0f, 90f), 0.2f).OnComplete(() =>
		{
			element.back.setActive(false);
			element.front.setActive(true);
			element.front.transform.rotation = UnityEngine.Quaternion.Euler(0, 90, 0);
			element.front.transform.DORotate(new UnityEngine.Vector3(0f, 0f), 0.2f).OnComplete(() =>
			{
				callback?.Invoke();
			});
		});
	}

	/// <summary>
	/// 还原两张翻牌
	/// </summary>
	/// <param name="i1">1st index</param>
	/// <param name="i2">2nd index</param>
	private  void ResumeTwoCards(int i1,int i2)
	{

		// Both cards wait goingBackTime ms and start together; only the second one's completion
		// re-enables input.
		setTimeOut(() =>
		{
			ResumeCard(i1);
			ResumeCard(i2,() =>
			{
				GGameC.touch.SetBuildingAndUITouchEnable(true);
			});
		}, _nightmareConfig.goingBackTime);
	}

	private void ResumeCard(int index, System.Action callback = null, bool isAni = true)
	{
		var element = _cardElement[index];
		if(isAni)
		{
			// The animator plays at double speed for 450 ms, then returns to idle at normal speed,
			// and the flip back starts 100 ms later.
			var ani = element.Button_card.transform.GetComponent<UnityEngine.Animator>();
			ani.speed = 2;
			ani.SetTrigger("IsCardClick");
			setTimeOut(() =>
			{
				ani.SetTrigger("toIdle");
				ani.speed = 1;
				setTimeOut(() => { Resume(element, index, callback); },100);
			},450);
		}
		else
		{
			Resume(element, index, callback);
		}

	}

	/// <summary>
	/// Reverse of FlopCard: the front turns away and the back turns in, 0.2 s each.
	/// </summary>
	private void Resume(UIElement_nightmareCard element, int index, System.Action callback = null)
	{
		element.front.transform.rotation = UnityEngine.Quaternion.Euler(0, 0, 0);
		element.front.transform.DORotate(new UnityEngine.Vector3(0f, 90f), 0.2f).OnComplete(() =>
		{
			element.front.setActive(false);
			element.back.setActive(true);
			element.back.transform.rotation = UnityEngine.Quaternion.Euler(0, 90, 0);
			element.back.transform.DORotate(new UnityEngine.Vector3(0f, 0f), 0.2f).OnComplete(() =>
			{
				callback?.Invoke();
			});
		});
	}

	/// <summary>
	/// 消掉两张牌
	/// </summary>
	private void ClearTwoCards(int i1, int i2)
	{
		// Checked before the decrement: with 4 cards left this pair leaves 2, which are then
		// auto-cleared, so the game is marked complete now and the timer can no longer fail it.
		if(_restCard <= 4)
		{
			_isCompleted = true;
		}
		setTimeOut(() =>
		{
			// Both cards are moved to ClearLayer before either tween starts, so their local
			// positions share one parent and the direction between them is meaningful.
			var e1 = GetClearElement(i1);
			var e2 = GetClearElement(i2);

			// Each card is tweened against the other; only the second call has a callback, so the
			// effect, vibration and trail happen once per pair.
			ClearCard(i1, e2);
			ClearCard(i2, e1, () =>
			{
				// The trail starts at the pair's world midpoint and flies to the progress tip,
				// after which the trail and both moved cards are destroyed and the counts advance.
				UnityEngine.Vector3 start = e1.transform.position;
				UnityEngine.Vector3 end = (e2.transform.position + start) / 2;
				UnityEngine.RectTransform newTrans = UnityEngine.Object.Instantiate( _model.Effect_tail.transform,_model.FlyLayer.transform);
				newTrans.gameObject.SetActive(true);
				newTrans.position = end;
				newTrans.DOMove((_model.progress_point.transform.position), 0.2f).OnComplete(() =>
				{
					UnityEngine.Object.Destroy(newTrans.gameObject);
					UnityEngine.Object.Destroy(e1.transform.gameObject);
					UnityEngine.Object.Destroy(e2.transform.gameObject);
					RefreshProgress(_restCard, _restCard - 2);
					GGameC.touch.SetBuildingAndUITouchEnable(true);
					_restCard -= 2;

					// With 2 cards left, the first two slots whose id is still non-negative hold
					// the remaining cards.
					if(_restCard == 2)
					{
						int restId1 = -1;
						int restId2 = -1;
						for(int i = 0; i < _cardResource.Length; i++)
						{
							if(_cardResource[i] >= 0)
							{
								if(restId1 < 0)
								{
									restId1 = i;
								}
								else if(restId2 < 0)
								{
									restId2 = i;
								}
							}
						}

						AutoClearCard(restId1, restId2);
					}
					else if(_restCard == 0)
					{
						GameComplete();
					}
				});
			});
		}, 500);
	}

	private void AutoClearCard(int i1, int i2)
	{
		GGameC.touch.SetBuildingAndUITouchEnable(false);
		// Both cards flip together; the clear follows the second flip.
		FlopCard(i1,null);
		FlopCard(i2, () =>
		{
			ClearTwoCards(i1, i2);
		});
	}

	private UIElement_nightmareCard GetClearElement(int index)
	{
		// Marks the slot cleared, leaves an emptied copy at the same sibling index in the table to
		// hold its place, and moves the real card to ClearLayer with centred anchors.
		var element = _cardElement[index];
		_cardResource[index] = -1;

		UnityEngine.RectTransform follow = UnityEngine.Object.Instantiate(element.transform, _model.GameTable.transform);
		follow.SetSiblingIndex(index);
		follow.GetChild(0).gameObject.SetActive(false);

		element.transform.SetParent(_model.ClearLayer.transform);
		element.transform.anchorMax = new UnityEngine.Vector2(0.5f, 0.5f);
		element.transform.anchorMin = new UnityEngine.Vector2(0.5f, 0.5f);

		return element;
	}

	private void ClearCard(int index, UIElement_nightmareCard other, System.Action callback = null)
	{
		var self = _cardElement[index];
		self.back.setActive(false);

		// dir points from this card toward its partner. The card pulls back 50 units, darts to 20
		// units short of the midpoint, then eases to 50 units short while both of its images fade
		// out over 0.5 s.
		var end = other.transform.localPosition;
		var start = self.transform.localPosition;

		var mid = (start + end) / 2;

		var dir = UnityEngine.Vector3.Normalize(end - start);

		self.transform.DOLocalMove(start - dir * 50, 0.4f).SetEase(Ease.OutCubic).OnComplete(() =>
		{
			self.transform.DOLocalMove(mid - dir * 20, 0.1f).SetEase(Ease.InCubic).OnComplete(() =>
			{
				// Only the call given a callback shows the shared effect and vibration, placed at
				// the midpoint.
				if(callback != null)
				{
					VibrationControl.play(VibrationType.BuildingComplete);
					_model.Effect_clear.setActive(true);
					_model.Effect_clear.transform.localPosition = mid;
				}
				self.transform.DOLocalMove(mid - dir * 50f, 0.5f).SetEase(Ease.OutCubic);
				self.Image.image.DOFade(0f, 0.5f);
				self.front.image.DOFade(0f, 0.5f).OnComplete(() =>
				{
					self.front.setActive(false);
					callback?.Invoke();
					if(callback!=null)
					{
						_model.Effect_clear.setActive(false);
					}
				});
			});
		});
	}

	private void RefreshProgress(int prev,int now)
	{
		// The arguments are cards remaining; they become cards cleared. E.g. with 12 cards, prev
		// 12 and now 10, the bar is set to 0 and tweens to 2/12 × 707 ≈ 117.8 wide over 0.5 s,
		// with the tip following.
		prev = _cardCount - prev;//反向
		now = _cardCount - now;
		UnityEngine.Vector2 size = _model.progress_mask.transform.sizeDelta;
		_model.progress_mask.transform.sizeDelta = new UnityEngine.Vector2( (float)prev / _cardCount * 707, size.y);
		_model.progress_point.transform.localPosition = new UnityEngine.Vector2((float)prev / _cardCount * 707, 0);
		if(now > prev)
		{
			DOTween.To(() => prev, (v) =>
			{
				_model.progress_mask.transform.sizeDelta = new UnityEngine.Vector2(v / _cardCount * 707, size.y);
				_model.progress_point.transform.localPosition = new UnityEngine.Vector2(v / _cardCount * 707, 0);
			}, (float)now, 0.5f);
		}
	}

	private void GameComplete()
	{
		// Success is reported with the reward at once; input stays off until ShowReward.
		GGameC.touch.SetBuildingAndUITouchEnable(false);
		hme.hrole.FinishNightmareFlopCard(true,GetReward());
		setTimeOut(() =>
		{
			_model.animator.transform.GetComponent<UnityEngine.Animator>().enabled = false;

			if(MainC.audio.musicSwitch)
				GMainC.audio.pauseMusic(true);

			// Resumes the clip from its pause point; its end triggers PlayerOver and the reward.
			_videoPlayer.Play();
			UnityEngine.Vector3 topPos = _model.top.transform.localPosition;
			_model.top.transform.DOLocalMove( new UnityEngine.Vector2(topPos.x,topPos.y+200), 0.3f);

			UnityEngine.Vector3 bottomPos = _model.bottom.transform.localPosition;
			_model.bottom.transform.DOLocalMove(new UnityEngine.Vector2(bottomPos.x, bottomPos.y-200), 0.3f);

			// The flying copy of the progress image needs both an x and a y in aimPos; flyTime is
			// in ms, so 800 becomes 0.8 s.
			if(_nightmareConfig.aimPos.Length>=2)
			{
				var go = UnityEngine.Object.Instantiate(_model.Image_progress.gameObject, _model.FlyLayer.transform);
				go.transform.position = _model.Image_progress.transform.position;
				var end = new UnityEngine.Vector2(_nightmareConfig.aimPos[0], _nightmareConfig.aimPos[1]);
				go.transform.DOLocalMove(end, _nightmareConfig.flyTime/1000.0f).SetEase(Ease.InQuart).OnComplete(() =>
				{
					UnityEngine.Object.Destroy(go);
				});
				go.transform.DORotate(new UnityEngine.Vector3(0f, 0f, (float)_nightmareConfig.flyRotation), _nightmareConfig.flyTime / 1000.0f);
			}
			
		},500);
	}

	private SList<ItemData> GetReward()
	{
		// Only the first configured reward id is used; an empty list gives null, which skips the
		// reward popup.
		if(GGlobal.nightmareFlopCardRewards.Length == 0)
			return null;
		return RewardConfig.get(GGlobal.nightmareFlopCardRewards[0]).getShowItems();
	}

	private void ShowReward()
	{
		GGameC.touch.SetBuildingAndUITouchEnable(true);

		SList<ItemData> list = GetReward();
		if(list!=null)
		{
			HGameUI.awesomeItem.show(list);
			// The panel closes behind the curtain once the reward popup is hidden.
			HGameUI.awesomeItem.setHideOverCall(HideAfterCurtain);
		}
		else
		{
			HideAfterCurtain();
		}
	}

	private void HideAfterCurtain()
	{
		HGameUI.loadScene.showLoad(LoadType.Curtain, () =>
		{
			hide();
			HGameUI.loadScene.hideLoad();
		}, -1, 800);
	}

	private void GameOver()
	{
		// Failure reports no reward, and the panel itself is not hidden here.
		hme.hrole.FinishNightmareFlopCard(false,null);
		HGameUI.nightmareEnterLevel.Open(false,true);
	}

	public void TryEndGame()
	{
		// The flag only stops countdown ticks; ResumeGame clears it.
		_isPause = true;
		HGameUI.nightmareEndGame.show(false);
	}

	public void ResumeGame()
	{
		_isPause = false;
	}
}
