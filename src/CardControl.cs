/*
 * Runs one card level from start to teardown. Start or RecordPlayBack picks a level id, from the
 * playback record or from the role's progress, and OnStart resolves the map config, starts the
 * background sound, builds the scene variant and queues two StepTool steps. The first step gathers
 * every resource id into _firstLoadResourceSet and loads them. The second loads the background and
 * weather. It then either waits 2000 ms for a guide video or goes straight to initScene, which
 * calls _scene.init after 500 ms. Player events registered in init pause and resume the scene for
 * popups, swap card skins and forward fog and function-close signals. OnDestroy disposes the
 * scene, unloads every recorded resource and cancels pending timers.
 */
using System.Collections.Generic;
using Coffee.UIExtensions;
using DG.Tweening;
using ShineEngine;
using SimpleTipUI;
using Spine.Unity;
using TriPeaks;
using TriPeaks.Card;
using TriPeaks.Global;
using Tripeaks.Utils;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Random = UnityEngine.Random;

/** 管理卡牌层块 */
public class CardControl
{
	/// <summary>
	/// Set in Awake and nulled in OnDestroy; onUIShow and onUIHide treat null as "already torn
	/// down" and ignore the event.
	/// </summary>
	private CardActive _active;
	private CardSceneBase _scene;
	/// <summary>
	/// Filled by OnStart; every loading and scene-building method below reads it, so none of them
	/// may run before OnStart.
	/// </summary>
	private GMapLevelConfig _config;

	/// <summary>
	/// Copied from the level's background config in OnStart; ChangeNormalSkinBackId substitutes it
	/// for the default back skin 1, and it stays 0 until OnStart runs.
	/// </summary>
	private int _normalSkinBackId;

	/// <summary>
	/// Reset to 0 at every OnStart.
	/// </summary>
	public int treasureStreakPoints;

	/// <summary>
	/// Mirrors the role's isFirstPass flag, refreshed at every OnStart.
	/// </summary>
	public bool treasureFirstPass = false;

	/// <summary>
	/// Reset to 0 at every OnStart.
	/// </summary>
	public int spareNum = 0;

	/// <summary>
	/// OnStart starts this at 1, not 0.
	/// </summary>
	public int enterShopTimes = 0;

	/// <summary>
	/// Chosen by initBgResource; a ".prefab" suffix sends loading down the instantiate path, any
	/// other value goes to the RawImageLoader on the background root.
	/// </summary>
	private string bgResource;

	/// <summary>
	/// Rebuilt at every OnStart and cleared in OnDestroy; stepFirstLoadResource and stepInitLevel
	/// report completion through it.
	/// </summary>
	private StepTool _stepTool;

	/// <summary>
	/// Read fresh from HGameC.player on each access, never cached.
	/// </summary>
	private HPlayer _hme
	{
		get { return HGameC.player; }
	}

	/// <summary>
	/// With pooling on, reuses a pooled card root and falls back to a fresh instance, logging it,
	/// when the pool yields null; with pooling off, every call instantiates.
	/// </summary>
	public GameObject getCardObj()
	{
		GameObject tempGameObject;
		if (GGlobal.isOpenCardPool)
		{
			tempGameObject = _cardObjPool.getOne();
			if (tempGameObject == null)
			{
				tempGameObject = initCardObj();
				Ctrl.localLog("getCardObj error");
			}
		}
		else
		{
			tempGameObject = initCardObj();
		}

		return tempGameObject;
	}

	private static GameObject initCardObj()
	{
		return LoadControl.getAsset(CardResource.CARD_NODE_ROOT_PREFABS_PATH_S);
	}

	/// <summary>
	/// Pooled objects are reparented under the room's pool object, keeping local transform values,
	/// before going back to the pool; any exception from either step is caught and ignored. With
	/// pooling off the object is destroyed.
	/// </summary>
	public void backCardObj(GameObject cardObj)
	{
		if (GGlobal.isOpenCardPool)
		{
			try
			{
				cardObj.transform.SetParent(RoomManager.Instance.ObjPoolObject.transform, false);
				_cardObjPool.back(cardObj);
			}
			catch (System.Exception)
			{
			}
		}
		else
		{
			Object.Destroy(cardObj);
		}
	}

	public CardSceneBase GetCardSceneBase()
	{
		return _scene;
	}

	/// <summary>
	/// Must run before ShowBoardMaskAnim: it hides BoardMask and stores its authored alpha as the
	/// fade target.
	/// </summary>
	public void Awake(CardActive active)
	{
		_active = active;

		_boardMaskTrans = _active.transform.Find("BoardMask");
		_boardMaskTrans.gameObject.SetActive(false);
		_maskImageAlpha = _boardMaskTrans.GetComponent<Image>().color.a;

		HGameUI.commonColumn.ChangeToDataById(2);
	}

	/// <summary>
	/// Registers every player-event handler this class reacts to; the handlers check _scene or
	/// _active themselves because events can arrive before OnStart or after teardown.
	/// </summary>
	public void init()
	{
		(_hme).addListener(HEvent.COUNTDOWN_REWARD_SHOW, onUIShow);
		(_hme).addListener(HEvent.COUNTDOWN_REWARD_HIDE, onUIHide);
		(_hme).addListener(HEvent.SELECT_ROLE_SKIN, onSelectRoleSkin);
		(_hme).addListener(HEvent.SELECT_EXPERIENCE_SKIN, OnSelectExperienceRoleSkin);
		(_hme).addListener(HEvent.SHOW_SWITCH_FOG_GUIDE, onFogGuide);
		(_hme).addListener(484, onFunEventGroupClose);
		(_hme).addListener(HEvent.BACK_TO_END_SCENE, OnExitScene);
	}
	
	/// <summary>
	/// Only a return to the main scene tears this controller down; any other scene type is ignored.
	/// </summary>
	private void OnExitScene(object args)
	{
		int t = (int)args;
		if (t == (int)SceneType.MainScene)
		{
			OnDestroy();
		}
	}
	
	
	private UnityEngine.GameObject m_sceneBgRootObj;
	/// <summary>
	/// Looked up by tag on first use and cached; a destroyed object compares equal to null in
	/// Unity, so the lookup runs again after the background is rebuilt.
	/// </summary>
	public UnityEngine.GameObject sceneBgRootObj
	{
		get
		{
			if (m_sceneBgRootObj == null)
			{
				m_sceneBgRootObj = UnityEngine.GameObject.FindGameObjectWithTag("gamebackground");
			}
			return m_sceneBgRootObj;
		}
	}

	

	/// <summary>
	/// Same lazy tag lookup as sceneBgRootObj, for the background camera that carries the weather
	/// post effects.
	/// </summary>
	private UnityEngine.GameObject m_bgCamera;
	private UnityEngine.GameObject bgCamera
	{
		get
		{
			if (m_bgCamera == null)
			{
				m_bgCamera = UnityEngine.GameObject.FindGameObjectWithTag("cardBgCamera");

			}
			return m_bgCamera;
		}
	}
	
