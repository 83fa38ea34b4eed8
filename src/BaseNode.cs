/*
 * Base behaviour for a node on the card table: it holds the node's data and a stack of earlier
 * positions, and it keeps a set of buffs, each with its own effect object and round counters. A
 * buff is added with addBuff, which stores it under its instance id, builds or reuses a holder
 * object named "buff" plus that id under _buffTransform, and loads the configured effect
 * asynchronously. A per-buff-id counter records which buffs are currently active, and
 * hasActivationBuffStatus and beBuffLocked read it. On every play step, onBuffStep or
 * onBuffStepBack moves each buff's round and allRound forward or back, skipping buffs added in the
 * current step (preStep clears that set). It then decides whether the buff switches state, plays
 * Spine or Animator effects, and for some types moves the buff data to another card. Changes are
 * reported to HGameC.cardRestore, and spider jumps and magic number changes are also recorded
 * through HGameC.cardRecord.
 */
using DG.Tweening;
using ShineEngine;
using System;
using Spine.Unity;
using TriPeaks;
using TriPeaks.Card;
using TriPeaks.EnumDeclare;
using TriPeaks.Global;
using hotfix;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Spine;

public class BaseNode
{
	/// <summary>
	/// Subclasses can set this; other code can only read it.
	/// </summary>
	public Vector3 _originalPosition { get; protected set; }
	/// <summary>
	/// Stack of earlier positions. The cardPosition setter pushes onto it and the lastCardPosition
	/// getter pops from it.
	/// </summary>
	private SList<CardNodePosition> _historyPositionList=new SList<CardNodePosition>();
	/// <summary>
	/// May be null on test levels. In that case card lookups for moving buffs go through
	/// _cardTestCase instead.
	/// </summary>
	protected CardSceneBase _scene;
	protected CardTestCase _cardTestCase;
	/// <summary>
	/// Root object of the node. setParent requires it, and dispose returns it to HGameC.card.
	/// </summary>
	protected RectTransform _rooTransform;
	protected NodeData _baseNodeData;
	private Transform _cardBackTransform;
	/// <summary>
	/// onBuffStep and onBuffStepBack do nothing while this is false, and dispose sets it back to
	/// false.
	/// </summary>
	protected bool _inited = false;
	//延迟tick数（秒单位）
	private int _secondTimeTick = 0;
	/// <summary>
	/// Parent of the per-buff holder objects. When it is null, showBuffSource and changeFootSpine
	/// return early.
	/// </summary>
	protected Transform _buffTransform;

    public CardNodePosition cardAnimPosition;

    private bool isDisposed = false;

    public bool IsDisposed { get { return isDisposed; } }

	/// <summary>
	/// Defers to the virtual doInit, so subclass setup runs through the override.
	/// </summary>
	public void init(NodeData nodeData)
	{
		this.doInit(nodeData);

	}
	
	/// <summary>
	/// Runs doRestoreInit and then doInit on the same data. In this class both only store the data,
	/// so the order matters only to overrides.
	/// </summary>
	public void restoreInit(NodeData nodeData)
	{
		this.doRestoreInit(nodeData);
		this.doInit(nodeData);
	}

	public virtual void doInit(NodeData nodeData)
	{
		this._baseNodeData = nodeData;
	}

	public virtual void doRestoreInit(NodeData nodeData)
	{
		this._baseNodeData = nodeData;
	}
	
	/// <summary>
	/// Buff data keyed by buff instance id, not by buff id. Lookups by buff id scan the whole map
	/// (see getBuffData).
	/// </summary>
	private IntObjectMap<NodeBuffData>_buffDataMap2=new IntObjectMap<NodeBuffData>();

	//每个buff的状态计数
	private int[]_buffStatusCounts=new int[GNodeBuffType.size];
	
	//加入buff的实例id集
	protected IntSet _curRoundAddBuffSet=new IntSet();
	/// <summary>
	/// Removes every buff and its effect object, destroys the card back, and returns the root to
	/// HGameC.card after making it active again.
	/// </summary>
	public virtual void dispose()
	{
		isDisposed = true;
		this.removeAllBuff();

		if (null != this._cardBackTransform)
		{
			Object.Destroy(this._cardBackTransform.gameObject);
		}
		if (this._rooTransform != null)
		{
			this._rooTransform.gameObject.SetActive( true );
			HGameC.card.backCardObj(_rooTransform.gameObject);
		}

		this._inited = false;
	}
	
	public void setScene(CardSceneBase scene)
	{
		this._scene = scene;
	}

	public void setTest(CardTestCase cardTestCase)
	{
		_cardTestCase = cardTestCase;
	}

	/// <summary>
	/// With fromInfo true, the node is placed using the stored local position and scale with
	/// identity rotation. Otherwise only the parent changes and Unity's default SetParent behaviour
	/// applies. Ctrl.throwError reports a missing root.
	/// </summary>
	public void setParent(Transform parent, bool fromInfo = true)
	{
		if (this._rooTransform == null)
		{
			Ctrl.throwError("cardBaseNode init方法被覆盖");
		}
		if (fromInfo)
		{
			GGameUtils.setCustomParent(transform, parent, _baseNodeData.localPosition, Quaternion.identity,
				_baseNodeData.localScale);
		}
		else
		{
			_rooTransform.SetParent(parent);
		}
	}

	public virtual void onFrame(int delay)
	{
	}

	/// <summary>
	/// Reads and writes go straight to the node data, so init must have run before this is used.
	/// </summary>
	public int instanceID{ get{ return this._baseNodeData.instanceID; } set { this._baseNodeData.instanceID = value; } }

	public NodeType nodeType{ get{ return this._baseNodeData.type; } set { this._baseNodeData.type = value; } }

	public Transform transform { get { return this._rooTransform; } }

	public Vector3 localPosition { get { return this._rooTransform.localPosition; } }

	/// <summary>
	/// Sets the position without pushing onto the history, unlike the cardPosition setter.
	/// </summary>
	public void initPosition(CardNodePosition position)
	{
		this._baseNodeData.position = position;
	}

	/// <summary>
	/// Each assignment first pushes the old position onto the history, so lastCardPosition can step
	/// back through the moves.
	/// </summary>
	public CardNodePosition cardPosition
	{
		set
		{
			this._historyPositionList.add(this._baseNodeData.position);
			this._baseNodeData.position = value;
		}
		get { return this._baseNodeData.position; }
	}
	
	/// <summary>
	/// Reading this pops the history, so every read goes back one move. Example: the node moves
	/// A→B→C, leaving history [A,B]. Reads return B, then A, then C, because once the history is
	/// empty the current position is returned.
	/// </summary>
	public CardNodePosition lastCardPosition
	{
		get
		{
			if (this._historyPositionList.Count == 0)
			{
				return this._baseNodeData.position;
			}
			return this._historyPositionList.pop();
		}
	}
	
	/// <summary>
	/// Same result as lastCardPosition, but it only peeks and leaves the history unchanged.
	/// </summary>
	public CardNodePosition getLastCardPosition()
	{
		if (this._historyPositionList.Count == 0)
		{
			return this._baseNodeData.position;
		}
		return this._historyPositionList.getLast();
	}

	/// <summary>
	/// Stores the index in the node data before applying it to the transform, so the data matches
	/// the scene order.
	/// </summary>
	public void setSiblingIndex(int index)
	{
		this._baseNodeData.siblingIndex = index;

		this.transform.SetSiblingIndex(this._baseNodeData.siblingIndex);
	}
	
	/// <summary>
	/// Builds fresh buff data whose trail (passInstanceList) starts with this node's id. Buffs that
	/// move between cards append to and pop from this trail.
	/// </summary>
	public void addBuff(int buffID,int buffInstanceID)
	{
		NodeBuffData buffData=new NodeBuffData();
		buffData.buffID=buffID;
		buffData.instanceID=buffInstanceID;
		
		buffData.passInstanceList.add(this.instanceID);
		this.addBuff(buffID,buffData);
	}
	
	
	/// <summary>
	/// Stores the buff and creates its effect holder. A buff whose startRound is 0 is active at
	/// once and counted. Otherwise it is only displayed when notActiveShow is set, and in that case
	/// it is not counted. In every case it is marked as added this step.
	/// </summary>
	public void addBuff(int buffID,NodeBuffData buffData)
	{
		_buffDataMap2.put(buffData.instanceID,buffData);

		GNodeBuffConfig buffConfig = GNodeBuffConfig.getG(buffID);
		this.addBuffSource(buffData);
		if (buffConfig.startRound == 0)
		{
			buffData.activation = true;
			// CATTER starts with round and allRound at activeLastRound, which is the top of its
			// streak scale.
			if (buffID == GNodeBuffType.CATTER)
			{
				buffData.round = buffConfig.activeLastRound;
				buffData.allRound = buffConfig.activeLastRound;
			}
			addBuffStatus(buffData);
		}
		else if (buffConfig.notActiveShow)
		{
			if (buffID == GNodeBuffType.MAGIC)
			{
				buffData.activation = true;
				
				// Seeds the number history only when it is empty, so a list that already has
				// entries keeps them. ReductionNumberCurtain needs at least this first entry
				// beneath any later change.
				if (buffData.magicChangeList.Count <= 0)
				{
					CardNumNode changeNode = this as CardNumNode;
					if (changeNode != null)
					{
						int currentNum = changeNode.getNextOriginalNum();
						buffData.magicChangeList.add(currentNum);
					}
				}
			}
			showBuffSource(buffData);
		}

		// Keeps this step's onBuffStep from advancing a buff in the same step it was added.
		this._curRoundAddBuffSet.add(buffData.instanceID);
	}
	
	//拥有状态型
	public virtual void addBuff(int buffID)
	{
		addBuff(buffID, _scene.createInstanceID());
		HGameC.cardRestore.AddBuff(instanceID, buffID);
	}
	
