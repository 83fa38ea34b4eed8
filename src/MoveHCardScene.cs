/*
 * Scrolls a wide desktop sideways. After a click, listener call or catch, every desktop card
 * shifts left by the smaller of two amounts: how far the rightmost card overflows a right limit,
 * and the slack between the leftmost card and a left limit that advances with a wall. beforeStart
 * must run first to find the border cards and place the desktop. moveLeft and moveComplete share a
 * counter, so input stays off until every card tween reports back. Cards past _rightShowPosX carry
 * a fade buff.
 */
using System.Collections;
using DG.Tweening;
using ShineEngine;
using Spine;
using UnityEngine;

/// <summary> 横版卡牌显示层
/// 
/// </summary>
public class MoveHCardScene : CardSceneBase
{
	/// <summary>
	/// Buff id added to cards right of _rightShowPosX and removed once they are back in view.
	/// </summary>
	private const int BUFF_FADE = 3;

	private int _leftCardInstance;
	private int _rightCardInstance;
	private int leftPosX;
	private int _rightShowPosX;
	private int spareMoveWallCount;
	private int wallCount;

	/// <summary>
	/// Set once the rightmost card fits inside the right limit; until then checkDeskCount always
	/// passes.
	/// </summary>
	private bool isMoveToEnd = false;

	public bool isMoving = false;
	private int moveCompleteCount;
	private System.Action moveOver;

	public MoveHCardScene(GMapLevelConfig config, Transform parenTransform) : base(config, parenTransform)
	{
	}

	protected override bool IsMoving()
	{
		return isMoving;
	}

	protected override void computeScaleOfDesktop()
	{
		desktopScale = 1f;
		handScale = CardResource.cardBottomScale;
    }

	protected override void beforeStart()
	{
		isMoveToEnd = false;
		isMoving = false;
		// One more than the configured spare spacing. eliminateSpareCardFinish counts it down and
		// moves the wall at zero, so a spacing of 2 moves the wall on every third spare
		// elimination.
		spareMoveWallCount = GGlobal.moveHSpareSpace + 1;
		wallCount = 0;
		leftPosX = -960;
		_rightShowPosX = (int)TriPeaks.Global.ConstData.BASE_WIDTH / 2 - 160;
        findBorderCard();

		// If the rightmost card starts beyond the show position, the desktop is pushed left by
		// that overflow plus 200; moveCamera then tweens it to MOVE_HORIZENTAL_X_DELTA.
		var offsetX = _nodeMap.get(_rightCardInstance).transform.localPosition.x - _rightShowPosX;

		if (offsetX > 0)
		{
			_desktopTrans.localPosition = new Vector3(-offsetX - 200, _desktopTrans.localPosition.y);
		}
		trapTrans.localPosition = new Vector3(CardResource.MOVE_HORIZENTAL_X_DELTA, trapTrans.localPosition.y);
		topTrans.localPosition = new Vector3(CardResource.MOVE_HORIZENTAL_X_DELTA, topTrans.localPosition.y);

		for (var i = 0; i < _spareList.Count; i++)
        {
			var node = _nodeMap.get(_spareList.get(i));
			node.spareEndPos = node.transform.localPosition;
		}
	}

	protected override IEnumerator moveCamera()
	{
		yield return wait05;
		// Input stays off for the 0.8 s tween, and the wait08 yield matches it before border cards
		// are faded.
		allclickEnable(false, false);
		_desktopTrans.DOLocalMoveX(CardResource.MOVE_HORIZENTAL_X_DELTA, 0.8f);
		//控制棋牌相关的不能点击和拖动
		yield return wait08;
		allclickEnable(true, true);
		fadeBorderCard();
	}

	protected override void CopyDesktopData()
	{
        isOpenGyro = false;

	}

	/// <summary>
	/// 点击桌面牌后需要做的移动
	/// nodeInstance是点击的桌面牌ID
	/// </summary>
	protected override void moveDeskTable(int nodeInstance)
	{
		//如果有触发的陷阱卡，跳出，不做任何处理
		if (hasTrapCard()) return;

		if (!canMoveDeskTable)
			return;

        //监听器的时候执行
        if (nodeInstance == -1)
        {
            checkCardPos();
        }
        else
        {//点击的时候执行
			if (!_desktopSets.contains(_leftCardInstance))
			{
				if (GetGameInner().rewardLogic.isGenRocket(nodeInstance))
				{
					return;
				}
				checkCardPos();
			}
		}
	}

