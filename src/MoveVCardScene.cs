/*
 * Shows a desktop split into layers stacked vertically. Only the current layer's cards sit in
 * _desktopSets, and the rest wait in allDeskSet. Clearing a layer advances _curLayer and slides
 * every remaining card down by one screen height. At start the desktop sits (maxLayer-1) screens
 * below its resting offset, and moveCamera tweens it up over maxLayer seconds. For useType 14 (the
 * daily challenge), reward boxes are placed for each layer and opened through checkOpenBox before
 * the next advance; each advance also resets spares, the hand and the card randomiser for the next
 * entry of levelArray.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using ShineEngine;
using UnityEngine;
using hotfix;


/// <summary>
/// 纵向牌面展示
/// </summary>
public class MoveVCardScene : CardSceneBase
{
    /// <summary>
    /// Event id dispatched with the finished stage number when a box is opened.
    /// </summary>
    private const int PLAYER_DONE_CONSTELLCHALLENGE = 641;

    /// <summary>
    /// Maps a layer index to that layer's card data. It is read in beforeStart, and its count is
    /// maxLayer.
    /// </summary>
    private Dictionary<int, SList<CardNodeData>> _deskNodesDic;
    /// <summary>
    /// Desk cards not yet active. cloneSet fills it with the whole desk, and updateAllSet removes
    /// each layer as that layer becomes active.
    /// </summary>
    private IntSet allDeskSet;
	private int maxLayer;
	private bool isMovingDown;
	private SList<GameObject> boxObjs;
	private bool needOpenBox = false;
	private float startMoveOneTime = 1f;
	public MoveVCardScene(GMapLevelConfig config, Transform parenTransform) : base(config, parenTransform)
    {
        _curLayer = 0;
        needOpenBox = _config.useType == 14;
    }

    protected override void computeScaleOfDesktop()
    {
        desktopScale = TriPeaks.Global.ConstData.VerticleGameScale;
        handScale = TriPeaks.Global.ConstData.VerticleGameScale;
    }

    protected override void beforeStart()
    {
        cloneSet();
        _deskNodesDic = _cardSceneData.getDesktopDic();
        maxLayer = _deskNodesDic.Count;
        float desY;
        // Screen height in base-width units, used on portrait screens; landscape uses the raw
        // height floored at BASE_HEIGHT. For example, three layers in portrait start two of these
        // heights below desktopYOffset.
        var most = Screen.height * TriPeaks.Global.ConstData.BASE_WIDTH/Screen.width;
        if (Screen.height < Screen.width)
        {
            desY = (1 - maxLayer) * (Screen.height < TriPeaks.Global.ConstData.BASE_HEIGHT ? TriPeaks.Global.ConstData.BASE_HEIGHT : Screen.height) + desktopYOffset;
        }
        else
        {
            desY = (1 - maxLayer) * most + desktopYOffset;
        }
        _desktopTrans.localPosition = new Vector3(0, desY);
        trapTrans.localPosition = _desktopTrans.localPosition;
        for (var i = 0; i < _spareList.Count; i++)
        {
            var node = _nodeMap.get(_spareList.get(i));
            node.spareEndPos = node.transform.localPosition;
        }
        initDailyChallengeReward();
    }

    protected override IEnumerator cardStartAnim()
    {
        _desktopSets.forEach((instanceID) =>
            {
                _nodeMap.get(instanceID).beforeCardMoveIn();
            });

        _desktopSets.forEach((instanceID) =>
        {
            var node = _nodeMap.get(instanceID) as CardNumConnectNode;
            if (node != null) node.desktopMoveVertical();
        });
        yield break;
    }

    protected override IEnumerator moveCamera()
    {
        yield return wait05;
        allclickEnable(false, false);
        updateDeskTopSets();
        updateAllSet();
        // The active layer is set and removed from allDeskSet before the tween; the flip then
        // covers both sets through getAllSet.
        float upTime = maxLayer * startMoveOneTime;
        _desktopTrans.DOLocalMoveY(desktopYOffset, upTime);
        trapTrans.DOLocalMoveY(desktopYOffset, upTime);

        yield return new WaitForSeconds(upTime);
        allclickEnable(true, true);

        StartCoroutine(desktopStartFlipAnim(getAllSet(), true));
    }
    
    protected override void moveDeskTable(int nodeInstance)
    {
		// Advances only once the current layer is cleared; any guard return leaves the layer in
		// place.
		if (_desktopSets.Count > 0)
		{
			return;
		}
		if (!canMoveDeskTable)
			return;
		//如果当前是火箭循环过程中，则停留原地
		if (HGameUI.gameInner.rewardLogic.isGenRocket(nodeInstance))
		{
			return;
		}
        if (HGameUI.gameInner.rewardLogic.isRewardingSpareCard)
        {
            return;
        }
        if (isAddMoreCardToSpareFromDesk)
        {
            return;
        }
        // A pending box shows its rewards and returns; the popup's hide callback calls this again
        // with needOpenBox already cleared.
        if (checkOpenBox(nodeInstance))
        {
            return;
        }
        base.moveDeskTable(nodeInstance);
		// A pending moveDown blocks a second advance, so _curLayer rises once per move.
		if (isMovingDown)
        {
            return;
        }

        _curLayer++;

		if (_config.useType == 14)//开始记录每日挑战的进度
		{
			var num = _hme.constellChallenge.getLevelStage(_config.level);
			// The saved value is the level's starting stage plus the layers cleared, so stage 2
			// after one layer saves 3.
			HGameC.playerSave.setString("daily_challenge_stage", (num + _curLayer).ToString());
		}

		if (_curLayer >= maxLayer)
		{
			//通关流程
			_gameTargetPart.deskCardCheckFinishTarget();
			return;
		}
		allclickEnable(false, false);
		isMovingDown = true;
		if (nodeInstance != -1)
		{
			// A click first waits for the card's move to the hand; -1 moves at once.
			TimeDriver.instance.setTimeOut(moveDown, (int)(CardResource.CARD_MOVE_DESKTOP_TO_HAND * 1000));
		}
		else moveDown();
    }

    public override bool isDeskTopEmpty()
    {
	    // Empty only when the active layer is cleared and _curLayer has reached maxLayer; a
	    // cleared middle layer does not count.
	    return _desktopSets.size() == 0 && maxLayer == _curLayer;
    }
    private void moveDown()
    {
		if (_curLayer == maxLayer - 1)
		{
			HGameUI.gameInner.GameInnerMobileView.showStartUp(false);
			HGameUI.gameInner.GameInnerMobileView.showEndUp(true);
		}
		allclickEnable(true, true);
		clearOperate();
		updateDeskTopSets();
		checkEndBtnState();
		_levelChestTvPart.CardSceneMoveDeskTable();

		var skyHeight = Screen.height < TriPeaks.Global.ConstData.BASE_HEIGHT ? TriPeaks.Global.ConstData.BASE_HEIGHT : Screen.height;

		// One layer step is a screen height, floored at BASE_HEIGHT and converted to desktop
		// units; the boxes move by the same delta.
		var deltaY = - skyHeight / TriPeaks.Global.ConstData.VerticleGameScale;
		if (_desktopSets.Count > 0)
		{
			//移动桌面剩余牌
			foreach (int instanceID in allDeskSet)
			{
				var cardNode = _nodeMap.get(instanceID);
				if (null != cardNode)
				{
					cardNode.moveVertical(deltaY);
				}
			}
			updateAllSet();
		}
		checkUseToolTips();

		moveDownBox(deltaY);
		isMovingDown = false;
    }

    private void cloneSet()
    {
		allDeskSet = new IntSet(_desktopSets.Count);
        _desktopSets.forEach(key =>
		{
			allDeskSet.add(key);
		});
	}

    private SList<CardNodeData> getDesktopNodeDic(int layer)
    {
        if (_deskNodesDic != null && _deskNodesDic.ContainsKey(layer)) return _deskNodesDic[layer];
        return null;
    }

    private void updateDeskTopSets()
    {
        var datas = getDesktopNodeDic(_curLayer);
        if (datas != null)
        {
            // With no data for the layer, the set and _startDesktopCount stay as they were.
            _desktopSets.clear();
            for (var i = 0; i < datas.Count; i++)
            {
                _desktopSets.add(datas[i].instanceID);
            }
            _startDesktopCount = _desktopSets.Count;
        }
    }

    private void updateAllSet()
    {
        _desktopSets.forEach(
            key =>
	        {
		        if (allDeskSet.Contains(key))
		        {
			        allDeskSet.remove(key);
		        }
	        });
	}

    public override int getAllLstDesktopCount()
    {
	    return allDeskSet.Count+ _desktopSets.Count;
    }

    public override bool isInCurScreen(int instanceID)
    {
        var datas = getDesktopNodeDic(_curLayer);
        if (datas != null)
        {
            for (var i = 0; i < datas.Count; i++)
            {
                if (instanceID == datas[i].instanceID) return true;
            }
            return false;
        }
        // An unknown layer counts every card as on screen.
        return true;
    }

    private IntSet getAllSet()
    {
		// Union of the pending and active cards, built without changing allDeskSet.
		var allSet = allDeskSet.clone();
		_desktopSets.forEach(key =>
		{
			if (!allSet.contains(key))
			{
				allSet.add(key);
			}
		});
        return allSet;
    }

    private void removeHandNode()
    {
        // Disposes hand cards from the front until only the last one remains.
        while (_handList.length() > 1)
        {
            var card = _nodeMap.get(_handList.get(0));
	        if (null != card)
	        {
		        card.dispose();
			}
            _handList.remove(0);
        }
    }

    private void initDailyChallengeReward()
    {
        var gg = GConstellChallengeConfig.getG(_hme.constellChallenge.constellIdFromLv(_config.level));

        if (gg == null)
        {
            return;
        }

		boxObjs = new SList<GameObject>();
		// Box rows are one screen height apart; on short screens wider than the base ratio, the
		// base height is used instead.
		float skyLowBottom = Screen.height / TriPeaks.Global.ConstData.VerticleGameScale;
		if (Screen.height < TriPeaks.Global.ConstData.BASE_HEIGHT)
        {
			float we = (float)Screen.width / (float)Screen.height;
			float bwe = TriPeaks.Global.ConstData.BASE_WIDTH / TriPeaks.Global.ConstData.BASE_HEIGHT;
			if (we > bwe)
			{
				skyLowBottom = TriPeaks.Global.ConstData.BASE_HEIGHT / TriPeaks.Global.ConstData.VerticleGameScale;
			}
		}

        var lv = _hme.constellChallenge.getLevelStage(_config.level);
        // Row i holds levelReward[stage + i], starting from the level's saved stage, and rows at
        // or beyond maxLayer are skipped. In a row with several boxes, the first sits at x 300 and
        // the rest at -300; a single box sits at 0.
        for (int i = 0; i < gg.levelReward.Length - lv; i++)
        {
            var dd = gg.levelReward[i + lv];
            if (maxLayer > i)
            {
				int extX = 0;
                for (int j = 0; j < dd.Length; j++)
                {
	               
						if (dd.Length >1)
						{
							extX = j == 0 ? 300 : -300;
						}
						

                    GameObject boxObj = LoadControl.getAsset(CardResource.DAILY_REWARD_PREFABS_PATH_S);
                    GGameUtils.setCusParent(boxObj.transform, trapTrans);

                    boxObj.transform.localPosition = new Vector3(extX, skyLowBottom * i);
                    boxObj.name = "box" + i + "_" + (j + 1);
                    boxObjs.add(boxObj);
                }

            }
        }
    }

	private bool checkOpenBox(int nodeInstance)
	{
		if (needOpenBox)
		{
			needOpenBox = false;

			var cg = GConstellChallengeConfig.getG(_hme.constellChallenge.constellIdFromLv(_config.level));
			if (cg != null)
			{
				var cgInfos = new SList<ItemData>();
				var cgLen = 0;
				var beforeNum = 0;
				var num = _hme.constellChallenge.getLevelStage(_config.level);
				var cglv = _curLayer + num;
				// beforeNum counts the boxes of the earlier stages since the saved one, and
				// boxObjs was built in the same order. For example, saved stage 1 at layer 2, with
				// 2 and 1 boxes, gives indices 3 onward.
				if (cg.levelReward.Length > cglv)
				{
					cgLen = cg.levelReward[cglv].Length;
					for (int i = 0; i < cg.levelReward[cglv].Length; i++)
					{
						cgInfos.addAll(RewardConfig.get(cg.levelReward[cglv][i]).getShowItems());
					}

					if (_curLayer > 0)
					{
						for (int i = num; i < cglv; i++)
						{
							beforeNum += cg.levelReward[i].Length;
						}
					}
				}
				if (boxObjs != null && boxObjs.Count >= beforeNum + cgLen)
				{
					for (int i = beforeNum; i < beforeNum + cgLen; i++)
					{
						boxObjs[i].transform.Find("Image_open").gameObject.SetActive(true);
						boxObjs[i].transform.Find("Image_close").gameObject.SetActive(false);
					}
				}
				
				// Undo is turned off, and the advance waits until the reward popup hides, when
				// this layer's boxes are hidden.
				HGameUI.gameInner.bottomLogic.SetUndoActive(false);
				HGameUI.awesomeItem.setHideOverCall(()=>
				{
					if (boxObjs != null && boxObjs.Count >= beforeNum + cgLen)
					{
						for (int i = beforeNum; i < cgLen + beforeNum; i++)
						{
							boxObjs[i].gameObject.SetActive(false);
						}
					}
					moveDeskTable(nodeInstance);
				});
				HGameUI.awesomeItem.show(cgInfos);
				GGameC.player.dispatch(PLAYER_DONE_CONSTELLCHALLENGE, cglv + 1);
			}
			// Returns true whenever a box was pending, even without config, so that call does not
			// advance; the next call does.
			return true;
		}

		return false;
	}

	private void moveDownBox(float deskY)
	{
		if (boxObjs != null)
		{
			foreach (GameObject box in boxObjs)
			{
				box.transform.DOLocalMoveY(box.transform.localPosition.y + deskY, 1f); 
			}
		}

		if (_config.useType == 14)
		{
			// Per-layer spare counts refill the spare pile for the new layer.
			var cardCounts = _cardSceneData.getArraySpareCounts();
			if (cardCounts != null && cardCounts.Count > _curLayer)
			{
				var count = cardCounts[_curLayer];
				resetSpareCard(count);
				HGameC.card.GetGameInnerBase().SetMoreCardActive(false, true);
			}

			removeHandNode();
			refreshDeskSiblingIndex();
			addOneSpider();
			GetCardLockerPart().randomLockerSuit();
			if (moveDeskTableEliminateSpareCard && _spareList.length()>0)
			{
				moveDeskTableEliminateSpareCard = false;
				eliminateSpareCard(_spareList.get(0));
			}
			needOpenBox = true;//完成下一个阶段触发一次展示

			if (_config.levelArray.Length > _curLayer)
			{
                TriPeaks.Card.Shuffle.Reset();

				// The last-card win flag is set once the stage reaches the last levelArray entry;
				// for example, stage 1 plus layer 2 with four entries sets it.
				if ((_curLayer + _hme.constellChallenge.getLevelStage(_config.level))>= (_config.levelArray.Length-1))
				{
					_triggerLastCardWinner = true;
				}
					
				var lvCfg = GMapLevelConfig.getG(HGameC.player.hrole.getNewAbnTestType(), _config.levelArray[_curLayer]);
				// 1、获取卡牌数据
				var cardDataCollect = (LoadControl.getResource(string.Format(CardResource.CARD_DATA, TriPeaks.Card.CardUtility.GetCardNewPath(lvCfg.name))) as TriPeaks.Card.Node.NodeInfoCollection).Clone();
				Singleton<CardConditionUtil>.Instance.init(_config);
				_cardRandom = new CardCardDataUtil(cardDataCollect, lvCfg);
			}
		}
		else needOpenBox = false;
	}

    public override void dispose()
    {
        base.dispose();
        if (boxObjs != null)
        {
            // Boxes created in initDailyChallengeReward are destroyed along with the scene.
            foreach (GameObject box in boxObjs)
            {
                Object.Destroy(box);
            }
        }
    }
}