	private UnityEngine.Camera m_cardCamera;
	/// <summary>
	/// Caches Camera.main, which NeedBgCamera uses when the background canvas moves onto the card
	/// layer.
	/// </summary>
	private UnityEngine.Camera cardCamera
	{
		get
		{
			if (m_cardCamera == null)
			{
				m_cardCamera = Camera.main;
			}

			return m_cardCamera;
		}
	}

	
	private Transform _boardMaskTrans;
	private float _maskImageAlpha;
	
	/// <summary>
	/// Holds the timer id from FailEndAnim; -1 means nothing is pending.
	/// </summary>
	private int _failAnimTag = -1;
	/// <summary>
	/// Tear-down order matters: the scene is disposed before resources are unloaded, and both
	/// scheduled timers are cancelled so no delayed callback touches the nulled _scene or _config.
	/// </summary>
	public void OnDestroy()
	{
		if (_scene != null)
		{
			_scene.dispose();
			_scene = null;
		}

		destroySceneBG();
		_active = null;

		_config = null;

		unloadResource();
		openUI.Clear();

		clearWildStack();
		disposeRope();

		_stepTool?.clearStates();
		_stepTool = null;
		
		ClearInitCardSceneTimeKey();

		if (_failAnimTag > 0)
		{
			TimeDriver.instance.clearTimeOut(_failAnimTag);
			_failAnimTag = -1;
		}
	}
	

	
	
	/// <summary>
	/// A playback session replays the recorded level; otherwise the role's current level is used.
	/// </summary>
	public void Start()
	{
		if (HGameC.cardRecord.IsPlayBack)
		{
			RecordPlayBack();
			return;
		}
		
		int __levelID = _hme.hrole.getCurLevelLevel2();
		OnStart(__levelID);
	}

	public void RecordPlayBack()
	{
		int __levelID = HGameC.cardRecord.GetLevel();
		OnStart(__levelID);
	}

	/// <summary>
	/// The requested id is first mapped to the real map level, then the config is chosen by that
	/// level and the role's test type. For example, a role on level 20 may load the config of a
	/// different real level if the mapping says so.
	/// </summary>
	private void OnStart(int levelID)
	{
		int actualLevelId = _hme.hrole.getRealMapLevelLevel(levelID);
		Ctrl.print("levelID:" + levelID + " realLevelID:" + actualLevelId);
		_config = GMapLevelConfig.getG(HGameC.player.hrole.getNewAbnTestType(), actualLevelId);

		GMapLevelBgConfig tMapLevelBgConfig = GMapLevelBgConfig.getG(_config.bgResource);

		_normalSkinBackId = tMapLevelBgConfig.normalSkinBackId;

		GMainC.audio.playSoundByID(tMapLevelBgConfig.bgSound, true);


		// The scene object is created before any resource is loaded, so createScene sees only
		// _config; its init runs much later, from initScene.
		_scene = createScene();

		// 计数器
		ropeCount = 0;
		switchFogInstance = -1;
		
		treasureStreakPoints = 0;
		if (_hme.hrole.getHPartData().isFirstPass)
			treasureFirstPass = true;
		else
			treasureFirstPass = false;

		spareNum = 0;
		enterShopTimes = 1;
		
		HGameC.playerSave.setString(ConstData.GAME_PAID, "false");
		// Balloon state is refreshed here, before the first load step is queued.
		Singleton<CardConditionUtil>.Instance.refreshBalloonOnCardStart();
		
		// Steps are registered in order: FirstLoad completes from the loadSet callback, Done
		// completes right after initLevel.
		_stepTool = new StepTool();
		_stepTool.addNext((int)LoadResType.FirstLoad, stepFirstLoadResource);
		_stepTool.addNext((int)LoadResType.Done, stepInitLevel);
		_stepTool.checkStep();
	}

	/// <summary>
	/// Only the recorded set is handed to unloadSet; each first-load id was also added to the
	/// recorded set, so clearing the first-load set releases nothing twice.
	/// </summary>
	private void unloadResource()
	{
		_firstLoadResourceSet.clear();
		LoadControl.unloadSet(_recordResourceSet);
		_recordResourceSet.clear();
	}

	/// <summary>
	/// Unknown paths resolve to -1, are printed and skipped; known ones are queued for loading and
	/// recorded for unloading.
	/// </summary>
	private void addFirstLoadResource(string path)
	{
		int resourceId = LoadControl.getResourceIDByName(path, true);
		if (resourceId == -1)
		{
			Ctrl.print("不存在的path," + path);
			return;
		}
		
		_firstLoadResourceSet.add(resourceId);
		recordResource(resourceId);
	}
	
	/// <summary>
	/// Silently ignores -1, so callers can pass raw config ids without checking them.
	/// </summary>
	private void addFirstLoadResource(int resourceId)
	{
		if (resourceId == -1)
			return;
		
		_firstLoadResourceSet.add(resourceId);
		recordResource(resourceId);
	}

	private void recordResource(int resourceID)
	{
		_recordResourceSet.add(resourceID);
	}

	/// <summary>
	/// Records the id for unloading only; it does not queue loading, and callers collect the
	/// returned id themselves. -1 means the path is unknown.
	/// </summary>
	private int recordResource(string path)
	{
		int resourceId = LoadControl.getResourceIDByName(path, true);
		if (resourceId == -1)
		{
			Ctrl.print("不存在的path," + path);
			return -1;
		}

		recordResource(resourceId);
		return resourceId;
	}

	/// <summary>
	/// Every resource id this controller loaded, released in unloadResource; the second set is only
	/// what the FirstLoad step passes to LoadControl.loadSet.
	/// </summary>
	IntSet _recordResourceSet = new IntSet();
	IntSet _firstLoadResourceSet = new IntSet();
	/// <summary>
	/// Holds either the 2000 ms guide delay or the 500 ms scene-init delay, never both, because
	/// initScene clears it before scheduling; -1 means none.
	/// </summary>
	private int _initCardSceneTimeKey = -1;

	private enum LoadResType
	{
		FirstLoad = 0,
		Done = 1
	}

	/// <summary>
	/// initCardObj is the pool's factory, so pooled and fresh objects come from the same prefab.
	/// </summary>
	private ObjectPool<GameObject> _cardObjPool = new ObjectPool<GameObject>(initCardObj);


