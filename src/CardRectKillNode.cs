/*
 * Implements a card that clears a row, a column, a square area or a cross of cards when it is
 * eliminated. rectKillType comes from the node parameters or from setRectTyperSize, and it selects
 * the Spine appear and idle clips, the size of nodeData.killRect set in setRect, and the effects
 * played in doEliminateOnce. doInitCardFront creates one collider object next to the card, or two
 * for the cross type. On elimination each BoxCollider2D grows by tween from a zero-width or
 * zero-height line to its full size. The object is then destroyed and the scene's afterRocketClear
 * runs. isInRectRange offers an arithmetic overlap test against the same rectangles.
 */
using DG.Tweening;
using hotfix;
using ShineEngine;
using Spine;
using Spine.Unity;
using System;
using TriPeaks.Card;
using TriPeaks.Global;
using UnityEngine;
using TriPeaks.EnumDeclare;

public class CardRectKillNode : CardBaseNode
{

    #region Anim

    /// <summary>
    /// The integer values are passed to playSpineAnim as clip indices. Appear and idle clips
    /// alternate, so each direction's idle value is its appear value plus one.
    /// </summary>
    public enum rectkillAnim
    {
        None = -1,
        Rectkill_Donw_Appear = 0,
        Rectkill_Donw_Idle = 1,
        Rectkill_left_Appear = 2,
        Rectkill_left_Idle = 3,
        Rectkill_up_Appear = 4,
        Rectkill_up_Idle = 5,
    }

    #endregion

    //行消除或者列消除Main部分碰撞体
    private RectTransform _colliderTransform;
    //附着den部分碰撞体
    private RectTransform _colliderTransform2;

    /// <summary>
    /// Only a HorizontalKill reward in setRectTyperSize sets this to true. playIdle1 reads it for
    /// the cross type only.
    /// </summary>
    private bool _isHorizontal;
    public enum RocketDirection
    {
        /// <summary>
        /// 上
        /// </summary>
        UP = 0,
        /// <summary>
        /// 下
        /// </summary>
        DOWN = 1,
        /// <summary>
        /// 左
        /// </summary>
        LEFT = 2,
        /// <summary>
        /// 右
        /// </summary>
        RIGHT = 3,
    }
    /// <summary>
    /// Seconds each rocket takes to fly outward in rocketMove.
    /// </summary>
    private float _rocketMoveTime = 3f;
    //消除范围的宽和高
    private float _crossWidth;
    private float _crossHeight;

    /// <summary>
    /// Stays 0 when nothing sets it. With 0, setRect leaves killRect unchanged and doEliminateOnce
    /// takes the column branch.
    /// </summary>
    private int rectKillType;//1、行消， 2、列消， 3、爆炸  4、十字消除

    public override void doInit(NodeData cardNodeData)
    {
        base.doInit(cardNodeData);
        // The first node parameter becomes the type through getGameInstance. Without parameters,
        // any value set earlier by setRectTyperSize is kept.
        if (nodeData.nodeParams != null && nodeData.nodeParams.Count > 0)
        {
            rectKillType = getGameInstance(nodeData.nodeParams[0]);
        }
        _cardPropData = new CardPropData(
                _animRootTransform,
                CardResource.RECTKILL_SPINE_ANIM_CLIP_NAME_STRINGS,
                -1,
                CardResource.RECTKILL_CARD_SKELETON_DATA_PATH_S
                );
        _cardPropData.propGameObj.SetActive(true);
        _localRotation = Vector3.zero;
        _rotateTransform.localRotation = Quaternion.identity;
        // The appear clip plays here only when the data asks for an immediate show. Otherwise
        // turnBackToFrontMedian starts it when the card flips face up.
        if (cardNodeData.initNeedShow)
        {
            this.playAnim();
        }
    }