	/// <summary>
	/// Nodes without a root transform get no visuals. For effect-based buffs, a holder named after
	/// the buff instance id is reused if it already exists under _buffTransform. When a buff moves
	/// back onto a card, it finds its old holder this way.
	/// </summary>
	private void addBuffSource(NodeBuffData buffData)
	{
		//测试关卡不走这个逻辑
		if (null == transform)
		{
			return;
		}
		switch (buffData.buffID)
		{
			case GNodeBuffType.HEIWU_ONE:
			case GNodeBuffType.FOLLOW:
			case GNodeBuffType.FROZEN:
			case GNodeBuffType.SUSHI:
			case GNodeBuffType.CATCH:
			case GNodeBuffType.THREE_RC:
			case GNodeBuffType.CATTER:
			case GNodeBuffType.SPIDER:
			case GNodeBuffType.MAGIC:
				var tran = this._buffTransform.Find("buff" + buffData.instanceID.ToString());
				if (null == tran)
				{
					GameObject go = new GameObject();
					go.name = "buff" + buffData.instanceID.ToString();
					//这里取名字为了唯一性
					go.transform.SetParent(_buffTransform);
					buffData.effGObj = go;
					var buffConfig = GNodeBuffConfig.getG(buffData.buffID);
					// The effect is attached only when loading finishes, so until then effGObj is
					// an empty holder.
					LoadControl.loadOne(buffConfig.source, () =>
					{
						buffLoadOver(buffConfig, buffData);
					});
				}
				else
				{
					buffData.effGObj = tran.gameObject;
				}
				break;
			// WHITE_OUT has no effect object. It fades the whole node through a CanvasGroup, and
			// removeBuffStatus destroys that CanvasGroup again.
			case GNodeBuffType.WHITE_OUT:
				var graphic = transform.GetComponent<CanvasGroup>();
				if (null == graphic)
				{
					graphic = transform.gameObject.AddComponent<CanvasGroup>();
				}
				// Connect nodes get a lighter fade (0.8 alpha) than other nodes (0.5).
				if (this is CardNumConnectNode)
				{
					graphic.alpha = 0.8f;
				}
				else
				{
					graphic.alpha = 0.5f;
				}
				
				var cardNode = this as CardNumNode;
				if (cardNode != null)
				{
					if (!cardNode.isFront())
					{
						cardNode.hideFront();
                    }
				}
				break;
		}
	}
	
	/// <summary>
	/// Reports the removal to cardRestore even when this node has no such buff. Removal is by buff
	/// id, so only the one instance that getBuffData finds is removed. The exit effect plays and
	/// the status counter goes down.
	/// </summary>
	public virtual void removeBuff(int buffID)
	{
		NodeBuffData buffData =this.getBuffData(buffID);
		HGameC.cardRestore.RemoveBuff(instanceID, buffID);
		if (buffData == null)
		{
			return;
		}

		this._buffDataMap2.remove(buffData.instanceID);


		removeBuffStatus(buffData);
	}
	