	/// <summary>
	/// Builds the complete first-load list before anything is shown. Combined levels add the card
	/// data of each sub-level, adding the daily reward prefab once per sub-level; other levels add
	/// only their own card data.
	/// </summary>
	private void countFirstLoadResource()
	{
		if (_config.levelArray.Length > 0)
		{
			for (int j = 0; j < _config.levelArray.Length; j++)
			{
				GMapLevelConfig levelConfig = GMapLevelConfig.getG(HGameC.player.hrole.getNewAbnTestType(), _config.levelArray[j]);
				addFirstLoadResource(string.Format(CardResource.CARD_DATA, CardUtility.GetCardNewPath(levelConfig.name)));
				addFirstLoadResource(CardResource.DAILY_REWARD_PREFABS_PATH_S);
			}
		}
		else
		{
			addFirstLoadResource(string.Format(CardResource.CARD_DATA, CardUtility.GetCardNewPath(_config.name)));

		}

		// Only the four listed weather types add a prefab; any other value leaves pathS empty and
		// nothing is queued.
		string pathS = "";
		if (_config.weatherType == (int) WeatherType.Rain)
		{
			pathS = CardResource.WEATHER_RAIN_PATH;
		}
		else if (_config.weatherType == (int) WeatherType.Snow)
		{
			pathS = CardResource.WEATHER_SNOW_PATH;
		}
		else if (_config.weatherType == (int) WeatherType.Fog)
		{
			pathS = CardResource.WEATHER_FOG_PATH;
		}
		else if (_config.weatherType == (int) WeatherType.Fine)
		{
			pathS = CardResource.WEATHER_FINE_PATH;			
		}

		if (!string.IsNullOrEmpty(pathS))
		{
			addFirstLoadResource(pathS);
		}

		// The guide prefab is needed only when the level has a guide config, matching the check in
		// initLevel.
		GGameSpineGuideConfig spineGuideConfig = GGameSpineGuideConfig.getG(_config.spineGuide);
		if (spineGuideConfig != null)
		{
			addFirstLoadResource(CardResource.GUIDE_SPINE_PREFABS_PATH_S);
		}

		addFirstLoadResource(ConstData.PATH_EFF_COIN);
		
		addFirstLoadResource(CardResource.CARD_ROOT_PREFABS_PATH_S);
		addFirstLoadResource(CardResource.TIP_DOT_PREFABS_PATH_S);
		addFirstLoadResource(CardResource.CARD_TOOLTIPS_PREFABS_PATH_S);
		addFirstLoadResource(CardResource.SEE_UNDER_PREFABS_PATH_S);
		addFirstLoadResource(CardResource.SEE_UNDER02_PREFABS_PATH_S);
		addFirstLoadResource(CardResource.SEE_UNDER03_PREFABS_PATH_S);
		addFirstLoadResource(CardResource.GOLD_CARD_PREFABS_PATH_S);
		addFirstLoadResource(CardResource.GOLD_CARD_BG_PREFABS_PATH_S);
		addFirstLoadResource(CardResource.BACK_NODE_PREFABS_PATH_S);
		addFirstLoadResource(CardResource.BG_DOT_PREFABS_PATH_S);
		addFirstLoadResource(CardResource.BG_DOT2_PREFABS_PATH_S);
		addFirstLoadResource(CardResource.KILL_UP_PREFABS_PATH_S);
		addFirstLoadResource(CardResource.KILL_DOWN_PREFABS_PATH_S);
		addFirstLoadResource(CardResource.KILL_LEFT_PREFABS_PATH_S);
		addFirstLoadResource(CardResource.KILL_RIGHT_PREFABS_PATH_S);
		addFirstLoadResource(CardResource.KILL_APPEAR_PREFABS_PATH_S);
		addFirstLoadResource(CardResource.RECTBOOM_PREFABS_PATH_S);
		addFirstLoadResource(CardResource.CARD_NODE_ROOT_PREFABS_PATH_S);
		addFirstLoadResource(CardResource.SpiderCardFrontIcon);
		addFirstLoadResource(CardResource.SpiderCardBackIcon);
		addFirstLoadResource(CardResource.PATH_GOLD_TEXT);
		addFirstLoadResource(CardResource.PATH_JIESUAN_CARD_EFF_1);
		addFirstLoadResource(CardResource.PATH_JIESUAN_CARD_EFF_2);
		addFirstLoadResource(CardResource.PROP_CARD_PREFABS_PATH_S);
		addFirstLoadResource(CardResource.EXTRA_CARD_PREFABS_PATH_S);
		addFirstLoadResource(CardResource.JELLY_CARD_SKELETON_DATA_PATH_S);
		addFirstLoadResource(CardResource.HUMAN_CARD_SKELETON_DATA_PATH_S);
		addFirstLoadResource(CardResource.PLUS_OR_MINUS_CARD_SKELETON_PATH_S);
		addFirstLoadResource(CardResource.JOKER_CARD_SKELETON_DATA_PATH_S);
		addFirstLoadResource(CardResource.RECTKILL_CARD_SKELETON_DATA_PATH_S);
		addFirstLoadResource(CardResource.PROP_BOMB_CARD_PREFABS_PATH_S);
		addFirstLoadResource(CardResource.BOMB_CARD_SKELETON_PATH_S);
		addFirstLoadResource(CardResource.BALLOON_ANIM_PATH_S);
		addFirstLoadResource(CardResource.ARROW_CARD_SKELETON_PATH_S);
		addFirstLoadResource(CardResource.PROP_RANDOM_REWARD_PATH_S);
		addFirstLoadResource(CardResource.CHEST_PREFABS_PATH_S);
		addFirstLoadResource(CardResource.CHEST_TENNIS_PREFABS_PATH_S);
		addFirstLoadResource(CardResource.CHEST_REWARD_PREFABS_PATH_S);
		addFirstLoadResource(CardResource.TIP_DOT2_PREFABS_PATH_S);
		
		addFirstLoadResource(CardResource.TRAP_PREFABS_PATH_S);
		addFirstLoadResource(CardResource.STREAK_PREFABS_PATH_S);
		
		// The rope prefab path is formatted with the fixed index 1.
		addFirstLoadResource(string.Format(CardResource.CARD_ROPE_PREFABS_PATH_S,(int)1));
		
		//玛雅蜂蜜道具相关资源
		foreach (var nodeBuff in GNodeBuffConfig.getGDic())
		{
			// Entries whose source equals the empty string are skipped.
			if (nodeBuff != null && string.Empty != nodeBuff.source)
			{
				addFirstLoadResource(nodeBuff.source);
			}
		}
		
		// 消除提示的几个图片资源
		addFirstLoadResource(CardResource.BUFF_FADE_TUOWEI);
		addFirstLoadResource(CardResource.BUFF_FADE_TUOWEI_RED);
		addFirstLoadResource(CardResource.BUFF_FADE_TUOWEI_GRAY);
		
		addFirstLoadResource(CardResource.PROP_WENHAO_PATH_S);
		addFirstLoadResource(CardResource.BUFF_SPINE_PATH);

		addFirstLoadResource(CardResource.CARD_TASK_TIP_PATH_S);
		
		// Skin configs are resolved here first; loadCardFrontRes and loadCardBackRes below resolve
		// them again from the same ids.
		roleSkinFront = GRoleSkinConfig.getG((int) RoleSkinType.Front, GetCurSelectRoleSkinId((int) RoleSkinType.Front));
		roleSkinBack = GRoleSkinConfig.getG((int) RoleSkinType.Back, GetCurSelectRoleSkinId((int) RoleSkinType.Back));

		addFirstLoadResource(string.Format(CardResource.FRONT_CARD_PATH_3,CardResource.FRONT_BIG_PATH_S));
		addFirstLoadResource(string.Format(CardResource.FRONT_CARD_PATH_3,CardResource.FRONT_SMALL_RED_PATH_S));
		addFirstLoadResource(string.Format(CardResource.FRONT_CARD_PATH_3,CardResource.FRONT_SMALL_BLACK_PATH_S));
		addFirstLoadResource(CardResource.CandleCardBackIcon);
		addFirstLoadResource(CardResource.CandleCardFrontIcon);
		addFirstLoadResource(CardResource.MakeTroubleCardFrontIcon);
		// The skin sets are merged directly, not through addFirstLoadResource, because
		// loadCardFrontRes and loadCardBackRes already recorded each id for unloading.
		_firstLoadResourceSet.addAll(loadCardFrontRes().toArray());
		_firstLoadResourceSet.addAll( loadCardBackRes().toArray());
		
		addFirstLoadResource(CardResource.SUIT_WILD_CARD_PATH_S);
		addFirstLoadResource(CardResource.SUIT_WILD_CARD_HEART_PATH_S);
		addFirstLoadResource(CardResource.SUIT_WILD_CARD_DIAMOND_PATH_S);
		addFirstLoadResource(CardResource.SUIT_WILD_CARD_SPADE_PATH_S);
		addFirstLoadResource(CardResource.SUIT_WILD_CARD_CLUB_PATH_S);
		
		addFirstLoadResource(CardResource.ADD_CONNECT_ROPE);
		
		addFirstLoadResource(GGlobal.cardShadowMat);
		addFirstLoadResource(CardResource.MIRROR_CARDBG_PATH_S);
		addFirstLoadResource(CardResource.MIRROR_YINGSHE_PATH);
		addFirstLoadResource(CardResource.MIRROR_FANGKUANG_PATH);
		//卡牌提示的3主题资源
		addFirstLoadResource(CardResource.CARD_TOOLTIPS_PREFABS3_PATH_S);
		// Resource ids listed in the in-game UI config are preloaded with the card assets.
		HUIConfig uiConfig = HUIConfig.getH(UIId.GameInner);
		uiConfig.resourceList.forEach((int resId) =>
		{
			addFirstLoadResource(resId);
		});
		//场景的背景资源
		initBgResource();
		if (BgResourceIsPrefab())
		{
			addFirstLoadResource(bgResource);
		}
	}

