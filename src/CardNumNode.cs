/*
 * Shows and drives one numbered playing card: it decides the card's value once, draws its rank and
 * suit sprites, and runs the extra visuals and rules for buffed cards (candle, make-trouble,
 * crimp, bow-and-arrow, add-connect). The value is a single integer whose remainder by 13 gives
 * the rank index and whose quotient, added to 53, gives the suit, and matching, suit changes and
 * plus/minus steps all work on it. doInit builds the buff visuals, doInitCardFront picks the
 * value, and the flip and move overrides show or hide parts and update the fake-random counters as
 * the card changes place. dispose undoes what the init and buff code created and removes the 511
 * listener.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;
using EngineCore;
using DG.Tweening;
using System;
using Spine;
using Spine.Unity;
using Newtonsoft.Json.Linq;
using GameScene;
using CommonGame;
using TriPeaks.Card;
using TriPeaks.Global;
using TriPeaks.EnumDeclare;

using hotfix;

/// <summary>
/// 数字节点
/// </summary>
public class CardNumNode:CardBaseNode
{
	/// <summary>
	/// Instance of the skin's front prefab, made by doRefreshCardFront and destroyed again on each
	/// refresh and in dispose.
	/// </summary>
	protected Transform _numTransform;
	/// <summary>
	/// "Content" child of the front prefab that holds the rank and suit images drawn by
	/// refreshNumShow.
	/// </summary>
	protected Transform _contentTransform;
	protected Transform _collectTransform;
	/// <summary>
	/// Timer handle for the repeating startSuitChange loop; -1 when no loop is scheduled.
	/// </summary>
	int suitChangeTimeIndex = -1;
	/// <summary>
	/// Value saved when a suit-change loop starts, so cancel/reset/change can go back to it; -1
	/// when none is saved.
	/// </summary>
	int oldOriginalNum = -1;
	protected UnityEngine.UI.Image _frontBgImg;
	/// <summary>
	/// One-shot guard: set before any branch of initNumValue runs, so the value is chosen once
	/// unless RestoreRefresh clears it.
	/// </summary>
	protected bool _initNum=false;
	/// <summary>
	/// Encoded card value: rank index is value % 13 and suit is 53 + value / 13, e.g. 27 gives rank
	/// index 1 (showNum 2) and suit 55.
	/// </summary>
	protected int _originalNum;
	protected string _frontPrefab;
	protected string _frontNumName;
	protected string _frontNumName2;
	private string _candleCardBackIcon = "png/cardSkin/Card_Back_candle.png";
	private string _candleCardFrontIcon = "png/cardSkin/Card_Front_candle.png";
	public ConstData.SpareGenFunc spareGenFunc;
	public int DropFunctionId
	{
		get{ return _functionID;}
		set{_functionID = value;}
	}
	private int _functionID=-1;
	protected bool isCollect=false;
	private bool isCollectFly=false;
	private string _activityIcon=null;
	private SkeletonGraphic _candleSkele;
	private SkeletonGraphic _bowAndArrowSkeleton;
	private CardSuit _crimpInitSuit;
	private CardSuit _crimpSuit;
	
	public CardSuit CrimpInitSuit {
		get { return _crimpInitSuit; }
	}
	
	public CardSuit CurCrimpSuit {
		get { return _crimpSuit; }
	}

	public int InitSuit { get; set; }=-1;

	/// <summary>
	/// Base init runs first because the helpers below read _nodeData and _animRootTransform.
	/// </summary>
	public override void doInit(NodeData nodeData)
	{
		base.doInit(nodeData);
		_collectTransform = _animRootTransform.Find("Collect");
		
		doInitCandle();
		doInitBowAndArrow();
		doInitCrimp();
		doInitAddConnect();
	}
	
	public override void initTester(CardNodeData InNodeData)
	{
		base.initTester(InNodeData);
		// Crimp cards in the tester get a random suit in the 53–56 range, with the current suit
		// starting equal to it.
		if (_nodeData.buffID == ConstData.CRIMP) {
			_crimpInitSuit = (CardSuit)MathUtils.randomRange2(53, 56);
			_crimpSuit = _crimpInitSuit;
		}
	}

	/// <summary>
	/// Spine loads are nested: the shared skeleton object must exist before the candle data asset
	/// can be set on it, and the loop animation picked depends on which side faces up.
	/// </summary>
	private void doInitCandle()
	{
		if (_nodeData.buffID == ConstData.CANDLE)
		{
			LoadControl.loadOne(CardResource.CARD_SKELETONGRAPHIC_PATH_S,delegate{
				InitMirrorHideRoot();
				candleObj = LoadControl.getAsset(CardResource.CARD_SKELETONGRAPHIC_PATH_S);
				_candleSkele = candleObj.GetComponent<SkeletonGraphic>();

                candleObj.transform.SetParent(_mirrorHideRoot.transform);
				candleObj.transform.localScale = Vector3.one ;
				candleObj.transform.localRotation = Quaternion.identity ;
				candleObj.name="candle";
				LoadControl.loadOne(ConstData.lazhupaitexiaoSpinePath,delegate{
					_candleSkele.skeletonDataAsset = LoadControl.getResource (ConstData.lazhupaitexiaoSpinePath) as SkeletonDataAsset;
					_candleSkele.Initialize (false);
					_candleSkele.transform.localPosition = new Vector3(0, 0, 0) ;
					if(_isFront)
					{
						_candleSkele.AnimationState.SetAnimation(0,"zhengmian",true);
					}
					else
					{
						_candleSkele.AnimationState.SetAnimation(0,"beimian",true);
					}
				});
			});
		}
	}

	/// <summary>
	/// Same two-step load as the candle, placed under the shared mirror-hide root and raised by
	/// BOWANDARROWOFFSETY; on a face-down card the skeleton stays hidden until
	/// PlayBowAndArrowRevert shows it.
	/// </summary>
	private void doInitBowAndArrow()
	{
		if (_nodeData.buffID == ConstData.BOW_AND_ARROW_BUFF_ID) {
			LoadControl.loadOne(CardResource.CARD_SKELETONGRAPHIC_PATH_S, delegate {
				InitMirrorHideRoot();
				GameObject assetGo = LoadControl.getAsset(CardResource.CARD_SKELETONGRAPHIC_PATH_S);
				_bowAndArrowSkeleton = assetGo.GetComponent<SkeletonGraphic>();
				
				assetGo.transform.SetParent(_mirrorHideRoot.transform);
				assetGo.transform.localScale = Vector3.one;
				assetGo.transform.localRotation = Quaternion.identity;
				assetGo.name = "bowAndArrow";
				LoadControl.loadOne(ConstData.gongjianSpinePath, delegate {
					_bowAndArrowSkeleton.skeletonDataAsset = LoadControl.getResource(ConstData.gongjianSpinePath) as SkeletonDataAsset;
					_bowAndArrowSkeleton.Initialize(false);
					_bowAndArrowSkeleton.transform.localPosition = new Vector3(0, ConstData.BOWANDARROWOFFSETY, 0);
					if (_isFront) {
						_bowAndArrowSkeleton.AnimationState.SetAnimation(0, "gongjianchuxian", false);
					} else {
						_bowAndArrowSkeleton.gameObject.SetActive(false);
					}
				});
			});
		}
	}

	int listenIndex =-1;
	/// <summary>
	/// Every card picks a random suit and registers listener 511, whatever its buff; dispose
	/// removes the listener. The crimp branch then hides the normal face behind the looping curl
	/// animation.
	/// </summary>
	public void doInitCrimp()
	{
		_crimpInitSuit = (CardSuit)MathUtils.randomRange2(53, 56);	// 设置卷曲牌初始花色
		listenIndex = HGameC.player.addListener(511, OnChangeCrimpSuit);
		
		if (_nodeData.buffID == ConstData.CRIMP) {
			setShadowEnable(false);

			_animFrontTransform.gameObject.SetActive(true);
			_frontSkele.gameObject.SetActive(true);
			// 添加卷曲牌花色显示
			if (_crimpSuitImageGo == null) {
				_crimpSuitImageGo = new GameObject();
				_crimpSuitImageGo.name = "crimpSuitRoot";
				_crimpSuitImageGo.transform.SetParent(_animFrontTransform.transform);
				_crimpSuitImage = _crimpSuitImageGo.GetOrAddComponent<Image>();
				_crimpSuitImage.raycastTarget = false;
				_crimpSuitImage.preserveAspect = true;
				_crimpSuitImageGo.GetOrAddComponent<ImageLoader>();
				_crimpSuitImageGo.SetActive(false);
			}
			
            LoadControl.loadOne(ConstData.juanqupaipaijuanSpinePath,delegate{
				_frontSkele.skeletonDataAsset = LoadControl.getResource (ConstData.juanqupaipaijuanSpinePath) as SkeletonDataAsset;
				_frontSkele.Initialize (false);
                _frontSkele.AnimationState.SetAnimation(0, "idle", true);
            });

			// During playback the recorded suit replaces the random one, so replays show the same
			// crimp suit; the suit in use is then recorded for later replays.
			if (HGameC.cardRecord.CheckCrimpSuitCanPlayback(instanceID)) {
				_crimpInitSuit = (CardSuit)HGameC.cardRecord.GetCrimpSuit(instanceID);
			}
			doChangeCrimpSuit(_crimpInitSuit);
			HGameC.cardRecord.RecordCommand(CardRecordCommandType.CrimpSuit, new int[]{instanceID, (int)_crimpSuit});

            // Hiding the anim root leaves only the curl skeleton visible; crimpOver and dispose
            // turn it back on.
            _animRootTransform.gameObject.SetActive(false);
			_frontSkele.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Puts the wild-card prefab into the anim root at sibling index 1 and loads the rope image
	/// into its "suit" child; logs an error and stops if that child has no ImageLoader.
	/// </summary>
	public void doInitAddConnect()
	{
		if (hasBuff(ConstData.ADD_CONNECT)) {
			GameObject asset = LoadControl.getAsset(CardResource.SUIT_WILD_CARD_PATH_S);
			GGameUtils.setCusParent(asset.transform, _animRootTransform);
			asset.transform.SetSiblingIndex(1);
			ImageLoader suitImgLoader = asset.transform.Find("suit").GetComponent<ImageLoader>();
			if (suitImgLoader == null) {
				Ctrl.errorLog("花色万能牌预制体错误，请检查" + CardResource.SUIT_WILD_CARD_PATH_S);
				return;
			}
			string suitPath = CardResource.ADD_CONNECT_ROPE;
			suitImgLoader.load(suitPath);
		}
	}
	
	GameObject _crimpSuitXinRoot = null;			// 带有骨骼跟随组件的牌花色根节点
	GameObject _crimpSuitImageGo = null;			// 以骨骼跟随方式显示卷曲牌花色
	Image _crimpSuitImage = null;
	/// <summary>
	/// Runs once per crimp card, when it turns face up. It attaches a follower to the "xin" bone of
	/// the curl skeleton without bone rotation, moves the suit image under it and shows it with
	/// _crimpInitSuit.
	/// </summary>
	void doInitCrimpBoneFollower()
	{
		if (_nodeData.buffID != ConstData.CRIMP) {
			return;
		}

		if (_crimpSuitXinRoot != null) {
			return;
		}

		_crimpSuitXinRoot = new GameObject();
		_crimpSuitXinRoot.SetActive(false);
		_crimpSuitXinRoot.AddComponent<RectTransform>();
		_crimpSuitXinRoot.name = "crimpSuitXinRoot";
		BoneFollowerGraphic boneFollower = _crimpSuitXinRoot.gameObject.AddComponent<BoneFollowerGraphic>();
		boneFollower.skeletonGraphic = _frontSkele;	// 这里是设置是卷曲牌动画（立绘）
		boneFollower.followBoneRotation = false;
		boneFollower.SetBone("xin");
		boneFollower.Initialize();
		
		_crimpSuitXinRoot.transform.SetParent(_frontSkele.transform);	// 设置使用骨骼跟随卷曲牌动画(立绘)
		_crimpSuitXinRoot.transform.localRotation = Quaternion.identity;
		_crimpSuitXinRoot.transform.localScale = Vector3.one;
		
		_crimpSuitImageGo.transform.SetParent(_crimpSuitXinRoot.transform);	// 设置卷曲牌花色背景图
		_crimpSuitImageGo.transform.localPosition = Vector3.zero;
		_crimpSuitImageGo.transform.localRotation = Quaternion.identity;
		_crimpSuitImageGo.transform.localScale = Vector3.one;

		_crimpSuitXinRoot.SetActive(true);
		_crimpSuitImageGo.SetActive(true);
		doChangeCrimpSuit(_crimpInitSuit);
	}

	/// <summary>
	/// Reacts to event 511 only when the payload is a DIntData whose key is this card's instanceID;
	/// the value becomes the new crimp suit and is recorded for playback.
	/// </summary>
	void OnChangeCrimpSuit(object obj)
	{
		DIntData dData = obj as DIntData;
		if (dData == null) {
			return;
		}

		if (nodeData.instanceID != dData.key) {
			return;
		}
		
		doChangeCrimpSuit((CardSuit)dData.value);

		HGameC.cardRecord.RecordCommand(CardRecordCommandType.CrimpSuit, new int[]{instanceID, (int)_crimpSuit});
	}
	
	public void SetCrimpSuit(CardSuit crimpSuit)
	{
		doChangeCrimpSuit(crimpSuit);
	}

	/// <summary>
	/// The suit is stored even when no image exists yet; the image path is the Juanqupai format
	/// string filled with the suit's integer value.
	/// </summary>
	void doChangeCrimpSuit(CardSuit crimpSuit)
	{
		_crimpSuit = crimpSuit;
		
		if (_crimpSuitImageGo != null) {
			ImageLoader imgloader = GameObjectUtil.GetOrAddComponent<ImageLoader>(_crimpSuitImageGo);
			string imgPath = string.Format(CardResource.Juanqupai_CARD_SUIT_PATH, (int)_crimpSuit);
			GViewUtils.SetImageItemAuto(imgloader, 58f); 
			imgloader.load(imgPath);
		}
	}

	public void RandomCrimp()
	{
		_crimpInitSuit = (CardSuit)MathUtils.randomRange2(53, 56);
		doChangeCrimpSuit(_crimpInitSuit);
	}

	/// <summary>
	/// Looks up the "imageLoader" and "imageLoader2" children of the front anim node by name; does
	/// nothing when the front skeleton is absent.
	/// </summary>
	void setCrimpActive(bool isActive)
	{
		if (_frontSkele != null) {
            _frontSkele.gameObject.SetActive(isActive);
            _animFrontTransform.Find("imageLoader").gameObject.SetActive(isActive);
            _animFrontTransform.Find("imageLoader2").gameObject.SetActive(isActive);
        }
	}
	
	/// <summary>
	/// A card is never removable while it still carries the crimp buff.
	/// </summary>
	protected override bool canRemove2()
	{
		return base.canRemove2() && !hasBuff(ConstData.CRIMP);
	}

	/// <summary>
	/// Clean-up order: the plus/minus copy first, then collect, crimp and front visuals, the candle
	/// and bow skeletons (each unloads the shared skeleton asset once, matching its one load), the
	/// mirror root, and last the 511 listener.
	/// </summary>
	public override void dispose()
	{
		base.dispose();

		if (_plusMinusChangeContentTransform != null) {
			MonoBehaviour.DestroyImmediate(_plusMinusChangeContentTransform.gameObject);
		}
		_plusMinusChangeContentTransform = null;

		if (null != _collectTransform) {
			_collectTransform.localPosition = Vector3.zero;
			_collectTransform.gameObject.SetActive(false);
		}
		
		setCrimpActive(false);
		
		// Turns the anim root back on, since crimp init may have hidden it.
		_animRootTransform.gameObject.SetActive(true);
		
		if (_numTransform != null) {
			MonoBehaviour.DestroyImmediate(_numTransform.gameObject);
		}
		
		if (candleObj != null) {
			LoadControl.unloadOne(CardResource.CARD_SKELETONGRAPHIC_PATH_S);
			MonoBehaviour.Destroy(candleObj);
            candleObj = null;
        }

		disoiseCrimp();

		// Stops a running suit-change loop so its timer cannot redraw a destroyed card.
		stopSuitChange();

		if (_bowAndArrowSkeleton != null) {
			LoadControl.unloadOne(CardResource.CARD_SKELETONGRAPHIC_PATH_S);
			MonoBehaviour.Destroy(_bowAndArrowSkeleton.gameObject);
		}
		_bowAndArrowSkeleton = null;
		if (_mirrorHideRoot != null) {
			MonoBehaviour.Destroy(_mirrorHideRoot);
		}
		_mirrorHideRoot = null;
		HGameC.player.removeListener(511, listenIndex);
	}
	
	private GameObject candleObj;

	private void disoiseCrimp()
	{
		if (_crimpSuitImageGo != null) {
            LoadControl.unloadOne(ConstData.juanqupaipaijuanSpinePath);
			MonoBehaviour.Destroy(_crimpSuitImageGo);
			_crimpSuitImageGo = null;
		}
		
		if (_crimpSuitXinRoot != null) {
			MonoBehaviour.Destroy(_crimpSuitXinRoot);
			_crimpSuitXinRoot = null;
		}

		if (_crimpSuitImage != null) {
			_crimpSuitImage.DOKill();
			_crimpSuitImage = null;
		}
	}
	
	private string _normalCardPath;
	/// <summary>
	/// Candle cards always use the candle back image, whatever path is passed in.
	/// </summary>
	protected override void doRefreshCardBack(string path)
	{
		if (_nodeData.buffID == ConstData.CANDLE) {
			path = _candleCardBackIcon;
		}
		
		if (_cardBackImageLoader != null) {
			_cardBackImageLoader.setAutoNativeSize(true);
			_cardBackImageLoader.load(path);
		}
	}
	
	/// <summary>
	/// Without a skin config every name falls back to "Card_1". The previous front prefab is
	/// replaced, spare cards keep it hidden, and the background sprite is the candle icon, the
	/// make-trouble icon, or the skin's normal front.
	/// </summary>
	protected override void doRefreshCardFront(GRoleSkinConfig roleSkinFront)
	{
		string newPrefabPath = "Card_1";
		string newAuth = "Card_1";
		_frontNumName = "png/card/Card_1";
		_frontNumName2 = "png/card/Card_1";
		if (roleSkinFront != null) {
			newAuth = roleSkinFront.name;
			newPrefabPath = roleSkinFront.prefabPath;
			_frontNumName = roleSkinFront.numPath;
			_frontNumName2 = roleSkinFront.numPath2;
		}

		_frontPrefab = newPrefabPath;
		
		if (_numTransform != null) {
			MonoBehaviour.Destroy(_numTransform.gameObject);
		}
		
		_numTransform = LoadControl.getAsset (CardResource.FRONT_NODE_PREFABS_PATH_S + _frontPrefab + ".prefab").transform;
		GGameUtils.setCustomParent (_numTransform, _animRootTransform, false);
		// First sibling so the number face sits beneath the other children of the anim root.
		_numTransform.SetAsFirstSibling ();
		if (_nodeData.position == CardNodePosition.Spare) {
			_numTransform.gameObject.SetActive (false);
		}
		
		_contentTransform = _numTransform.Find ("Content");
		
		// Kept so buff code can later put back the plain front after removing candle or
		// make-trouble.
		_normalCardPath = string.Format (CardResource.FRONT_CARD_PATH_3, newAuth);
		string cardPath = _normalCardPath;
		if (_nodeData.buffID == ConstData.CANDLE) {
			cardPath =  _candleCardFrontIcon;
		} else if (_nodeData.buffID == ConstData.MAKE_TROUBLE) {
			cardPath = CardResource.MakeTroubleCardFrontIcon;
		}

		_frontBgImg = _numTransform.Find ("CardBg").GetComponent<UnityEngine.UI.Image>();
		_frontBgImg.sprite = LoadControl.getSprite(cardPath);
		
		if (null != _blackMaskTransform) {
			_blackMaskTransform.GetComponent<Image>().sprite = LoadControl.getSprite(cardPath);
		}

		// Before initNumValue has run _originalNum holds no chosen value, so only the background
		// is refreshed.
		if (!_initNum) {
			return;
		}
		refreshNumShow(_contentTransform, _originalNum);
	}
	
	/// <summary>
	/// Showing always turns the number on, but hiding skips it while _needSeeUnder is set, so a
	/// see-under card keeps its face. The collect icon is left untouched while GameStartPlaySpineId
	/// is non-zero.
	/// </summary>
	protected override void setFrontActive(bool active)
	{
		if (_numTransform != null) {
			if( (active && !_numTransform.gameObject.activeSelf) || (!active && _numTransform.gameObject.activeSelf && !_needSeeUnder)){
				_numTransform.gameObject.SetActive(active);
			}
            
		}
		if (_scene.GameStartPlaySpineId != 0)
		{
			return;
		}
		if (IsCollect() )
		{
			setCollectActive(active);
		}
	}
	
	/// <summary>
	/// Moves the value by changeNum and wraps the rank within the same suit. E.g. 25 (rank index
	/// 12) + 1: 12 + 1 = 13 &gt; 12, so 26 − 13 = 13, rank index 0 of the same suit; 13 − 1 gives
	/// −1 &lt; 0, so 12 + 13 = 25.
	/// </summary>
	protected int getRealOriginalNum (int InOriginalNum,int changeNum)
	{
		int curItemNum = InOriginalNum % 13 + changeNum;
		
		InOriginalNum += changeNum;
		
		if(curItemNum>12)
		{
			InOriginalNum-=13;
		}
		else if(curItemNum<0)
		{
			InOriginalNum+=13;
		}
		return InOriginalNum;
	}
	
	/// <summary>
	/// Derives rank (1–13) and suit from the value and loads big and small sprites from the two
	/// skin number paths; 方块 and 梅花 add BLACK_BIG_CARD_START_INDEX_I to the rank index so a
	/// separate sprite range is used.
	/// </summary>
	protected virtual void refreshNumShow (Transform contentTransform,int InOriginalNum)
	{
		
		UnityEngine.UI.Image numImage = contentTransform.Find ("BigNumAnchor/NumImg").GetComponent<UnityEngine.UI.Image>();
		UnityEngine.UI.Image suitImage = contentTransform.Find ("SuitAnchor/SuitImg").GetComponent<UnityEngine.UI.Image>();

		UnityEngine.UI.Image smallNumImage = contentTransform.Find ("SmallNumAnchor/NumImg").GetComponent<UnityEngine.UI.Image>();
		UnityEngine.UI.Image smallSuitImage = contentTransform.Find ("SuitAnchor2/SuitImg").GetComponent<UnityEngine.UI.Image>();
		
		int curItemNum = InOriginalNum % 13 + 1;
		CardSuit curSuitType = (CardSuit)(53+InOriginalNum/13);
		if(curSuitType==CardSuit.方块||curSuitType==CardSuit.梅花)
		{
			curItemNum+=CardResource.BLACK_BIG_CARD_START_INDEX_I;
		}

		string cardBigNumPath = string.Format (CardResource.FRONT_CARD_PATH_2,_frontNumName,curItemNum);
		string curItemSuitPath = string.Format (CardResource.FRONT_CARD_PATH_2,_frontNumName,(int)curSuitType);
		
		Sprite cardNumSprite =  LoadControl.getSprite(cardBigNumPath);
		Sprite itemSuitSprite =  LoadControl.getSprite(curItemSuitPath);
		
		numImage.sprite = cardNumSprite;
		suitImage.sprite = itemSuitSprite;

		string cardSmallNumPath = string.Format (CardResource.FRONT_CARD_PATH_2,_frontNumName2,curItemNum);
		string curSmallItemSuitPath = string.Format (CardResource.FRONT_CARD_PATH_2,_frontNumName2,(int)curSuitType);
		
		Sprite cardSmallNumSprite =  LoadControl.getSprite(cardSmallNumPath);
		Sprite curSmallItemSuitSprite =  LoadControl.getSprite(curSmallItemSuitPath);
		
		smallNumImage.sprite = cardSmallNumSprite;
		smallSuitImage.sprite = curSmallItemSuitSprite;	
	}
	
    /// <summary>
    /// Sources are tried in a fixed order: playback record, fake spare generation, tutorial config,
    /// explicit initNum, InitSuit, then pure random for start or desk-pure-random desktop cards,
    /// else RandomNumValue.
    /// </summary>
    public void initNumValue(bool isStart=false)
	{
		if(_initNum)
		{
			return;
		}
		
		_initNum = true;
		//有录像
		if(HGameC.cardRecord.IsPlayBack)
		{
            PlaybackRefresh();
            return;
        }
        if(spareGenFunc==ConstData.SpareGenFunc.fake)
		{
			// The fake-random helper arranges the shuffle using the available number nodes, then
			// the card takes the shuffle's next value.
			FakeRandomUtil.calcMatchSpareCard(_scene.getAllAvailableNumNodes(), "+5"); //假随机
			_originalNum = Shuffle.GetCardNum();
			Ctrl.localLog(string.Format("instaceId: {0}, Shuffle Head: {1}", instanceID, _originalNum));
			refreshNumShow(_contentTransform,_originalNum);
			return;
		}
		if(spareGenFunc==ConstData.SpareGenFunc.fakeNo)
		{
			FakeRandomUtil.spareFindOneNotMatchArray(_scene.getAllAvailableNumNodes(),"+5");		//假随机
			_originalNum = Shuffle.GetCardNum();
			Ctrl.localLog(string.Format("instaceId: {0}, Shuffle Head: {1}", instanceID, _originalNum));
			refreshNumShow(_contentTransform,_originalNum);
			return;
		}

		//是否新手引导数字
		if(IsNumGuide())
		{
			return;
		}
		
		//是否初始化数字
		if(IsInitNum())
		{
			return;
		}

		//是否初始化花色
		if(IsInitSuit())
		{
			return;
		}

		if (_nodeData.position == CardNodePosition.Destop)
        {
			if (isStart || _scene.GetCardSceneData().DeskPureRandom)
			{
				if(isStart)
					Ctrl.localLog("开局需要显示的牌，走纯随机");
				else
					Ctrl.localLog("数字目标关卡桌面牌算法,纯随机");
				pureRandom();
				return;
			}
        }
        RandomNumValue();
	}
	
    /// <summary>
    /// Restores from the restore record instead of generating; guarded by the same one-shot flag.
    /// </summary>
    public void restoreNumValue()
	{
		if (_initNum) {
			return;
		}
		_initNum = true;
		
        RestoreRefresh();
	}
	
	protected virtual void PlaybackRefresh()
	{
		_originalNum = HGameC.cardRecord.GetRecordNodeData(instanceID).originalNum;
		
		HGameC.cardRecord.TestPlaybackLog(string.Format("instaceId: {0}, Shuffle Head: {1}", instanceID, _originalNum));
		
        refreshNumShow(_contentTransform, _originalNum);
	}

	/// <summary>
	/// When the record says no number was set at that point, the guard is cleared and a fresh value
	/// is generated as a starting card.
	/// </summary>
	public virtual void RestoreRefresh()
	{
		CardRestoreNodeData recordNodeData = HGameC.cardRestore.GetRecordNodeData(instanceID);
		_originalNum = recordNodeData.originalNum;
		
		if (!recordNodeData.isInitNum) {  // 如果关键点没有初始化过数字，需要重新初始化。
			_initNum = false;
			initNumValue(true);
			return;
		}
		
		HGameC.cardRestore.TestPlaybackLog(string.Format("instaceId: {0}, Shuffle Head: {1}", instanceID, _originalNum));

		refreshNumShow(_contentTransform, _originalNum);
	}
	
	/// <summary>
	/// A desktop card whose shuffle head would repeat the level's target number gets a different
	/// value from canNotMatchTarget, and the given value is then ignored.
	/// </summary>
	public void SetOriginalNum(int originalNum)
	{
		if (canNotMatchTarget()) {
			return;
		}
		
		_originalNum = originalNum;

		Ctrl.localLog(string.Format("instaceId: {0}, Shuffle Head: {1}", instanceID, _originalNum));

		refreshNumShow(_contentTransform, _originalNum);
	}
	
	/// <summary>
	/// With fake random on, the scene prepares this card first; pureRandom then draws the value.
	/// </summary>
	public void RandomNumValue()
	{
		if(_scene.useFakeRandom())
		{
			_scene.initNumValueFakeRandom(this);
		}
		
		pureRandom();
    }

	/// <summary>
	/// The desktop flag is passed to the random helper; the target-number check runs first and may
	/// already set the value.
	/// </summary>
	protected virtual void pureRandom()
	{
		if (canNotMatchTarget()) {
			return;
		}
		_originalNum = FakeRandomUtil.getPureRandomNum((cardPosition == CardNodePosition.Destop), -1);
		Ctrl.localLog(string.Format("instaceId: {0}, Shuffle Head: {1}", instanceID, _originalNum));
		refreshNumShow(_contentTransform,_originalNum);		
	}
	
	/// <summary>
	/// Only used when the scene has guide card steps; the value comes from the tutorial config for
	/// this instanceID and the current level.
	/// </summary>
	protected virtual bool IsNumGuide(){
		if (_scene.HasGuideCardStep)
		{
			GTutorialCardConfig config = GTutorialCardConfig.getG(instanceID, HGameC.player.hrole.getCurLevelLevel2());
			
			if(config!=null)
			{
				Ctrl.localLog("新手引导数字:" + config.oriCardNum + "，位置：" + config.id);
				
				_originalNum = config.oriCardNum;
				
				refreshNumShow(_contentTransform, _originalNum);
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Sets the value directly and stores restore info before redrawing.
	/// </summary>
	public void RefreshNumByMagic(int number)
	{
		_originalNum = number;
		recordRestoreInfo (false,false);
		refreshNumShow(_contentTransform,_originalNum);	
	}
	
	protected virtual bool IsInitNum()
	{
		if (nodeData.initNum != -1) {
			Ctrl.print("生成指定数字:" + nodeData.initNum);
			_originalNum = _nodeData.initNum;		//生成指定数字
			refreshNumShow(_contentTransform,_originalNum);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Asks the shuffle to bring up a card of the InitSuit suit, then takes it.
	/// </summary>
	protected virtual bool IsInitSuit()
	{
		if (InitSuit != -1) {
			Shuffle.findSameSuit(InitSuit);
			_originalNum = Shuffle.GetCardNum();
			Ctrl.localLog(string.Format("生成指定花色:{0}, instaceId: {1}, Shuffle Head: {2}", InitSuit, instanceID, _originalNum));
			refreshNumShow(_contentTransform,_originalNum);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Only for desktop cards. When the level's first target task has args[0] == 145, args[2] is a
	/// target number, and a shuffle head with the same rank is swapped. E.g. target 5 gives rank
	/// index 4; head 17 has 17 % 13 = 4, so findOneNotEqual(4) picks another card and true is
	/// returned.
	/// </summary>
	private bool canNotMatchTarget()
	{
		if (_nodeData.position == CardNodePosition.Destop) {
			// 判断当前关卡目标是否为数字目标，如果是数字目标则当前关卡桌面上牌则不能再出现该数字
			int labelNum = -1;
			int[] taskIds = _scene.getGMapLevelConfig().targetTask;
			if (taskIds.Length != 0) {
				var taskConfig = GTaskConfig.getG (taskIds[0]);
				if (taskConfig.args [0] == 145 && taskConfig.args.Length > 2) {
					labelNum = taskConfig.args[2];
				}
			}
			
			if (labelNum != -1 && Mathf.Abs(Shuffle.GetHeadNum() % 13 - (labelNum-1) % 13) == 0) {
				Ctrl.print("关卡目标是收集数字目标，那么不能再生成该数字:" + labelNum);
				Shuffle.findOneNotEqual(labelNum-1);
				_originalNum = Shuffle.GetCardNum();
				refreshNumShow (_contentTransform, _originalNum);
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// A requested initNum that the shuffle cannot supply clears the shuffle; the card is then
	/// marked as having both number and front set up and takes the next shuffle value.
	/// </summary>
	public void initNumValueTester()
	{
		//不是指定数字
		if(nodeData.initNum!=-1&&!Shuffle.findSameNum(_nodeData.initNum))
		{
			Shuffle.Reset();			//清空record
		}
		
		_initNum = true;
		_initFront = true;

		initNumValuePureTester();
	}
	
	protected virtual void initNumValuePureTester()
	{
		_originalNum = Shuffle.GetCardNum();
	}

	public virtual int getNextOriginalNum ()
	{
		return _originalNum;
	}

	/// <summary>
	/// Rank from 1 to 13, e.g. value 38 gives 38 % 13 + 1 = 13.
	/// </summary>
	public int showNum{
		get {
			return _originalNum % 13 + 1;
		}
	}
	
	public int originalNum
	{
		get{ return _originalNum;}
		protected set{ _originalNum = value;}
	}

	/// <summary>
	/// Crimp cards report their crimp suit instead of the one encoded in the value.
	/// </summary>
	public CardSuit suit()
	{
		if (hasBuff(ConstData.CRIMP)) {
			return _crimpSuit;
        }
		
		return (CardSuit)(53+_originalNum/13);
	}

	public bool initNum {
		get {
			return _initNum;
		}
	}
	
	/// <summary>
	/// initNumValue does nothing if a value already exists, so repeated front inits keep the value
	/// but still record info.
	/// </summary>
	protected override void doInitCardFront()
	{
		initNumValue(false);
		recordInfo();
	}
	
	/// <summary>
	/// Marks the card as carrying a collect item, loads its icon into the "item" child, and shows
	/// it at once only if the card faces up.
	/// </summary>
	public void onOpenCollect(int functionID)
	{
		isCollect=true;
		_functionID = functionID;
		_activityIcon = HGameC.player.collectExchange.getItemIcon(_functionID);
		ImageLoader tempimage = _collectTransform.Find("item").GetComponent<ImageLoader>();
		GViewUtils.SetImageItem(tempimage, 100f, true);
		tempimage.load(_activityIcon);
		if (_isFront) {
            setCollectActive(true);
        }
	}

	public void onCloseCollect()
	{
		if(!isCollect)
			return;
		isCollect=false;
		setCollectActive(false);
	}

	/// <summary>
	/// Crimp cards are skipped because their elimination runs through doEliminateOnce. The collect
	/// item flies only when IsCollect holds, while FlyToCollectBag2 runs for every other card.
	/// </summary>
	public override void ClearCollectDesk()
	{
		if (hasBuff(ConstData.CRIMP)) {
			//卷曲牌被消除单独处理
			return;
		}
		if (IsCollect())
		{

			ClearFly();
		}
		GetGameInnerBase().FlyToCollectBag2(this);
	}

	/// <summary>
	/// Needs both the collect flag and a non-empty icon for the function id.
	/// </summary>
	bool IsCollect()
	{
		return !string.IsNullOrEmpty(HGameC.player.collectExchange.getItemIcon(_functionID)) && isCollect;
	}
	
	/// <summary>
	/// isCollectFly is set before the checks, so only the first call after setCollectActive(true)
	/// can launch the fly. Without scattering, a copy of the icon is placed on the desktop and
	/// flown, so the card's own icon can be hidden.
	/// </summary>
	protected void ClearFly()
	{
		if(isCollectFly)
			return;
		isCollectFly = true;
		if(_collectTransform == null || _collectTransform.Find("item") == null)
		{
			return;
		}
		if (HGameC.card.GetCardSceneBase() == null) {
			return;
		}
		// Without reward logic, items fly only in levels whose useType is 18 or 20.
		if (GetGameInner().rewardLogic == null && HGameC.card.GetCardSceneBase().getGMapLevelConfig().useType != 18 && HGameC.card.GetCardSceneBase().getGMapLevelConfig().useType != 20) {
			return;
		}
		GameObject collectItem =_collectTransform.Find("item").gameObject;
		Transform tran;
		if(!GGlobal.collectScattered)
		{
			GameObject protectGo =GameObject.Instantiate(collectItem);
			protectGo.GetComponent<ImageLoader>().load(_activityIcon);
			protectGo.transform.SetParent(HGameC.card.GetCardSceneBase().desktopTrans, true);
			protectGo.transform.position = collectItem.transform.position;
			protectGo.transform.localScale = Vector3.one;
			protectGo.gameObject.SetActive(true);
			
			tran = protectGo.transform;
		}
		else
		{
			tran = collectItem.transform;
		}
		setCollectActive(false);
		GetGameInnerBase().FlyToCollectBag(_functionID, tran);

		eliminateCollectEff(collectItem.transform.position);
	}

	/// <summary>
	/// Spawns the effect at the item's world position, scaled 20×, and destroys and unloads it
	/// after 1500 ms.
	/// </summary>
	void eliminateCollectEff(Vector3 collectPos)
	{
		LoadControl.loadOne(GGlobal.eliminateCollectEff, delegate {
			var eff = LoadControl.getAsset(GGlobal.eliminateCollectEff);
			eff.transform.SetParent(_scene.cardShowRoot);
			eff.transform.position = collectPos;
			eff.transform.localRotation = Quaternion.identity;
			eff.transform.localScale = Vector3.one * 20f;
			eff.name="collectEff"+instanceID;
			
			TimeDriver.instance.setTimeOut(delegate
			{
				GameObject.Destroy(eff);
				LoadControl.unloadOne(GGlobal.eliminateCollectEff);
			}, 1500);
		}
		);
	}
	
	/// <summary>
	/// Showing resets the fly guard. A top-only card gets an override Canvas with sorting order 105
	/// so the icon draws above neighbouring cards; otherwise any Canvas is turned off.
	/// </summary>
	void setCollectActive(bool isActive)
	{
		if (isActive) {
			isCollectFly = false;
		}

		_collectTransform.gameObject.SetActive(isActive);
		Canvas collectCav = _collectTransform.GetComponent<Canvas>();
		if (isActive && isTopOnly()) {
			if (collectCav == null) {
				collectCav= _collectTransform.gameObject.AddComponent<Canvas>();
			}
			collectCav.enabled = true;
			collectCav.overrideSorting = true;
			collectCav.sortingOrder = 105;
		} else {
			if (collectCav != null) {
				collectCav.enabled = false;
			}
		}
	}
	
	/// <summary>
	/// Starts the icon at alpha 0 and fades it to 1 over 0.7 s; only for face-up collect cards.
	/// </summary>
	public void setCollectActiveDOFade()
	{
		if (isCollect && _isFront) {
			ImageLoader tempCollectImage = _collectTransform.Find("item").GetComponent<ImageLoader>();
			Color col = tempCollectImage.image.color;
			tempCollectImage.image.color = new Color(col.r,col.g,col.b,0);
			setCollectActive(true);
			tempCollectImage.image.DOFade(1, 0.7f);
		}
	}
	
	/// <summary>
	/// Checks run in order: null, fronts not initialized, joker (delegates and logs wild-color use
	/// on success), suit wild, red or black joker by colour, then number cards. A crimp card
	/// matches by suit; otherwise ranks must differ by 1, or by 12 so 13 and 1 connect.
	/// </summary>
	public override bool matchClear(CardBaseNode from){
		
		if (from == null) {
			return false;
		}

		if (!_initFront || (from is CardNumNode && !from.initFront())) {
			return false;
		}

		var joker = from as CardJokerNode;
		if (joker != null) {
            bool isColor = joker.matchClear(this);
			if (isColor) {
				GamePlus.utils.GamePlusLog.Instance.GpPrePropItemUse(ConstData.item_wildColor);
			}
			return isColor;
		} else {
			var wild = from as CardSuitWildNode;

			if (wild != null) {
				return wild.matchClear(this);
			}
		}

		if( from.nodeType == NodeType.joker_red)
		{
			return getCardColor()==1;
		}
		
		if( from.nodeType == NodeType.joker_black)
		{
			return getCardColor()==2;
		}
		
		if (from is CardNumNode fromNum) {
			if (hasBuff(ConstData.CRIMP)) {
				if (fromNum is CardNumBigNode) {
					return (fromNum as CardNumBigNode).matchSuit(suit().ToString());
				} else if (fromNum is CardNumSmallNode) {
					return (fromNum as CardNumSmallNode).matchSuit(suit().ToString());
				} else {
					return suit() == fromNum.suit();
				}
			} else {
					
				if (fromNum is CardNumBigNode numBig) {
					// 大数字牌直接比较，节约段代码
					int tempOffsetNum = Mathf.Abs(showNum - fromNum.showNum);
					// Big number cards also match through their second rank, showBigNum.
					if (tempOffsetNum == 1 || tempOffsetNum == 12) {
						return true;
					}
					tempOffsetNum = Mathf.Abs(showNum - numBig.showBigNum);
					return (tempOffsetNum == 1 || tempOffsetNum == 12);
				} else if (fromNum is CardNumSmallNode numSmall) {
					// 小数字牌
					int tempOffsetNum = Mathf.Abs (showNum - fromNum.showNum);
					// Small number cards also need both suits in the same colorMatch pair.
					return (tempOffsetNum == 1 || tempOffsetNum == 12) && colorMatch(originalNum, numSmall.originalNum);
				}
				int offsetNum = Mathf.Abs(showNum - fromNum.showNum);
				return (offsetNum == 1 || offsetNum == 12);
			}
		}
		
		return false;
	}

	/// <summary>
	/// Same 1-or-12 rank distance as above, e.g. 13 and 1 give 12 and match.
	/// </summary>
	public virtual bool matchClear(CardNumber cardNumber)
	{
		int tempOffsetNum = Mathf.Abs(showNum - cardNumber.showNum);
		return tempOffsetNum == 1 || tempOffsetNum == 12;
	}

	public virtual bool equalNum(int originNum)
	{
		return originalNum == originNum;
	}

	public virtual int numCount()
	{
		return 1;
	}
	
	/// <summary>
	/// Pairs 黑桃 with 红桃 and 方块 with 梅花; a suit outside these four never matches.
	/// </summary>
	protected bool colorMatch(int inOriginalNum,int matchNum)
	{
		bool test=false;
		CardSuit curSuitType = (CardSuit)(53+inOriginalNum/13);
		CardSuit matchSuitType = (CardSuit)(53+matchNum/13);
		if(curSuitType==CardSuit.黑桃||curSuitType==CardSuit.红桃){
			test = (matchSuitType == CardSuit.黑桃 || matchSuitType == CardSuit.红桃);
		}else if(curSuitType==CardSuit.方块||curSuitType==CardSuit.梅花){
			test = (matchSuitType == CardSuit.方块 || matchSuitType == CardSuit.梅花);
		}
		return test;	
	}
	
	/// <summary>
	/// A big node is the same number if either of its ranks equals this card's rank.
	/// </summary>
	public virtual bool isSameNum(CardNumNode numNode)
	{
		if (numNode is CardNumBigNode bigNode) {
			return bigNode.showNum == showNum || bigNode.showBigNum == showNum;
		}
		return numNode.showNum == showNum;
    }

    public virtual int getSmallNum()
	{
		return showNum;
    }

    /// <summary>
    /// A positive crimpSuit in the restore record replaces the initial suit before the flip. Cards
    /// no longer crimped get the crimp visuals torn down.
    /// </summary>
    public override void restoreTurnBackToFront(Action inMedAction = null, Action completeAction = null)
    {
		var recordNodeData = HGameC.cardRestore.GetRecordNodeData(instanceID);
		if (recordNodeData.crimpSuit > 0) {
			_crimpInitSuit = (CardSuit)recordNodeData.crimpSuit;
		}
		
		base.restoreTurnBackToFront(inMedAction, completeAction);
		
		bool isCrimp = hasBuff(ConstData.CRIMP);	// 是否被卷曲
		if (!isCrimp) {
            crimpOver();
		}
    }

    public override void TurnBackToFrontNoAni(Action inMedAction = null, Action completeAction = null)
	{
		base.TurnBackToFrontNoAni(inMedAction,completeAction);
		_numTransform.gameObject.SetActive(true);
	}
	
	public override void turnBackToFront(Action inMedAction = null, Action completeAction = null)
	{
		base.turnBackToFront(inMedAction, completeAction);
		_numTransform.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Runs at the middle of the flip: candle switches to "zhengmian", make-trouble fires guide
	/// 1183 only while its stored counter is 0 and then raises it, crimp builds the bone follower,
	/// bow replays its intro, and add-connect calls SetAddConnectActive.
	/// </summary>
	protected override void turnBackToFrontMedian()
	{
		base.turnBackToFrontMedian();
		if (hasBuff(ConstData.CANDLE) && _candleSkele.AnimationState != null) {
			_candleSkele.AnimationState.SetAnimation(0, "zhengmian", true);
		}
		else if (hasBuff(ConstData.MAKE_TROUBLE))
		{
			int n = Convert.ToInt32(HGameC.player.hsystem.getKeepString(ConstData.GUIDE_TRIGGER_MAKETROUBLE));
			if (n == 0)
			{
				GameC.guide.triggerEvent(1183);
				HGameC.player.hsystem.saveKeepStringOffLine(ConstData.GUIDE_TRIGGER_MAKETROUBLE, (++n).ToString());
			}
		} else if (hasBuff(ConstData.CRIMP)) {
			doInitCrimpBoneFollower();
			return;
		} else if (hasBuff(ConstData.BOW_AND_ARROW_BUFF_ID)) {
			PlayBowAndArrowRevert();
		} else if (hasBuff(ConstData.ADD_CONNECT)) {
			SetAddConnectActive(true);
		}
	}
	
	/// <summary>
	/// The bow skeleton is hidden before the base flip so it does not show on the back.
	/// </summary>
	public override void turnFrontToBack(Action inMedAction = null, Action completeAction = null)
	{
		if (hasBuff(ConstData.BOW_AND_ARROW_BUFF_ID)) {
			_bowAndArrowSkeleton.gameObject.SetActive(false);
		}
		base.turnFrontToBack(inMedAction,completeAction);
		if (IsExecuteMakeTrouble && isCollect)
		{
			setCollectActive(false);
		}
	}

	/// <summary>
	/// For crimp cards not under make-trouble, the normal anim root comes back and the front
	/// skeleton container is hidden.
	/// </summary>
	protected override void turnFrontToBackFinished(){
		base.turnFrontToBackFinished ();
		setCollectActive(false);
		if (hasBuff(ConstData.CRIMP) && !IsExecuteMakeTrouble) {
			_animRootTransform.gameObject.SetActive(true);
            _animFrontTransform.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// A make-trouble card returns with the normal front and the buff removed. A bow card gets its
	/// buff back only when the restore record lists it, and crimp visuals are cleared.
	/// </summary>
	public override void restoreToHand(Action inMedAction = null, Action completeAction = null)
	{
		_numTransform.gameObject.SetActive(true);
		base.restoreToHand (inMedAction,completeAction);
		if(!_initFront)
		{
			_initFront=true;
		}
		if(_nodeData.buffID == ConstData.MAKE_TROUBLE)
		{
			_frontBgImg.sprite = LoadControl.getSprite(_normalCardPath);
			removeBuff(ConstData.MAKE_TROUBLE);
		}

		if (_nodeData.buffID == ConstData.BOW_AND_ARROW_BUFF_ID && HGameC.cardRestore.GetRecordNodeData(instanceID).HasBuff.ContainsKey(_nodeData.buffID)) {
			addBuff(_baseNodeData.buffID);
			PlayBowAndArrowRevert();
		}

		if (_nodeData.buffID == ConstData.CRIMP) {
			crimpOver();
		}
	}

	/// <summary>
	/// For add-connect cards the content (rank and suit) is hidden after the flip starts.
	/// </summary>
	public override void turnSpareToHand(Action inMedAction = null, Action completeAction = null)
	{
		_numTransform.gameObject.SetActive(true);
		base.turnSpareToHand (inMedAction, completeAction);
		if (hasBuff(ConstData.ADD_CONNECT)) {
			SetAddConnectActive(true);
			_contentTransform.gameObject.SetActive(false);
		}
	}

	protected override void turnSpareToHandFinished()
	{
		base.turnSpareToHandFinished();
		_numTransform.localPosition = Vector3.zero;
		// Keeps the fake-random spare pool in step: the value is added when entering hand from
		// spare and removed in turnHandToSpareFinished.
		Singleton<FakeRandomController>.Instance.addSpareCardNum (originalNum);
	}
	
	public override void turnHandToSpareFinished()
	{
		base.turnHandToSpareFinished();
		_numTransform.localPosition = Vector3.zero;
		// The number face stays visible on the spare pile only while tool 109 is active.
		if(!_scene.GetGamePropPart().getItemToolStatus(109))
		{
			_numTransform.gameObject.SetActive(false);	
		}
		Singleton<FakeRandomController>.Instance.removeSpareCardNum (originalNum);
	}
	
	/// <summary>
	/// Candle cards hide the shadow; after 200 ms the scene runs eliminateCandleTwo and the number
	/// is hidden. With a live animation "xiaoshi" plays and eliminateCandleThree follows after 1600
	/// ms; otherwise it runs at once.
	/// </summary>
	protected override void moveDesktopToHandEnd()
	{
		base.moveDesktopToHandEnd();
		if (hasBuff(ConstData.CANDLE)) {
			this.setShadowEnable(false);
			TimeDriver.instance.setTimeOut(delegate {
				_scene.eliminateCandleTwo();
				_numTransform.gameObject.SetActive(false);
			},200);
			if (_candleSkele.AnimationState != null) {
				_candleSkele.AnimationState.SetAnimation (0, "xiaoshi", false);
				TimeDriver.instance.setTimeOut(delegate {
					onCandleOver(null);
				}, 1600);
			} else {
				_scene.eliminateCandleThree(instanceID);
			}
		}
		else if (hasBuff(ConstData.MAKE_TROUBLE))
		{
			_frontBgImg.sprite = LoadControl.getSprite(_normalCardPath);
			removeBuff(ConstData.MAKE_TROUBLE);
		} else if (hasBuff(ConstData.BOW_AND_ARROW_BUFF_ID)) {
			// First-time bow guide: stores the card's instanceID under key 801 and fires guide
			// 1216, then raises the counter so it fires only once.
			int n = Convert.ToInt32(HGameC.player.hsystem.getKeepString(ConstData.GUIDE_TRIGGER_BOWANDARROW_TOHAND));
			if (n == 0)
			{
				HGameC.player.hsystem.saveKeepIntOffLine(801, instanceID);
				GameC.guide.triggerEvent(1216);
				HGameC.player.hsystem.saveKeepStringOffLine(ConstData.GUIDE_TRIGGER_BOWANDARROW_TOHAND, (++n).ToString());
			}
		}
		Singleton<FakeRandomController>.Instance.addDeskCardNum(originalNum);
	}

	/// <summary>
	/// Returning to the desktop drops this card's collect data and resets the fly guard so the item
	/// can fly again later.
	/// </summary>
	public override void moveHandToDesktopCard()
	{
		if (isCollect)
		{
			HGameC.player.collectExchange.RemoveFunctionCollectData(_functionID);
			isCollectFly = false;
		}
		HGameC.player.collectExchange.RemoveFunctionCollectData2();
		GetGameInner().GameInnerCollectView.setCollectText2();
		base.moveHandToDesktopCard();
	}
	
	protected override void moveHandToDesktopFinished()
	{
		base.moveHandToDesktopFinished();
		if (isCollect && _isFront)
		{
			setCollectActive(true);
		}
		Singleton<FakeRandomController>.Instance.removeDeskCardNum(originalNum);
	}
	
	public override void moveDesktopToBlackHoleBefore()
	{
		base.moveDesktopToBlackHoleBefore();
		if(hasBuff(ConstData.CANDLE))
		{
			if (_candleSkele != null)
			{
				_candleSkele.gameObject.SetActive(false);
			}
			_frontBgImg.sprite = LoadControl.getSprite(_normalCardPath);
			removeBuff(ConstData.CANDLE);
		}
		else if (hasBuff(ConstData.MAKE_TROUBLE))
		{
			_frontBgImg.sprite = LoadControl.getSprite(_normalCardPath);
			removeBuff(ConstData.MAKE_TROUBLE);
		}
	}
	
	/// <summary>
	/// Candle cards run both remaining candle steps at once here, since no "xiaoshi" animation
	/// plays on this path.
	/// </summary>
	protected override void moveDesktopToBlackHoleEnd()
	{
		if(hasBuff(ConstData.CANDLE))
		{
			_scene.eliminateCandleTwo();
			_scene.eliminateCandleThree(instanceID);
			if (_candleSkele != null)
			{
				_candleSkele.gameObject.SetActive(false);
			}
		}
		else if (hasBuff(ConstData.MAKE_TROUBLE))
		{
			_frontBgImg.sprite = LoadControl.getSprite(_normalCardPath);
			removeBuff(ConstData.MAKE_TROUBLE);
		}
	}
	
	private void onCandleOver(TrackEntry trackEntry)
	{
		_scene.eliminateCandleThree(instanceID);
	}

	public virtual bool matchSuit(string suitName)
	{
		return suitName.Equals(suit().ToString());
	}

	public virtual SList<int> getAllSuit()
	{
		SList<int> suitList = new SList<int>(1);
		suitList.add((int)(suit()));
		return suitList;
	}

	/// <summary>
	/// Order matters: mirror cards first, then buff 13, make-trouble and candle; only the plain
	/// case ends in 0.
	/// </summary>
	protected override int[] makeOperationArgs(){
		if(IsMirror)
		{
			return new []{94, 2, GGameLevelItemConfig.getIDByTypeParam(2, 1), 
				GGameLevelItemConfig.getIDByTypeParam(1,originalNum)};
		}
		
		if(_nodeData.buffID == 13)
		{
			return new []{GGameLevelItemConfig.getIDByTypeParam(3, 13), 1, GGameLevelItemConfig.getIDByTypeParam(1,originalNum)};
		}
		
		if(hasBuff(ConstData.MAKE_TROUBLE))
		{
			return new []{GGameLevelItemConfig.getIDByTypeParam(3, ConstData.MAKE_TROUBLE), 1, GGameLevelItemConfig.getIDByTypeParam(1,originalNum)};
		}
		
		if(hasBuff(ConstData.CANDLE))
		{
			return new []{GGameLevelItemConfig.getIDByTypeParam(3, ConstData.CANDLE), 1, GGameLevelItemConfig.getIDByTypeParam(1,originalNum)};
		}
		
		return new []{GGameLevelItemConfig.getIDByTypeParam(1,originalNum), 0};
	}

	public override void playSpareEndAnim2(Action callback){
		_numTransform.gameObject.SetActive ( false);
		base.playSpareEndAnim2 (callback);
	}

	public void hideFront()
	{
		_numTransform.gameObject.SetActive(false);
	}
	
	public override bool canBeTennisKill()
	{
		return !beBuffLocked() && !isMoving && isTop();
    }

	public override bool canBeWildKill()
	{
		return !beBuffLocked() && isTop();
    }
	
	/// <summary>
	/// Returns 1 for suits whose enum value is at most 黑桃, else 2.
	/// </summary>
	public int getCardColor()
	{
		if (suit() <= CardSuit.黑桃) {
			return 1;
		}
		
		return 2;
	}
	
	public virtual bool isMatchColor(int colorType)
	{
		return getCardColor() == colorType;
	}
	
	/// <summary>
	/// A crimped card is uncrimped here: its operation data is cleared, the buff removed, the suit
	/// image faded out over 0.2 s, and the "open" animations played. onCrimpOver hides the curl
	/// when the first one ends, and the scatter asset is unloaded after 1500 ms.
	/// </summary>
	protected override void doEliminateOnce()
	{
		base.doEliminateOnce ();
		
        if (hasBuff(ConstData.CRIMP)) {
			CardCardDataUtil cardDataUtil = _scene.getCardCardDataUtil();
			GameLevelOperationData opData = new GameLevelOperationData();
			opData.type = 3;
			opData.args = new []{82, 0};
			cardDataUtil.clearOperateData(opData, false);
			
			removeBuff(ConstData.CRIMP);

			if (_crimpSuitImage != null) {
				_crimpSuitImage.DOFade(0f, 0.2f);
			}
			//卷曲牌被消除
			_frontSkele.AnimationState.SetAnimation(0, "open", false).Complete += onCrimpOver;
            LoadControl.loadOne(ConstData.juanqupaifasanSpinePath, delegate
            {
                var assetSpine = _animFrontTransform.Find("skeleton2").GetComponent<SkeletonGraphic>();
                assetSpine.gameObject.SetActive(true);
                assetSpine.skeletonDataAsset = LoadControl.getResource(ConstData.juanqupaifasanSpinePath) as SkeletonDataAsset;
                assetSpine.Initialize(false);
                assetSpine.AnimationState.SetAnimation(0, "open", false);
                TimeDriver.instance.setTimeOut(delegate {
                    LoadControl.unloadOne(ConstData.juanqupaifasanSpinePath);
                }, 1500);
            });

			// Sets up the front number, which a crimp card may lack until now.
			doInitCardFront();
		} else if (hasBuff(ConstData.CANDLE)) {
			_scene.eliminateCandleOne(instanceID);
		}
	}

	/// <summary>
	/// Unsubscribes first so the handler runs only once per Complete.
	/// </summary>
	void onCrimpOver(TrackEntry trackEntry)
	{
		trackEntry.Complete -= onCrimpOver;
		crimpOver();
	}

	/// <summary>
	/// Reverses the crimp display: front skeleton hidden, normal face and shadow back, crimp
	/// objects destroyed.
	/// </summary>
	void crimpOver()
	{
        _animFrontTransform.gameObject.SetActive(false);
        _animRootTransform.gameObject.SetActive(true);
        setShadowEnable(true);
        disoiseCrimp();
	}

	/// <summary>
	/// A step going back runs in the opposite direction. The scrolling copy is made if missing and
	/// the step runs without sound.
	/// </summary>
	public override void arrowStep(bool isAdd, bool isBack)
	{
		if (isBack) {
			isAdd = !isAdd;
		}
		initPlusMinusChangeContent();
		plusMinusChangeExecuteAction(isAdd, false);
	}

	/// <summary>
	/// The face is shown with rotation reset; a value is generated at this point if none exists
	/// yet.
	/// </summary>
	public override void openSeeUnder()
	{
		base.openSeeUnder();
		_animRootTransform.localRotation = Quaternion.identity;
		_numTransform.gameObject.SetActive(true);
		if (initNum) {
			return;
		}
		initNumValue();
	}

	public override void closeSeeUnder()
	{
		base.closeSeeUnder();
		_numTransform.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Saves the starting value only on the first call, flips the suit, redraws, and re-arms itself
	/// every 800 ms, so the face keeps switching between two suits until stopped.
	/// </summary>
	public void startSuitChange(){
		if(suitChangeTimeIndex!=-1)
		{
			TimeDriver.instance.clearTimeOut(suitChangeTimeIndex);
		}
		
		if(oldOriginalNum == -1)
		{
			oldOriginalNum = originalNum;
		}
		
		turnSuit();
		
		refreshNumShow(_contentTransform,_originalNum);
		
		suitChangeTimeIndex = TimeDriver.instance.setTimeOut(startSuitChange,800);
	}
	
	void stopSuitChange(){
		if(suitChangeTimeIndex>0)
		{
			TimeDriver.instance.clearTimeOut(suitChangeTimeIndex);
			suitChangeTimeIndex =-1;
		}
	}
	
	/// <summary>
	/// Goes back to the saved value and forgets it.
	/// </summary>
	public void cancelSuitChange(){
		stopSuitChange();
		
		originalNum = oldOriginalNum;
		oldOriginalNum = -1;
		
		refreshNumShow(_contentTransform,_originalNum);
	}
	
	/// <summary>
	/// Goes back to the saved value but keeps it saved; does nothing when no loop saved one.
	/// </summary>
	public void resetSuitChange(){
		stopSuitChange();
		
		if(oldOriginalNum == -1)
		{
			return;
		}
		
		originalNum = oldOriginalNum;

		refreshNumShow(_contentTransform,_originalNum);
	}
	
	/// <summary>
	/// Commits the switch: starts from the saved value and applies one suit flip.
	/// </summary>
	public void changeSuitChange(){
		stopSuitChange();
		
		originalNum = oldOriginalNum;
		turnSuit();

		oldOriginalNum = -1;
		
		refreshNumShow(_contentTransform,_originalNum);
	}

	/// <summary>
	/// Moves the value by 26, two suit blocks of 13, keeping the rank; e.g. value 5 becomes 31,
	/// both rank index 5.
	/// </summary>
	void turnSuit()
	{
		switch (suit())
		{
			case CardSuit.黑桃:
				originalNum += 26;
				break;
			case CardSuit.梅花:
				originalNum -= 26;
				break;
			case CardSuit.红桃:
				originalNum += 26;
				break;
			case CardSuit.方块:
				originalNum -= 26;
				break;
		}
	}

	public string GetNumTransformName()
	{
		if (_numTransform != null) {
			return _numTransform.name;
		}
		return null;
	}
	
	public string GetNormalCardPath()
	{
		return _normalCardPath;
	}

	public override bool canBeArrowPlusMinusChange()
	{
		return !beBuffLocked() && !hasBuff(ConstData.CRIMP);
	}

	GameObject _mirrorHideRoot = null;
	
	public string GetMirrorHideRootName()
	{
		return "mirrorHideRoot";
	}
	
	/// <summary>
	/// Shared parent for the candle and bow skeletons, created lazily under the anim root and
	/// destroyed in dispose.
	/// </summary>
	void InitMirrorHideRoot()
	{
		if (_mirrorHideRoot == null) {
			_mirrorHideRoot = new GameObject(GetMirrorHideRootName());
			
			_mirrorHideRoot.transform.SetParent (_animRootTransform);
			_mirrorHideRoot.transform.localPosition = Vector3.zero;
			_mirrorHideRoot.transform.localScale = Vector3.one;
			_mirrorHideRoot.transform.localRotation = Quaternion.identity;
		}
	}

	Transform _plusMinusChangeContentTransform = null;

	/// <summary>
	/// Made once: a copy of the content placed one card height below, with a Mask on the number
	/// face so the copy is clipped until it scrolls in.
	/// </summary>
	protected virtual void initPlusMinusChangeContent()
	{
		if (_plusMinusChangeContentTransform != null) {
			return;
		}

		_plusMinusChangeContentTransform = CopyContentTransform(_contentTransform);
		_numTransform.gameObject.AddComponent<Mask>();
	}

	protected Transform CopyContentTransform(Transform targetTrans)
	{
		Transform newContentTrans = UnityEngine.Object.Instantiate(targetTrans);
		GGameUtils.setCustomParent(newContentTrans, _numTransform, false);
		newContentTrans.localPosition = new Vector3(0, -CardResource.NODE_RECT_SIZE_VECTOR2.y, 0);
		newContentTrans.transform.localScale = targetTrans.transform.localScale;
		return newContentTrans;
	}
	
	/// <summary>
	/// Running tweens are killed and the copy snaps to rest showing the current value before the
	/// next step starts, so quick repeated steps stay in sync.
	/// </summary>
	protected virtual void plusMinusChangeExecuteAction(bool up, bool playSoundBy=true)
	{
		if (playSoundBy) {
			GMainC.audio.playSoundByID(47, true);
		}
		stopAllTweener();
		plusMinusExecuteActionComplete (_contentTransform, _plusMinusChangeContentTransform, originalNum);
		_originalNum = executeOncePlusMinusChange(up, originalNum, _contentTransform,  _plusMinusChangeContentTransform);
		recordRestoreInfo (true,false);
	}
	
	/// <summary>
	/// Up: the copy starts one height below with the value +1 and both slide up one height; down
	/// mirrors this with −1. The new value is returned at once, before the tween ends.
	/// </summary>
	protected int executeOncePlusMinusChange(bool up, int num, Transform contentTransform, Transform plusMinusChangeContentTransform)
	{
		int realOriginalNum = 0;
		float contentY;
		if (up) {
			contentY = -CardResource.NODE_RECT_SIZE_VECTOR2.y;
			realOriginalNum = getRealOriginalNum(num, 1);
		} else {
			contentY = CardResource.NODE_RECT_SIZE_VECTOR2.y;
			realOriginalNum = getRealOriginalNum(num, -1);
		}
		plusMinusChangeContentTransform.localPosition = new Vector3(0, contentY, 0);
		refreshNumShow(plusMinusChangeContentTransform, realOriginalNum);
		
		_curTweenerList.add (contentTransform.DOLocalMoveY (-contentY, CardResource.PLUS_OR_MINUS_CHANGE_NUM_TIME_F));
		var tweener = plusMinusChangeContentTransform.DOLocalMoveY (0, CardResource.PLUS_OR_MINUS_CHANGE_NUM_TIME_F);
		// When the slide ends the real content moves back to 0 showing the new value and the copy
		// is parked below again.
		tweener.onComplete = () => {
			plusMinusExecuteActionComplete(contentTransform, plusMinusChangeContentTransform, realOriginalNum);
		};
		_curTweenerList.add (tweener);
		
		return realOriginalNum;
	}
	
	protected void plusMinusExecuteActionComplete(Transform contentTransform, Transform plusMinusChangeContentTransform, int num)
	{
		contentTransform.localPosition = new Vector3(0, 0, 0);
		plusMinusChangeContentTransform.localPosition = new Vector3(0, -CardResource.NODE_RECT_SIZE_VECTOR2.y, 0);
		refreshNumShow(contentTransform, num);
	}

	public void SetBowAndArrowActive(bool active)
	{
		if (_bowAndArrowSkeleton != null) {
			_bowAndArrowSkeleton.gameObject.SetActive(active);
		}
	}
	
	/// <summary>
	/// Shows the bow skeleton and replays its "gongjianchuxian" intro once.
	/// </summary>
	public void PlayBowAndArrowRevert()
	{
		SetBowAndArrowActive(true);
		if (_bowAndArrowSkeleton != null) {
			_bowAndArrowSkeleton.AnimationState.SetAnimation(0, "gongjianchuxian", false);
		}
	}
	
	public SkeletonGraphic GetBowAndArrowSkeleton()
	{
		return _bowAndArrowSkeleton;
	}
	
	public void SetAddConnectActive(bool active){
		if (_bowAndArrowSkeleton != null) {
			_bowAndArrowSkeleton.gameObject.SetActive(active);
		}
	}
}