	/// <summary>
	/// 点击桌面牌完成牌的位置移动之后，需要根据卡牌的位置移动牌面
	/// </summary>
	public override void afterCatchMoveOut()
	{
		base.afterCatchMoveOut();
		if (hasTrapCard()) return;//如果有触发的陷阱卡，跳出，不做任何处理

		checkCardPos();
	}

	private void checkCardPos()
	{
		findBorderCard();
		var leftCard = _nodeMap.get(_leftCardInstance);
		var rightCard =_nodeMap.get(_rightCardInstance);
		if (leftCard != null && rightCard != null)
		{
			// delta1 is the slack left of the left card, and delta2 is the overflow right of the
			// right card. For example, with delta1 100 and delta2 300 the desk moves 100 and the
			// end is not reached; with delta2 80 it moves 80 and the end is marked.
			var delta1 = leftCard.getNodeLeft() - leftPosX;
			var delta2 = rightCard.getNodeRight() - CardResource.MOVE_HORIZENTAL_RIGHT_POS_X;
			if (delta2 > 0)
			{
				isMoving = true;;
				moveLeft(delta2 < delta1 ? delta2 : delta1, () =>
					{
						isMoving = false;
						_levelChestTvPart.checkGenActivityBalloon();
						checkEndBtnState();
					}
				);
				if (delta2 < delta1)
				{
	                GetGameInner().GameInnerMobileView.showRight();
					showLeft(false);
					isMoveToEnd = true;
				}
				else
				{
					GetGameInner().GameInnerMobileView.showRight(false);
					showLeft();
				}
			}
			else
			{
                // Nothing overflows on the right, so nothing moves and only the end state is set.
                GetGameInner().GameInnerMobileView.showRight();
                showLeft(false);
                isMoveToEnd = true;
            }
            
		}
	}

	private void moveLeft(float moveX,System.Action callback=null)
	{
		if (moveX > 0 && moveX < 0.00001f)//移动距离为正数，但是小于 0.00001f时，可能会触发其他的动画，所以这里包一下,
		{
			return;
		}
        resetTrapNode();
        allclickEnable(false, false);
		// The counter and callback are shared with moveComplete; starting a new move resets both.
		moveCompleteCount = 0;
		moveOver = callback;
		foreach (int instanceID in _desktopSets)
		{
			var cardNode = _nodeMap.get(instanceID);
			if (cardNode != null)
			{
				cardNode.moveHorizontal(-moveX, moveComplete);
			}

			Transform rectTrans;
			// Kill colliders named by prefix plus instance id are shifted by the same amount as
			// their card.
			if (null != (rectTrans =desktopTrans.Find(CardResource.RECTKILL_COLLIDER_PREFIX + instanceID)))
			{
				rectTrans.localPosition += new Vector3(- moveX, 0);
			}
		}
		moveTicket(-moveX);
	}

	private void moveComplete()
	{
		moveCompleteCount++;
		// Each card tween reports once; only the report that brings the count up to the desk set
		// size restores input and runs moveOver.
		if (moveCompleteCount >= _desktopSets.Count)
		{
			allclickEnable(true, true);
			clearOperate();
			fadeBorderCard();
			if (moveOver != null) moveOver();
		}
	}

	private void findBorderCard()
	{
		// The ±5000 values are sentinels; with an empty desk set the stored instance ids are left
		// unchanged.
		var left = 5000f;
		var right = -5000f;
		foreach (int instanceID in _desktopSets)
		{
			var card = _nodeMap.get(instanceID);
			if (card != null)
			{
				var ln = card.getNodeLeft();
				if (left > ln)
				{
					left = ln;
					_leftCardInstance = card.instanceID;
				}

				var rn = card.getNodeRight();
				if (right < rn)
				{
					right = rn;
					_rightCardInstance = card.instanceID;
				}
			}
		}
	}