	/// <summary>
	/// Only used for levels with useType 1 while the escape event is open and failed; returns that
	/// stage's battle background id, or 0 so the caller falls through to other sources.
	/// </summary>
	public int GetOtherBackGroundId(GMapLevelConfig mapConfig)
	{
		if (mapConfig.useType == 1 && HGameUI.escape.EscapeOpenAndFail())
		{
			GEscapeStageConfig tConfig = _hme.escape.GetCurEscapeStageConfig((int)TaskSubType.BG_CHANGE);
			if (tConfig != null)
			{
				int backGroundId = tConfig.battleBg;
				return backGroundId;
			}
		}

		return 0;
	}

	/// <summary>
	/// Priority is escape background, then an activity background, then the level's own id. For
	/// example, escape 0, activity 5 and level 3 give 5. A chosen id only replaces the default when
	/// its config exists and its bundle is ready, or when loading without bundles.
	/// </summary>
	private void initBgResource()
	{
		bgResource = GGlobal.mapDefaultBg;
		int backGroundId = 0;
		int escapeBgId = GetOtherBackGroundId(_config);
		// GetActivityBackgroundId picks at random, so it is called once here and the result kept.
		int actityBgId = GetActivityBackgroundId();

		if (escapeBgId > 0)
		{
			backGroundId = escapeBgId;
		}
		else if (actityBgId > 0)
		{
			backGroundId = actityBgId;
		}
		else if (_config.bgResource > 0)
		{
			backGroundId = _config.bgResource;
		}

		if (backGroundId > 0)
		{
			GMapLevelBgConfig mapLevelBgConfig = GMapLevelBgConfig.getG(backGroundId);
			if (mapLevelBgConfig != null)
			{
				if (ShineSetting.localLoadWithOutBundle)
				{
					bgResource = mapLevelBgConfig.bgResource;
				}
				else
				{
					if (ResourceInfoControl.resourceIsReady(LoadControl.getBundleNameByResourceName(mapLevelBgConfig.bgResource)))
					{
						bgResource = mapLevelBgConfig.bgResource;
					}
				}
			}
		}
	}

	/// <summary>
	/// The loadSet callback is what moves the step tool from FirstLoad to Done.
	/// </summary>
	private void stepFirstLoadResource()
	{
		countFirstLoadResource();
		LoadControl.loadSet(_firstLoadResourceSet, () =>
		{
			_stepTool.completeStep((int) LoadResType.FirstLoad);
		});
	}

	/// <summary>
	/// Done is marked complete even though the scene itself is still waiting on a timer started by
	/// initLevel.
	/// </summary>
	private void stepInitLevel()
	{
		initLevel();
		_stepTool.completeStep((int) LoadResType.Done);
	}

	/// <summary>
	/// Background and weather start first; the scene follows either immediately or after the guide
	/// video.
	/// </summary>
	private void initLevel()
	{
		
		initLoadBackground();
		
		GGameSpineGuideConfig spineGuideConfig = GGameSpineGuideConfig.getG(_config.spineGuide);

		// The guide video plays only when the level number exceeds the saved value. For example,
		// saved 12 on level 15 plays it; both the end and skip handlers then save 15, so level 15
		// will not play it again.
		int localPlayedLevelGuid = HGameC.playerSave.getStringNum("game_spine_guide_level");
		
        if (_config.useType == 1 && localPlayedLevelGuid < _config.level && spineGuideConfig != null)
        {
            _initCardSceneTimeKey = TimeDriver.instance.setTimeOut(() =>
            {
                _initCardSceneTimeKey = -1;
                initGuideAnim(spineGuideConfig);
            }, 2000);
        }
        else
        {
            initScene();
        }
    }
	
	private GameObject bgEffectObject;
	
	private GameObject guideObj;
	
	private VideoPlayer videoPlayer;
	
	//根据bgresource 和背景的类型不同，进行背景的加载，然后调用backGroundLoadOver
	private void initLoadBackground()
	{
		// When the prefab resource is absent nothing is instantiated, but backGroundLoadOver still
		// runs so the weather is set up either way.
		if (BgResourceIsPrefab())
		{
			int resId = LoadControl.getResourceIDByName(bgResource, true);
			if (LoadControl.hasResource(resId))
			{
				bgEffectObject = LoadControl.getAsset(bgResource);
				bgEffectObject.transform.SetParent(sceneBgRootObj.transform, false);
				backGroundLoadOver();
			}
			else
			{
				backGroundLoadOver();
			}
		}
		else
		{
			// For image backgrounds, weather setup waits for the loader's completion callback.
			UnityEngine.Transform backgroundTrans = sceneBgRootObj.transform.Find(CardResource.MAP_LEVEL_BACK_GROUND);
		
			RawImageLoader il = backgroundTrans.GetComponent<RawImageLoader>();
			il.setOverFunc(backGroundLoadOver);
			il.load(bgResource);
		}
	}

	private bool BgResourceIsPrefab()
	{
		// A case-sensitive suffix test; any other path is treated as an image.
		return bgResource.EndsWith(".prefab");
	}


