/*
 * Holds one jam piece and drives its on-screen movement. BindElementData copies a JamData and
 * three callbacks, finds the Spine graphic, picture and cover children, and picks the view mode.
 * MoveToWaitArea walks the piece cell by cell along its path with chained DOTween moves and then
 * fires the wait-area callback. UpdateEliminateAreaIndex reparents the piece to a slot and either
 * runs MoveToEliminateArea, which ends in the eliminate-area callback, or a silent sideways
 * shuffle. The tween field holds the running move so Reset and UpdateEliminateAreaIndex can kill
 * it.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Spine;
using Spine.Unity;
using UnityEngine;
using Hotfix;

/// <summary>
/// Plain data carrier. BindElementData copies every field into an element, while
/// JamClearEliminateModule builds these with only id and jamType for its slot list.
/// </summary>
public class JamData
{
    /// <summary>
    /// 随机Key
    /// </summary>
    public int id;

    /// <summary>
    /// 对应实体
    /// </summary>
    public GameObject gameObject;

    /// <summary>
    /// 寻路列表
    /// </summary>
    public List<Vector2Int> pathList;

    /// <summary>
    /// 寻路起点
    /// </summary>
    public Vector2Int startPos;

    /// <summary>
    /// 消除方块类型
    /// </summary>
    public int jamType;

    /// <summary>
    /// 是否从仓库出来
    /// </summary>
    public bool isFormStorage;
}

/// <summary>
/// Fields are filled by BindElementData and cleared by Reset, so an instance can be bound again
/// after Reset.
/// </summary>
public class JamClearEliminateElement
{
    /// <summary>
    /// 随机Key
    /// </summary>
    public int id;

    /// <summary>
    /// 对应实体
    /// </summary>
    public GameObject gameObject;

    /// <summary>
    /// 寻路列表
    /// </summary>
    private List<Vector2Int> pathList;

    /// <summary>
    /// 寻路其实点
    /// </summary>
    private Vector2Int startPos;

    /// <summary>
    /// 消除方块类型
    /// </summary>
    public int jamType;

    /// <summary>
    /// 是否从仓库出来
    /// </summary>
    private bool isFormStorage;

    /// <summary>
    /// 当前消除区域index
    /// </summary>
    private int clearAreaIndex = -1;

    /// <summary>
    /// 抵达等待区域的处理
    /// </summary>
    private Action<JamClearEliminateElement> onEventJamMoveToWaitArea;
    
    /// <summary>
    /// 抵达消除区域的处理
    /// </summary>
    private Action<JamClearEliminateElement> onEventJamMoveToEliminateArea;

    /// <summary>
    /// 动画播放完毕的处理
    /// </summary>
    private Action<JamClearEliminateElement, bool> onEventEliminateAnimPlayEnd;
    
    /// <summary>
    /// 动效的transform
    /// </summary>
    private Transform animTransform;
    
    /// <summary>
    /// 动效组件
    /// </summary>
    private SkeletonGraphic anim;
    
    /// <summary>
    /// 图片对象
    /// </summary>
    private GameObject imageObj;

    /// <summary>
    /// 遮罩对象
    /// </summary>
    private GameObject imageCoverObj;

    /// <summary>
    /// 消除区域index
    /// </summary>
    private int eliminateAreaIndex;

    /// <summary>
    /// 消除区域对象
    /// </summary>
    private Transform eliminateAreaObj;

    /// <summary>
    /// 消除配对id列表
    /// </summary>
    public List<int> eliminateEntityIdList;
    
    /// <summary>
    /// 当前方向
    /// </summary>
    private JamClearActivityManager.Direction nowTowards;

    /// <summary>
    /// 当前执行动画
    /// </summary>
    private Tweener tween;

    /// <summary>
    /// Must run before any move method, since every one of them uses gameObject, animTransform and
    /// anim as set here. The cover is hidden, and ChangeViewModule decides whether the Spine
    /// graphic or the picture is visible.
    /// </summary>
    public void BindElementData(JamData jamData, 
        Action<JamClearEliminateElement> onEventJamMoveToWaitArea, 
        Action<JamClearEliminateElement> onEventJamMoveToEliminateArea, 
        Action<JamClearEliminateElement, bool> onEventEliminateAnimPlayEnd)
    {
        this.id = jamData.id;
        this.gameObject = jamData.gameObject;
        this.pathList = jamData.pathList;
        this.startPos = jamData.startPos;
        this.jamType = jamData.jamType;
        this.isFormStorage = jamData.isFormStorage;
        
        this.onEventJamMoveToWaitArea = onEventJamMoveToWaitArea;
        this.onEventJamMoveToEliminateArea = onEventJamMoveToEliminateArea;
        this.onEventEliminateAnimPlayEnd = onEventEliminateAnimPlayEnd;

        // The child layout is fixed: child 0 is the root that gets rotated. Inside it, child 1
        // carries the SkeletonGraphic and child 2 is the picture, whose child 1 is the cover.
        this.animTransform = gameObject.transform.GetChild(0);
        
        anim = this.animTransform.GetChild(1).GetComponent<SkeletonGraphic>();
        imageObj = animTransform.GetChild(2).gameObject;
        imageCoverObj = imageObj.transform.GetChild(1).gameObject;
        
        imageCoverObj.SetActive(false);
        
        ChangeViewModule();
    }

    /// <summary>
    /// Returns the element to its unbound state, using -1 as the empty marker for id, jamType and
    /// both area indexes. The GameObject itself is left untouched, so UnBindGameObject has to run
    /// first for the object to get its idle pose back. Kill(false) stops the tween without
    /// completing it, so its OnComplete and the wait or eliminate callback it would have fired do
    /// not run.
    /// </summary>
    public void Reset()
    {
        id = -1;
        gameObject = null;
        animTransform = null;
        anim = null;
        imageObj = null;
        imageCoverObj = null;
        pathList = null;
        startPos = Vector2Int.zero;
        jamType = -1;
        isFormStorage = false;
        clearAreaIndex = -1;
        eliminateAreaIndex = -1;
        eliminateAreaObj = null;
        onEventJamMoveToWaitArea = null;
        onEventJamMoveToEliminateArea = null;
        onEventEliminateAnimPlayEnd = null;
        eliminateEntityIdList = null;
        if (tween != null)
        {
            tween.Kill(false);
            tween = null;
        }
    }

    /// <summary>
    /// Hands the view object back to the caller and returns null when nothing is bound, so a second
    /// call does nothing. Rotation and animation are set to neutral idle first, so the released
    /// object looks plain when used again. imageObj and imageCoverObj keep their references until
    /// Reset.
    /// </summary>
    public GameObject UnBindGameObject()
    {
        if (gameObject == null)
        {
            return null;
        }
        animTransform.localEulerAngles = Vector3.zero;
        anim.AnimationState.SetAnimation(0, "idle", true);
        var destroyObj = gameObject;
        gameObject = null;
        animTransform = null;
        anim = null;
        return destroyObj;
    }
    
    /// <summary>
    /// Places the piece in a slot without motion: worldPositionStays false plus local position zero
    /// puts it at the slot's origin. Only eliminateAreaIndex is set; clearAreaIndex, which
    /// UpdateEliminateAreaIndex compares against, keeps its value.
    /// </summary>
    public void InitEliminateAreaIndex(int index, Transform areaObj)
    {
        this.eliminateAreaIndex = index;
        this.eliminateAreaObj = areaObj;
        
        gameObject.transform.SetParent(eliminateAreaObj.transform, false);
        gameObject.transform.localPosition = Vector3.zero;
        
        anim.AnimationState.SetAnimation(0, "idle", true);
        
        imageCoverObj.SetActive(false);
    }

    /// <summary>
    /// Keeps the caller's list reference, so later changes the caller makes to that list are seen
    /// here.
    /// </summary>
    public void BindEliminateEntityIdList(List<int> eliminateEntityIdList)
    {
        this.eliminateEntityIdList = eliminateEntityIdList;
    }

    /// <summary>
    /// 改变消除区域的位置
    /// </summary>
    public void UpdateEliminateAreaIndex(int index, Transform areaObj, bool needSendEndEvent)
    {
        // The same slot again is a no-op, but only once a slot is known; while clearAreaIndex is
        // -1, every index goes through.
        if (clearAreaIndex >= 0 && clearAreaIndex == index)
        {
            return;
        }
        
        // The first placement gives None, a larger index gives Right and a smaller one gives Left.
        // For example, slot 2 to slot 4 is Right and slot 4 to slot 1 is Left.
        var direction = clearAreaIndex < 0 ? JamClearActivityManager.Direction.None :
            clearAreaIndex < index ? JamClearActivityManager.Direction.Right : JamClearActivityManager.Direction.Left;
        clearAreaIndex = index;
        
        this.eliminateAreaObj = areaObj;
                
        // Killing without completion drops the previous move's OnComplete, so an unfinished path
        // step stops its chain. The new move starts from wherever the piece currently is on
        // screen.
        if (tween != null)
        {
            tween.Kill(false);
            tween = null;
        }
        
        // worldPositionStays true keeps the piece in place on screen. Its local position becomes
        // the offset from the new slot, which the following tween brings to zero.
        gameObject.transform.SetParent(eliminateAreaObj.transform, true);
        
        // True selects the arriving move, which ends in the eliminate-area callback. False selects
        // the sideways shuffle, which ends in idle without any callback.
        if (needSendEndEvent)
        {
            MoveToEliminateArea();
        }
        else
        {
            MoveToNewEliminateArea(direction);
        }
    }

    /// <summary>
    /// 去等待区域
    /// </summary>
    public void MoveToWaitArea()
    {
        // Clearing nowTowards makes the first step always start a run animation; the walk begins
        // at pathList index 0.
        nowTowards = JamClearActivityManager.Direction.None;
        MoveToNextGridPos(0);
    }

    /// <summary>
    /// 执行一次移动
    /// </summary>
    public void MoveToNextGridPos(int nowPosIndex)
    {
        // The method recurses through tween completion: each step moves one cell, and its
        // OnComplete calls this method with the next index. A 3-entry path makes two steps (0→1,
        // 1→2) and ends on the call with index 2. A path with one entry or none ends at once,
        // facing forward and idle, with the wait-area callback.
        if (nowPosIndex >= pathList.Count - 1)
        {
            animTransform.localEulerAngles = Vector3.zero;
            anim.AnimationState.SetAnimation(0, "idle", true);
            this.onEventJamMoveToWaitArea(this);   
        }
        else
        {
            var nowPos = pathList[nowPosIndex];
            var nextPos = pathList[nowPosIndex + 1];
            // The local nowTowards is this step's direction, while this.nowTowards still holds the
            // previous step's until the assignment below.
            var nowTowards = GetDirection(nowPos, nextPos);
            // levelManager's grid position is used as the piece's local target, with z forced to
            // 0.
            var nextWorldPos = JamClearActivityManager.Instance.levelManager.GetGridPos(nextPos.x, nextPos.y);
            var moveVector3 = new Vector3(nextWorldPos.x, nextWorldPos.y, 0);
            // A 180° turn around Y mirrors the piece for leftward steps; every other direction
            // faces unmirrored.
            animTransform.localEulerAngles = new Vector3(0, nowTowards == JamClearActivityManager.Direction.Left ? 180 : 0, 0);
                
            // The run animation restarts only when the direction changes, so a straight run keeps
            // one loop going across cells. run_b is used for up, run_f for down, and run_c for
            // sideways.
            if (this.nowTowards == JamClearActivityManager.Direction.None || this.nowTowards != nowTowards)
            {
                if (nowTowards == JamClearActivityManager.Direction.Up)
                {
                    anim.AnimationState.SetAnimation(0, "run_b", true);
                }
                else if (nowTowards == JamClearActivityManager.Direction.Down)
                {
                    anim.AnimationState.SetAnimation(0, "run_f", true);
                }
                else if (nowTowards == JamClearActivityManager.Direction.Left)
                {
                    anim.AnimationState.SetAnimation(0, "run_c", true);
                    animTransform.localEulerAngles = new Vector3(0,180,0);
                }
                else if (nowTowards == JamClearActivityManager.Direction.Right)
                {
                    anim.AnimationState.SetAnimation(0, "run_c", true);
                }
            }

            this.nowTowards = nowTowards;
            this.tween = gameObject.transform.DOLocalMove(moveVector3, AnimationTimer.JamMoveToNextGrid).OnComplete(() =>
            {
                tween = null;
                MoveToNextGridPos(nowPosIndex + 1);
            });
        }
    }
    
    /// <summary>
    /// 去消除区域
    /// </summary>
    public void MoveToEliminateArea()
    {
        // The angle is measured between straight down and the path from the piece to the slot
        // origin. For example, a piece at local (0,100) gives 0°, so run_f plays. A piece at
        // (100,100) gives 45°, so run_45c plays, mirrored because x > 0 means it moves left.
        var vector = Vector3.zero - gameObject.transform.localPosition;
        var angle = Vector3.Angle(Vector3.down, vector);
            
        animTransform.localEulerAngles = new Vector3(0,gameObject.transform.localPosition.x <= 0 ? 0 : 180,0);

        if (Math.Abs(angle) > 10)
        {
            anim.AnimationState.SetAnimation(0, "run_45c", true);
        }
        else
        {
            anim.AnimationState.SetAnimation(0, "run_f", true);
        }
        
        // On arrival the tween is cleared and the piece faces forward and idles before the
        // callback, so the callback sees a settled piece.
        this.tween = gameObject.transform.DOLocalMove(Vector3.zero, AnimationTimer.JamMoveToEliminateArea).OnComplete(() =>
        {
            tween = null;
            animTransform.localEulerAngles = Vector3.zero;
            anim.AnimationState.SetAnimation(0, "idle", true);
            this.onEventJamMoveToEliminateArea(this);
        });
    }

    /// <summary>
    /// 在消除区域内移动
    /// </summary>
    public void MoveToNewEliminateArea(JamClearActivityManager.Direction direction)
    {
        // Only Left and Right change animation or facing; Up, Down and None keep whatever is
        // playing. Completion returns to idle and fires no callback.
        if (direction == JamClearActivityManager.Direction.Left)
        {
            anim.AnimationState.SetAnimation(0, "run_c", true);
            animTransform.localEulerAngles = new Vector3(0,180,0);
        }
        else if (direction == JamClearActivityManager.Direction.Right)
        {
            anim.AnimationState.SetAnimation(0, "run_c", true);
        }
        
        this.tween = gameObject.transform.DOLocalMove(Vector3.zero, AnimationTimer.JamChangeGridInEliminateArea).OnComplete(() =>
        {
            tween = null;
            animTransform.localEulerAngles = Vector3.zero;
            anim.AnimationState.SetAnimation(0, "idle", true);
        });
    }
    
    /// <summary>
    /// 播放消除效果
    /// </summary>
    public void PlayEliminateAnimation(Transform eliminateAnimParent, bool needCallManager, int order)
    {
        // The rise of one grid height and the scale to 1.1 share a delay of (order - 1) steps.
        // Order 1 starts at once and order 3 waits two steps. Only the scale tween is stored in
        // tween, so a kill through that field leaves the rise running. run_f starts in OnPlay,
        // which fires once the delay has passed, and needCallManager is passed to the end callback
        // unchanged.
        gameObject.transform.SetParent(eliminateAnimParent, true);
        gameObject.transform.DOLocalMoveY(gameObject.transform.localPosition.y + 
                                          JamClearActivityManager.Instance.levelManager.gridSizeY, 
                AnimationTimer.JamScaleUpOnEliminate).SetDelay(AnimationTimer.JamDisappearDelayOnEliminate * (order - 1));

        this.tween = gameObject.transform.DOScale(new Vector3(1.1f, 1.1f, 1f), AnimationTimer.JamScaleUpOnEliminate)
            .SetDelay(AnimationTimer.JamDisappearDelayOnEliminate * (order - 1)).OnPlay(() =>
        {
            anim.AnimationState.SetAnimation(0, "run_f", true);
        }).OnComplete(() =>
        {
            this.tween = null;
            this.onEventEliminateAnimPlayEnd(this, needCallManager);
        });
    }

    /// <summary>
    /// Assumes adjacent cells that differ on one axis. With the same x, a greater current y means
    /// Down and anything else means Up, so equal positions give Up. Otherwise only x is compared.
    /// </summary>
    public JamClearActivityManager.Direction GetDirection(Vector2Int nowPos, Vector2Int nextPos)
    {
        if (nowPos.x == nextPos.x)
        {
            if (nowPos.y > nextPos.y)
            {
                return JamClearActivityManager.Direction.Down;
            }
            else
            {
                return JamClearActivityManager.Direction.Up;
            }
        }
        else
        {
            if (nowPos.x > nextPos.x)
            {
                return JamClearActivityManager.Direction.Left;
            }
            else
            {
                return JamClearActivityManager.Direction.Right;
            }
        }
    }

    /// <summary>
    /// GetJamViewModule true shows the static picture and false shows the Spine graphic, so exactly
    /// one of the two is active.
    /// </summary>
    public void ChangeViewModule()
    {
        anim.gameObject.SetActive(!JamClearActivityManager.Instance.GetJamViewModule());
        imageObj.SetActive(JamClearActivityManager.Instance.GetJamViewModule());
    }
}
