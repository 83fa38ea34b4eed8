/*
 * Defines the elements that sit in board cells. A base class holds the cell's type, blocking flag,
 * bound view object, grid data and owning grid, and subclasses cover empty cells, jams, boxes,
 * bolt head, middle and tail pieces, keys and locks. An element gets its data through BindData and
 * its grid through BindGrid, then a view object through BindGameObject, which finds parts of that
 * object's child hierarchy by index. Several subclasses read gridData while binding, so data must
 * be bound first. UnBindGameObject resets what the animations changed and hands the view object
 * back to the caller. The neighbour-change hooks and animation methods are empty virtuals;
 * subclasses override them to call into the level manager singleton or to run DOTween tweens that
 * report completion through a callback.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    /// <summary>
    /// Only sets its type and blocking flag; all of its behaviour comes from the base class's empty
    /// virtuals.
    /// </summary>
    public class JamClearBoltHeadElement : JamClearElementBase
    {
        public JamClearBoltHeadElement()
        {
            this.type = JamClearActivityManager.ElementType.BoltHead;
            this.isBlock = true;
        }
    }
    
    /// <summary>
    /// Shows one of four directional child objects, chosen from gridData.Towards, and slides that
    /// child one cell along its axis when deleted.
    /// </summary>
    public class JamClearBoltMiddleElement : JamClearElementBase
    {
        /// <summary>
        /// The active directional child; null whenever no view object is bound.
        /// </summary>
        private Transform animTransform;

        public JamClearBoltMiddleElement()
        {
            this.type = JamClearActivityManager.ElementType.BoltMiddle;
            this.isBlock = true;
        }

        public override void BindGameObject(GameObject gameObject)
        {
            base.BindGameObject(gameObject);
            // Requires BindData first, since Towards is read here. Left uses child 0, Down child
            // 1, Up child 2 and Right child 3; any other value, such as None, falls through to
            // child 0.
            var direction = (JamClearActivityManager.Direction)this.gridData.Towards;
            int childIndex = 0;
            if (direction == JamClearActivityManager.Direction.Up)
            {
                childIndex = 2;
            }
            else if (direction == JamClearActivityManager.Direction.Down)
            {
                childIndex = 1;
            }
            else if (direction == JamClearActivityManager.Direction.Left)
            {
                childIndex = 0;
            }
            else if (direction == JamClearActivityManager.Direction.Right)
            {
                childIndex = 3;
            }
            this.animTransform = gameObject.transform.GetChild(childIndex);
            // Only the chosen child is switched on. UnBindGameObject switches it off again, so the
            // next binding starts with just its own child visible.
            this.animTransform.gameObject.SetActive(true);
        }

        public override GameObject UnBindGameObject()
        {
            // A second call finds gameObject null, returns null and touches nothing.
            if (this.gameObject == null) return null;
            // Undo the slide from PlayDeleteAnimation before handing the object back.
            this.animTransform.localPosition = Vector3.zero;
            this.animTransform.localEulerAngles = Vector3.zero;
            this.animTransform.gameObject.SetActive(false);
            var go = this.gameObject;
            this.gameObject = null;
            this.animTransform = null;
            return go;
        }

        public override void PlayDeleteAnimation(System.Action callback)
        {
            var direction = (JamClearActivityManager.Direction)this.gridData.Towards;
            // Left and Right move along X, Up and Down along Y. Left and Down give a positive
            // offset and Up and Right a negative one. For example, towards Left with gridSizeX 100
            // moves the child to local x +100, and towards Up with gridSizeY 100 moves it to y
            // -100. None takes the Y branch with a negative offset.
            var isMoveX = direction == JamClearActivityManager.Direction.Left || direction == JamClearActivityManager.Direction.Right;
            var isNegative = direction == JamClearActivityManager.Direction.Left || direction == JamClearActivityManager.Direction.Down;
            if (isMoveX)
            {
                this.animTransform.DOLocalMoveX(Singleton<JamClearActivityManager>.Instance.levelManager.gridSizeX * (isNegative ? 1 : -1), AnimationTimer.BoltMoveOut).OnComplete(()=>
                {
                    // The callback runs only after the tween completes, and a null callback is
                    // allowed.
                    if (callback != null)
                    {
                        callback();
                    }
                });
            }
            else
            {
                this.animTransform.DOLocalMoveY(Singleton<JamClearActivityManager>.Instance.levelManager.gridSizeY * (isNegative ? 1 : -1), AnimationTimer.BoltMoveOut).OnComplete(()=>
                {
                    if (callback != null)
                    {
                        callback();
                    }
                });
            }
        }
    }
    
    /// <summary>
    /// Ignores a neighbour turning into an aisle and instead converts the bolt to a jam when the
    /// neighbour on the side opposite its facing becomes empty.
    /// </summary>
    public class JamClearBoltTailElement : JamClearElementBase
    {
        public JamClearBoltTailElement()
        {
            this.type = JamClearActivityManager.ElementType.BoltTail;
            this.isBlock = true;
        }
        
        /// <summary>
        /// Overridden with an empty body, so the tail takes no action when a neighbour becomes an
        /// aisle.
        /// </summary>
        public override void OnEventBesideGridChangeAisleLast(JamClearActivityManager.Direction direction)
        {
        }

        public override void OnEventBesideGridChangeToEmptyLast(JamClearActivityManager.Direction direction)
        {
            //尾巴转jam
            var towards = this.gridData.Towards - 1;
            // Both Direction values are shifted by one and halved: Up gives 0, Down 0.5, Left 1.0
            // and Right 1.5. The integer part names the axis (0 vertical, 1 horizontal), and the
            // fraction tells apart the two directions on that axis.
            var dir = ((int)direction) - 1;
            var leftWidth = towards * 0.5f;
            var realLeftWidth = (int)System.Math.Truncate(leftWidth);
            var modRealLeftWidth = leftWidth - realLeftWidth;
            
            var rightWidth = dir * 0.5f;
            var realRightWidth = (int)System.Math.Truncate(rightWidth);
            var modRightWidth = rightWidth - realRightWidth;

            // Different axes mean no conversion. None becomes -1.0, an axis that no real direction
            // has, so None never converts.
            if (realLeftWidth != realRightWidth)
            {
                return;
            }

            // The fractions are always exactly 0 or 0.5, so a 0.01 tolerance is enough to separate
            // them.
            const float EPSILON = 0.01f;
            // An equal fraction on the same axis means the event came from the side the tail
            // faces, so only the opposite side continues. For example, Towards Up (0, 0.0) with
            // direction Down (0, 0.5) share axis 0 and differ by 0.5, so BoltToJam runs.
            if (System.Math.Abs(modRealLeftWidth - modRightWidth) < EPSILON)
            {
                return;
            }
            
            Singleton<JamClearActivityManager>.Instance.levelManager.BoltToJam(this.gridObj);
        }
    }
    
    /// <summary>
    /// A blocking box that asks the level manager to turn it into a jam when a neighbour becomes an
    /// aisle, and shrinks away with an effect when deleted.
    /// </summary>
    public class JamClearBoxElement : JamClearElementBase
    {
        private Transform animTransform;
        private GameObject vfxGameObject;
        public JamClearBoxElement()
        {
            this.type = JamClearActivityManager.ElementType.Box;
            this.isBlock = true;
        }

        public override void BindData(GridData gridData)
        {
            base.BindData(gridData);
            switch (gridData.JamAssetType)
            {
                
            }
        }

        public override void BindGameObject(GameObject gameObject)
        {
            base.BindGameObject(gameObject);
            // Child 0 is the part that gets scaled and child 1 is the effect. The effect is hidden
            // on every bind, so an object whose delete effect was shown starts hidden again.
            this.animTransform = gameObject.transform.GetChild(0);
            this.vfxGameObject = gameObject.transform.GetChild(1).gameObject;
            this.vfxGameObject.SetActive(false);
        }
        
        public override GameObject UnBindGameObject()
        {
            if (this.gameObject == null) return null;
            // Undo the shrink from PlayDeleteAnimation.
            this.animTransform.localScale = Vector3.one;
            var go = this.gameObject;
            this.gameObject = null;
            this.gameObject = null;
            this.animTransform = null;
            this.vfxGameObject = null;
            return go;
        }
        
        public override void OnEventBesideGridChangeAisleLast(JamClearActivityManager.Direction direction)
        {
            // The neighbour's direction is passed unchanged to BoxToJam.
            Singleton<JamClearActivityManager>.Instance.levelManager.BoxToJam(this.gridObj,direction);
        }

        public override void PlayDeleteAnimation(System.Action callback)
        {
            // The effect is switched on before the shrink, so both play together. The 0.3 second
            // duration is fixed here rather than taken from AnimationTimer.
            this.vfxGameObject.SetActive(true);
            this.animTransform.DOScale(Vector3.zero, 0.3f).OnComplete(()=>
            {
                if (callback != null)
                {
                    callback();
                }
            });
        }
    }
    
    /// <summary>
    /// The default element is blocking, of type Empty, and has no view object; subclasses set type
    /// and isBlock in their constructors.
    /// </summary>
    public class JamClearElementBase
    {
        public JamClearActivityManager.ElementType type;
        /// <summary>
        /// Read through IsBlock(); it is true for every element class here except
        /// JamClearEmptyElement.
        /// </summary>
        public bool isBlock;
        /// <summary>
        /// The bound view object, where null means unbound. The base UnBindGameObject and several
        /// overrides test it to return early.
        /// </summary>
        public GameObject gameObject;
        public GridData gridData;
        public JamClearGrid gridObj;

        public JamClearElementBase()
        {
            this.type = JamClearActivityManager.ElementType.Empty;
            this.isBlock = true;
            this.gameObject = null;
        }

        /// <summary>
        /// Clears the bindings and restores blocking but leaves type unchanged. It only drops the
        /// reference to the view object, without the transform resets that UnBindGameObject
        /// performs.
        /// </summary>
        public virtual void Reset()
        {
            this.isBlock = true;
            this.gameObject = null;
            this.gridData = null;
            this.gridObj = null;
        }
        
        public virtual void BindData(GridData data)
        {
            this.gridData = data;
        }

        /// <summary>
        /// A sub-type code. It is -1 here, while JamClearJamElement returns its gridData.AssetType.
        /// </summary>
        public virtual int GetChildType()
        {
            return -1;
        }

        public bool IsBlock()
        {
            return this.isBlock;
        }
        
        public void BindGrid(JamClearGrid obj)
        {
            this.gridObj = obj;
        }

        public virtual void BindGameObject(GameObject obj)
        {
            this.gameObject = obj;
        }

        /// <summary>
        /// Resets the root scale, clears the reference and returns the object, or returns null if
        /// nothing is bound. The Key and Lock overrides reset their own children and then call
        /// this.
        /// </summary>
        public virtual GameObject UnBindGameObject()
        {
            if (this.gameObject == null) return null;
            var go = this.gameObject;
            this.gameObject.transform.localScale = Vector3.one;
            this.gameObject = null;
            return go;
        }

        /// <summary>
        /// Parents the view object under the level manager's elementParent with worldPositionStays
        /// false, so posTable is a local position in that parent. childIndex sets sibling order,
        /// which decides draw order in Unity UI, with later siblings drawing on top. Does nothing
        /// when unbound.
        /// </summary>
        public virtual void UpdatePos(Vector2 posTable, int childIndex)
        {
            if (this.gameObject == null) return;
            this.gameObject.transform.SetParent(Singleton<JamClearActivityManager>.Instance.levelManager.elementParent,false);
            this.gameObject.transform.localPosition = new Vector3(posTable.x, posTable.y, 0);
            this.gameObject.transform.SetSiblingIndex(childIndex);
            this.RushName();
        }

        public void RushName()
        {
        }

        /// <summary>
        /// 临边事件 变为果酱第一个执行
        /// </summary>
        /// <param name="direction">临边方向</param>
        public virtual void OnEventBesideGridChangeAisleFirst(JamClearActivityManager.Direction direction)
        {
        }

        /// <summary>
        /// 临边事件 变为果酱最后执行
        /// </summary>
        /// <param name="direction">临边方向</param>
        public virtual void OnEventBesideGridChangeAisleLast(JamClearActivityManager.Direction direction)
        {
        }
            
        /// <summary>
        /// 临边事件 变为空白格子第一个执行
        /// </summary>
        /// <param name="direction">临边方向</param>
        public virtual void OnEventBesideGridChangeToEmptyFirst(JamClearActivityManager.Direction direction)
        {
        }

        /// <summary>
        /// 临边事件 变为空白格子最后执行
        /// </summary>
        /// <param name="direction">临边方向</param>
        public virtual void OnEventBesideGridChangeToEmptyLast(JamClearActivityManager.Direction direction)
        {
        }

        /// <summary>
        /// Hook for when no neighbour is open. Among the classes here, only JamClearJamElement
        /// overrides it, to lie down.
        /// </summary>
        public virtual void OnEventBesideGridAllBlock()
        {
        }

        /// <summary>
        /// 切换果酱显示资源
        /// </summary>
        public virtual void ChangeViewModule()
        {
        }

        #region 动画
        /// <summary>
        /// 播放销毁动画
        /// </summary>
        /// <param name="callback"></param>
        public virtual void PlayDeleteAnimation(System.Action callback)
        {
        }
        
        /// <summary>
        /// 播放进入arena动画
        /// </summary>
        public virtual void PlayCreateAnimationFormWarehouse()
        {
        }
        
        /// <summary>
        /// 播放出现动画
        /// </summary>
        public virtual void PlayCreateAnimation()
        {
        }
        
        /// <summary>
        /// 播放回退动画
        /// </summary>
        /// <param name="startPos"></param>
        /// <param name="callback"></param>
        public virtual void PlayRevokeAnimation(Vector3 startPos, System.Action callback)
        {
        }

        public virtual void OnEventJamRevoke(int jamType)
        {
            
        }

        public virtual void OnEventMysteryMerchantRevoke()
        {
            
        }

        /// <summary>
        /// 果酱放回仓库：果酱播放动画返回仓库中
        /// </summary>
        /// <param name="warehouseGrid"></param>
        /// <param name="callback"></param>
        public virtual void PlayMoveToWarehouse(JamClearGrid warehouseGrid, System.Action callback)
        {
        }

        /// <summary>
        /// 重排果酱举起动画
        /// </summary>
        /// <param name="callback"></param>
        public virtual void PlayLiftAnimation(System.Action callback)
        {
        }

        /// <summary>
        /// 重排果酱移动 & 掉落动画（放大+下落）
        /// </summary>
        /// <param name="callback"></param>
        public virtual void PlayMoveAndFallAnimation(System.Action callback)
        {
        }

        /// <summary>
        /// 果酱飞向钥匙动画
        /// </summary>
        /// <param name="lockGrid"></param>
        /// <param name="callback"></param>
        public virtual void PlayFlyToLockAnim(JamClearGrid lockGrid, System.Action callback)
        {
        }
        
        /// <summary>
        /// 炸弹销毁果酱
        /// </summary>
        /// <param name="callback"></param>
        public virtual  void PlayDestroyAnimation(System.Action callback)
        {
        }

        public virtual void PlayUnlockAnim(System.Action callback)
        {
        }
        #endregion
    }
    
    /// <summary>
    /// The only element class here whose isBlock is false.
    /// </summary>
    public class JamClearEmptyElement : JamClearElementBase
    {
        public JamClearEmptyElement()
        {
            this.type = JamClearActivityManager.ElementType.Empty;
            this.isBlock = false;
        }

        public override void Reset()
        {
            base.Reset();
            // base.Reset sets isBlock back to true, so it is cleared again afterwards; swapping
            // these two lines would leave an empty cell blocking.
            this.isBlock = false;
        }
    }

    /// <summary>
    /// The clickable jam piece. It keeps a pose state, switches between a Spine animation and a
    /// static image view, and runs move, lift and scale sequences whose completion callbacks drive
    /// the caller's flow.
    /// </summary>
    public class JamClearJamElement : JamClearElementBase
    {
        /// <summary>
        /// Pose guard for the stand and lie handlers, each of which returns early if its pose is
        /// already current. Empty is set on unbind and during a lift and matches neither, so the
        /// next stand or lie call always plays.
        /// </summary>
        public enum AnimStateType
        {
            Stand = 1,
            Lie = 2,
            Empty = 3,
        }

        private Transform animTransform;
        private Spine.Unity.SkeletonGraphic anim;
        private GameObject imageObj;
        private GameObject imageCoverObj;
        private AnimStateType animState;
        /// <summary>
        /// Holds the running Sequence. A non-null value blocks OnClick, and every completion
        /// handler clears it.
        /// </summary>
        private DG.Tweening.Sequence tween;
        /// <summary>
        /// Holds only the revoke move started by PlayRevokeAnimation.
        /// </summary>
        private DG.Tweening.Tweener tweener;
        
        public JamClearJamElement()
        {
            this.type = JamClearActivityManager.ElementType.Jam;
            this.isBlock = true;
            this.gameObject = null;
        }

        public override void BindGameObject(GameObject gameObject)
        {
            this.gameObject = gameObject;
            // Does not call base.BindGameObject and sets gameObject itself. Existing listeners are
            // removed before OnClick is added, so binding the same object again leaves a single
            // handler.
            var btn = gameObject.GetComponent<Button>();
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(this.OnClick);
            // Child layout: child 0 is the animated root, its child 1 is the Spine graphic and its
            // child 2 is the static image, whose own child 1 is the cover shown while lying.
            this.animTransform = gameObject.transform.GetChild(0);
            this.anim = (this.animTransform.GetChild(1)).GetComponent<Spine.Unity.SkeletonGraphic>();
            this.anim.AnimationState.SetAnimation(0, "fangkuai", true);
            this.imageObj = this.animTransform.GetChild(2).gameObject;
            this.imageCoverObj = this.imageObj.transform.GetChild(1).gameObject;
            this.imageCoverObj.SetActive(true);
            // A freshly bound jam is lying, which matches the looping fangkuai animation and the
            // visible cover.
            this.animState = AnimStateType.Lie;

            this.ChangeViewModule();
        }

        public override GameObject UnBindGameObject()
        {
            if (this.gameObject == null) return null;

            // Running tweens are killed first, so no completion callback runs on an element whose
            // references are about to be cleared.
            if (this.tween != null)
            {
                this.tween.Kill();
                this.tween = null;
            }
            
            if (this.tweener != null)
            {
                this.tweener.Kill();
                this.tweener = null;
            }

            var go = this.gameObject;
            // Return the Spine graphic to its lying loop and reset every transform the animations
            // touch, so the returned object carries no leftover pose.
            this.anim.AnimationState.SetAnimation(0, "fangkuai", true);
            this.animTransform.localPosition = Vector3.zero;
            this.animTransform.localEulerAngles = Vector3.zero;
            this.animTransform.localScale = Vector3.one;
            this.gameObject.transform.localEulerAngles = Vector3.zero;
            this.gameObject.transform.localScale = Vector3.one;
            this.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
            this.animTransform = null;
            this.anim = null;
            this.imageObj = null;
            this.imageCoverObj = null;
            this.animState = AnimStateType.Empty;
            this.gameObject = null;
            return go;
        }

        public override int GetChildType()
        {
            return this.gridData.AssetType;
        }
        
        /// <summary>
        /// 点击移到格子里
        /// </summary>
        public void OnClick()
        {
            // Clicks are ignored while a Sequence is stored in tween; tweener is not checked here.
            if (this.tween != null)
            {
                return;
            }
            this.gridObj.OnClickElement();
        }

        /// <summary>
        /// 向某个方向移动导致起立 
        /// </summary>
        /// <param name="direction"></param>
        public override void OnEventBesideGridChangeAisleLast(JamClearActivityManager.Direction direction)
        {
            // Already standing, so skip; the message and the stand-up animation happen once per
            // transition.
            if (this.animState == AnimStateType.Stand)
            {
                return;
            }
            this.animState = AnimStateType.Stand;
            // Sends message 776 with the grid to HGameC.player before the animation starts.
            HGameC.player.dispatch(776, this.gridObj);
            // The stand-up clip plays once, then the looping idle is queued on the same track.
            this.anim.AnimationState.SetAnimation(0, "fangkuai_idle", false);
            this.anim.AnimationState.AddAnimation(0, "idle", true, 1);
            // The cover stays hidden while standing and is shown again by
            // OnEventBesideGridAllBlock.
            this.imageCoverObj.SetActive(false);
        }
        
        /// <summary>
        /// 趴下
        /// </summary>
        public override void OnEventBesideGridAllBlock()
        {
            if (this.animState == AnimStateType.Lie)
            {
                return;
            }
            this.animState = AnimStateType.Lie;
            // The reverse transition: the lie-down clip plays, then the lying loop.
            this.anim.AnimationState.SetAnimation(0, "idle_fangkuai", false);
            this.anim.AnimationState.AddAnimation(0, "fangkuai", true, 1);
            this.imageCoverObj.SetActive(true);
        }

        public override void PlayCreateAnimation()
        {
            this.animTransform.localScale = Vector3.zero;
            // Scales in from zero after a delay. The tween is not stored in tween, so clicks stay
            // enabled while it runs.
            this.animTransform.DOScale(Vector3.one, AnimationTimer.JamCreateFromBox).SetDelay(AnimationTimer.JamCreateFromBoxDelay);
        }

        public override void PlayCreateAnimationFormWarehouse()
        {
            // Set to Stand so that, if no neighbour is open at completion,
            // OnEventBesideGridAllBlock does not skip and plays the lie-down.
            this.animState = AnimStateType.Stand;
            this.animTransform.localScale = Vector3.zero;
            // Starts 35 units above the cell and at zero scale, then drops to local zero while
            // growing to full size; Join runs both together with the same delay.
            this.animTransform.localPosition = new Vector3(0, 35, 0);
            this.tween = DOTween.Sequence();
            this.tween.Append(this.animTransform.DOScale(Vector3.one, AnimationTimer.JamCreateFromWarehouse).SetDelay(AnimationTimer.JamCreateFromWarehouseDelay));
            this.tween.Join(this.animTransform.DOLocalMoveY(0, AnimationTimer.JamCreateFromWarehouse).SetDelay(AnimationTimer.JamCreateFromWarehouseDelay));
            this.tween.SetAutoKill(true).OnComplete(() =>
            {
                this.tween = null;
                // HasNearbyAisleGrids returns a tuple, and only Item1, whether any neighbour is
                // open, is used.
                var hasNearbyAisleGrids = Singleton<JamClearActivityManager>.Instance.levelManager.HasNearbyAisleGrids(this.gridObj);
                if (!hasNearbyAisleGrids.Item1)
                {
                    this.OnEventBesideGridAllBlock();
                }
                else
                {
                    // Forced to Lie first so the stand guard in OnEventBesideGridChangeAisleLast
                    // does not return early; that handler ignores its direction argument.
                    this.animState = AnimStateType.Lie;
                    this.OnEventBesideGridChangeAisleLast(JamClearActivityManager.Direction.None);
                }
            });
            this.tween.Play();
        }

        public override void PlayRevokeAnimation(Vector3 startPos, System.Action callback)
        {
            // Set to Stand for the same guard reason as in the warehouse entry.
            this.animState = AnimStateType.Stand;
            // The root is placed at its own grid cell while the child is moved to the world-space
            // startPos. The jam therefore appears at startPos and runs back to the cell as the
            // child tweens to local zero.
            this.gameObject.transform.SetParent(Singleton<JamClearActivityManager>.Instance.levelManager.elementParent,false);
            this.gameObject.transform.localPosition = new Vector3(this.gridObj.objPosition.x, this.gridObj.objPosition.y, 0);
            this.animTransform.position = startPos;
            this.anim.AnimationState.SetAnimation(0, "run_b", true);
            this.imageCoverObj.SetActive(false);
            // Stored in tweener rather than tween, so it does not block OnClick. The callback runs
            // after the pose is settled and may be null.
            this.tweener = this.animTransform.DOLocalMove(Vector3.zero, AnimationTimer.JamMoveToGridFromEliminateArea).OnComplete(() =>
            {
                this.tweener = null;
                var hasNearbyAisleGrids = Singleton<JamClearActivityManager>.Instance.levelManager.HasNearbyAisleGrids(this.gridObj);
                if (!hasNearbyAisleGrids.Item1)
                {
                    this.OnEventBesideGridAllBlock();
                }
                else
                {
                    this.animState = AnimStateType.Lie;
                    this.OnEventBesideGridChangeAisleLast(JamClearActivityManager.Direction.Up);
                }
                
                if (callback != null)
                {
                    callback();
                }
            });
        }
        
        public override void PlayMoveToWarehouse(JamClearGrid warehouseGrid, System.Action callback)
        {
            // The root stays at this grid's objPosition, so the child's local target is the offset
            // from this cell to the warehouse cell, and the child shrinks to zero on the way.
            // callback is invoked without a null check, so callers must pass one.
            Vector3 endPos = new Vector3(warehouseGrid.objPosition.x, warehouseGrid.objPosition.y, 0);
            Vector3 startPos = new Vector3(this.gridObj.objPosition.x, this.gridObj.objPosition.y, 0);
            this.tween = DG.Tweening.DOTween.Sequence();
            this.tween.Append(this.animTransform.DOLocalMove(endPos - startPos, AnimationTimer.JamMoveToWarehouse));
            this.tween.Join(this.animTransform.DOScale(Vector3.zero, AnimationTimer.JamMoveToWarehouse));
            this.tween.SetAutoKill(true).OnComplete(() =>
            {
                this.tween = null;
                callback();
            });
            this.tween.Play();
        }

        public override void PlayLiftAnimation(System.Action callback)
        {
            // Empty makes the next stand or lie call play regardless of the previous pose.
            this.animState = AnimStateType.Empty;
            this.anim.AnimationState.SetAnimation(0, "run_f", true);
            this.tween = DG.Tweening.DOTween.Sequence();
            // Grows to 1.1 on X and Y, with Z kept at 1, while rising one cell height of
            // gridSizeY; both run over JamScaleUpOnReorder.
            this.tween.Append(this.animTransform.DOScale(new Vector3(1.1f, 1.1f, 1.0f), AnimationTimer.JamScaleUpOnReorder));
            this.tween.Join(this.animTransform.DOLocalMove(new Vector3(0, Singleton<JamClearActivityManager>.Instance.levelManager.gridSizeY, 0), AnimationTimer.JamScaleUpOnReorder));
            this.tween.SetAutoKill(true).OnComplete(() =>
            {
                this.tween = null;
                callback();
            });
            this.tween.Play();
        }

        public override void PlayMoveAndFallAnimation(System.Action callback)
        {
            // The world position is saved before UpdateElementPos and restored onto the child
            // afterwards. Whatever that call does to the root, the jam stays where the lift left
            // it and then tweens to local zero at full scale.
            var globalStartPos = this.animTransform.position;
            this.gridObj.UpdateElementPos();
            this.animTransform.position = globalStartPos;
            this.tween = DG.Tweening.DOTween.Sequence();
            this.tween.Append(this.animTransform.DOScale(Vector3.one, AnimationTimer.JamMoveToGridOnReorder));
            this.tween.Join(this.animTransform.DOLocalMove(Vector3.zero, AnimationTimer.JamMoveToGridOnReorder));
            this.tween.SetAutoKill(true).OnComplete(() =>
            {
                this.tween = null;
                callback();
            });
            this.tween.Play();
        }

        public override void ChangeViewModule()
        {
            // When isColorType is true the static image shows and the Spine graphic is hidden;
            // when false it is the reverse. Exactly one of the two is active.
            this.anim.gameObject.SetActive(!Singleton<JamClearActivityManager>.Instance.GetJamViewModule());
            this.imageObj.SetActive(Singleton<JamClearActivityManager>.Instance.GetJamViewModule());
        }
    }
    
    /// <summary>
    /// A key that asks the level manager to clear a lock when a neighbour becomes an aisle, and
    /// that can fly to a lock cell and shrink away.
    /// </summary>
    public class JamClearKeyElement : JamClearElementBase
    {
        private Transform animTransform;
        private DG.Tweening.Sequence tween;
        
        public JamClearKeyElement()
        {
            this.type = JamClearActivityManager.ElementType.Key;
            this.isBlock = true;
        }

        public override void BindGameObject(GameObject gameObject)
        {
            this.gameObject = gameObject;
            this.animTransform = gameObject.transform.GetChild(0);
            // KeyType values other than 1 and 2 leave both children hidden.
            this.animTransform.GetChild(0).gameObject.SetActive(this.gridData.KeyType == 1); //1-黄色钥匙；2-白色钥匙
            this.animTransform.GetChild(1).gameObject.SetActive(this.gridData.KeyType == 2);
        }

        public override GameObject UnBindGameObject()
        {
            // Expects a bound object, since animTransform is used before the base method's null
            // check.
            this.animTransform.localPosition = Vector3.zero;
            this.animTransform.localScale = Vector3.one;
            this.animTransform = null;
            return base.UnBindGameObject();
        }

        public override void OnEventBesideGridChangeAisleLast(JamClearActivityManager.Direction direction)
        {
            Singleton<JamClearActivityManager>.Instance.levelManager.KeyClearLock(this.gridObj);
        }
        
        public override void PlayFlyToLockAnim(JamClearGrid lockGrid, System.Action callback)
        {
            // Moved to the last sibling so it draws above other elements while flying.
            this.gameObject.transform.SetAsLastSibling();
            // The lock's root local position minus this cell's objPosition is the child's target.
            // Append runs the move and then the shrink in sequence, unlike the joined tweens of
            // the jam element.
            var endPos = lockGrid.element.gameObject.transform.localPosition;
            var startPos = new Vector3(this.gridObj.objPosition.x, this.gridObj.objPosition.y, 0);
            this.tween = DG.Tweening.DOTween.Sequence();
            this.tween.Append(this.animTransform.DOLocalMove(endPos - startPos, AnimationTimer.KeyMoveToLock));
            this.tween.Append(this.animTransform.DOScale(Vector3.zero, AnimationTimer.KeyScaleDown));
            this.tween.SetAutoKill(true).OnComplete(() =>
            {
                this.tween = null;
                callback();
            });
            this.tween.Play();
        }
    }
    
    /// <summary>
    /// A lock that, when unlocked, swaps its closed image for an open one, then rises and fades
    /// out.
    /// </summary>
    public class JamClearLockElement : JamClearElementBase
    {
        public Transform animTransform;
        private GameObject lockImageObj;
        private Image unlockImage;
        private DG.Tweening.Sequence tween;
        
        public JamClearLockElement()
        {
            this.type = JamClearActivityManager.ElementType.Lock;
            this.isBlock = true;
        }

        public override void BindGameObject(GameObject gameObject)
        {
            this.gameObject = gameObject;
            this.animTransform = gameObject.transform.GetChild(0);

            // LockType 1 uses children 0 (closed) and 2 (open); any other value uses children 1
            // and 3.
            if (this.gridData.LockType == 1)
            {
                this.lockImageObj = this.animTransform.GetChild(0).gameObject;
                this.unlockImage = this.animTransform.GetChild(2).gameObject.GetComponent<Image>();
            }
            else
            {
                this.lockImageObj = this.animTransform.GetChild(1).gameObject;
                this.unlockImage = this.animTransform.GetChild(3).gameObject.GetComponent<Image>();
            }
            
            this.animTransform.GetChild(0).gameObject.SetActive(this.gridData.LockType == 1); //1-金色锁;2-银色锁
            this.animTransform.GetChild(1).gameObject.SetActive(this.gridData.LockType == 2);
            this.animTransform.GetChild(2).gameObject.SetActive(false); //金色解锁
            // Both open images start hidden, and PlayUnlockAnim shows the one chosen above.
            this.animTransform.GetChild(3).gameObject.SetActive(false);
        }
        
        public override GameObject UnBindGameObject()
        {
            this.animTransform.localPosition = Vector3.zero;
            this.animTransform.localScale = Vector3.one;
            // Undo the fade so the open image is opaque the next time it is shown.
            this.unlockImage.color = Color.white;
            this.animTransform = null;
            return base.UnBindGameObject();
        }
        
        public override void PlayUnlockAnim(System.Action callback)
        {
            this.lockImageObj.SetActive(false);
            this.unlockImage.gameObject.SetActive(true);
            this.tween = DG.Tweening.DOTween.Sequence();
            // The rise to local y 150 and the fade to alpha 0 run in parallel through Join, with
            // the fade starting after LockUnlockFadeOutDelay; the sequence completes when the
            // longer of the two ends.
            this.tween.Append(this.animTransform.DOLocalMoveY(150.0f, AnimationTimer.LockUnlockMoveY));
            this.tween.Join(this.unlockImage.DOFade(0.0f, AnimationTimer.LockUnlockFadeOut).SetDelay(AnimationTimer.LockUnlockFadeOutDelay));
            this.tween.SetAutoKill(true).OnComplete(() =>
            {
                this.tween = null;
                callback();
            });
            this.tween.Play();
        }
    }
}