	//获取的是MapLevelBgConfig中的bgResource
	private int GetActivityBackgroundId()
	{
		// Only main-line levels (useType 1) at or above the global randomMainLineBg threshold can
		// use an activity background.
		if (_config.useType == 1 && _config.level >= GGlobal.randomMainLineBg)
		{
			IntObjectMap<GMapActivityBackgroundConfig> __globalMap = GMapActivityBackgroundConfig.getGDic();

			//筛选出符合要求的活动背景
			SList<GMapActivityBackgroundConfig> filterMapConfig = new SList<GMapActivityBackgroundConfig>();

			foreach (GMapActivityBackgroundConfig mapConfig in __globalMap)
			{
				if (RefreshMapBackGroundConfig(mapConfig))
				{
					filterMapConfig.add(mapConfig);
				}
			}

			if (filterMapConfig.Count > 0)
			{
				// Random.Range with integers excludes the upper bound, so any filtered entry can
				// be picked with equal chance. For example, with 3 entries it returns 0, 1 or 2.
				int randomNum = Random.Range(0, filterMapConfig.Count);

				return filterMapConfig.toArray()[randomNum].bgResource;
			}
		}

		return 0;
	}

	public bool RefreshMapBackGroundConfig(GMapActivityBackgroundConfig config)
	{
		//startTime 为0 则当前马上生效 endTime 为0 则为无限时间。

		long startTime = config.startTimeT.getNextTime();
		long endTime = config.endTimeT.getNextTime();

		if (startTime <= 0 && endTime <= 0)
		{
			return false;
		}

		if (startTime <= 0 || endTime <= 0)
		{
			return true;
		}

		if (startTime > endTime)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// 背景加载后，加载天气
	/// </summary>
	private void backGroundLoadOver()
	{
		initWeather();
	}

	/// <summary>
	/// 背景加载后，加载天气
	/// </summary>
	private void initWeather()
	{
		// Regular weather adds no post effect and no prefab.
		if (_config.weatherType == (int) WeatherType.REGULAR)
		{
			return;
		}

		ImageLoader tBgImageLoader =
			sceneBgRootObj.transform.Find(CardResource.MAP_LEVEL_BACK_GROUND).GetComponent<ImageLoader>();

		DayNightPostEffect dayNightPostEffect = null;
		// Each case adds a new component to the background camera; the Rain and Fog effects are
		// stored in a DayNightPostEffect variable, so the day/night flag below applies to all four
		// types.
		switch (_config.weatherType)
		{
			case (int) WeatherType.Rain:
				dayNightPostEffect = bgCamera.AddComponent<RainPostEffect>();
				break;
			case (int) WeatherType.Snow:
				dayNightPostEffect = bgCamera.AddComponent<DayNightPostEffect>();
				LoadControl.getAsset(CardResource.WEATHER_SNOW_PATH).transform.SetParent(sceneBgRootObj.transform,
					false);
				break;
			case (int) WeatherType.Fog:
				dayNightPostEffect = bgCamera.AddComponent<FogPostEffect>();
				break;
			case (int) WeatherType.Fine:
				dayNightPostEffect = bgCamera.AddComponent<DayNightPostEffect>();
				GameObject fineObj = LoadControl.getAsset(CardResource.WEATHER_FINE_PATH);
				// The fine-weather prefab is placed at a different world position on pads, and
				// moved to the Card layer so the card camera renders it.
				if (MatchUtil.IsPad())
				{
					fineObj.transform.position = new Vector3(-2.1f, 2.52f, 117.8f);
				}
				else
				{
					fineObj.transform.position = new Vector3(-1.1f, 2.6f, 117.8f);
				}

				GGameUtils.SetLayer(fineObj, LayerMask.NameToLayer("Card"), false);
				break;
		}

		if (dayNightPostEffect != null)
		{
			// needDayNight is a 0/1 config flag; only 1 enables the cycle.
			dayNightPostEffect.SetHasDayNight(_config.needDayNight == 1);
		}
	}

	/// <summary>
	/// True renders the background canvas through the background camera on its own layer. False
	/// hands it to the main card camera on the Card layer and disables the background camera.
	/// </summary>
	private void NeedBgCamera(bool isNeed)
	{
		if (isNeed)
		{
			sceneBgRootObj.GetComponent<Canvas>().worldCamera =
				bgCamera.GetComponent<UnityEngine.Camera>();
			GGameUtils.SetLayer(sceneBgRootObj, LayerMask.NameToLayer("gamebackground"), false);
			bgCamera.SetActive(true);
		}
		else
		{
			sceneBgRootObj.GetComponent<Canvas>().worldCamera = cardCamera;
			GGameUtils.SetLayer(sceneBgRootObj, LayerMask.NameToLayer("Card"), false);
			bgCamera.SetActive(false);
		}
	}

	private void destroySceneBG()
	{
		if (bgEffectObject != null)
		{
			// Destroyed immediately instead of at frame end, so a background built right after
			// teardown never sits beside the old one.
			Object.DestroyImmediate(bgEffectObject);
			bgEffectObject = null;
		}
	}

	private void initGuideAnim(GGameSpineGuideConfig spineGuideConfig)
	{
		// Resources.Load with as yields null when the path is missing or not a video clip;
		// PlayVideo handles that null.
		VideoClip clip = Resources.Load(spineGuideConfig.videoPath) as VideoClip;
		PlayVideo(clip);
	}

	private void PlayVideo(VideoClip video)
	{
		guideObj = LoadControl.getAsset(CardResource.GUIDE_SPINE_PREFABS_PATH_S);
		UnityEngine.Transform t = guideObj.transform;
		// Flipped to false when the video ends, so a skip click after the end does not call
		// initScene a second time.
		bool IsNotSkipGuid = true;
		t.GetComponent<Canvas>().worldCamera =
			GameObject.Find("CardCamera").GetComponent<Camera>();

		CanvasScaler canvasScaler = t.GetComponent<CanvasScaler>();
		if (canvasScaler != null)
		{
			// iPhone X scales the guide canvas by height; all other devices match width.
			if (MatchUtil.IsIphoneX())
			{
				canvasScaler.matchWidthOrHeight = 1f;
			}
			else
			{
				canvasScaler.matchWidthOrHeight = 0f;
			}
		}

		videoPlayer = t.Find("videoplay").GetComponent<VideoPlayer>();
		RawImage image = t.Find("videotex").GetComponent<RawImage>();
		// The texture is created before the null-clip check, so even the no-video path needs
		// clearPlayer to release it.
		RenderTexture videoTexture = new RenderTexture(960, 540, 0, RenderTextureFormat.ARGB32);
		videoPlayer.targetTexture = videoTexture;
		image.texture = videoTexture;
		if (video == null)
		{
			Debug.Log("没有加载到视频");
			clearPlayer();
			initScene();
			return;
		}

		videoPlayer.clip = video;
		videoPlayer.playbackSpeed = 1;
		// Video audio goes to the AudioSource only when music is on; background music is paused
		// once the clip is prepared and resumed in clearPlayer.
		if (MainC.audio.musicSwitch)
		{
			videoPlayer.SetTargetAudioSource((ushort) 0, videoPlayer.GetComponent<AudioSource>());
		}

		videoPlayer.prepareCompleted += source =>
		{
			if (MainC.audio.musicSwitch)
			{
				GMainC.audio.pauseMusic(true, false);
			}
		};

		videoPlayer.gameObject.SetActive(true);
		videoPlayer.Play();
		// Natural end and skip both save the level number, clear the player and continue to
		// initScene.
		videoPlayer.loopPointReached += source =>
		{
			IsNotSkipGuid = false;
			HGameC.playerSave.setString("game_spine_guide_level", _config.level.ToString());
			clearPlayer();
			initScene();
		};

		t.Find("SkipBtn/Text").GetComponent<UnityEngine.UI.Text>().text = GTextEnum.Click_skip;
		t.Find("SkipBtn").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
		{
			HGameC.playerSave.setString("game_spine_guide_level", _config.level.ToString());
			if (IsNotSkipGuid)
			{
				clearPlayer();
				initScene();
			}
		});
	}