	private void fadeBorderCard()
	{
        _desktopSets.forEach((instanceID) =>
		{
			var card = _nodeMap.get(instanceID);
			if (card != null)
			{
				if (card.transform.localPosition.x > _rightShowPosX)
				{
					if (!card.hasBuff(BUFF_FADE))
                    {
						card.addBuff(BUFF_FADE);
					}
					card.hideTooltip();
				}
                else
                {
                    card.removeBuff(BUFF_FADE);
				}
			}
		});
	}

	protected override IEnumerator cardStartAnim()
	{
		//移动到屏蔽之前，需要标志为已经移动,屏蔽桌面牌动画播放
		foreach (int instanceID in _desktopSets)
		{
			var cardNode = _nodeMap.get(instanceID);
			//特殊处理，android环境下，BeforeCardMoveIn会失败
			if (cardNode != null && cardNode.nodeData.initNeedShow)
			{
				cardNode.MuteSound = true;
				cardNode.turnBackToFront(cardNode.playShakeBFAnim);
			}
		}
		yield return wait1;
	}

	protected override void eliminateSpareCardFinish()
	{
		base.eliminateSpareCardFinish();
		// Scene type 2 has no wall steps, and cardSceneParam caps how many steps happen.
		if (_config.cardSceneType == 2 || wallCount >= _config.cardSceneParam)
			return;
		spareMoveWallCount--;
		if (spareMoveWallCount < 1)
		{
			// The slack is measured only while the right side is showing; otherwise it stays 0.
			float delta = 0;
 
			if (GetGameInner().GameInnerMobileView.isShowRight())
			{
				findBorderCard();
				var leftCard =_nodeMap.get(_leftCardInstance);
				var rightCard = _nodeMap.get(_rightCardInstance);
				if (leftCard != null && rightCard != null)
				{
					var d = leftCard.getNodeLeft() - leftPosX;
					if (d >= 0)
					{
						delta = d;
					}
				}
			}
			if (delta < CardResource.NODE_RECT_SIZE_VECTOR2.x)
			{
				// A negative amount passed to moveLeft shifts cards right. With a node width of
				// 150 and a slack of 50, the cards move 100 to the right after the wall wait, and
				// then positions are rechecked.
				TimeDriver.instance.setTimeOut(() =>
				{
					moveLeft(-CardResource.NODE_RECT_SIZE_VECTOR2.x + delta, ()=>{
						checkCardPos();
					});
				},CardResource.MOVE_HORIZONTAL_WALL_WAIT);
			}
			wallCount++;
            // The left limit moves one node width per step, giving -960 plus twice the width after
            // the second step.
            leftPosX = -960 + wallCount * (int)CardResource.NODE_RECT_SIZE_VECTOR2.x;
			moveWall(CardResource.NODE_RECT_SIZE_VECTOR2.x);
			spareMoveWallCount = GGlobal.moveHSpareSpace + 1;
		}
	}

	private void moveWall(float delta)
	{
		TimeDriver.instance.setTimeOut( () =>
			{
				start_left.transform.DOLocalMoveX(start_left.transform.localPosition.x + delta,
					CardResource.MOVE_HORIZONTAL_DESKTOP_MOVE); },CardResource.MOVE_HORIZONTAL_WALL_WAIT);

		leftBear.transform.localScale = new Vector3(0.007f,0.007f);
		leftBear.transform.localPosition = bearPos;

		leftBear.timeScale = 1.5f;
		leftBear.AnimationState.SetAnimation(0, "tui_02", false);
		leftBear.AnimationState.AddAnimation(0, "tui_02", false, 0f).Complete += (TrackEntry tracky) =>
		{
			leftBear.transform.localScale = new Vector3(-0.007f, 0.007f);
			leftBear.transform.localPosition = bearPos + new Vector3(20, 0);
			leftBear.AnimationState.AddAnimation(0, "xiuxi", true, 0f);
		};
	}

	public override bool isInCurScreen(int instanceID)
	{
		return _desktopSets.contains(instanceID);
	}

	protected override void backOperateSpare(CardBaseNode cardBaseNode)
	{
		base.backOperateSpare(cardBaseNode);
		// Undoing a spare gives back one step of the wall countdown.
		spareMoveWallCount++;
	}

	public override bool checkDeskCount(int count)
	{
		return base.checkDeskCount(count) || !isMoveToEnd;
	}

	public override bool useFakeRandom()
	{
		return false;
	}
}
