/*
 * Runs one nightmare choose level: a video plays and is paused at configured times for either an
 * NPC dress-up stop or a two-answer question, and the end of the video counts as a pass. onEnter
 * loads the level config, can build an off-screen 3D room whose camera renders the NPC into the
 * hero image, and starts the video. A per-frame watcher compares playback time with the next stop
 * and hands control to ShowNpc or ShowQuestion, which resume the video through the shared
 * _currentQuestionIndex; that index also reads the parallel time, question and answer arrays. A
 * wrong answer opens the game-over panel, which offers retries by ad or currency until the
 * configured retry count is used up, after which a countdown fails the level.
 */
using System.Linq;
using DG.Tweening;
using src.game.view.tool;
using VirtualNet;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;
using GamePlus.manager;
using GamePlus.utils;

public class HNightmareChooseUI:HGameUIBase
{
	/// <summary>
	/// Used to report the level result and to pay for currency retries.
	/// </summary>
	public HPlayer hme = HGameC.player;
	
	private UIModel_nightmareChooseUI _model;
	
	/** 当前播放时间更新监听 */
	private int _videoUpdateIndex = -1;
	
	/// <summary>
	/// Created in onEnter around the model's video component and disposed in onExit.
	/// </summary>
	private VideoPlayTool _videoPlayTool;
	
	/** 是否视频部分 */
	private bool _isVideoState;
	
	/** 当前问题索引 */
	private int _currentQuestionIndex = -1;

	/// <summary>
	/// The dressed NPC model, built by LoadBody under the room and destroyed when rebuilt and in
	/// dispose.
	/// </summary>
	private NpcNightmareMakeupEntity _npcEntity;
	/** 穿戴列表 */
	private readonly IntList _skinList = new IntList();
	
	/// <summary>
	/// Instance of ModelRoomPath, placed 1000 units along x; its face, hair and body children start
	/// hidden and are shown by ChangeMakeup, ChangeHair and ChangeBody.
	/// </summary>
	private GameObject _modelCameraRoom;
	private Camera _modelCamera;
	private RenderTexture _renderTexture;
	
	private const string ModelRoomPath = "activityRes/nightmareRes/nightmareDinner.prefab";
	
	/// <summary>
	/// Completion flags for the face, hair and body buttons in that order; ShowNpc sets a flag true
	/// at once when its button has nothing to apply, and NpcComplete runs only once all three are
	/// true.
	/// </summary>
	private readonly bool[] _npcComplete = new bool[3];

	/** 之前的类型 */
	private int _npcPrevType;

	/// <summary>
	/// SetCamera uses this as the camera's local z, not as a size.
	/// </summary>
	private const float DefaultNpcCameraSize = -10f;
	
	/// <summary>
	/// Face framing used by the face and hair buttons: orthographic size 3 at local y 15.
	/// </summary>
	private const float CameraSize1 = 3f;
	private const float CameraY1 = 15f;
	
	/// <summary>
	/// Body framing, size 11 at local y 9, set when ShowNpc opens and used by the body button.
	/// </summary>
	private const float CameraSize2 = 11f;
	private const float CameraY2 = 9f;
	
	/// <summary>
	/// Tween length in seconds for MoveCamera.
	/// </summary>
	private const float MoveCameraDuration = 0.3f;
	
	/** 当前关卡 */
	private GGameNightmareConfig _nightmareConfig;
	/** 当前通关时退出的次数 */
	private int _againTime;
	/** 资源栏工具 */
	private ResourceColumnShowTool _resourceColumnShowTool;

	/// <summary>
	/// The running camera tween; its OnKill clears this field.
	/// </summary>
	private Sequence _cameraSequence;

	private bool _isStart;

	/// <summary>
	/// Seconds left in the AutoGameOver countdown, shown in Text_over.
	/// </summary>
	private int _countdown;
	
	/// <summary>
	/// Interval id of the countdown; -1 means none is running.
	/// </summary>
	private int _overInterval = -1;

	protected override UIModel createModel()
	{
		// Keeps the typed model in _model for the rest of the class.
		return _model = new UIModel_nightmareChooseUI();
	}

	protected override void init()
	{
		base.init();
		// Close pauses and asks for confirmation through TryEndGame, while Button_over on the
		// game-over panel fails the level at once.
		_model.Button_close.click = TryEndGame;
		_model.Button_over.click = GameOver;
	}
	