	/// <summary>
	/// Scans the map's raw key and value arrays from the end and skips slots holding the map's
	/// free-key marker. It returns the first entry with a matching buff id, or null when there is
	/// none.
	/// </summary>
	public NodeBuffData getBuffData(int buffID)
	{
		int[] keys=this._buffDataMap2.getKeys();
		NodeBuffData[] values=this._buffDataMap2.getValues();
		
		int freeValue=this._buffDataMap2.getFreeValue();
		
		for(int i=keys.Length - 1;i >= 0;--i)
		{
			if (keys[i] != freeValue)
			{
				NodeBuffData buffData=values[i];
				
				if (buffData.buffID == buffID)
				{
					return buffData;
				}
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Walks the raw arrays, removes each buff by its buff id, then destroys that buff's effect
	/// object.
	/// </summary>
	public void removeAllBuff()
	{
		int[] keys=this._buffDataMap2.getKeys();
		NodeBuffData[] values=this._buffDataMap2.getValues();
		
		int freeValue=this._buffDataMap2.getFreeValue();
		for(int i=keys.Length - 1;i >= 0;--i)
		{
			if (keys[i] != freeValue)
			{
				NodeBuffData buffData=values[i];
				removeBuff(buffData.buffID);
				
				if (buffData.effGObj != null)
				{
					Object.Destroy(buffData.effGObj);
				}
			}
		}
	}

	/// <summary>
	/// Spawns the trail asset at this node's local position under the same parent and tweens it to
	/// the target's local position in 0.3 s. It then destroys the trail and runs the callback.
	/// </summary>
	private void playSwitchEff(BaseNode target,Action callback=null)
	{
		GameObject heiwu_twowei = LoadControl.getAsset(CardResource.BUFF_FADE_TUOWEI);
		
		GGameUtils.setCusParent(heiwu_twowei.transform, this.transform.parent);
		heiwu_twowei.transform.localPosition = this.transform.localPosition;
		heiwu_twowei.transform.DOLocalMove(target.localPosition, 0.3f).OnComplete(() =>
		{
			Object.Destroy(heiwu_twowei);
			callback?.Invoke();
		});
	}

	/// <summary>
	/// The buff data leaves this node and joins the target at once. The target's effect is shown
	/// only when the trail tween ends, and only if the target still holds that buff instance and
	/// the buff is still active there.
	/// </summary>
	private void switchBuffData(BaseNode target,NodeBuffData buffData)
	{
		this.removeBuffStatus(buffData);
		this._buffDataMap2.remove(buffData.instanceID);

		if (null != _buffTransform)
		{
			playSwitchEff(target, () =>
			{
				if (target.hasActivationBuffStatus(buffData.buffID)&& target._buffDataMap2.contains(buffData.instanceID))
				{
					target.showBuffSource(buffData);
				}
			});
		}

		// Runs after the tween starts, so the target already holds the buff when the completion
		// check in the callback runs.
		target.addBuffData(buffData);
	}

	/// <summary>
	/// Entry point for buffs moved from another node. It resets round to 0 and activates every buff
	/// except SPIDER, whose round the spider code sets itself. It raises the status counter without
	/// showing the effect; the mover shows it after its animation.
	/// </summary>
	public void addBuffData(NodeBuffData buffData)
	{
		this.addBuffSource(buffData);
		this._buffDataMap2.put(buffData.instanceID,buffData);

		if (buffData.buffID != GNodeBuffType.SPIDER)
		{
			buffData.round = 0;
			buffData.activation = true;
		}
		
		this._curRoundAddBuffSet.add(buffData.instanceID);
		
		//buff状态计数
		this._buffStatusCounts[buffData.buffID]++;
		
	}

	/// <summary>
	/// Sources ending in "asset" are Spine skeletons. They are loaded into the shared spine prefab
	/// at 0.01 scale, with a position offset for HEIWU_ONE and full scale for THREE_RC. Other
	/// sources are plain prefabs. Either way the holder is hidden until showBuffSource turns it on.
	/// </summary>
	private void buffLoadOver(GNodeBuffConfig buffConfig, NodeBuffData buffData)
	{
		if (buffConfig.source.EndsWith("asset"))
		{
			var spinePrefab = LoadControl.getAsset(CardResource.BUFF_SPINE_PATH);
			spinePrefab.transform.SetParent(buffData.effGObj.transform);
			buffData.effGObj.transform.localScale = Vector3.one;
			buffData.effGObj.transform.localPosition = Vector3.zero;
			buffData.effGObj.transform.localRotation = Quaternion.identity;
			
			var spine = spinePrefab.GetComponent<SkeletonGraphic>();
			spine.transform.localScale = Vector3.one*0.01f;
			spine.transform.localPosition = Vector3.zero;
			spine.transform.localRotation = Quaternion.identity;

			spine.Clear();
			spine.skeletonDataAsset = LoadControl.getResource(buffConfig.source) as SkeletonDataAsset;
			spine.Initialize(true);

			buffData.effGObj.SetActive(false);
			if (buffData.buffID == GNodeBuffType.HEIWU_ONE)
			{
				spine.transform.localPosition = new Vector3(-4,4);
			}
			if (buffData.buffID == GNodeBuffType.THREE_RC)
			{
				spine.transform.localScale = Vector3.one;
			}
		}
		else
		{
			var prefab = LoadControl.getAsset(buffConfig.source);

			prefab.transform.SetParent(buffData.effGObj.transform);
			buffData.effGObj.transform.localScale = Vector3.one;
			buffData.effGObj.transform.localPosition = Vector3.zero;
			buffData.effGObj.transform.localRotation = Quaternion.identity;

			if (buffData.buffID == GNodeBuffType.CATCH)
			{
				if (this is TrapNode trapNode)
				{
					// The trap mask is stretched to the trap's size relative to one node. Example:
					// a trap twice the node width and the same height scales each mask child's x
					// by 2 and leaves its y unchanged.
					float scaleX = (float) trapNode._nodeData.trapWidth / CardResource.NODE_RECT_SIZE_VECTOR2.x;
					float scaleY = (float) trapNode._nodeData.trapHeight / CardResource.NODE_RECT_SIZE_VECTOR2.y;
					var spriteMask = prefab.transform.GetChild(0);
					if (null != spriteMask)
					{
						for (var i = 0; i < spriteMask.childCount; i++)
						{
							spriteMask.GetChild(i).localScale = new Vector3(spriteMask.GetChild(i).localScale.x * scaleX,
								spriteMask.GetChild(i).localScale.y * scaleY, spriteMask.GetChild(i).localScale.z);
						}
					}
				}
			}

			buffData.effGObj.SetActive(false);
		}
	}

	/// <summary>
	/// Shows the effect first, then marks the buff as active in the counter.
	/// </summary>
	private void addBuffStatus(NodeBuffData buffData)
	{
		//显示效果
		this.showBuffSource(buffData);
		
		//buff状态计数
		this._buffStatusCounts[buffData.buffID]++;
	}
	
	/** 显示buff效果*/
	public void showBuffSource(NodeBuffData buffData)
	{
		//测试关卡不走这个逻辑
		if (null == this._buffTransform)
		{
			return;
		}
		switch (buffData.buffID)
		{
			case GNodeBuffType.FROZEN:
			case GNodeBuffType.SUSHI:
				var eff = buffData.effGObj;
				var buffConfig = GNodeBuffConfig.getG(buffData.buffID);
				if (null != eff)
				{
					eff.SetActive(true);
					var animator = eff.GetComponentInChildren<Animator>();
					// At least two animation names are needed: [0] for the appear and [1] for the
					// reverse or disappear.
					if (buffConfig.spineNames.Length < 2)
					{
						Ctrl.errorLog("@策划程序，冰雾没有配置开场动画");
						return;
					}
					bool isFirst;
					// With startRound 0, the forward appear plays when allRound is 0 or allRound %
					// activeLastRound equals round. Otherwise allRound % round must be 0, so round
					// must be nonzero on that path.
					if (buffConfig.startRound == 0)
					{
						isFirst = buffData.allRound == 0 || buffData.allRound % buffConfig.activeLastRound == buffData.round;
					}
					else
					{
						isFirst = buffData.allRound % buffData.round == 0;
					}
					var speed = isFirst ? 1 : -1;
					var anim = isFirst ? buffConfig.spineNames[0] : buffConfig.spineNames[1];
					animator.SetFloat("speed", speed);
					// A negative speed starts at normalized time 1, so clip [1] plays backwards
					// from its end.
					animator.Play(anim,0, speed<0?1:0);
				}
				break;
			case GNodeBuffType.THREE_RC:
				var catterGObj = _buffTransform.Find("buff" + buffData.instanceID.ToString());
				if (null == catterGObj)
					return;
				catterGObj.gameObject.SetActive(true);
				var catterBuffConfig = GNodeBuffConfig.getG(buffData.buffID);
				var catterSpine = catterGObj.GetChild(0);
				if (null == catterSpine)
					return;

				var skele = catterSpine.GetComponent<SkeletonGraphic>();
				buffData.trackEntry = skele.AnimationState.SetAnimation(0, catterBuffConfig.spineNames[0], false);
				// The intro plays once, and clip [1] loops after a 2.5 s delay.
				skele.AnimationState.AddAnimation(0, catterBuffConfig.spineNames[1], true, 2.5f);
				break;
			case GNodeBuffType.CATTER:
				var spiderGObj = _buffTransform.Find("buff" + buffData.instanceID.ToString());
				if (null == spiderGObj)
					return;
				spiderGObj.gameObject.SetActive(true);
				var spiderBuffConfig = GNodeBuffConfig.getG(buffData.buffID);
				var spiderSpine = spiderGObj.GetChild(0);
				if (null == spiderSpine)
					return;

				string spiderSpineName1 = spiderBuffConfig.spineNames[0];
				string spiderSpineName2 = spiderBuffConfig.spineNames[1];
				// Rounds 1, 2 and 3 pick clip pairs [0]/[1], [3]/[4] and [6]/[7]. Any other round
				// keeps [0]/[1].
				switch (buffData.round)
				{
					case 1:
						spiderSpineName1 = spiderBuffConfig.spineNames[0];
						spiderSpineName2 = spiderBuffConfig.spineNames[1];
						break;
					case 2:
						spiderSpineName1 = spiderBuffConfig.spineNames[3];
						spiderSpineName2 = spiderBuffConfig.spineNames[4];
						break;
					case 3:
						spiderSpineName1 = spiderBuffConfig.spineNames[6];
						spiderSpineName2 = spiderBuffConfig.spineNames[7];
						break;
				}
				var spiderSkele = spiderSpine.GetComponent<SkeletonGraphic>();
				buffData.trackEntry = spiderSkele.AnimationState.SetAnimation(0, spiderSpineName1, false);
				spiderSkele.AnimationState.AddAnimation(0, spiderSpineName2, true, 2.5f);
				break;
			case GNodeBuffType.SPIDER:
				appearSpider(buffData);
				break;
			case GNodeBuffType.FOLLOW:
			case GNodeBuffType.CATCH:
				var spareGObj = _buffTransform.Find("buff" + buffData.instanceID.ToString());
				if (null != spareGObj)
				{
					spareGObj.gameObject.SetActive(true);
				}

				break;
			case GNodeBuffType.HEIWU_ONE:
				var heiwu = _buffTransform.Find("buff" + buffData.instanceID.ToString());
				if (null != heiwu)
				{
					var heiwuBuffConfig = GNodeBuffConfig.getG(buffData.buffID);
					var heiwuSpsk = heiwu.GetChild(0);
					if (null != heiwuSpsk)
					{
						if (heiwuBuffConfig.source.EndsWith("asset"))
						{
							var heiwuSkele = heiwuSpsk.GetComponent<SkeletonGraphic>();
							// Doubles the Spine playback speed before the intro, and the loop is
							// queued 1.33 s after it.
							heiwuSkele.AnimationState.TimeScale = 2;
							buffData.trackEntry = heiwuSkele.AnimationState.SetAnimation(0, heiwuBuffConfig.spineNames[0], false);
							heiwuSkele.AnimationState.AddAnimation(0, heiwuBuffConfig.spineNames[1], true, 1.33f);
						}
					}
					heiwu.gameObject.SetActive(true);
				}

				break;
			case GNodeBuffType.MAGIC:
				appearMagic(buffData);
				break;
				
		}
	}

	//删除状态型
	protected void removeBuffStatus(NodeBuffData buffData, Action removeCallback = null)
	{
		if (this.transform == null)
		{
			removeBuffStatus(buffData.buffID);
			return;
		}
		// On tutorial level 547, the guide event fires only while the saved counter reads 0. The
		// counter is then saved as 1.
		if (HGameC.tutorial.IsNowTutorLevel(547))
		{
			if (buffData.buffID == GNodeBuffType.FROZEN || buffData.buffID == GNodeBuffType.SUSHI)
			{
				var canPlay = Convert.ToInt32(HGameC.player.hsystem.getKeepString(ConstData.GUIDE_REMOVE_FROZEN));
				if (canPlay == 0)
				{
					GameC.guide.triggerEvent(1142);
					HGameC.player.hsystem.saveKeepStringOffLine(ConstData.GUIDE_REMOVE_FROZEN, (++canPlay).ToString());
				}
			}
		}
		switch (buffData.buffID)
		{
			case GNodeBuffType.CATTER:
			{
				var gobj = buffData.effGObj;
				if (null != gobj)
				{
					var buffConfig = GNodeBuffConfig.getG(buffData.buffID);
					var spsk = gobj.transform.GetChild(0);
					if (null != spsk)
					{
						if (buffConfig.source.EndsWith("asset"))
						{
							var skele = spsk.GetComponent<SkeletonGraphic>();
							
							// CATTER plays clip [2] once and keeps its holder visible.
							buffData.trackEntry = skele.AnimationState.SetAnimation(0, buffConfig.spineNames[2], false);
						}
					}
				}
			}
				break;
			case GNodeBuffType.THREE_RC:
			{
				var gobj = buffData.effGObj;
				if (null != gobj)
				{
					var buffConfig = GNodeBuffConfig.getG(buffData.buffID);
					var spsk = gobj.transform.GetChild(0);
					if (null != spsk)
					{
						if (buffConfig.source.EndsWith("asset"))
						{
							var skele = spsk.GetComponent<SkeletonGraphic>();
							
							buffData.trackEntry = skele.AnimationState.SetAnimation(0, buffConfig.spineNames[2], false);
							// THREE_RC and HEIWU_ONE hide their holder when clip [2] finishes.
							buffData.trackEntry.Complete += entry =>
							{
								gobj.SetActive(false);
							};
						}
					}
				}
			}
				break;
			case GNodeBuffType.HEIWU_ONE:
			{
				var gobj = buffData.effGObj;
				if (null != gobj)
				{
					var buffConfig = GNodeBuffConfig.getG(buffData.buffID);
					var spsk = gobj.transform.GetChild(0);
					if (null != spsk)
					{
						if (buffConfig.source.EndsWith("asset"))
						{
							var skele = spsk.GetComponent<SkeletonGraphic>();
							buffData.trackEntry = skele.AnimationState.SetAnimation(0, buffConfig.spineNames[2], false);
							buffData.trackEntry.Complete += entry =>
							{
								gobj.SetActive(false);
							};
						}
					}
				}
			}
				break;
			case GNodeBuffType.SPIDER:
				disappearSpider(buffData,removeCallback);
				break;
			case GNodeBuffType.FROZEN:
			case GNodeBuffType.SUSHI:
			{
				var eff = buffData.effGObj;
				var buffConfig = GNodeBuffConfig.getG(buffData.buffID);
				if (null != eff)
				{
					var animator = eff.GetComponentInChildren<Animator>();
					if (buffConfig.spineNames.Length < 2)
					{
						Ctrl.errorLog("@策划程序，冰雾没有配置消失动画");
					}
					else
					{
						// Clip [1] plays forward from the start. showBuffSource plays the same
						// clip in reverse.
						animator.SetFloat("speed", 1);
						animator.Play(buffConfig.spineNames[1],0, 0);
					}
				}
			}
				break;
			case GNodeBuffType.FOLLOW:
			{
				var gobj = buffData.effGObj;
				if (null != gobj)
				{
					gobj.SetActive(false);
				}
			}
				break;
			case GNodeBuffType.WHITE_OUT:
				var canvas = transform.GetComponent<CanvasGroup>();
				if (null != canvas)
				{
					Object.Destroy(canvas);
				}
				break;
			case GNodeBuffType.MAGIC:
			{
				var gobj = buffData.effGObj;
				if (null != gobj)
				{
					var buffConfig = GNodeBuffConfig.getG(buffData.buffID);
					var spsk = gobj.transform.GetChild(0);
					if (null != spsk)
					{
						if (buffConfig.source.EndsWith("asset"))
						{
							var skele = spsk.GetComponent<SkeletonGraphic>();
							string spineName;
							// MAGIC plays clip [3] when active with a positive round, and clip [4]
							// otherwise.
							if (buffData.activation&&buffData.round > 0)
							{
								spineName = buffConfig.spineNames[3];
							}
							else
							{
								spineName = buffConfig.spineNames[4];
								
							}
							buffData.trackEntry = skele.AnimationState.SetAnimation(0, spineName, false);
						}
					}
				}
			}
				break;
		}
		removeBuffStatus(buffData.buffID);
	}
	
	//删除buff状态
	private void removeBuffStatus(int buffID)
	{
		if (this._buffStatusCounts[buffID]==0)
		{
			Ctrl.warnLog("已经没有可移除的buff状态了",buffID);
			return;
		}
		
		this._buffStatusCounts[buffID]--;
	}
	
	/** 是否拥有buff状态 */
	public bool hasActivationBuffStatus(int buffID)
	{
		return this._buffStatusCounts[buffID]>0;
	}
	
	/** 获取生效状态中的buffID,多个状态只返回一个 */
	public int getActivationBuff()
	{
		for(int i=0;i<this._buffStatusCounts.Length;i++)
		{
			if(this._buffStatusCounts[i]>0)
			{
				return i;
			}
		}
		
		return -1;
	}

	/** 是否拥有buff状态 */
	public bool hasBuff(int buffID)
	{
		return getBuffData(buffID) != null;
	}
	
	public int getBuffCount()
	{
		return this._buffDataMap2.Count;
	}

	/// <summary>
	/// Advances every buff by one step. Buffs added this step are skipped, and buffs whose config
	/// has spareMode advance only on spare steps. CATTER reacts to its streak list on spare steps
	/// and counts up on other steps. Every other buff goes through toCheckBuff.
	/// </summary>
	public void onBuffStep(bool isSpare)
	{
		if (!_inited)
		{
			return;
		}
		int[] keys=this._buffDataMap2.getKeys();
		NodeBuffData[] values=this._buffDataMap2.getValues();
		
		int freeValue=this._buffDataMap2.getFreeValue();
		for(int i=keys.Length - 1;i >= 0;--i)
		{
			if (keys[i] != freeValue)
			{
				NodeBuffData buffData=values[i];
				
				if(this._curRoundAddBuffSet.contains(buffData.instanceID))
					continue;
				
				
				if (!GNodeBuffConfig.getG(buffData.buffID).spareMode || isSpare)
				{
					if (buffData.buffID == GNodeBuffType.CATTER)
					{
						if (isSpare)
						{
							toCheckBuffSpareFootPrint(buffData);
						}
						else
						{
							toCheckBuffDeskFootPrint(buffData, true);
						}
					}
					else
					{
						toCheckBuff(buffData, true, isSpare);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Rewinds every buff by one step. Unlike onBuffStep, there is no spareMode filter.
	/// </summary>
	public void onBuffStepBack(bool isSpare)
	{
		if (!_inited)
		{
			return;
		}

		int[] keys=this._buffDataMap2.getKeys();
		NodeBuffData[] values=this._buffDataMap2.getValues();
		
		int freeValue=this._buffDataMap2.getFreeValue();
		for(int i=keys.Length - 1;i >= 0;--i)
		{
			if (keys[i] != freeValue)
			{
				NodeBuffData buffData=values[i];
				
				if(this._curRoundAddBuffSet.contains(buffData.instanceID))
					continue;
				
				if (buffData.buffID == GNodeBuffType.CATTER)
				{
					toCheckBuffBackFootPrint(buffData, isSpare);
				}
				else
				{
					toCheckBuff(buffData, false, isSpare);
				}
			}
		}
	}
	
	//0是连击，1是暴击，-1是连击中断,-2是无效
	protected SList<int> streakList2 = null;

	//猫爪连击
	public void footContinueClick()
	{
		if (null == streakList2)
		{
			streakList2 = new SList<int>();
		}

		NodeBuffData buffData =this.getBuffData(GNodeBuffType.CATTER);
		streakList2.add(buffData.round<=0?0:1);
	}

	//重复连击
	public void footReContinueClick()
	{
		if (null != streakList2 && streakList2.Count > 0)
		{
			int removeIndex = streakList2.Count-1;
			streakList2.remove(removeIndex);
		}
	}

	//猫爪破击
	public void footBreakReward()
	{
		if (null == streakList2)
		{
			streakList2 = new SList<int>();
		}
		streakList2.add(-1);
	}

	//猫爪无效击
	public void footInvalid()
	{
		if (null == streakList2)
		{
			streakList2 = new SList<int>();
		}
		streakList2.add(-2);
	}

	/// <summary>
	/// Counts the CATTER buff down once through the desk path (isAdd false).
	/// </summary>
	public void changeBuffByStreak()
	{
		NodeBuffData buffData =this.getBuffData(GNodeBuffType.CATTER);
		if (null != buffData)
		{
			toCheckBuffDeskFootPrint(buffData, false);
		}
	}

	/// <summary>
	/// Only a CardBaseNode on top reacts. allRound keeps the previous round so changeFootSpine can
	/// compare the two. Counting down clamps first: with activeLastRound 3, round 5 becomes 2,
	/// while round 2 becomes 1.
	/// </summary>
	private void toCheckBuffDeskFootPrint(NodeBuffData buffData,bool isAdd)
	{
		//连击在桌上牌里只做显示
		var cur = this as CardBaseNode;
		if (cur != null)
		{
			if (cur.isTop() )
			{
				var config = GNodeBuffConfig.getG(buffData.buffID);
				
				buffData.allRound = buffData.round;
				if (isAdd)
				{
					buffData.round++;
				}
				else
				{
					if (buffData.round > config.activeLastRound)
					{
						buffData.round = config.activeLastRound - 1;
					}
					else
					{
						buffData.round--;
					}

					if (transform != null)
					{
						// On tutorial level 935, the cat-foot guide fires only while its saved
						// counter reads 0, and the counter is then saved as 1.
						if (HGameC.tutorial.IsNowTutorLevel(935))
						{
							var canPlay = Convert
								.ToInt32(HGameC.player.hsystem.getKeepString(ConstData.GUIDE_CAT_FOOT_MINUS));
							if (canPlay == 0)
							{
								GameC.guide.triggerEvent(1143);
								HGameC.player.hsystem.saveKeepStringOffLine(ConstData.GUIDE_CAT_FOOT_MINUS,
									(++canPlay).ToString());
							}
						}
					}
				}

				changeFootStatus(config, buffData, true);
			}
		}
	}
	
	/// <summary>
	/// Handles CATTER on a spare step. number counts the -1 entries at the end of the streak list,
	/// skipping -2. isBlokeState is true when the newest entry other than -2 is -1. Example: list
	/// [1,-1,-2,-1] gives number 2 and isBlokeState true, so a negative round becomes 2.
	/// </summary>
	private void toCheckBuffSpareFootPrint(NodeBuffData buffData)
	{
		
		//连击在桌上牌里只做显示
		var cur = this as CardBaseNode;
		if (cur != null)
		{
			if (cur.isTop())
			{
				if (null != streakList2 && streakList2.Count > 0)
				{
					var config = GNodeBuffConfig.getG(buffData.buffID);
					
					int number = 0;
					for (int i = streakList2.Count - 1; i >= 0; i--)
					{
						if (streakList2[i] == -2)  //无效不影响
						{
							continue;
						}

						if (streakList2[i] == -1)
						{
							number++;
						}
						else
						{
							break;
						}
					}

					var streakByStep = false;
					var isBlokeState = false;
					for (int i = streakList2.Count - 1; i >= 0; i--)
					{
						if (streakList2[i] == -2)  //无效不影响
						{
							continue;
						}

						if (streakList2[i] == -1)
						{
							isBlokeState = true;
						}

						break;
					}
					//只记录状态是0,1这种的被暂存的连击状态，如果不加回来就每次从破击开始，这样会导致猫爪状态改变时好坏判断不正确
					if (isBlokeState)
					{
						buffData.allRound = buffData.round;
						if (buffData.round < 0)
						{
							// A negative round jumps straight to the number of trailing breaks. A
							// non-negative round goes up by one.
							buffData.round = number;
							streakByStep = true;
						}
						else
						{
							buffData.round++;
							streakByStep = true;
						}
					}

					// Clamped to activeLastRound. Without a break, allRound is not updated and no
					// animation is requested.
					buffData.round = buffData.round > config.activeLastRound? config.activeLastRound : buffData.round;
					changeFootStatus(config, buffData, streakByStep);
				}
			}
		}
	}
	
	/// <summary>
	/// Rewinds CATTER from the newest streak entry. Entries 0 and -2 change nothing, -1 lowers
	/// round, and 1 raises it. With only one entry left, round resets to activeLastRound, because
	/// number stays 0.
	/// </summary>
	private void toCheckBuffBackFootPrint(NodeBuffData buffData, bool isSpare)
	{
		//桌面底牌连击中连击是无用的
		var cur = this as CardBaseNode;
		if (cur != null)
		{
			//在桌面上和备用牌堆的牌里判断连击状态
			if (cur.isTop() )
			{
				if (null != streakList2 && streakList2.Count > 0)
				{
					var config = GNodeBuffConfig.getG(buffData.buffID);

					buffData.allRound = buffData.round;
					
					int number = 0;
					
					//连击中断把round减一直到最少为0，继续把round加一直到大于上一个round，判断上一步是否小于round，小于跳暴击再round回去加回来
					if (streakList2.Count > 1)
					{
						int state = streakList2[streakList2.Count - 1];
						if (state == 0 || state == -2) //无连击效果
						{
						}
						else if (state == -1) //连击中断，回退一个暴击奖励
						{
							buffData.round--;
						}
						else //连击奖励
						{
							
							buffData.round++;
						}
					}
					else
					{
						//回退到第一步就行状态是警戒状态
						buffData.round = (config.activeLastRound - number);
					}

					buffData.round = buffData.round > config.activeLastRound? config.activeLastRound : buffData.round;
					
					changeFootStatus(config, buffData, true);
				}
			}
		}
	}

	/// <summary>
	/// Active means round above 0. When activation flips, addBuffStatus or removeBuffStatus plays
	/// the enter or exit effect. Otherwise the level change is animated only if needAnim is set.
	/// The state is reported to cardRestore on every call.
	/// </summary>
	protected void changeFootStatus(GNodeBuffConfig buffConfig, NodeBuffData buffData, bool needAnim)
	{
		bool isActive = buffData.round > 0;
		bool isSwitch = buffData.activation != isActive;
		//切换状态,convert到0,1的形式
		HGameC.cardRestore.RefreshCatFootBuff(instanceID, buffData, streakList2);
		if (isSwitch)
		{
			buffData.activation = isActive;
			if (isActive)
			{
				addBuffStatus(buffData);
			}
			else
			{
				removeBuffStatus(buffData);
			}
		}
		else
		{
			if (needAnim)
			{
				changeFootSpine(buffConfig, buffData);
			}
		}
	}

	/// <summary>
	/// Compares the new round with the previous one stored in allRound. Going up from 0, 1 or 2
	/// plays pairs [0]/[1], [3]/[4] or [6]/[7]. Going down to a round in 0 to activeLastRound-1
	/// plays [5] then [1] when coming from 2, and [8] then [4] otherwise. Example: round 2 from
	/// allRound 1 plays [3], then [4] looping.
	/// </summary>
	private void changeFootSpine(GNodeBuffConfig buffConfig, NodeBuffData buffData)
	{
		if (_buffTransform == null)
		{
			return;
		}
		var catterGObj = _buffTransform.Find("buff" + buffData.instanceID.ToString());
		if (null != catterGObj)
		{
			catterGObj.gameObject.SetActive(true);
			var catterSpine = catterGObj.GetChild(0);
			if (null != catterSpine)
			{
				string catterSpineName1 = null;
				string catterSpineName2 = null;
				if (buffData.round > buffData.allRound)
				{
					switch (buffData.allRound)
					{
						case 0:
							catterSpineName1 = buffConfig.spineNames[0];
							catterSpineName2 = buffConfig.spineNames[1];
							break;
						case 1:
							catterSpineName1 = buffConfig.spineNames[3];
							catterSpineName2 = buffConfig.spineNames[4];
							break;
						case 2:
							catterSpineName1 = buffConfig.spineNames[6];
							catterSpineName2 = buffConfig.spineNames[7];
							break;
					}
				}
				else if (buffData.round < buffData.allRound && (buffData.round < buffConfig.activeLastRound) && (buffData.round >= 0))
				{
					if (buffData.allRound == 2)
					{
						catterSpineName1 = buffConfig.spineNames[5];
						catterSpineName2 = buffConfig.spineNames[1];
					}
					else
					{
						catterSpineName1 = buffConfig.spineNames[8];
						catterSpineName2 = buffConfig.spineNames[4];
					}
				}

				if (!string.IsNullOrEmpty(catterSpineName1))
				{
					var catterSkele = catterSpine.GetComponent<SkeletonGraphic>();
					buffData.trackEntry = catterSkele.AnimationState.SetAnimation(0, catterSpineName1, false);
					catterSkele.AnimationState.AddAnimation(0, catterSpineName2, true, 2.5f);
				}
			}
		}
	}

	
	/// <summary>
	/// SPIDER and MAGIC have their own rules. Every other buff moves round and allRound by one.
	/// Permanent buffs (activeLastRound -1) stop there, and buffs that stay before startRound are
	/// left unchanged. Otherwise the current activation is computed and reported to cardRestore
	/// before the type-specific work.
	/// </summary>
	private void toCheckBuff(NodeBuffData buffData,bool isAdd, bool isSpare)
	{
		if (buffData.buffID == GNodeBuffType.SPIDER)
		{
			toCheckBuffSpider(buffData, isAdd, isSpare);
			HGameC.cardRestore.RefreshSpiderBuff(buffData);
			return;
		}

		if (buffData.buffID == GNodeBuffType.MAGIC)
		{
			toCheckBuffMagic(buffData, isAdd, isSpare);
			return;
		}
		
		//计算更新后的轮数
		//单回合的轮数为了有变化，每round+1
		int preAllRound = buffData.allRound;
		GNodeBuffConfig config=GNodeBuffConfig.getG(buffData.buffID);
		
		bool isBack;
		int changeStep = 1;
		if (isAdd)
		{
			buffData.round += changeStep;
			buffData.allRound += changeStep;
			isBack = false;
		}
		else
		{
			buffData.round -= changeStep;
			buffData.allRound -= changeStep;
			isBack = true;
		}
		
		//永久激活
		if(config.activeLastRound==-1)
			return;
		
		//回退到激活前的计数位置，不用判断
		//从非激活状态变化到激活状态
		if (buffData.allRound<config.startRound && preAllRound<config.startRound)
		{
			//没有生效,不会变化
			return;
		}
		
		//获取当前轮次是否生效
		bool curIsActive = checkBuffRoundCurIsActive(buffData, isBack);
		
		bool isSwitch= buffData.activation!=curIsActive;

		HGameC.cardRestore.RefreshBuff(instanceID, buffData, isBack);
		switch(buffData.buffID)
		{
			case GNodeBuffType.FROZEN:
			case GNodeBuffType.SUSHI:
				refreshFrozen(buffData,curIsActive,isBack);
				break;
			case GNodeBuffType.HEIWU_ONE:
				if (isBack)
				{
					// On rewind, the newest trail entry is popped. If the card now at the end of
					// the trail is another card, the buff moves back there.
					if (buffData.passInstanceList.Count > 0)
					{
						buffData.passInstanceList.remove(buffData.passInstanceList.length() - 1);
						if (buffData.passInstanceList.Count > 0)
						{
							var id = buffData.passInstanceList.get(buffData.passInstanceList.length()-1);
							if (id != instanceID)
							{
								var node = _scene.getCardNode(id);
								if (node != null)
								{
									switchBuffData(node, buffData);
								}
							}
						}
					}
					else
					{
						Ctrl.warnLog("不可能啊，不可能没有上一个流水id", instanceID);
					}
				}
				else
				{
					if (isSwitch)
					{
						CardBaseNode node;
						// A pending HGameC.card.SwitchFogInstance picks the target and is then
						// cleared to -1. Otherwise a random desktop card is chosen.
						if (HGameC.card.SwitchFogInstance != -1)
						{
							if (_scene == null)
							{
								node = _cardTestCase.getCardNode(HGameC.card.SwitchFogInstance);
							}
							else
							{
								node = _scene.getCardNode(HGameC.card.SwitchFogInstance);
							}
							HGameC.card.SwitchFogInstance = -1;
						}
						else
						{
							if (_scene == null)
							{
								node = _cardTestCase.randomOneDesktopCardByBuff(instanceID, buffData.buffID);
							}
							else
							{
								node = _scene.randomOneDesktopCardByBuff(instanceID, buffData.buffID);
							}
						}
						if (node!=null)
						{
							switchBuffData(node, buffData);
							buffData.passInstanceList.add(node.instanceID);
							// After a move to another card, the break skips the fallback below.
							break;
						}
						else
						{
							// With no target, the buff is "moved" onto this node itself, which
							// removes it and adds it back here with round reset to 0.
							switchBuffData(this, buffData);
							buffData.passInstanceList.add(instanceID);
						}
					}
					else
					{
						// Without a switch, this node's id is still appended, so each forward step
						// adds one trail entry and each rewind pops one.
						buffData.passInstanceList.add(instanceID);
					}
				}
				break;
			case GNodeBuffType.SPIDER:
			{
				if (buffData.round == config.activeLastRound)
				{
					var trasp = _buffTransform.Find("buff" + buffData.instanceID.ToString());
					if (null != trasp)
					{
						var spiderSpine = trasp.GetChild(0);
						if (null != spiderSpine)
						{
							clearSkeletonAnim(buffData);
							var skele = spiderSpine.GetComponent<SkeletonGraphic>();
							buffData.trackEntry = skele.AnimationState.SetAnimation(0, config.spineNames[2], true);
						}
					}
				}
				if (isBack&&isSwitch)
				{
					if (buffData.passInstanceList.Count > 0)
					{
						buffData.round = buffData.spiderJumpList[buffData.spiderJumpList.Count - 1]-1;
						buffData.passInstanceList.remove(buffData.passInstanceList.length() - 1);
						buffData.spiderJumpList.remove(buffData.spiderJumpList.Count - 1);
						if (buffData.passInstanceList.Count > 0)
						{
							var id = buffData.passInstanceList.get(buffData.passInstanceList.length()-1);
							if (id != instanceID)
							{
								var node = _scene.getCardNode(id);
								if (node != null)
								{
									
									switchBuffData(node, buffData);
								}
							}
						}
					}
					else
					{
						Ctrl.warnLog("不可能啊，不可能没有上一个流水id", instanceID);
					}
				}
				else if(isSwitch)
				{
					CardBaseNode node;
					if (_scene == null)
					{
						node = _cardTestCase.randomOneDesktopCardByBuff(instanceID, buffData.buffID);
					}
					else
					{
						node = _scene.randomOneDesktopCardByBuff(instanceID, buffData.buffID);
					}
					
					if (node != null)
					{
						buffData.round = 0;
						switchBuffData(node, buffData);
						buffData.passInstanceList.add(node.instanceID);
						buffData.spiderJumpList.add(buffData.allRound);
					}
				}
				break;
			}
			// Rewinding to one round before startRound strips FOLLOW from every captured card and
			// clears the targets. Otherwise the trap is restarted from the first trail entry,
			// which is the node the buff was created on.
			case GNodeBuffType.CATCH:
				if (buffData.hasTarget())
				{
					//退回变化前的轮数时取消目标
					if (isBack && buffData.round == config.startRound-1)
					{
						buffData.targetInstanceList.forEach((cardID) =>
						{
							CardBaseNode node = _scene.getCardNode(cardID);
							if (null != node)
							{
								node.removeBuff(GNodeBuffType.FOLLOW);
								
							}
						});
						buffData.targetInstanceList.clear();
					}
					else
					{
						if (buffData.passInstanceList.Count > 0)
						{
							_scene.startCatchTrap(buffData.passInstanceList[0]);
						}
					}
				}
				else
				{
					if (buffData.passInstanceList.Count > 0)
					{
						_scene.startCatchTrap(buffData.passInstanceList[0]);
					}
				}
			
				break;
		}
	}
	
	
	/// <summary>
	/// Only these six buffs lock a node, and only while their counter is positive. HEIWU_ONE,
	/// THREE_RC, FOLLOW and CATCH never lock it.
	/// </summary>
	public bool beBuffLocked()
	{
		return hasActivationBuffStatus(GNodeBuffType.WHITE_OUT) || hasActivationBuffStatus(GNodeBuffType.FROZEN) || hasActivationBuffStatus(GNodeBuffType.SUSHI) || hasActivationBuffStatus(GNodeBuffType.CATTER) || hasActivationBuffStatus(GNodeBuffType.SPIDER) || hasActivationBuffStatus(GNodeBuffType.MAGIC);
	}
	
	/// <summary>
	/// A buff with inActiveLastRound -1 is never active here. Otherwise activity follows a cycle of
	/// activeLastRound + inActiveLastRound rounds. With startRound above 0, the count is offset so
	/// that startRound is cycle round 1. Example: startRound 2, active 1, inactive 2 gives active
	/// at allRound 2 and 5, inactive at 3 and 4.
	/// </summary>
	public bool checkBuffRoundCurIsActive(NodeBuffData buffData, bool backForward)
	{
		GNodeBuffConfig config = GNodeBuffConfig.getG(buffData.buffID);
		if (config.inActiveLastRound == -1)
		{
			return false;
		}
		
		//总轮次内计数,取余数，大于有效生效轮次的无效，相等有效
		int num;

		if (config.startRound == 0)
		{
			switch (buffData.buffID)
			{
				case GNodeBuffType.FROZEN:
				{
					// FROZEN counts a cycle boundary (remainder 0) as active, plus remainders
					// strictly below activeLastRound. Example: active 2, inactive 3 gives allRound
					// 5 → active, 6 → active, 7 → inactive.
					num = buffData.allRound % (config.activeLastRound + config.inActiveLastRound);
					if (num == 0)
					{
						return true;
						
					}

					return num > 0 && num < config.activeLastRound ;
				}
				case GNodeBuffType.SPIDER:
				{
					// When rewinding, a spider turns inactive only if allRound drops below its
					// newest jump point while the trail still ends at this node.
					if (backForward)
					{
						if (buffData.spiderJumpList.Count > 0)
						{
							if (buffData.allRound < buffData.spiderJumpList[buffData.spiderJumpList.Count - 1]&&buffData.passInstanceList[buffData.passInstanceList.Count-1]==instanceID)
							{
								return false;
							}

							return true;
						}
						else
						{
							return true;
						}
					}
					else
					{
						if (buffData.round > config.activeLastRound)
						{
							return false;
						}

						return true;
					}
				}
				default:
				{
					// In C#, a negative allRound gives a remainder of 0 or less, which counts as
					// inactive. The one exception is allRound 0 while rewinding, which is treated
					// as active.
					num = buffData.allRound % (config.activeLastRound + config.inActiveLastRound);
					if (backForward)
					{
						if (buffData.allRound ==0)
						{
							return true;
						}
					}
					return num > 0 && num <= config.activeLastRound ;
				}
			}
		}
		else
		{
			num = (buffData.allRound-config.startRound+1) % (config.activeLastRound + config.inActiveLastRound);
			return num > 0 && num <= config.activeLastRound ;
		}
		

		
	}
	
	/// <summary>
	/// When activation flips, round restarts at activeLastRound going back or at startRound going
	/// forward, and a rewind then takes one more off. While the buff stays active, the value 1 or 2
	/// (round % startRound, or round, plus 1 when rewinding) picks clip [2] or [3]. That clip plays
	/// in reverse on a rewind.
	/// </summary>
	public void refreshFrozen(NodeBuffData buffData, bool curIsActive, bool backForward)
	{
		var buffConfig=GNodeBuffConfig.getG(buffData.buffID);
		if (buffData.activation != curIsActive)
		{
			buffData.activation = curIsActive;
			buffData.round = backForward ?buffConfig.activeLastRound : buffConfig.startRound;
			
			if (curIsActive)
			{
				addBuffStatus(buffData);
				
			}
			else
			{
				removeBuffStatus(buffData);
			}

			if (backForward)
			{
				buffData.round --;
			}
		}
		else
		{
			//如果是已激活的状态，要判断变化的时机
			if (buffData.activation)
			{
				string spineName=String.Empty;
				int num = buffData.round;
				if (buffConfig.startRound != 0)
				{
					// Example: startRound 3 and round 4 going forward give 1, so clip [2] plays
					// forward.
					num = buffData.round % (buffConfig.startRound);
				}
				if (backForward)
				{
					num++;
				}
				if (num == 2)
				{
					spineName = buffConfig.spineNames[3];
				}
				else if(num == 1)
				{
					spineName = buffConfig.spineNames[2];
				}

				if (!string.IsNullOrEmpty(spineName))
				{
					var sushi = buffData.effGObj;
					if (null != sushi)
					{
						var animator = sushi.GetComponentInChildren<Animator>();
						var speed = backForward? -1 : 1;
						animator.SetFloat("speed", speed);
						animator.Play(spineName,0, speed<0?1:0);
					}
				}
			}
		}
	}

	/// <summary>
	/// Links a card carrying FOLLOW to the catch node. The FOLLOW buff remembers the trap, and the
	/// trap's CATCH buff records this card as a target.
	/// </summary>
	public void parentCatchNode(TrapCatchNode InCatchNode)
	{
		var buffData=this.getBuffData(GNodeBuffType.FOLLOW);
		if (buffData==null)
		{
			return;
		}
		
		buffData.fromInstanceID = InCatchNode.instanceID;
		var targetBuffData=InCatchNode.getBuffData(GNodeBuffType.CATCH);
		if (targetBuffData==null)
		{
			return;
		}
		targetBuffData.addTarget(this.instanceID);

	}

	/// <summary>
	/// The trap stored in the FOLLOW buff must be a TrapCatchNode, because its CATCH buff is read
	/// right after the cast.
	/// </summary>
	public void removeCatchNode()
	{
		var buffData=this.getBuffData(GNodeBuffType.FOLLOW);
		if (buffData==null)
		{
			return;
		}
		var inCatchNode = this._scene.getTrapNode(buffData.fromInstanceID) as TrapCatchNode;
		var targetBuffData=inCatchNode.getBuffData(GNodeBuffType.CATCH);
		if (targetBuffData==null)
		{
			return;
		}
		targetBuffData.reset();
		targetBuffData.removeTarget(this.instanceID);
	}

	public void resetCatchBuffData()
	{
		var buffData=this.getBuffData(GNodeBuffType.CATCH);
		if (buffData==null)
		{
			return;
		}
		buffData.reset();
	}
	
	public bool hasCatch()
	{
		var buffData=this.getBuffData(GNodeBuffType.CATCH);
		if (buffData==null)
		{
			return false;
		}
		return buffData.hasTarget();
	}

    /// <summary>
    /// Once the spider has jumped (trail longer than one) or has advanced, it plays arrival clip
    /// [6]. It then loops warning clip [2] at activeLastRound and clip [1] otherwise. A first
    /// appearance plays intro [0] and then loops [1].
    /// </summary>
    public void appearSpider(NodeBuffData buffData)
    {
        var trasp = _buffTransform.Find("buff" + buffData.instanceID.ToString());
        if (null != trasp)
        {
            var config = GNodeBuffConfig.getG(buffData.buffID);
            var spiderSpine = trasp.GetChild(0);
            if (null != spiderSpine)
            {
                clearSkeletonAnim(buffData);
                var skele = spiderSpine.GetComponent<SkeletonGraphic>();
                if (buffData.passInstanceList.Count > 1 || buffData.round > 0)
                {
                    buffData.trackEntry = skele.AnimationState.SetAnimation(0, config.spineNames[6], false);
                    if (buffData.round == config.activeLastRound)
                    {
                        skele.AnimationState.AddAnimation(0, config.spineNames[2], true, 0.9f);
                    } else
                    {
                        skele.AnimationState.AddAnimation(0, config.spineNames[1], true, 0.9f);
                    }
                    
                }
                else
                {
                    buffData.trackEntry = skele.AnimationState.SetAnimation(0, config.spineNames[0], false);
                    skele.AnimationState.AddAnimation(0, config.spineNames[1], true, 1.667f);
                }

            }
            buffData.effGObj.SetActive(true);
        }
    }

	/// <summary>
	/// Only drops the stored reference to an unfinished track entry. The SetAnimation call that
	/// follows replaces the animation itself.
	/// </summary>
	private void clearSkeletonAnim(NodeBuffData buffData)
	{
		//清空spine事件
		if (buffData.trackEntry != null && !buffData.trackEntry.IsComplete)
		{
			buffData.trackEntry = null;
		}
	}

	/// <summary>
	/// When the scene reports DeskHasSpider, the spider hides at once and the callback runs
	/// immediately. Otherwise the callback waits for exit clip [7] to complete.
	/// switchSpiderBuffData relies on this callback to move the data.
	/// </summary>
	private void disappearSpider(NodeBuffData buffData , Action removeCallback = null)
	{
		if (null != buffData.effGObj)
		{
			var config = GNodeBuffConfig.getG(buffData.buffID);
			var spiderSpine = buffData.effGObj.transform.GetChild(0);
			if (null != spiderSpine)
			{
				clearSkeletonAnim(buffData);
				var skele = spiderSpine.GetComponent<SkeletonGraphic>();
				if (_scene.DeskHasSpider)
				{
					buffData.effGObj.SetActive(false);
					removeCallback?.Invoke();
				}
				else
				{
					buffData.trackEntry = skele.AnimationState.SetAnimation(0, config.spineNames[7], false);
					buffData.trackEntry.Complete += entry =>
					{
						removeCallback?.Invoke();
					};
				}
			}
		}
	}

	/// <summary>
	/// Switches to the looping warning clip [2] at activeLastRound. If the round drops below that
	/// while the warning is playing, it returns to the idle loop [1].
	/// </summary>
	private void prepareJumpSpider(NodeBuffData buffData)
	{
		var config = GNodeBuffConfig.getG(buffData.buffID);
		var spider = _buffTransform.Find("buff" + buffData.instanceID.ToString());
		if (null != spider)
		{
			var spiderSpine = spider.GetChild(0);
			if (null != spiderSpine)
			{
				var skele = spiderSpine.GetComponent<SkeletonGraphic>();
				//处于激活状态中，要播放提示动画
				if (buffData.round == config.activeLastRound)
				{
					clearSkeletonAnim(buffData);
					buffData.trackEntry = skele.AnimationState.SetAnimation(0, config.spineNames[2], true);
				}
				else
				{
					//在提示动画中退回，改回普通的持续特效动画
					if (buffData.round < config.activeLastRound && skele.AnimationState.GetCurrent(0).Animation.Name.Equals(config.spineNames[2]))
					{
						clearSkeletonAnim(buffData);
						buffData.trackEntry = skele.AnimationState.SetAnimation(0, config.spineNames[1], true);
					}
				}
			}
		}
	}

	
	/// <summary>
	/// Spare steps move the spider 2 rounds and other steps 1. A step that starts right next to
	/// activeLastRound moves only 1, so the spider stops on activeLastRound. Example: with
	/// activeLastRound 4, a spare step from round 3 goes to 4, not 5.
	/// </summary>
	private void toCheckBuffSpider(NodeBuffData buffData,bool isAdd, bool isSpare)
	{
		//计算更新后的轮数
		//单回合的轮数为了有变化，每round+1
		int preAllRound = buffData.allRound;
		GNodeBuffConfig config = GNodeBuffConfig.getG(buffData.buffID);
		
		bool isBack;
		int changeStep = isSpare ? 2 : 1;
		if (isAdd)
		{
			if (buffData.round == config.activeLastRound-1)
			{
				changeStep = 1;
			}
			buffData.round += changeStep;
			buffData.allRound += changeStep;
			isBack = false;
		}
		else
		{
			if (buffData.round == config.activeLastRound + 1)
			{
				changeStep = 1;
			}
			buffData.round -= changeStep;
			buffData.allRound -= changeStep;
			isBack = true;
		}
		
		//永久激活
		if(config.activeLastRound==-1)
			return;
		
		//回退到激活前的计数位置，不用判断
		//从非激活状态变化到激活状态
		if (buffData.allRound<config.startRound && preAllRound<config.startRound)
		{
			//没有生效,不会变化
			return;
		}
		
		//从非激活状态变化到激活状态，获取当前轮次是否生效
		bool curIsActive;
		if (config.inActiveLastRound == -1)
		{
			curIsActive =  false;
		}
		else if (config.startRound == 0)
		{
			if (!isAdd)
			{
				if (buffData.spiderJumpList.Count > 0)
				{
					if (buffData.allRound < buffData.spiderJumpList[buffData.spiderJumpList.Count - 1]&&buffData.passInstanceList[buffData.passInstanceList.Count-1]==instanceID)
					{
						curIsActive = false;
					}
					else
					{
						curIsActive = true;
					}
				}
				else
				{
					curIsActive = true;
				}
			}
			else
			{
				if (buffData.round > config.activeLastRound)
				{
					curIsActive = false;
				}
				else
				{
					curIsActive = true;
				}
			}
		}
		else
		{
			int num = (buffData.allRound-config.startRound+1) % (config.activeLastRound + config.inActiveLastRound);
			curIsActive = num > 0 && !(num > config.activeLastRound);
		}
		
		bool isSwitch=buffData.activation!=curIsActive;

		if (isSwitch)
		{
			if (isBack)
			{
				if (buffData.passInstanceList.Count > 0)
				{
					// On rewind, the spider returns at activeLastRound, and the newest trail and
					// jump entries are popped together.
					buffData.round = config.activeLastRound;
					buffData.passInstanceList.remove(buffData.passInstanceList.length() - 1);
					buffData.spiderJumpList.remove(buffData.spiderJumpList.Count - 1);
					if (buffData.passInstanceList.Count > 0)
					{
						var id = buffData.passInstanceList.get(buffData.passInstanceList.length()-1);
						if (id != instanceID)
						{
							var node = _scene.getCardNode(id);
							if (node != null)
							{
								switchSpiderBuffData(node, buffData);
							}
						}
					}
				}
				else
				{
					Ctrl.warnLog("不可能啊，不可能没有上一个流水id", instanceID);
				}
			}
			else
			{
				CardBaseNode node;
				if (_scene == null)
				{
					node = _cardTestCase.randomOneDesktopCardByBuff(instanceID, buffData.buffID);
				}
				else
				{
					node = _scene.randomOneDesktopCardByBuff(instanceID, buffData.buffID);
				}

				// During playback, the recorded target replaces the random one, but only when a
				// random target was found.
				if (node != null && HGameC.cardRecord.IsPlayBack)
				{
					node = HGameC.cardRecord.GetSpiderSwitchNode();
				}

				if (node!=null)
				{
					buffData.round = 0;
					HGameC.cardRecord.RecordCommand(CardRecordCommandType.Record, 
						new int[] { (int)CardRecordSpecialType.Spider, node.instanceID });
					switchSpiderBuffData(node, buffData);
					buffData.passInstanceList.add(node.instanceID);
					// The jump list keeps the allRound of each jump, and the rewind check in
					// checkBuffRoundCurIsActive compares against it.
					buffData.spiderJumpList.add(buffData.allRound);
				}
			}
		}

		prepareJumpSpider(buffData);
	}

	/// <summary>
	/// The angle comes from the vector pointing from the target to this node. Example: a target
	/// straight below gives angle 0, and x = 0 leads to 180 − 0 = 180°. The effect rotates over 0.3
	/// s and then flies to the target over 0.4 s.
	/// </summary>
	private void playSwitchEffSpider(BaseNode target,Action callback=null)
	{
		var buffConfig = GNodeBuffConfig.getG(GNodeBuffType.SPIDER);
		var predict = this.transform.localPosition - target.localPosition;
		var angle = Vector3.Angle(Vector3.up, predict);
		if (predict.x < 0)
		{
			angle += 180;
		}
		else
		{
			angle = 180 - angle;
		}

		GameObject spiderEff = LoadControl.getAsset(CardResource.BUFF_SPINE_PATH);
		
		GGameUtils.setCusParent(spiderEff.transform, _scene.topTrans);
		spiderEff.transform.position = transform.position;
		spiderEff.transform.localScale = Vector3.one*0.01f;
		spiderEff.transform.SetAsLastSibling();
		var skele = spiderEff.GetComponent<SkeletonGraphic>();
		skele.skeletonDataAsset = LoadControl.getResource(buffConfig.source) as SkeletonDataAsset;
		skele.Initialize(true);

		skele.AnimationState.SetAnimation(0, buffConfig.spineNames[4], false);
		skele.AnimationState.AddAnimation(0, buffConfig.spineNames[5], true, 0.56f);
		var seq = DOTween.Sequence();
		seq.Append(spiderEff.transform.DOLocalRotate(new Vector3(0, 0, angle), 0.3f));
		seq.Append(spiderEff.transform.DOMove(target.transform.position, 0.4f));
		seq.OnComplete(() =>
		{
			
			Object.Destroy(spiderEff);
			
			callback?.Invoke();
		});
	}

	/// <summary>
	/// Marks the scene as having a moving spider. The data moves only inside the removal callback,
	/// which runs after the exit clip or at once when DeskHasSpider is set. IsSpiderMoving is
	/// cleared when the flight ends, or straight away when there is no buff transform.
	/// </summary>
	private void switchSpiderBuffData(BaseNode target, NodeBuffData buffData)
	{
		GameC.guide.triggerEvent(GuideTriggerType.SPIDER_INTERRUPT);
		_scene.IsSpiderMoving = true;
		_scene.SetSpiderInstanceId(target.instanceID);
		removeBuffStatus(buffData , () => {
			this._buffDataMap2.remove(buffData.instanceID);
			if (null != _buffTransform)
			{
				playSwitchEffSpider(target, () =>
				{
					_scene.IsSpiderMoving = false;
					if (target.hasActivationBuffStatus(buffData.buffID)&& target._buffDataMap2.contains(buffData.instanceID))
					{
						target.showBuffSource(buffData);
					}
				});
			}
			else
			{
				_scene.IsSpiderMoving = false;
			}
			// Runs right after the flight starts, so the target holds the buff before the
			// completion check in the flight callback.
			target.addBuffData(buffData);
		});
	}

	/// <summary>
	/// At or above activeLastRound, the open clip [1] plays and then [2] loops after 1.7 s. Below
	/// that, only clip [0] plays once.
	/// </summary>
	private void appearMagic(NodeBuffData buffData)
	{
		var tran = _buffTransform.Find("buff" + buffData.instanceID.ToString());
		if (null != tran)
		{
			var config = GNodeBuffConfig.getG(buffData.buffID);
			var magicSpine = tran.GetChild(0);
			if (null != magicSpine)
			{
				var magicSkele = magicSpine.GetComponent<SkeletonGraphic>();
				string magicSpineName1, magicSpineName2;
				if (buffData.round >= config.activeLastRound)
				{
					magicSpineName1 = config.spineNames[1];
					magicSpineName2 = config.spineNames[2];
					buffData.trackEntry = magicSkele.AnimationState.SetAnimation(0, magicSpineName1, false);
					magicSkele.AnimationState.AddAnimation(0, magicSpineName2, true, 1.7f);
				}
				else
				{
					magicSpineName1 = config.spineNames[0];
					magicSpineName2 = config.spineNames[1];
					buffData.trackEntry = magicSkele.AnimationState.SetAnimation(0, magicSpineName1, false);
				}
            }
			buffData.effGObj.SetActive(true);
		}
	}
	
	/// <summary>
	/// Example with activeLastRound 3 and the buff moving forward. Round 3 opens the curtain and
	/// fires the guide. Round 4 resets round to 0, swaps the number, plays the close clip, and
	/// lowers the counter without an exit effect. Rewinding below 0 to -1 reopens at round 3 and
	/// restores the previous number. When allRound is negative, the remainder is negative and
	/// nothing happens.
	/// </summary>
	public void refreshMagic(NodeBuffData buffData, bool back, bool changeNum)
	{
		var buffConfig=GNodeBuffConfig.getG(buffData.buffID);
		int num = buffData.allRound % (buffConfig.activeLastRound + buffConfig.inActiveLastRound);
		HGameC.cardRestore.RefreshBuff(instanceID, buffData, back);
		if (num >= 0)
		{
			if (back && buffData.round == buffConfig.activeLastRound - 1)
			{
				removeBuffStatus(buffData);
			}
			else if (buffData.round == buffConfig.activeLastRound)
			{
				GameC.guide.triggerEvent(GuideTriggerType.MAGIC_ONOFF);
				addBuffStatus(buffData);
			}
			else if (buffData.round > buffConfig.activeLastRound )
			{
                removeBuffStatus(buffData.buffID);
				buffData.round = 0;
				if (changeNum)
				{
					ChangeNumberCurtain(buffData);
				}
				CloseCurtainCurtain(buffData);
			}
			else if (buffData.round == -1)
			{
				buffData.round = buffConfig.activeLastRound;
				addBuffStatus(buffData);
				if (changeNum)
				{
					ReductionNumberCurtain(buffData);
				}
			}
		}
	}

	/// <summary>
	/// Moves MAGIC one round either way and always allows the number to change.
	/// </summary>
	private void toCheckBuffMagic(NodeBuffData buffData, bool isAdd, bool isSpare)
	{
		int changeStep = 1;
		if (isAdd)
		{
			buffData.round += changeStep;
			buffData.allRound += changeStep;
		}
		else
		{
			buffData.round -= changeStep;
			buffData.allRound -= changeStep;
		}
		
		refreshMagic(buffData, !isAdd, true);
	}
	
	/// <summary>
	/// Asks Shuffle for a new number, passing a list that holds the newest number. During playback
	/// the recorded number is used instead. The new number is appended, applied to the card, and
	/// recorded for playback.
	/// </summary>
	private void ChangeNumberCurtain(NodeBuffData buffData)
	{
		CardNumNode changeNode = this as CardNumNode;
		if (changeNode != null)
		{
			int count = buffData.magicChangeList.Count;
			int preCurrentNum = buffData.magicChangeList.get(count - 1);
			SList<int> changeList = new SList<int>();
			changeList.add(preCurrentNum);
			Shuffle.findOneNotEqualOrigin(changeList);
			int currentNum = Shuffle.GetCardNum();
			if (HGameC.cardRecord.CheckMagicCanPlayback())
			{
				currentNum = HGameC.cardRecord.GetMagicOriginalNum(instanceID);
			}
			buffData.magicChangeList.add(currentNum);
			changeNode.RefreshNumByMagic(currentNum);
			HGameC.cardRecord.RecordCommand(CardRecordCommandType.Magic, new int[] { instanceID, currentNum });
		}
	}

	
	/// <summary>
	/// Needs at least two numbers in the history: it applies the second-to-last one and drops the
	/// newest.
	/// </summary>
	private void ReductionNumberCurtain(NodeBuffData buffData)
	{
		CardNumNode changeNode = this as CardNumNode;
		if (changeNode != null)
		{
			int count = buffData.magicChangeList.Count;
			int preCurrentNum = buffData.magicChangeList.get(count - 2);
			buffData.magicChangeList.remove(count - 1);
			changeNode.RefreshNumByMagic(preCurrentNum);
		}
	}
	
	/// <summary>
	/// Plays the close clip [3] once and queues nothing after it.
	/// </summary>
	private void CloseCurtainCurtain(NodeBuffData buffData)
	{
		var trasp = _buffTransform.Find("buff" + buffData.instanceID.ToString());
		if (null != trasp)
		{
			var config = GNodeBuffConfig.getG(buffData.buffID);
			var magicSpine = trasp.GetChild(0);
			if (null != magicSpine)
			{
				var magicSkele = magicSpine.GetComponent<SkeletonGraphic>();
				string magicSpineName1;
				magicSpineName1 = config.spineNames[3];
				buffData.trackEntry = magicSkele.AnimationState.SetAnimation(0, magicSpineName1, false);
			}
		}
	}
	
	/// <summary>
	/// Must run before each step's onBuffStep. Otherwise buffs added in the previous step would
	/// still be skipped.
	/// </summary>
	public void preStep()
	{
		this._curRoundAddBuffSet.clear();
	}
	
	//主要是为了复制连击子节点废除功能
	public void copyBuffData(CardBaseNode sourceNode)
	{
		// Takes the source node's map as this node's own, then builds visuals for each entry.
		// Status counters are not changed.
		_buffDataMap2=sourceNode._buffDataMap2;

		this._buffDataMap2.forEach((buffId, buffData) =>
		{
			addBuffSource(buffData);
		

			GNodeBuffConfig buffConfig=GNodeBuffConfig.getG(buffData.buffID);
			if(buffConfig.activeLastRound==-1)
				return;
			
			// The round before the current one, so that "not started yet" looks at both sides of
			// the last step, as in toCheckBuff.
			int subAllRound = buffData.allRound - 1;
			if (buffData.allRound<buffConfig.startRound && subAllRound<buffConfig.startRound)
			{
				return;
			}
			
			bool curIsActive;
			if (buffConfig.inActiveLastRound == -1)
			{
				// Here a buff with no inactive phase (inActiveLastRound -1) counts as active,
				// while checkBuffRoundCurIsActive treats it as inactive.
				curIsActive =  true;
			}
			else
			{

				int num;
				if (buffConfig.startRound == 0)
				{
			
					num = buffData.allRound % (buffConfig.activeLastRound + buffConfig.inActiveLastRound);
					curIsActive = num > 0 && num <=buffConfig.activeLastRound ;
				}
				else
				{
					num = (buffData.allRound-buffConfig.startRound+1) % (buffConfig.activeLastRound + buffConfig.inActiveLastRound);
					curIsActive = num > 0 && num <= buffConfig.activeLastRound ;
				}
			

			}

			if (curIsActive)
			{
				showBuffSource(buffData);
			}
		});
	}


	//================OperationArgs================
	protected virtual int[] makeOperationArgs()
	{
		return null;
	}

	/// <summary>
	/// Subclasses must supply at least two arguments. Otherwise an error naming the node type is
	/// logged and null is returned.
	/// </summary>
	public int[] getOperationArgs()
	{
		var args = makeOperationArgs();
		if (args == null || args.Length < 2)
		{
			Ctrl.errorLog("need be override nodeType", this.nodeType);
			return null;
		}

		return args;
	}

	//通过编辑器的instanceId得到游戏运行时的instanceId,因为游戏运行时有
	public int getGameInstance(int editorInstance)
	{
		// Runtime ids are the editor id plus one. Example: editor id 5 maps to 6.
		return editorInstance + 1;
	}
	//==============================================

	public void SetIsExecuteMakeTrouble(bool isExecuteMakeTrouble)
	{
		IsExecuteMakeTrouble = isExecuteMakeTrouble;
	}

	protected bool IsExecuteMakeTrouble = false;

	/// <summary>
	/// Hides or shows every buff effect by scaling the container to zero or one, so each holder's
	/// own active state is kept.
	/// </summary>
	public void SetBuffTransformScale(bool active)
	{
		this._buffTransform.transform.localScale = active ? Vector3.one : Vector3.zero;
	}
}