    /// <summary>
    /// 测试炸弹牌初始化
    /// </summary>
    public override void initTester(CardNodeData InNodeData)
    {
        base.initTester(InNodeData);
        if (nodeData.nodeParams != null && nodeData.nodeParams.Count > 0)
        {
            rectKillType = getGameInstance(nodeData.nodeParams[0]);
        }
        // These describe the vertical bar of a cross: rectKillCross[1] card widths wide and 2 ×
        // BASE_HEIGHT tall. The horizontal bar comes from setRect using rectKillCross[0].
        _crossWidth = CardResource.NODE_RECT_SIZE_VECTOR2.x * GGlobal.rectKillCross[1];
        _crossHeight = TriPeaks.Global.ConstData.BASE_HEIGHT * 2;
        this.setRect();
    }


    /// <summary>
    /// 是否允许堆叠兑换消除
    /// </summary>
    public override bool canBeDeepEliminate()
    {
        return true;
    }

    protected override void doInitCardFront()
    {
        base.doInitCardFront();
        _crossWidth = CardResource.NODE_RECT_SIZE_VECTOR2.x * GGlobal.rectKillCross[1];
        _crossHeight = TriPeaks.Global.ConstData.BASE_HEIGHT * 2;
        // Every type gets the main collider. Only type 4 gets a second collider for the vertical
        // bar of the cross, so _colliderTransform2 stays null for the other types.
        setColliderTrans(ref _colliderTransform);
        if (rectKillType == 4)
        {
            setColliderTrans(ref _colliderTransform2);
        }
        this.setRect();
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    private void playAnim()
    {
        // Types 2 and 4, and any unlisted value, keep the downward appear clip. Type 4 therefore
        // appears facing down even when playIdle1 later picks the left idle.
        int animType = (int)rectkillAnim.Rectkill_Donw_Appear;
        switch (rectKillType)
        {
            case 1:
                animType = (int)rectkillAnim.Rectkill_left_Appear;
                break;
            case 2:
                animType = (int)rectkillAnim.Rectkill_Donw_Appear;
                break;
            case 3:
                animType = (int)rectkillAnim.Rectkill_up_Appear;
                break;
            case 4:
                break;
        }
        var trackEntry = _cardPropData.playSpineAnim(animType, false);
        // Ending the track at 0.2 seconds makes Complete fire early, which moves the card to its
        // looping idle through playSpineAnimOver.
        trackEntry.AnimationEnd = 0.2f;
        trackEntry.Complete += this.playSpineAnimOver;
    }

    /// <summary>
    /// 翻正开始
    /// </summary>
    protected override void turnBackToFrontMedian()
    {
        // Only a card with nothing stacked on top plays its appear clip while flipping.
        if (_nodeData.upNodes.Count == 0)
        {
            this.playAnim();
        }
        // The prop starts edge-on at -90° around Y and turns to 0° with an OutCubic ease, giving
        // the second half of the flip.
        _cardPropData.propTrans.localRotation = Quaternion.AngleAxis(-90, Vector3.up);
        _cardPropData.propTrans.DOLocalRotateQuaternion(Quaternion.AngleAxis(0, Vector3.up), CardResource.TURN_BACK_TO_FRONT_TIME_F)
            .SetEase(Ease.OutCubic);
        _cardPropData.propGameObj.SetActive(true);
        // The colliders were re-parented to the card's parent in setColliderTrans. Copying the
        // card's local position keeps them on the card in that shared space.
        _colliderTransform.localPosition = transform.localPosition;
        if (null != _colliderTransform2)
        {
            _colliderTransform2.localPosition = transform.localPosition;
        }
        base.turnBackToFrontMedian();
    }

    protected override void playSpineAnimOver(TrackEntry entry)
    {
        base.playSpineAnimOver(entry);
        playIdle1();
    }

    /// <summary>
    /// 播放循环1动画
    /// </summary>
    private void playIdle1()
    {
        int animType = (int)rectkillAnim.Rectkill_Donw_Idle;
        switch (rectKillType)
        {
            case 1:
                animType = (int)rectkillAnim.Rectkill_left_Idle;
                break;
            case 2:
                animType = (int)rectkillAnim.Rectkill_Donw_Idle;
                break;
            case 3:
                animType = (int)rectkillAnim.Rectkill_up_Idle;
                break;
            case 4:
                if (_isHorizontal)
                {
                    animType = (int)rectkillAnim.Rectkill_left_Idle;
                }
                else
                {
                    animType = (int)rectkillAnim.Rectkill_Donw_Idle;
                }
                break;
        }
        _cardPropData.playSpineAnim(animType, true);
    }

    /// <summary>
    /// 设置范围尺寸
    /// </summary>
    private void setRect()
    {
        // Row (1) and cross (4) rects are 2 × BASE_WIDTH wide, so they reach the full width in
        // both directions from any column. Their height is a number of card heights. Column (2)
        // mirrors this. For the bomb (3), if rectKillAoe were 3, the area would be 3 × 3 card
        // sizes, or 6 × 6 while item tool 123 is active.
        switch (rectKillType)
        {
            case 1:
                _nodeData.killRect.width = ConstData.BASE_WIDTH * 2;
                _nodeData.killRect.height = CardResource.NODE_RECT_SIZE_VECTOR2.y * GGlobal.rectKillH;
                break;
            case 2:
                _nodeData.killRect.width = CardResource.NODE_RECT_SIZE_VECTOR2.x * GGlobal.rectKillP;
                _nodeData.killRect.height = ConstData.BASE_HEIGHT * 2;
                break;
            case 3:
                bool isCrossKill = _scene.GetGamePropPart().getItemToolStatus(123);
                int boomWidth = isCrossKill ? 2 : 1;
                _nodeData.killRect.width = CardResource.NODE_RECT_SIZE_VECTOR2.x * GGlobal.rectKillAoe * boomWidth;
                _nodeData.killRect.height = CardResource.NODE_RECT_SIZE_VECTOR2.y * GGlobal.rectKillAoe * boomWidth;
                break;
            case 4:
                _nodeData.killRect.width = ConstData.BASE_WIDTH * 2;
                _nodeData.killRect.height = CardResource.NODE_RECT_SIZE_VECTOR2.y * GGlobal.rectKillCross[0];
                break;
        }
    }

    /// <summary>
    /// 初始化消除范围
    /// </summary>
    private void setColliderTrans(ref RectTransform rectTransform)
    {
        // The Rigidbody2D has zero gravity and every axis frozen, so the collider never moves
        // under physics. The box starts at size zero and touches nothing until doEliminateOnce
        // grows it.
        var go = new GameObject();
        go.name = CardResource.RECTKILL_COLLIDER_PREFIX + transform.name;
        var rg2d = go.AddComponent<Rigidbody2D>();
        rg2d.mass = 0;
        rg2d.gravityScale = 0;
        rg2d.constraints = RigidbodyConstraints2D.FreezeAll;
        rectTransform = go.AddComponent<RectTransform>();
        // The object is first parented to the card without keeping world position, so
        // anchoredPosition is read relative to the card. It is then moved to the card's parent
        // while keeping its world position, so it outlives the card being hidden at elimination.
        UGUITools.SetCustomerParent(go.transform, transform, false);
        rectTransform.anchoredPosition = new Vector2(_nodeData.killRect.x, _nodeData.killRect.y);
        var bc2d = go.AddComponent<BoxCollider2D>();
        bc2d.size = Vector2.zero;
        UGUITools.SetCustomerParent(go.transform, transform.parent, true);
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// InDouble turns a horizontal or vertical kill into the cross type 4. _isHorizontal is reset
    /// first, so only HorizontalKill leaves it true. Other reward types leave rectKillType
    /// unchanged.
    /// </summary>
    public void setRectTyperSize(int InRewardType, bool InDouble = false)
    {
        if (InDouble)
        {
            Debug.Log("十字消除");
        }
        _isHorizontal = false;
        switch (InRewardType)
        {
            case (int)RewardType.BoomKill:
                rectKillType = 3;
                break;
            case (int)RewardType.HorizontalKill:
                rectKillType = 1;
                if (InDouble)
                {
                    rectKillType = 4;
                }
                _isHorizontal = true;
                break;
            case (int)RewardType.VerticalKill:
                rectKillType = 2;
                if (InDouble)
                {
                    rectKillType = 4;
                }
                break;
        }
    }

    protected override void doEliminateOnce()
    {
        base.doEliminateOnce();
        // Type 3 is the bomb. Every other value takes the rocket branch.
        if (rectKillType != 3)
        {
            GMainC.audio.playSoundByID(51,true);
            var killAppear = ShineEngine.LoadControl.getAsset(CardResource.KILL_APPEAR_PREFABS_PATH_S);
            killAppear.transform.SetParent(_scene.cardShowRoot);
            killAppear.transform.localPosition = transform.localPosition;
            killAppear.transform.localScale = Vector3.one;
            // The flash is created at scale 1, so this tween only acts as a 0.5-second timer
            // before the flash is destroyed.
            killAppear.transform.DOScaleX(1, 0.5f).OnComplete(() =>
            {
                GameObject.Destroy(killAppear);
            });

            if (rectKillType == 4)
            {
                // The main collider starts as a full-height line of zero width. The tween after
                // these branches widens it into the horizontal band. The second collider starts as
                // a _crossWidth-wide line of zero height and grows downward and upward to
                // _crossHeight.
                _colliderTransform.GetComponent<BoxCollider2D>().size =
                    new Vector2(0, _nodeData.killRect.height);
                _colliderTransform2.GetComponent<BoxCollider2D>().size =
                   new Vector2(_crossWidth, 0);
                rocketMove(RocketDirection.LEFT);
                rocketMove(RocketDirection.RIGHT);
                rocketMove(RocketDirection.UP);
                rocketMove(RocketDirection.DOWN);
                DOTween.To
                    (
                        () => _colliderTransform2.GetComponent<BoxCollider2D>().size,
                        x => _colliderTransform2.GetComponent<BoxCollider2D>().size = x,
                        new Vector2(_crossWidth, _crossHeight),
                        CardResource.RECTKILL_DESTROY_TIME_F
                    ).OnComplete(() =>
                    {
                        GameObject.Destroy(_colliderTransform2.gameObject);
                    });

            }
            else if (rectKillType == 1)
            {
                _colliderTransform.GetComponent<BoxCollider2D>().size =
                    new Vector2(0, _nodeData.killRect.height);
                rocketMove(RocketDirection.LEFT);
                rocketMove(RocketDirection.RIGHT);
            }
            else
            {
                // Covers the column type 2 and any other value besides 1, 3 and 4. The collider
                // starts as a full-width line of zero height and the tween grows it vertically.
                _colliderTransform.GetComponent<BoxCollider2D>().size =
                    new Vector2(_nodeData.killRect.width, 0);
                rocketMove(RocketDirection.UP);
                rocketMove(RocketDirection.DOWN);
            }
        }
        else
        {
            // The bomb fires no rockets. The main collider grows from the zero size it got in
            // setColliderTrans straight to the full square.
            GMainC.audio.playSoundByID(43,true);
            var killBoom = ShineEngine.LoadControl.getAsset(CardResource.RECTBOOM_PREFABS_PATH_S);
            Transform boomTransform = killBoom.transform;
            boomTransform.SetParent(_scene.cardShowRoot);
            boomTransform.localPosition = transform.localPosition;
            boomTransform.localRotation = Quaternion.identity;
            boomTransform.localScale = Vector3.one;
            boomTransform.Find("Anim").GetComponent<SkeletonAnimation>().state.SetAnimation(0, "animation", false).Complete += delegate (TrackEntry trackEntry) {
                UnityEngine.Object.Destroy(killBoom);
            };
        }

        //主要范围做爆炸消除只需要时间调整为0即可
        DOTween.To
            (
                () => _colliderTransform.GetComponent<BoxCollider2D>().size,
                x => _colliderTransform.GetComponent<BoxCollider2D>().size = x,
                new Vector2(_nodeData.killRect.width, _nodeData.killRect.height),
                CardResource.RECTKILL_DESTROY_TIME_F
            ).OnComplete(() =>
            {
                // afterRocketClear runs once per elimination, and only from the main collider. The
                // cross's second collider is destroyed by its own tween without this callback.
                GameObject.Destroy(_colliderTransform.gameObject);
                _scene.afterRocketClear();
            });

        // The card hides at once, while the colliders and effects continue on the card's parent
        // and scene roots.
        HGameUI.gameInner.rewardLogic.ClearCurRewardTypeState();
        transform.gameObject.SetActive(false);
    }

    /// <summary>
    /// Each rocket moves along one axis to ±BASE_HEIGHT or ±BASE_WIDTH in desktopTrans local space
    /// over _rocketMoveTime, and is destroyed on arrival.
    /// </summary>
    private void rocketMove(RocketDirection direction)
    {
        GameObject killObj;
        switch (direction)
        {
            case RocketDirection.UP:
                killObj = createRocket(CardResource.KILL_UP_PREFABS_PATH_S);
                killObj.transform.DOLocalMoveY(ConstData.BASE_HEIGHT, _rocketMoveTime).OnComplete(() =>
                {
                    GameObject.Destroy(killObj);
                });
                break;
            case RocketDirection.DOWN:
                killObj = createRocket(CardResource.KILL_DOWN_PREFABS_PATH_S);
                killObj.transform.DOLocalMoveY(-ConstData.BASE_HEIGHT, _rocketMoveTime).OnComplete(() =>
                {
                    GameObject.Destroy(killObj);
                });
                break;
            case RocketDirection.LEFT:
                killObj = createRocket(CardResource.KILL_LEFT_PREFABS_PATH_S);
                killObj.transform.DOLocalMoveX(ConstData.BASE_WIDTH, _rocketMoveTime).OnComplete(() =>
                {
                    GameObject.Destroy(killObj);
                });
                break;
            case RocketDirection.RIGHT:
                killObj = createRocket(CardResource.KILL_RIGHT_PREFABS_PATH_S);
                killObj.transform.DOLocalMoveX(-ConstData.BASE_WIDTH, _rocketMoveTime).OnComplete(() =>
                {
                    GameObject.Destroy(killObj);
                });
                break;
        }

    }

    private GameObject createRocket(string killObjPath)
    {
        // The rocket is placed under desktopTrans at the card's local position, so the two
        // positions are taken to share one local space.
        var rocket = ShineEngine.LoadControl.getAsset(killObjPath);
        rocket.transform.SetParent(_scene.desktopTrans);
        rocket.transform.localPosition = transform.localPosition;
        rocket.transform.localScale = Vector3.one;
        return rocket;
    }

    /// <summary>
    /// 当前牌是否在消除范围
    /// </summary>
    /// <param name="killNode"></param>
    /// <returns></returns>
    public bool isInRectRange(CardBaseNode killNode)
    {
        // Two card-sized boxes overlap when their centres are closer than half the sum of their
        // sizes. For example, a 300-wide killRect and a 100-wide card give killXRange 200: a card
        // 150 away in x is in range, but one exactly 200 away is not, because the test is strict.
        var killXRange = ((nodeData.killRect.width + CardResource.NODE_RECT_SIZE_VECTOR2.x) / 2);
        var killYRange = ((nodeData.killRect.height + CardResource.NODE_RECT_SIZE_VECTOR2.y) / 2);

        var result = Math.Abs(nodeData.localPosition.x - killNode.nodeData.localPosition.x) < killXRange
           && Math.Abs(nodeData.localPosition.y - killNode.nodeData.localPosition.y) < killYRange;

        //十字消除需要做额外判断,判断对象是否在十字交叉点内部
        if (rectKillType == 4)
        {
            // The cross type also accepts cards that fall inside the vertical bar, so a card
            // counts if it hits either bar.
            var crossWidth = _crossWidth;
            var crossHeight = _crossHeight;
            var result2 = Math.Abs(nodeData.localPosition.x - killNode.nodeData.localPosition.x) < (crossWidth + CardResource.NODE_RECT_SIZE_VECTOR2.x) / 2
                                && Math.Abs(nodeData.localPosition.y - killNode.nodeData.localPosition.y) < (crossHeight + CardResource.NODE_RECT_SIZE_VECTOR2.y) / 2;
            return result || result2;
        }
        return result;
    }

    protected override int[] makeOperationArgs()
    {
        // The tuple (Boom, 0) identifies this card's operation.
        return new int[] { (int)GameOperation.Boom, 0 };
    }
}