	protected override void dispose()
	{
		base.dispose();
		// Releases what onExit leaves alive: the NPC entity, the room instance and the temporary
		// render texture.
		_npcEntity?.Destroy();
		_npcEntity = null;
		
		Object.DestroyImmediate(_modelCameraRoom);
		RenderTexture.ReleaseTemporary(_renderTexture);
		_renderTexture = null;
		
		_resourceColumnShowTool?.Dispose();
		_resourceColumnShowTool = null;
	}

	protected override void onEnter()
	{
		base.onEnter();

		// The first show argument is the level id; without it, or with an id that has no config,
		// the view hides itself.
		if (_showArgs == null || _showArgs.Length < 1) {
			hide();
			return;
		}
		int taskId = (int) _showArgs[0];
		_nightmareConfig = GGameNightmareConfig.getG(taskId);
		if (_nightmareConfig == null) {
			hide();
			return;
		}

		// Every stage panel starts hidden; only the tips with the level aim show until the stages
		// open.
		_model.video.setActive(false);
		_model.npc.setActive(false);
		_model.question.setActive(false);
		_model.gameOver.setActive(false);

		_model.tips.setActive(true);
		_model.Text_tips.setString(_nightmareConfig.chooseAim);
		
		// The room and NPC are built only when at least one stop has question id 0, which
		// ShowVideo treats as an NPC dress-up stop.
		if (_nightmareConfig.chooseVideoQuestion.Any(q => q == 0)) {
			_model.hero.setActive(true);
			_model.background.setActive(true);
			_model.background.load(_nightmareConfig.faceBackground);

			var makeupConfig = GMakeupMainConfig.getG(_nightmareConfig.npcId);
			if (makeupConfig != null) {
				// The makeup list starts from the NPC's item groups; ChangeMakeup and ChangeBody
				// append to it later.
				_skinList.clear();
				foreach (int id in makeupConfig.itemGroups) {
					_skinList.add(id);
				}
				LoadModelCameraRoom(() => {
					LoadBody();
				});
			}
		}
		
		// Must exist before ShowVideo, which returns early when the tool is null.
		_videoPlayTool = new VideoPlayTool(_model.videoComponent);
		ShowVideo();

		// Retries are counted per entry into the level.
		_againTime = 0;
		
		_resourceColumnShowTool?.Dispose();
		_resourceColumnShowTool = new ResourceColumnShowTool(_model.commonResourceColumn.gameObject);
		_resourceColumnShowTool.AddResourceByCurrencyType(1);
		// The top bar stays hidden until the currency retry path shows it; Again hides it again.
		_model.top.setActive(false);
	}

	protected override void onExit()
	{
		base.onExit();
		
		// Removes the ShowMakeup registration that ShowWardrobe placed on the shared skin manager.
		Singleton<NpcSkinManager>.Instance.ClearCombineCallback();
		
		_videoPlayTool?.Dispose();

		if (_overInterval > 0) {
			clearInterval(_overInterval);
			_overInterval = -1;
		}
	}

	#region 3D模型

		/// <summary>
		/// A room already built is reused and only gets its camera texture rebound. Otherwise the
		/// prefab is loaded, instantiated 1000 units away, bound to the camera, and then callback
		/// runs; if the resource is missing, callback never runs.
		/// </summary>
		private void LoadModelCameraRoom(System.Action callback)
		{
			if (_modelCameraRoom != null)
			{
				SetCameraRender();
				callback?.Invoke();
				return;
			}
			LoadControl.loadOne(ModelRoomPath, () =>
			{
				object loadObj = LoadControl.getResource(ModelRoomPath);
				if (loadObj == null)
				{
					return;
				}

				_modelCameraRoom = Object.Instantiate(loadObj as Object) as GameObject;
				if (_modelCameraRoom != null)
				{
					_modelCameraRoom.transform.position = Vector3.right * 1000f;
				}

				SetCameraRender();
				callback?.Invoke();

				// These pieces are hidden after callback has run, so they stay hidden until the
				// matching Change method shows them.
				Transform face = _modelCameraRoom.transform.Find("face");
				if (face != null)
				{
					face.gameObject.SetActive(false);
				}
				Transform hair = _modelCameraRoom.transform.Find("hair");
				if (hair != null)
				{
					hair.gameObject.SetActive(false);
				}
				Transform body = _modelCameraRoom.transform.Find("body");
				if (body != null)
				{
					body.gameObject.SetActive(false);
				}
			});
		}