	/// <summary>
	/// Undoes everything PlayVideo set up: music resumes, the render texture is detached, released
	/// and destroyed, and the guide object is destroyed immediately.
	/// </summary>
	private void clearPlayer()
	{
		if (MainC.audio.musicSwitch)
		{
			GMainC.audio.pauseMusic(false, false);
		}

		if (videoPlayer != null)
		{
			videoPlayer.Stop();
			RenderTexture videoTexture = videoPlayer.targetTexture;
			videoPlayer.targetTexture = null;
			if (videoTexture != null)
			{
				videoTexture.Release();
				Object.Destroy(videoTexture);
			}
			videoPlayer.clip = null;
			videoPlayer.gameObject.SetActive(false);
			videoPlayer = null;
		}

		if (guideObj != null)
		{
			Object.DestroyImmediate(guideObj);
			guideObj = null;
		}
	}
	
	private void ClearInitCardSceneTimeKey()
	{
		// Only positive ids are treated as live timers; -1 means nothing to cancel.
		if (_initCardSceneTimeKey > 0)
		{
			TimeDriver.instance.clearTimeOut(_initCardSceneTimeKey);
			_initCardSceneTimeKey = -1;
		}
	}

	/// <summary>
	/// Cancelling first guarantees a single pending init, even if the guide delay is still queued.
	/// </summary>
	private void initScene()
	{
		ClearInitCardSceneTimeKey();
		
		_initCardSceneTimeKey = TimeDriver.instance.setTimeOut(() =>
		{
			_scene.init(_config);
		}, 500);
	}

	/// <summary>
	/// Ids of popups that paused the scene; a List, so the same id can appear twice and Remove
	/// drops one occurrence.
	/// </summary>
	List<int> openUI = new List<int>();

	/// <summary>
	/// Popups before the scene is ready are ignored. The in-game panel and window mask never count
	/// as blocking popups; any other id pauses the scene and blocks input.
	/// </summary>
	private void onUIShow(object InId)
	{
		if (_active == null)
		{
			return;
		}

		if (!_scene.ready)
			return;

		//暂时只有倒计时面板显示
		int uiID = (int) InId;
		if (uiID == HGameUI.gameInner.id || uiID == HGameUI.windowMask.id)
		{
			return;
		}

		openUI.Add(uiID);
		//处理opened包含 倒计时面板
		_scene.pause(true);
		_scene.setOperateAble(false);
	}


	/// <summary>
	/// The resume check runs 100 ms later and only fires when no tracked popup remains. For
	/// example, with two panels open, closing one leaves a count of 1 and the scene stays paused.
	/// </summary>
	private void onUIHide(object InId)
	{
		if (_active == null || _scene == null)
		{
			return;
		}

		if (!_scene.ready)
			return;

		int uiID = (int) InId;
		openUI.Remove(uiID);

		//调到下一帧，运行逻辑
		TimeDriver.instance.setTimeOut(() =>
		{
			if (openUI.Count == 0 && _scene != null)
			{
				_scene.whenUIClose();
			}
		}, 100);
	}

	private CardSceneBase createScene()
	{
		CardSceneBase cardSceneBase = null;
		// Any level with sub-levels is forced to the combined type before the switch.
		if (_config.levelArray.Length > 0)
		{
			_config.cardSceneType = (int) TriPeaks.CardSceneType.COMBINE;
		}

		// A restored session always gets the restore scene, whatever the configured type.
		if (HGameC.cardRestore.IsRestored)
		{
			return new CardRestoreScene(_config, _active.transform);
		}
		// A type with no case here leaves the result null.
		switch (_config.cardSceneType)
		{
			case (int) TriPeaks.CardSceneType.NORMAL:
			case (int) TriPeaks.CardSceneType.OTEHR:
				cardSceneBase = new NormalCardScene(_config, _active.transform);
				break;
			case (int) TriPeaks.CardSceneType.MOVE:
			case (int) TriPeaks.CardSceneType.MOVE_BOMB_LADDER:
				cardSceneBase = new MoveHCardScene(_config, _active.transform);
				break;
			case (int) TriPeaks.CardSceneType.MOVE_VORIZONTAL:
				cardSceneBase = new MoveVCardScene(_config, _active.transform);
				break;
			case (int) TriPeaks.CardSceneType.MOVE_HIDE:
				cardSceneBase = new MoveBCardScene(_config, _active.transform);
				break;

			case (int) TriPeaks.CardSceneType.MOVE_SHEEP:
				cardSceneBase = new MoveSheepCardScene(_config, _active.transform);
				break;

			case (int) TriPeaks.CardSceneType.NIGHTMARE_NORMAL_VIDEO:
				cardSceneBase = new MoveNightmareNormalVideoCardScene(_config, _active.transform);
				break;
		}

		return cardSceneBase;
	}

	GRoleSkinConfig roleSkinFront;

	public GRoleSkinConfig RoleSkinFront
	{
		get { return roleSkinFront; }
	}

	GRoleSkinConfig roleSkinBack;

	/// <summary>
	/// Falls back to the "Card_Back_1" bundle name while no back skin is resolved.
	/// </summary>
	public string CardBackPath
	{
		get
		{
			var tempStr = "Card_Back_1";
			if (roleSkinBack != null)
			{
				tempStr = roleSkinBack.name;
			}

			return string.Format(CardResource.BACK_NODE_BUNDLE_PATH_S, tempStr);
		}
	}


	/// <summary>
	/// Builds the front-skin load set. It first adds the default Card_1 number images and big and
	/// small prefabs, then lets the resolved skin override the names and paths. Every id is also
	/// recorded for unloading.
	/// </summary>
	private IntSet loadCardFrontRes()
	{
		int skinId = GetCurSelectRoleSkinId((int)RoleSkinType.Front);
		roleSkinFront = GRoleSkinConfig.getG((int)RoleSkinType.Front, skinId);

		string numNick = "Card_1";

		string numPath = "png/card/Card_1";
		string numPath2 = "png/card/Card_1";
		string prefabPath = "Card_1";
		string bigPrefabPath = "Card_big_1";
		string smallPrefabPath = "Card_small_1";

		IntSet intSet = new IntSet();

		//前景资源
		for (int i = 1, __len = CARD_NODE_NUM; i < __len; i++)
		{
			// With CARD_NODE_NUM 57 the index runs 1–56, so the kept indexes are 1–13, 27–39 and
			// 53–56: 30 images per path.
			if ((i >= 1 && i <= 13) || (i >= 27 && i <= 39) || i >= 53)
			{
				intSet.add(recordResource(string.Format(CardResource.FRONT_CARD_PATH_2, numPath, i)));
			}
		}
		intSet.add(recordResource(CardResource.FRONT_NODE_PREFABS_PATH_S + bigPrefabPath + ".prefab"));
		intSet.add(recordResource(CardResource.FRONT_NODE_PREFABS_PATH_S + smallPrefabPath + ".prefab"));

		if (roleSkinFront != null)
		{
			numNick = roleSkinFront.name;

			numPath = roleSkinFront.numPath;
			numPath2 = roleSkinFront.numPath2;
			prefabPath = roleSkinFront.prefabPath;
			bigPrefabPath = roleSkinFront.bigName;
			smallPrefabPath = roleSkinFront.smallName;
		}
		intSet.add(recordResource(string.Format(CardResource.FRONT_CARD_PATH_3, numNick)));

		intSet.add(recordResource(CardResource.FRONT_NODE_PREFABS_PATH_S + prefabPath + ".prefab"));
		intSet.add(recordResource(CardResource.FRONT_NODE_PREFABS_PATH_S + prefabPath + "_Content.prefab"));

		intSet.add(recordResource(CardResource.FRONT_NODE_PREFABS_PATH_S + bigPrefabPath + ".prefab"));
		intSet.add(recordResource(CardResource.FRONT_NODE_PREFABS_PATH_S + smallPrefabPath + ".prefab"));

		// The skin's two number paths are added for the same 30 indexes; when they equal the
		// defaults the set simply receives ids it already has.
		for (int i = 1, __len = CARD_NODE_NUM; i < __len; i++)
		{
			if ((i >= 1 && i <= 13) || (i >= 27 && i <= 39) || i >= 53)
			{
				intSet.add(recordResource(string.Format(CardResource.FRONT_CARD_PATH_2, numPath, i)));
				intSet.add(recordResource(string.Format(CardResource.FRONT_CARD_PATH_2, numPath2, i)));
			}
		}


		return intSet;
	}

	/// <summary>
	/// Resolves the back skin, updating roleSkinBack, and returns a set with its one bundle id,
	/// also recorded for unloading.
	/// </summary>
	private IntSet loadCardBackRes()
	{
		int skinId = GetCurSelectRoleSkinId((int)RoleSkinType.Back);
		roleSkinBack = GRoleSkinConfig.getG((int)RoleSkinType.Back, skinId);

		string numNick = "Card_Back_1";
		if (roleSkinBack != null)
		{
			numNick = roleSkinBack.name;
		}

		IntSet intSet = new IntSet();

		intSet.add(recordResource(string.Format(CardResource.BACK_NODE_BUNDLE_PATH_S, numNick)));


		return intSet;
	}

	/// <summary>
	/// Exclusive upper bound for the image loops in loadCardFrontRes.
	/// </summary>
	const int CARD_NODE_NUM = 57; //前景数量

	/// <summary>
	/// Skin changes arriving before the scene exists or after teardown are dropped.
	/// </summary>
	private void onSelectRoleSkin(object args)
	{
		if (_scene == null)
		{
			return;
		}

		int skinType = (int)args;
		doSelectRoleSkin(skinType);
	}

	private void OnSelectExperienceRoleSkin(object args)
	{
		if (_scene == null)
		{
			return;
		}

		int skinType = (int)args;
		doSelectRoleSkin(skinType, true);
	}

	/// <summary>
	/// Does nothing if the new config equals the current one. Otherwise it loads the skin's
	/// resources and only then refreshes the scene. loadCardFrontRes re-resolves roleSkinFront from
	/// the experience-first lookup; the refresh then sets it from roleSkinId.
	/// </summary>
	private void doSelectRoleSkin(int skinType, bool isExperience = false)
	{
		int roleSkinId = GetCurSelectRoleSkinId(skinType, isExperience);
		if (skinType == (int)RoleSkinType.Front)
		{
			GRoleSkinConfig temp = GRoleSkinConfig.getG(skinType, roleSkinId);
			if (roleSkinFront != null && roleSkinFront.Equals(temp))
				return;

			LoadControl.loadSet(loadCardFrontRes(), () =>
			{
				refreshCardFront(roleSkinId);
			});
		}
		else if (skinType == (int)RoleSkinType.Back)
		{
			GRoleSkinConfig temp = GRoleSkinConfig.getG(skinType, roleSkinId);
			if (roleSkinBack != null && roleSkinBack.Equals(temp))
				return;

			LoadControl.loadSet(loadCardBackRes(), () =>
			{
				refreshCardBack(roleSkinId);
			});
		}
	}

	/// <summary>
	/// Uses either the experience skin or the saved selection, as the caller chooses, then applies
	/// the back-skin substitution.
	/// </summary>
	private int GetCurSelectRoleSkinId(int skinType, bool isExperience)
	{
		int roleSkinId;
		if (isExperience)
		{
			roleSkinId = _hme.hrole.GetExperienceRoleSkinId(skinType);
		}
		else
		{
			roleSkinId = _hme.hrole.getHPartData().selectRoleSkinMap[skinType];
		}
		roleSkinId = ChangeNormalSkinBackId(skinType, roleSkinId);
		return roleSkinId;
	}
	
	/// <summary>
	/// Prefers the experience skin; an id of 0 or 1 falls back to the saved selection. For example,
	/// experience 0 with saved 4 gives 4.
	/// </summary>
	private int GetCurSelectRoleSkinId(int skinType)
	{
		int roleSkinId = _hme.hrole.GetExperienceRoleSkinId(skinType);
		if (roleSkinId == 1 || roleSkinId == 0)
		{
			roleSkinId = _hme.hrole.getHPartData().selectRoleSkinMap[skinType];
		}
		roleSkinId = ChangeNormalSkinBackId(skinType, roleSkinId);
		return roleSkinId;
	}

	//根据关卡列表获取卡牌背景
	private int ChangeNormalSkinBackId(int skinType, int roleSkinId)
	{
		//当退出关卡时默认是正常皮肤1的时候
		if (skinType == (int) RoleSkinType.Back && roleSkinId == 1)
		{
			if (roleSkinId != _normalSkinBackId)
			{
				roleSkinId = _normalSkinBackId;
			}
		}

		return roleSkinId;
	}

	private void refreshCardBack(int roleSkinId)
	{
		// Only after the resources finish loading does the scene redraw with the new config.
		GRoleSkinConfig temp = GRoleSkinConfig.getG((int) RoleSkinType.Back, roleSkinId);
		roleSkinBack = temp;
		_scene.refreshCardBack();
	}