		private void SetCameraRender()
		{
			_modelCamera = _modelCameraRoom.transform.Find("Camera").GetComponent<Camera>();
			
			Rect rect = _model.hero.transform.rect;
			// Sized from the hero image rect. Fractional sizes are truncated. An earlier texture
			// is released first, and the last one in dispose.
			if (_renderTexture != null)
			{
				RenderTexture.ReleaseTemporary(_renderTexture);
			}
			_renderTexture = RenderTexture.GetTemporary((int) rect.width, (int) rect.height, 1, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
			_modelCamera.targetTexture = _renderTexture;
			
			_model.hero.rawImage.texture = _renderTexture;
		}

		/// <summary>
		/// Replaces any previous entity with a fresh one for the level's NPC; cb is hooked to its
		/// asset-load event, TryShowModel hands the loaded model to ShowBody, and LoadAsset starts
		/// the load.
		/// </summary>
		private void LoadBody(System.Action cb = null)
		{
			if (_modelCameraRoom == null)
			{
				return;
			}
			
			_npcEntity?.Destroy();
			_npcEntity = new NpcNightmareMakeupEntity(_nightmareConfig.npcId, _modelCameraRoom.transform, true);

			if (_npcEntity != null)
			{
				_npcEntity.assetLoadComplete += cb;
			}
			else
			{
				cb?.Invoke();
			}
			
			_npcEntity?.TryShowModel((_, obj) =>
			{
				ShowBody(obj);
			});
			_npcEntity?.LoadAsset();
		}

		private void ShowBody(GameObject heroObj)
		{
			if (_npcEntity == null)
			{
				return;
			}
			
			// The model is turned 180 degrees about y and scaled by 10, with the entity at the
			// room origin.
			heroObj.SetActive(true);
			heroObj.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
			heroObj.transform.localScale = Vector3.one * 10f;
			_npcEntity.transform.localPosition = Vector3.zero;

			ShowWardrobe();
		}

		private void ShowWardrobe()
		{
			// Registers ShowMakeup to run after the skin manager combines the skin, then equips
			// and loads the NPC's default wardrobe; with no NPC config nothing is loaded, though
			// the registration stays.
			Singleton<NpcSkinManager>.Instance.SetCombineCallback(ShowMakeup);

			var npcConfig = GNPCCharaterConfig.getG(_nightmareConfig.npcId);
			if (npcConfig == null)
			{
				return;
			}

			foreach (int id in npcConfig.defaultSkin)
			{
				_npcEntity.SetWardrobeId(id, true);
			}
			
			_npcEntity.LoadSkin();
		}
		
		private void ShowMakeup()
		{
			// Applies every makeup id gathered in _skinList so far, so makeup from earlier stages
			// is reapplied after each combine.
			_npcEntity.initSkin();
			_npcEntity.LoadMakeup(_skinList.toArray());
		}

		/// <summary>
		/// Kills any running tween, then tweens size, x and y together over 0.3 s with InQuad
		/// easing; building and UI touch are off until the tween completes, and then cb runs.
		/// </summary>
		private void MoveCamera(float size, float posX, float posY, System.Action cb = null)
		{
			if (_modelCamera == null)
			{
				return;
			}

			ClearCameraTweener();
			
			_cameraSequence = DOTween.Sequence();
			_cameraSequence.Join(_modelCamera.DOOrthoSize(size, MoveCameraDuration).SetEase(Ease.InQuad));
			_cameraSequence.Join(_modelCamera.transform.DOLocalMoveX(posX, MoveCameraDuration).SetEase(Ease.InQuad));
			_cameraSequence.Join(_modelCamera.transform.DOLocalMoveY(posY, MoveCameraDuration).SetEase(Ease.InQuad));
			GGameC.touch.SetBuildingAndUITouchEnable(false);
			_cameraSequence.OnComplete(() =>
			{
				GGameC.touch.SetBuildingAndUITouchEnable(true);
				cb?.Invoke();
			}).OnKill(() =>
			{
				_cameraSequence = null;
			});
		}

		/// <summary>
		/// Jumps without animation, stopping a running tween first.
		/// </summary>
		private void SetCamera(float size, float x, float y)
		{
			if (_modelCamera == null)
			{
				return;
			}
			
			ClearCameraTweener();
			
			_modelCamera.orthographicSize = size;
			_modelCamera.transform.localPosition = new Vector3(x, y, DefaultNpcCameraSize);
		}

		private void ClearCameraTweener()
		{
			// Only a playing sequence is killed; Kill fires OnKill, which nulls the field.
			if (_cameraSequence != null && _cameraSequence.IsPlaying())
			{
				_cameraSequence.Kill();
			}
		}
		
		private void ResetModel()
		{
			_npcEntity?.StopRotateLerp();
			_npcEntity?.ResetHeroRotation();
		}
		
		/// <summary>
		/// Equips one wardrobe id and reloads the skin; callback runs at once, also when there is
		/// no entity.
		/// </summary>
		public void OnChangeSkin(int wardrobeId, System.Action callback)
		{
			if (_npcEntity != null)
			{
				_npcEntity.SetWardrobeId(wardrobeId, true);
				_npcEntity.LoadSkin();
			}
			
			callback();
		}
		
		/// <summary>
		/// args[0] is a delay in ms and str an optional prefab path. The prefab goes under the NPC
		/// entity, at args2 divided by 1000 when args2 has at least three values, and is destroyed
		/// after the delay. Example: args {1000}, args2 {0, 1500, -200} place it at (0, 1.5, -0.2);
		/// the wardrobe is reapplied at 500 ms and callback runs at 1000 ms.
		/// </summary>
		public void OnWardrobe(int[] args, int[] args2, string str, System.Action callback)
		{
			int delay = 0;
			if (args.Length != 0)
			{
				delay = args[0];
			}

			if (!string.IsNullOrEmpty(str))
			{
				LoadControl.loadOne(str, () =>
				{
					object loadObj = LoadControl.getResource(str);
					if (loadObj != null)
					{
						if (loadObj is GameObject gameObj)
						{
							gameObj = Object.Instantiate(gameObj);
							Transform t = gameObj.transform;
							gameObj.SetActive(true);
							t.SetParent(_npcEntity.transform);
							if (args2.Length > 2)
							{
								t.localPosition = new Vector3(args2[0] / 1000f, args2[1] / 1000f, args2[2] / 1000f);
							}

							t.localScale = Vector3.one;
							t.rotation = Quaternion.identity;
							setTimeOut(() =>
							{
								Object.Destroy(gameObj.gameObject);
							}, delay);
						}
					}
					
					// These run even when the resource failed to load, so callback still fires.
					setTimeOut(ShowWardrobe, delay / 2);
					setTimeOut(() =>
					{
						callback?.Invoke();
						LoadControl.unloadOne(str);
					}, delay);
				});
			}
			else
			{
				setTimeOut(ShowWardrobe, delay / 2);
				setTimeOut(() =>
				{
					callback?.Invoke();
				}, delay);
			}
		}

		/// <summary>
		/// Opens the dress-up stop in body framing. Each of the three buttons shows only when its
		/// config lists something to apply; a shown button works once, marks its flag and clears
		/// its own click.
		/// </summary>
		private void ShowNpc()
		{
			_model.npc.setActive(true);
			_model.select.setActive(true);
			
			ResetModel();

			// Matches the body framing that SetCamera applies just below.
			_npcPrevType = 1;
			
			SetCamera(CameraSize2, 0f, CameraY2);
			_model.background.load(_nightmareConfig.bodyBackground);
			
			if (_nightmareConfig.faceMakeup.Length != 0 || _nightmareConfig.faceWardrobe.Length != 0)
			{
				_model.Button_face.setActive(true);
				
				Transform faceMask = _model.Button_face.transform.Find("mask");
				if (faceMask != null)
				{
					faceMask.gameObject.SetActive(false);
				}
				
				_npcComplete[0] = false;
				_model.Button_face.click = () =>
				{
					// Already in face framing: apply at once; otherwise switch to the face
					// background, tween the camera and apply when the tween ends.
					if (_npcPrevType == 0)
					{
						ChangeMakeup();
					}
					else
					{
						ResetModel();
						_model.background.load(_nightmareConfig.faceBackground);
						MoveCamera(CameraSize1, 0f, CameraY1, ChangeMakeup);
					}
						
					_npcPrevType = 0;

					if (faceMask != null)
					{
						faceMask.gameObject.SetActive(true);
					}

					_model.Button_face.click = null;
					_npcComplete[0] = true;
					// Whichever button completes the set starts NpcComplete.
					if (_npcComplete.All(c => c))
					{
						NpcComplete();
					}
				};
			}
			else
			{
				_model.Button_face.setActive(false);
				_npcComplete[0] = true;
			}

			if (_nightmareConfig.hairWardrobe.Length != 0)
			{
				_model.Button_hair.setActive(true);
				
				Transform hairMask = _model.Button_hair.transform.Find("mask");
				if (hairMask != null)
				{
					hairMask.gameObject.SetActive(false);
				}
				
				_npcComplete[1] = false;
				_model.Button_hair.click = () =>
				{
					if (_npcPrevType == 0)
					{
						ChangeHair();
					}
					else
					{
						ResetModel();
						_model.background.load(_nightmareConfig.faceBackground);
						MoveCamera(CameraSize1, 0f, CameraY1, ChangeHair);
					}
						
					_npcPrevType = 0;

					if (hairMask != null)
					{
						hairMask.gameObject.SetActive(true);
					}

					_model.Button_hair.click = null;
					_npcComplete[1] = true;
					if (_npcComplete.All(c => c))
					{
						NpcComplete();
					}
				};
			}
			else
			{
				_model.Button_hair.setActive(false);
				_npcComplete[1] = true;
			}

			if (_nightmareConfig.bodyMakeup.Length != 0 || _nightmareConfig.bodyWardrobe.Length != 0)
			{
				_model.Button_body.setActive(true);
				
				Transform bodyMask = _model.Button_body.transform.Find("mask");
				if (bodyMask != null)
				{
					bodyMask.gameObject.SetActive(false);
				}

				_npcComplete[2] = false;
				_model.Button_body.click = () =>
				{
					// The body button checks for body framing (type 1) and uses bodyBackground.
					if (_npcPrevType == 1)
					{
						ChangeBody();
					}
					else
					{
						ResetModel();
						_model.background.load(_nightmareConfig.bodyBackground);
						MoveCamera(CameraSize2, 0f, CameraY2, ChangeBody);
					}
						
					_npcPrevType = 1;

					if (bodyMask != null)
					{
						bodyMask.gameObject.SetActive(true);
					}

					_model.Button_body.click = null;
					_npcComplete[2] = true;
					if (_npcComplete.All(c => c))
					{
						NpcComplete();
					}
				};
			}
			else
			{
				_model.Button_body.setActive(false);
				_npcComplete[2] = true;
			}
			
			//开启UI动效
			var rect = _model.select.transform;
			// Slides the button bar up from 500 units below its place over 0.2 s.
			float posY = rect.localPosition.y;
			rect.localPosition = rect.localPosition + Vector3.down * 500f;
			rect.DOLocalMoveY(posY, 0.2f);
		}

		/// <summary>
		/// Each face makeup id refreshes both the face and body textures and is kept in _skinList
		/// for later ShowMakeup calls; face wardrobe ids are equipped and the skin reloaded, then
		/// the room's face piece shows.
		/// </summary>
		private void ChangeMakeup()
		{
			foreach (int id in _nightmareConfig.faceMakeup)
			{
				_npcEntity.refreshFaceTexture(id);
				_npcEntity.refreshBodyTexture(id);
				_skinList.add(id);
			}

			foreach (int id in _nightmareConfig.faceWardrobe)
			{
				_npcEntity.SetWardrobeId(id, true);
			}
			
			_npcEntity.LoadSkin();

			Transform face = _modelCameraRoom.transform.Find("face");
			if (face != null)
			{
				face.gameObject.SetActive(true);
			}
		}

		private void ChangeHair()
		{
			foreach (int id in _nightmareConfig.hairWardrobe)
			{
				_npcEntity.SetWardrobeId(id, true);
			}
			
			_npcEntity.LoadSkin();
			
			Transform hair = _modelCameraRoom.transform.Find("hair");
			if (hair != null)
			{
				hair.gameObject.SetActive(true);
			}
		}

		/// <summary>
		/// Same steps as ChangeMakeup, using the body lists and the body piece.
		/// </summary>
		private void ChangeBody()
		{
			foreach (int id in _nightmareConfig.bodyMakeup)
			{
				_npcEntity.refreshFaceTexture(id);
				_npcEntity.refreshBodyTexture(id);
				_skinList.add(id);
			}

			foreach (int id in _nightmareConfig.bodyWardrobe)
			{
				_npcEntity.SetWardrobeId(id, true);
			}
			
			_npcEntity.LoadSkin();
			
			Transform body = _modelCameraRoom.transform.Find("body");
			if (body != null)
			{
				body.gameObject.SetActive(true);
			}
		}

		private void NpcComplete()
		{
			// After 2 s, steps past the NPC stop so the watcher waits for the next time, swaps
			// back to the video and resumes it.
			setTimeOut(() =>
			{
				++_currentQuestionIndex;

				_model.npc.setActive(false);
				_model.video.setActive(true);
				_videoPlayTool.Player.Play();
				if (MainC.audio.musicSwitch)
				{
					GMainC.audio.pauseMusic(true);
				}
				_isVideoState = true;
			}, 2000);
		}

	#endregion

	#region 逻辑

		/** 显示视频 */
		private void ShowVideo()
		{
			// Starts the level video with OnVideoFinish as its end handler, resets the stop index
			// to 0 and replaces any earlier watcher.
			_model.video.setActive(true);
			if (_videoPlayTool == null)
			{
				return;
			}
			_videoPlayTool.PlayBundleVideo(_nightmareConfig.chooseVideo, false, OnVideoFinish);
			_currentQuestionIndex = 0;
			if (MainC.audio.musicSwitch)
			{
				GMainC.audio.pauseMusic(true);
			}
			_isVideoState = true;

			if (_videoUpdateIndex > 0)
			{
				clearUpdate(_videoUpdateIndex);
			}
			// Each frame, while the video plays unpaused, playback time in ms is compared with
			// chooseVideoTime at the current index. Example: times {5000, 12000} and questions {0,
			// 7}: at 5.0 s it pauses for ShowNpc, at 12 s for question 7, and once the index
			// reaches 2 the watcher removes itself and the video runs to its end.
			_videoUpdateIndex = setUpdate(() =>
			{
				if (_currentQuestionIndex >= _nightmareConfig.chooseVideoQuestion.Length)
				{
					clearUpdate(_videoUpdateIndex);
					_videoUpdateIndex = -1;
					return;
				}
				
				if (!_videoPlayTool.IsPlaying)
				{
					return;
				}

				if (_videoPlayTool.Player.isPaused)
				{
					return;
				}
				
				int pauseTime = _nightmareConfig.chooseVideoTime[_currentQuestionIndex];
				if (_videoPlayTool.Player.time * 1000d >= pauseTime)
				{
					_videoPlayTool.Player.Pause();
					// A false flag during a stop makes ResumeGame leave the video paused.
					_isVideoState = false;
					if (MainC.audio.musicSwitch)
					{
						GMainC.audio.pauseMusic(false);
					}
					
					int questionId = _nightmareConfig.chooseVideoQuestion[_currentQuestionIndex];
					if (questionId == 0)
					{
						ShowNpc();
					}
					else
					{
						ShowQuestion();
					}
				}
			});
		}

		/** 显示问题 */
		private void ShowQuestion()
		{
			// chooseVideoResult holds the answer ids for the same index. A missing config, or an
			// answer count other than two, is logged and the stop is skipped through
			// ContinueVideo.
			int questionId = _nightmareConfig.chooseVideoQuestion[_currentQuestionIndex];
			int[] answerIds = _nightmareConfig.chooseVideoResult[_currentQuestionIndex];
			
			GGameNightmareChooseQuestionConfig questionConfig = GGameNightmareChooseQuestionConfig.getG(questionId);
			if (questionConfig == null)
			{
				ShineEngine.Ctrl.localLogError($"问题配置错误 {questionId}");
				ContinueVideo();
				return;
			}
			
			//问题文字
			_model.Text_question.setString(questionConfig.text);

			System.Collections.Generic.List<int> answerIdList = answerIds.ToList();
			if (answerIdList.Count != 2)
			{
				ShineEngine.Ctrl.localLogError("答案数量错误");
				ContinueVideo();
				return;
			}
			
			//问题1
			GGameNightmareChooseQuestionConfig answerConfig1 = GGameNightmareChooseQuestionConfig.getG(answerIdList[0]);
			if (answerConfig1 == null)
			{
				ShineEngine.Ctrl.localLogError($"答案配置错误 {answerIdList[0]}");
				ContinueVideo();
				return;
			}
			_model.Button_answer1.setTextString(answerConfig1.text);
			_model.Button_answer1.click = () =>
			{
				OnClickAnswer(answerConfig1.isResult);
			};
			
			//问题2
			GGameNightmareChooseQuestionConfig answerConfig2 = GGameNightmareChooseQuestionConfig.getG(answerIdList[1]);
			if (answerConfig2 == null)
			{
				ShineEngine.Ctrl.localLogError($"答案配置错误 {answerIdList[1]}");
				ContinueVideo();
				return;
			}
			_model.Button_answer2.setTextString(answerConfig2.text);
			_model.Button_answer2.click = () =>
			{
				OnClickAnswer(answerConfig2.isResult);
			};
			
			//开界面
			_model.question.setActive(true);
			//按钮开启动效
			var answerRect1 = _model.Button_answer1.transform;
			float posY1 = answerRect1.localPosition.y;
			answerRect1.localPosition = answerRect1.localPosition + Vector3.down * 500f;
			answerRect1.DOLocalMoveY(posY1, 0.2f);
			var answerRect2 = _model.Button_answer2.transform;
			float posY2 = answerRect2.localPosition.y;
			answerRect2.localPosition = answerRect2.localPosition + Vector3.down * 500f;
			answerRect2.DOLocalMoveY(posY2, 0.2f);
		}

		/// <summary>
		/// A true isResult closes the question and resumes the video; false opens game over and
		/// leaves the question panel active.
		/// </summary>
		private void OnClickAnswer(bool isResult)
		{
			if (isResult)
			{
				ContinueVideo();
				_model.question.setActive(false);
			}
			else
			{
				ShowGameOver();
			}
		}

		private void ContinueVideo()
		{
			// Steps past the current stop before resuming, so the watcher waits for the next time.
			++_currentQuestionIndex;
			_videoPlayTool.Player.Play();
			if (MainC.audio.musicSwitch)
			{
				GMainC.audio.pauseMusic(true);
			}
			_isVideoState = true;
		}

		private void OnVideoFinish(bool isSuccess, bool isSkip)
		{
			// The level passes on any finish; the success and skip flags are not read.
			GameComplete();
		}

		/** 通关 */
		private void GameComplete()
		{
			GamePlusLog.Instance.logNightmareChooseEnd(1);
			
			hme.hrole.FinishNightmareLevel(true, GetReward());
			ShowReward();
		}

		/// <summary>
		/// Returns the show items of the first configured flop card reward, or null when none is
		/// configured; GameComplete and ShowReward each call it.
		/// </summary>
		private SList<ItemData> GetReward()
		{
			if (GGlobal.nightmareFlopCardRewards.Length == 0)
			{
				return null;
			}
			return	RewardConfig.get(GGlobal.nightmareFlopCardRewards[0]).getShowItems();
		}

		/** 显示奖励 */
		private void ShowReward()
		{
			var rewards = GetReward();
			if (rewards != null)
			{
				HGameUI.awesomeItem.show(rewards);
				HGameUI.awesomeItem.setHideOverCall(HideAfterCurtain);
				return;
			}
			
			HideAfterCurtain();
		}
		
		private void HideAfterCurtain()
		{
			// Shows the loading curtain, hides the view under it, then lifts the curtain.
			HGameUI.loadScene.showLoad(2, () =>
			{
				hide();
				HGameUI.loadScene.hideLoad();
			}, -1, 800);
		}

		/** 显示结算 */
		private void ShowGameOver()
		{
			// Only the fail effect shows first. After 1 s the fail image appears and one outcome
			// is picked: the countdown once retries are used up, else an ad retry when an ad type
			// is set and available, else a currency retry when a currency is set; with none of
			// these the retry button stays hidden.
			_model.gameOver.setActive(true);

			_model.effect_over.setActive(true);
			_model.Button_again.setActive(false);
			_model.Image_ad.setActive(false);
			_model.goldRoot.setActive(false);
			_model.Text_over.setActive(false);
			_model.Image_gameOver.setActive(false);
			
			//开启UI动效
			setTimeOut(() =>
			{
				_model.effect_over.setActive(false);
				_model.Image_gameOver.setActive(true);
				var rect = _model.again.transform;
				float posY = rect.localPosition.y;
				rect.localPosition = rect.localPosition + Vector3.down * 500f;

				if (_againTime >= _nightmareConfig.againTime)
				{
					AutoGameOver();
				}
				else if (_nightmareConfig.againAdType > 0 && HGameC.playerUtil.AdAvalible(_nightmareConfig.againAdType))
				{
					_model.Button_again.setActive(true);
					_model.Image_ad.setActive(true);
					_model.Button_again.click = () =>
					{
						SdkMnager.AdsSup.ShowAd(_nightmareConfig.againAdType, r =>
						{
							if (r)
							{
								Again();
							}
						}, null);
					};
					
				}
				else if (_nightmareConfig.againCurrency != null && _nightmareConfig.againCurrency.key > 0)
				{
					_model.Button_again.setActive(true);
					_model.goldRoot.setActive(true);
					_model.top.setActive(true);
					// The price icon comes from the item bound to the retry currency.
					GItemConfig config = GItemConfig.getG(GCurrencyConfig.getG(_nightmareConfig.againCurrency.key).bindItemID);
					_model.Image_gold.load(config.icon);
					_model.Text_gold.setString($"x{_nightmareConfig.againCurrency.value}");
					_model.Button_again.click = () =>
					{
						// Pays the configured amount; success retries, failure opens the shop.
						hme.hrole.EnterNightmare(_nightmareConfig.againCurrency.key, _nightmareConfig.againCurrency.value, r =>
						{
							if (r)
							{
								Again();
							}
							else
							{
								HGameUI.shop.show();
							}
						});
					};
				}

				// The fail image pops from zero scale, and the retry panel slides up after it.
				_model.Image_gameOver.transform.localScale = Vector3.zero;
				_model.Image_gameOver.transform.DOScale(1f, 0.5f).SetEase(Ease.OutBack).OnComplete(() =>
				{
					rect.DOLocalMoveY(posY, 0.2f);
				});
			}, 1000);
		}

		private void Again()
		{
			// A question stop leaves _isVideoState false, so ResumeGame keeps the video paused and
			// the still-open question can be answered again.
			_model.gameOver.setActive(false);
			_model.top.setActive(false);
			
			ResumeGame();
			
			++_againTime;
		}

		private void AutoGameOver()
		{
			_model.Text_over.setActive(true);
			// Example: failCountdown 3 shows 3, then 2, 1 and 0 one second apart, and fails the
			// level at 0.
			_countdown = _nightmareConfig.failCountdown;
			_model.Text_over.setString(string.Format(GTextEnum.NightmareFailCountdown,  _countdown));
			if (_overInterval > 0)
			{
				clearInterval(_overInterval);
			}

			_overInterval = setInterval(d =>
			{
				_countdown--;
				_model.Text_over.setString(string.Format(GTextEnum.NightmareFailCountdown,  _countdown));
				if (_countdown <= 0)
				{
					GameOver();
					clearInterval(_overInterval);
				}
			}, 1000);
		}

		/** 失败退出 */
		private void GameOver()
		{
			// Reports the failure with no reward and hides the view behind the loading curtain.
			HGameUI.loadScene.showLoad(2, () =>
			{
				hide();
				HGameUI.loadScene.hideLoad();
			}, -1, 800);

			hme.hrole.FinishNightmareLevel(false, null);
		}

		/** 尝试退出 */
		public void TryEndGame()
		{
			// Pauses the video and resumes music while the end-game dialog is open; ResumeGame is
			// the way back.
			_videoPlayTool.Player.Pause();
			if (MainC.audio.musicSwitch)
			{
				GMainC.audio.pauseMusic(false);
			}

			HGameUI.nightmareEndGame.show(false);
		}

		/** 恢复 */
		public void ResumeGame()
		{
			// The video restarts only if it was playing before; during a stop it stays paused.
			if (_isVideoState)
			{
				_videoPlayTool.Player.Play();
				if (MainC.audio.musicSwitch)
				{
					GMainC.audio.pauseMusic(true);
				}
			}
		}
		
	#endregion

}