	private void refreshCardFront(int roleSkinId)
	{
		GRoleSkinConfig temp = GRoleSkinConfig.getG((int) RoleSkinType.Front, roleSkinId);
		roleSkinFront = temp;
		_scene.refreshCardFront();
	}

	/// <summary>
	/// Reset to -1 in OnStart and replaced by the int argument of the fog-guide event.
	/// </summary>
	private int switchFogInstance;
	public int SwitchFogInstance
	{
		set
		{
			switchFogInstance = value;
		}
		get
		{
			return switchFogInstance;
		}
	}
	
	private void onFogGuide(object args)
	{
		SwitchFogInstance = (int) args;
	}
	
	/// <summary>
	/// Item ids pushed by cacheBuyWildCostId; operateBackWild pops one per undo, and an id of 0
	/// pops without removing a purchase.
	/// </summary>
	private Stack<int> _buyWildCostItemIds;
	
	//万能牌相关
	private Stack<WildData> wildStack;
	//万能牌消费道具
	public void cacheWildCost(SList<ItemData> itemList, int cost)
	{
		if (wildStack == null)
		{
			wildStack = new Stack<WildData>();
		}
		
		wildStack.Push(new WildData(itemList, cost));
		
	}

	/// <summary>
	/// Keeps the item list reference and cost exactly as passed, for AddItemOffline to return on
	/// undo.
	/// </summary>
	public class WildData
	{
		public SList<ItemData> itemList;

		public int cost;

		public WildData(SList<ItemData> itemList, int cost)
		{
			this.itemList = itemList;
			this.cost = cost;
		}
		
	}
	
	// 回退操作
	public void operateBackWild()
	{
		//回退获得的道具
		if (_buyWildCostItemIds != null && _buyWildCostItemIds.Count > 0)
		{
			var itemId = _buyWildCostItemIds.Pop();
			if (itemId != 0)
			{
				_scene.GetGamePropPart().removeBuyPropTimes(itemId);
			}
		}
		
		//回退消耗的道具
		if (wildStack != null && wildStack.Count > 0)
		{
			WildData data = wildStack.Pop();
			_hme.hbag.AddItemOffline(data.itemList, data.cost);
			(_hme).dispatch((int)NotifyEnum.GAME_PROP_ADD,new object[]{100, false});
		}
	}

	private void clearWildStack()
	{
		if (wildStack != null)
		{
			wildStack.Clear();
			wildStack = null;
		}

		if (_buyWildCostItemIds != null)
		{
			_buyWildCostItemIds.Clear();
			_buyWildCostItemIds = null;
		}
	}
	
	public void cacheBuyWildCostId(int itemId)
	{
		if (_buyWildCostItemIds == null)
		{
			_buyWildCostItemIds = new Stack<int>();
		}
		_buyWildCostItemIds.Push(itemId);
	}
	
	/// <summary>
	/// Reset to 0 in OnStart; the RopeCount getter increments before returning, so the first read
	/// gives 1, the next 2.
	/// </summary>
	private int ropeCount = 0;
	public int RopeCount
	{
		get
		{
			ropeCount++;
			return ropeCount;
		}
	}
	
	private GameObject ropeCommonObj;
	/// <summary>
	/// One directional light named "ropeLight" is created on first request and shared by every
	/// later caller until disposeRope destroys it.
	/// </summary>
	public GameObject getRopeCommonObj(float matchWidth, float matchHeight)
	{
		if (ropeCommonObj == null)
		{
			ropeCommonObj = new GameObject();
			ropeCommonObj.name = "ropeLight";
			ropeCommonObj.AddComponent<Light>().type = LightType.Directional;
		
		}
		return ropeCommonObj;

	
	}
	
	public void disposeRope()
	{
		if (ropeCommonObj != null)
		{
			Object.Destroy(ropeCommonObj);
			ropeCommonObj = null;
		}
	}

	/// <summary>
	/// Passes the closed function's id straight to the scene; ignored when no scene exists.
	/// </summary>
	private void onFunEventGroupClose(object args)
	{
		if (_scene == null)
			return;
		
		_scene.onFunctionClose((int)args);
	}

	/// <summary>
	/// 得到卡牌场景的位置在UI上对应的位置
	/// </summary>
	public UnityEngine.Vector3 GetUIPositionByCardPosition(UnityEngine.Vector3 from)
	{
		// Camera.allCameras lists only enabled cameras, and the match is by exact name, so both
		// "UICamera" and "CardCamera" must be active or the conversion below has no camera to
		// call.
		var cameras = UnityEngine.Camera.allCameras;
		UnityEngine.Camera _cardCamera = null;
		UnityEngine.Camera _uiCamera = null;
		for (int i = 0; i < cameras.Length; i++)
		{
			if (cameras[i].name == "UICamera")
			{
				_uiCamera = cameras[i];
			}
			else if (cameras[i].name == "CardCamera")
			{
				_cardCamera = cameras[i];
			}
		}

		// The screen point's z is the depth from the card camera, and ScreenToWorldPoint reuses it
		// as the distance in front of the UI camera.
		var screenPoint = _cardCamera.WorldToScreenPoint(from); //卡牌场景转屏幕

		return  _uiCamera.ScreenToWorldPoint(screenPoint); //屏幕转UI
	}
	
	//只提供给虚拟摄像机使用
	public HGameInnerUI GetGameInnerUI()
	{
		// Playback sessions use the playback panel instead of the normal in-game panel.
		if (HGameC.cardRecord.IsPlayBack)
		{
			return HGameUI.gameInnerPlayback;
		}
		
		return HGameUI.gameInner;
	}
	
	//只提供给虚拟摄像机使用
	public HGameInnerUIBase GetGameInnerBase()
	{
		// Checked in order: playback, then the two nightmare level types, then the default in-game
		// panel.
		if (HGameC.cardRecord.IsPlayBack)
		{
			return HGameUI.gameInnerPlayback;
		}
		
		if (_config != null && _config.useType == TriPeaks.MapLevelUseType.NightMare)
		{
			return HGameUI.nightmareSheep;
		}
		
		if (_config != null && _config.useType == TriPeaks.MapLevelUseType.NightmareNormalVideo)
		{
			return HGameUI.nightmareNormalVideo;
		}
		
		return HGameUI.gameInner;
	}

	
	public void ShowBoardMaskAnim()
	{
		// Calling it again while the mask is visible does nothing, so the fade never restarts.
		if (_boardMaskTrans.gameObject.activeSelf)
		{
			return;
		}
		
		// Starts from fully transparent black and fades over 0.5 s to the alpha captured in Awake;
		// the authored RGB is replaced by black.
		_boardMaskTrans.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0f);
		_boardMaskTrans.gameObject.SetActive(true);
		_boardMaskTrans.GetComponent<Image>().DOFade(_maskImageAlpha, 0.5f);
	}

	public void FailEndAnim()
	{
		// The level-fail call runs 1500 ms after the loss effect starts; the timer id is kept so
		// OnDestroy can cancel it if the scene is torn down first.
		_scene.LoseEffectShow();
		_failAnimTag = TimeDriver.instance.setTimeOut(() =>
		{
			HGameC.player.hrole.onLevelFail(false);
		}, 1500);
	}
}
