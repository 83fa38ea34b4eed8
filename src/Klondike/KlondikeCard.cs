/*
 * Represents one Klondike playing card on screen: it builds the card's UI from prefabs, turns
 * pointer and drag input into calls on the manager, and plays its flip, move, hint and score
 * animations. Init must run first, because it creates the root node, finds the named child nodes
 * and loads the back and front faces. Every other method relies on those cached transforms. Flips
 * rotate the inner "Root" node about Y, so the back shows at 180 degrees and the front at 0. Each
 * flip stores a completion callback, runs it once when the last tween ends, then clears it.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using Spine.Unity;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

namespace Klondike
{
    public class KlondikeCard
    {
        public RectTransform Transform
        {
            get { return _rootTransform; }
        }
        /// <summary>
        /// Card index given to Init; RefreshNumShow derives Number and Suit from it, and it is used
        /// again if the front has to be rebuilt.
        /// </summary>
        public int Id;
        /// <summary>
        /// Logical place of the card (pile type, list and index); ResumeCard and OnPointerClick
        /// read it to find the card's slot and decide what a click does.
        /// </summary>
        public KlondikeCardPosition Position;

        public KlondikeCardSuit Suit;

        public int Number;

        private AlphaImage _clickImage;
        private RectTransform _rootTransform;

        private Transform _cardBackTransform;
        private Transform _rotateTransform;
        private Transform _animTransform;
        private Transform _animRootTransform;
        private Transform _blackMaskTransform;
        private Transform _buffTransform;
        private Transform _hintTransform;
        private SkeletonGraphic _hintAnim;
        private Transform _buff2Transform;
        private Transform _hint2Transform;
        private SkeletonGraphic _hint2Anim;
        private Animator _animAnimator;
        private Transform _contentTransform;
        private ImageLoader _cardBackImageLoader;

        private Transform _numTransform;  // 正面

        private Transform _scoreUpTransform;
        private Transform _scoreUpTextTransform;
        private Transform _scoreDownTransform;
        private Transform _scoreDownTextTransform;
        private Transform _buff3Transform;

        private Transform _buff4Transform;
        /// <summary>
        /// Set while TurnBackToFront runs and cleared when it finishes.
        /// </summary>
        private bool _isTurnBackToFront;
        /// <summary>
        /// The face that should stay visible once the current flip animation ends; the finish
        /// handlers use it to hide the other face.
        /// </summary>
        private bool _showFront;
        /// <summary>
        /// Logical face-up state, set as soon as a flip starts rather than when it ends; only
        /// face-up cards can be dragged or auto-moved by a click.
        /// </summary>
        public bool IsFront;
        private bool _isMoving;
        private bool _isDrag;
        /// <summary>
        /// Callback for the flip in progress; starting another flip before this one finishes
        /// replaces it.
        /// </summary>
        private Action _completeAction;
        /// <summary>
        /// Becomes true once DoRefreshCardFront has built the front node, so the flip methods only
        /// build it if it is still missing.
        /// </summary>
        private bool _initFront = false;

        /// <summary>
        /// Root local position minus pointer position when a drag starts, so the card keeps its
        /// offset from the finger instead of jumping to it.
        /// </summary>
        private Vector2 _startDragOffset;
        /// <summary>
        /// Scaled pointer position at touch-down, used to measure how far the pointer has moved
        /// before a drag counts.
        /// </summary>
        private Vector2 _startDragPosition;

        private KlondikeUiAdapter _adapter;

        private KlondikeManager _manager;

        /// <summary>
        /// Set after the manager has been asked once whether this gesture may drag, so it is asked
        /// at most once per gesture.
        /// </summary>
        private bool _isCheckedStartDrag;
        /// <summary>
        /// "Collect" child of the front content, hidden by default and shown by SetBuildIconId.
        /// </summary>
        public Transform CollectTransform;

        public int BuildId;

        public string BuildIcon;
        
        /// <summary>
        /// Creates the card's node tree and input handlers for card index num. Face state starts as
        /// back showing, with the Root node turned 180 degrees.
        /// </summary>
        public void Init(KlondikeUiAdapter adapter,KlondikeManager manager,int num)
        {
            Id = num;
            _adapter = adapter;
            _manager = manager;
            _rootTransform = LoadControl.getAsset(KlondikeUtil.CARD_NODE_ROOT_PREFABS_PATH_S).GetComponent<RectTransform>();
            BuildId = 0;
            BuildIcon = default;
            var pointerBehaviour = _rootTransform.gameObject.AddComponent<PointerBehaviour>();
            // A press tells the manager which card was touched, before any click or drag is
            // decided.
            pointerBehaviour.onDown = () =>
            {
                _manager.StartClick(this);
            };
            // A release counts as a click only when this gesture did not become an accepted drag.
            pointerBehaviour.onUp = () =>
            {
                if (!_isDrag)
                {
                    OnPointerClick();
                }
            };
            var dragBehaviour = _rootTransform.gameObject.AddComponent<DragBehaviour>();
            // Each gesture starts by saving the scaled start point and clearing the per-gesture
            // check flag.
            dragBehaviour.onDragStart = (position) =>
            {
                _startDragPosition = ConvertPosition(position);
                _isCheckedStartDrag = false;
            };
            // Until a drag is accepted, the motion is filtered: the squared distance must exceed
            // DRAG_START_DISTANCE, the card must be face up, and the manager is asked only once.
            // If the manager refuses, later motion in the same gesture is ignored.
            dragBehaviour.onDrag = (delta, position) =>
            {
                var positionNow = ConvertPosition(position);
                if (_isDrag)
                {
                    _manager.OnDrag(this,positionNow);
                }
                else
                {
                    var distanceVector = positionNow - _startDragPosition;
                    float distanceSquare = distanceVector.x * distanceVector.x + distanceVector.y * distanceVector.y;
                    if (distanceSquare <= KlondikeUtil.DRAG_START_DISTANCE)
                    {
                        return;
                    }

                    if (!IsFront)
                    {
                        return;
                    }
                    if (_isCheckedStartDrag)
                    {
                        return;
                    }
                    _isDrag = _manager.StartDrag(this,_startDragPosition);
                    _isCheckedStartDrag = true;
                }
            };
            // EndDrag is sent only for accepted drags, and _isDrag is reset so the next gesture
            // starts fresh.
            dragBehaviour.onDragEnd = (position) =>
            {
                if (_isDrag)
                {
                    _manager.EndDrag(this,position);
                }
                _isDrag = false;
            };
            // Clears the touch-specific end handler, so drag ends are reported only through
            // onDragEnd.
            dragBehaviour.onTouchDragEnd = null;
            _rotateTransform = _rootTransform.Find("rotate");
            _animTransform = _rotateTransform.Find("anim");
            _clickImage = _animTransform.GetComponent<AlphaImage>();
            _animRootTransform = _animTransform.Find("Root");
            _animAnimator = _animTransform.GetComponent<Animator>();
            _blackMaskTransform = _animRootTransform.Find("blackMask");
            // The card starts with its back showing, which means the Root node is turned 180
            // degrees about Y.
            _animRootTransform.localRotation = Quaternion.Euler(0, 180, 0);
            _buffTransform = _animTransform.Find("effect");
            _hintTransform = _buffTransform.Find("Spine_hint");
            _hintAnim = _hintTransform.GetComponent<SkeletonGraphic>();
            // Both hint effect nodes start hidden; ShowHint shows them and hides each one again
            // when its animation ends.
            _buffTransform.gameObject.SetActive(false);
            _buff2Transform = _animTransform.Find("effect2");
            _hint2Transform = _buff2Transform.Find("Spine_hint2");
            _hint2Anim = _hint2Transform.GetComponent<SkeletonGraphic>();
            _buff2Transform.gameObject.SetActive(false);
            _buff3Transform = _animTransform.Find("effect3");
            _buff4Transform = _animTransform.Find("effect4");

            _scoreUpTransform = _animTransform.Find("scoreUp");
            _scoreUpTextTransform = _scoreUpTransform.Find("Text_scoreUp");
            _scoreDownTransform = _animTransform.Find("scoreDown");
            _scoreDownTextTransform = _scoreDownTransform.Find("Text_scoreDown");
            
            // The back is built before the front because DoRefreshCardFront moves the front to
            // first sibling, so the back draws on top of it.
            DoRefreshCardBack();
            DoRefreshCardFront(num);
            SetFrontActive(false);
            SetBackActive(true);
        }

        /// <summary>
        /// Flips the card face up while sliding it one card width to the left. The pivot moves to
        /// the left-middle edge, and the Root node is shifted right by half a width so it does not
        /// jump on screen. Phase one turns to 90 degrees on Y, edge-on with a 15 degree tilt, while
        /// the root moves left; DrawCardMedian then turns it to 0, and DrawCardFinished cleans up.
        /// </summary>
        public void DrawCard(Action completeAction = null)
        {
            _showFront = true;
            SetFrontActive(true);
            _isMoving = true;
            // Plays sound 35 at the start of every flip animation.
            GMainC.audio.playSoundByID(35,true);
            _completeAction = completeAction;
            IsFront = true;
            if (!_initFront)
            {
                DoRefreshCardFront(Id);
            }
            _animRootTransform.localRotation = Quaternion.Euler(0, 180, 0);
            _animRootTransform.GetComponent<RectTransform>().pivot = KlondikeUtil.LEFT_MIDDLE_PIVOT_VECTOR2;
            _animRootTransform.localPosition = new Vector3(KlondikeUtil.NODE_RECT_SIZE_VECTOR2.x / 2, 0, 0);
            _animRootTransform.DOLocalRotate(new Vector3(0, 90, 15),KlondikeUtil.MOVE_SPARE_TO_HAND_TIME_F).SetEase(Ease.InCubic);
            _rootTransform.DOLocalMoveX(-KlondikeUtil.NODE_RECT_SIZE_VECTOR2.x,KlondikeUtil.MOVE_SPARE_TO_HAND_TIME_F).SetEase(Ease.InCubic).OnComplete(DrawCardMedian);
        }

        private void DrawCardMedian()
        {
            // Second half of the flip; it reuses the same duration, so the whole flip takes twice
            // MOVE_SPARE_TO_HAND_TIME_F.
            _animRootTransform.DOLocalRotate(new Vector3(0, 0, 0),KlondikeUtil.MOVE_SPARE_TO_HAND_TIME_F).SetEase(Ease.OutCubic).OnComplete(DrawCardFinished);
        }

        /// <summary>
        /// Shared end of DrawCard and AntiDrawCard: restores the center pivot, zeros the Root, face
        /// and root local positions so the card sits on its parent's origin, runs and clears the
        /// callback, then shows only the _showFront face.
        /// </summary>
        private void DrawCardFinished()
        {
            _isMoving = false;
            GGameUtils.ResetPivot(_animRootTransform.GetComponent<RectTransform>(),KlondikeUtil.CENTER_PIVOT_VECTOR2);
            _animRootTransform.localPosition = Vector3.zero;
            if (_cardBackTransform != null)
            {
                _cardBackTransform.localPosition = Vector3.zero;
            }

            if (_numTransform != null)
            {
                _numTransform.localPosition = Vector3.zero;
            }
            _rootTransform.localPosition = Vector3.zero;
            if (_completeAction != null)
            {
                _completeAction();
                _completeAction = null;
            }
            SetBackActive(!_showFront);
            SetFrontActive(_showFront);
        }

        /// <summary>
        /// Reverse of DrawCard: starts from 0 degrees with the Root shifted left by half a width,
        /// slides right by one card width, then AntiDrawCardMedian turns it to 180 degrees so the
        /// back faces out.
        /// </summary>
        public void AntiDrawCard(Action completeAction = null)
        {
            _showFront = false;
            SetBackActive(true);
            _isMoving = true;
            GMainC.audio.playSoundByID(35,true);
            _completeAction = completeAction;
            IsFront = false;
            _animRootTransform.localRotation = Quaternion.Euler(0, 0, 0);
            _animRootTransform.GetComponent<RectTransform>().pivot = KlondikeUtil.LEFT_MIDDLE_PIVOT_VECTOR2;
            _animRootTransform.localPosition = new Vector3(- KlondikeUtil.NODE_RECT_SIZE_VECTOR2.x / 2, 0, 0);
            _animRootTransform.DOLocalRotate(new Vector3(0, 90, 15), KlondikeUtil.MOVE_SPARE_TO_HAND_TIME_F).SetEase(Ease.InCubic);
            _rootTransform.DOLocalMoveX(KlondikeUtil.NODE_RECT_SIZE_VECTOR2.x, KlondikeUtil.MOVE_SPARE_TO_HAND_TIME_F).SetEase(Ease.InCubic).OnComplete(AntiDrawCardMedian);
        }

        private void AntiDrawCardMedian()
        {
            _animRootTransform.DOLocalRotate(new Vector3(0, 180, 0), KlondikeUtil.MOVE_SPARE_TO_HAND_TIME_F).SetEase(Ease.OutCubic).OnComplete(DrawCardFinished);
        }

        /// <summary>
        /// Scales raw pointer coordinates by the width and height ratios. For example, with ratios
        /// 0.5 and 2, the point (100, 40) becomes (50, 80).
        /// </summary>
        private Vector2 ConvertPosition(Vector2 position)
        {
            var x = position.x * KlondikeUtil.WIDTH_RADIO;
            var y = position.y * KlondikeUtil.HEIGHT_RADIO;
            return new Vector2(x, y);
        }

        /// <summary>
        /// What a click does depends on the pile: any card in the Spare pile draws, and a face-up
        /// card in the Hand, Fixed or Collect piles asks the manager to move it automatically.
        /// Other pile types do nothing.
        /// </summary>
        private void OnPointerClick()
        {
            var type = Position.Type;
            switch (type)
            {
                case KlondikeCardType.Spare:
                    _manager.DrawCard();
                    break;
                case KlondikeCardType.Hand:
                case KlondikeCardType.Fixed:
                case KlondikeCardType.Collect:
                    if (IsFront)
                    {
                        _manager.TryAutoConnectCard(this);
                    }
                    break;
            }
        }

        /// <summary>
        /// Called when the manager accepts a drag. The card is moved to the table so it can pass
        /// over all piles, and the offset is computed after that move, so it is measured in the
        /// table's local space.
        /// </summary>
        public void StartDrag(Vector2 position)
        {
            SetUiParent(_adapter.Table.transform);
            var localPosition = _rootTransform.localPosition;
            _startDragOffset = new Vector2(localPosition.x, localPosition.y) - position;
        }

        /// <summary>
        /// Expects position in the same scaled space passed to StartDrag; with offset (10, -5) and
        /// position (200, 300), the card goes to (210, 295).
        /// </summary>
        public void OnDrag(Vector2 position)
        {
            _rootTransform.localPosition = _startDragOffset + position;
            
        }

        /// <summary>
        /// Tweens the card back to the slot for its current Position. Only when the tween ends is
        /// it moved under that pile's parent and given the sibling index, so the move is not
        /// interrupted by a change of parent.
        /// </summary>
        public void ResumeCard(Action callback = null)
        {
            MoveUiPosition(KlondikeUtil.GetUiPosition(_adapter,Position.Type,Position.List,Position.Index), KlondikeUtil.RESUME_MOVE_CARD_TIME,() =>
            {
                SetUiParent(KlondikeUtil.GetParent(_adapter, Position.Type, Position.List));
                SetUiIndex(Position.Index);
                callback?.Invoke();
            });
        }

        /// <summary>
        /// Calls SetActive only when the state actually changes, and does nothing before the back
        /// node exists.
        /// </summary>
        private void SetBackActive(bool active)
        {
            if (_cardBackTransform == null)
            {
                return;
            }
            if (
                active && !_cardBackTransform.gameObject.activeSelf
                ||
                !active && _cardBackTransform.gameObject.activeSelf
            )
            {
                _cardBackTransform.gameObject.SetActive(active);
            }
        }
        /// <summary>
        /// Same change-only toggle for the front node.
        /// </summary>
        private void SetFrontActive(bool active)
        {
            if (_numTransform == null)
            {
                return;
            }
            if (
                active && !_numTransform.gameObject.activeSelf
                ||
                !active && _numTransform.gameObject.activeSelf
            )
            {
                _numTransform.gameObject.SetActive(active);
            }
        }

        private void DoRefreshCardBack()
        {
            // Loads a fresh back node from its prefab and places it under the Root node that
            // flips.
            _cardBackTransform = LoadControl.getAsset(KlondikeUtil.BACK_NODE_PREFABS_PATH_S).transform;
            _cardBackTransform.SetParent(_animRootTransform);
            _cardBackTransform.localPosition = Vector3.zero;
            _cardBackTransform.localRotation = Quaternion.identity;
            // Mirrors the back on X to cancel the 180 degree Y rotation the Root node has while
            // the back is showing.
            _cardBackTransform.localScale = new Vector3(-1,1,1);
            _cardBackImageLoader = _cardBackTransform.GetComponent<ImageLoader>();
        }

        /// <summary>
        /// Rebuilds the front face for card index num and destroys any earlier front so only one
        /// exists.
        /// </summary>
        private void DoRefreshCardFront(int num)
        {
            if (_numTransform != null)
            {
                GameObject.Destroy(_numTransform.gameObject);
            }
            _numTransform = LoadControl.getAsset(KlondikeUtil.FRONT_NODE_PREFABS_PATH_S).transform;
            GGameUtils.setCustomParent(_numTransform, _animRootTransform, false);
            // Making the front the first sibling puts it under the back in draw order, so the back
            // covers it whenever both are active.
            _numTransform.SetAsFirstSibling();
            _contentTransform = _numTransform.Find("Content");
            CollectTransform = _contentTransform.Find("Collect");
            CollectTransform.gameObject.SetActive(false);
            _numTransform.Find("CardBg").GetComponent<Image>().sprite = LoadControl.getSprite(KlondikeUtil.FRONT_CARD_PATH_3);
            // The black mask gets the same card background sprite as the front, so the two shapes
            // match.
            if (null != _blackMaskTransform)
            {
                _blackMaskTransform.GetComponent<Image>().sprite = LoadControl.getSprite(KlondikeUtil.FRONT_CARD_PATH_3);
            }
            RefreshNumShow(_contentTransform,num);
            _initFront = true;
        }

        public void SetPosition(KlondikeCardType type, int list, int index)
        {
            Position.Type = type;
            Position.List = list;
            Position.Index = index;
        }
        public void SetPosition(KlondikeCardPosition position)
        {
            Position = position;
        }

        /// <summary>
        /// Takes a world position, then sets local z to 0 so the card stays on its parent's plane.
        /// </summary>
        public void SetUiPosition(Vector2 position)
        {
            _rootTransform.position = position;
            var localPosition = _rootTransform.localPosition;
            _rootTransform.localPosition = new Vector3(localPosition.x,localPosition.y,0);
        }

        public Vector3 GetUiLocalPosition()
        {
           return _rootTransform.localPosition;
        }

        public Transform GetEffect3Transform()
        {
                return _buff3Transform;
        }
        
        public Transform GetEffect4Transform()
        {
            return _buff4Transform;
        }

        /// <summary>
        /// The X and Y moves are separate tweens of equal length, and the callback hangs on the Y
        /// tween, so it fires once the card arrives.
        /// </summary>
        public void MoveUiPosition(Vector2 position,float time,Action callback = null)
        {
            var localPosition = _rootTransform.localPosition;
            _rootTransform.localPosition = new Vector3(localPosition.x,localPosition.y, 0);
            _rootTransform.DOMoveX(position.x, time);
            _rootTransform.DOMoveY(position.y, time).OnComplete(() =>
            {
                callback?.Invoke();
            });
        }

        public void MoveLocalPositionToZero(float time)
        {
            _rootTransform.DOLocalMove(Vector3.zero, time);
        }
        /// <summary>
        /// SetParent keeps the world position by default. After it, local z is cleared and scale
        /// reset to one, so the new parent's scale does not resize the card.
        /// </summary>
        public void SetUiParent(Transform parent)
        {
            _rootTransform.SetParent(parent);
            var position = _rootTransform.localPosition;
            _rootTransform.localPosition = new Vector3(position.x, position.y,0);
            _rootTransform.localScale = Vector3.one;
        }
        public void SetUiIndex(int index)
        {
            _rootTransform.SetSiblingIndex(index);
        }
        /// <summary>
        /// Turns the index into a rank of 1 to 13 and a suit counted from Heart in blocks of 13.
        /// For example, 27 gives 27 % 13 + 1 = 2 and Heart + 27 / 13 = Heart + 2. Clubs and Spades
        /// add BLACK_BIG_CARD_START_INDEX_I to the rank to choose the black number sprites. Rank
        /// and suit sprites both come from FRONT_CARD_PATH_2, and each is used for both corners.
        /// </summary>
        private void RefreshNumShow(Transform contentTransform, int inOriginalNum)
        {
            var bigNumImage = contentTransform.Find("BigNumAnchor/NumImg").GetComponent<Image>();
            var suitImage = contentTransform.Find("SuitAnchor/SuitImg").GetComponent<Image>();
            var smallNumImage = contentTransform.Find("SmallNumAnchor/NumImg").GetComponent<Image>();
            var suitImage2 = contentTransform.Find("SuitAnchor2/SuitImg").GetComponent<Image>();

            Number = inOriginalNum % 13 + 1;
            Suit = (KlondikeCardSuit)((int)KlondikeCardSuit.Heart + inOriginalNum / 13);
            var cardNum = Number;
            
            switch (Suit)
            {
                case KlondikeCardSuit.Club:
                case KlondikeCardSuit.Spade:
                    cardNum += KlondikeUtil.BLACK_BIG_CARD_START_INDEX_I;
                    break;
            }
            var numPath = string.Format(KlondikeUtil.FRONT_CARD_PATH_2, cardNum);
            var suitPath = string.Format(KlondikeUtil.FRONT_CARD_PATH_2, (int) Suit);
            var numSprite = LoadControl.getSprite(numPath);
            var suitSprite = LoadControl.getSprite(suitPath);
           
            bigNumImage.sprite = numSprite;
            suitImage.sprite = suitSprite;
            
            smallNumImage.sprite = numSprite;
            suitImage2.sprite = suitSprite;
        }

        /// <summary>
        /// Loads the bundle image into the existing back. The back is made visible only if the card
        /// is logically face down, so a face-up card keeps its front showing.
        /// </summary>
        public void ShowCardBack()
        {
            if (_cardBackTransform == null)
            {
                return;
            }
            if (!IsFront)
            {
                SetBackActive(true);
            }
            DoRefreshCardBack(KlondikeUtil.BACK_NODE_BUNDLE_PATH_S);
        }

        private void DoRefreshCardBack(string path)
        {
            if (_cardBackImageLoader == null)
            {
                return;
            }
            // The loaded image sets its own native size.
            _cardBackImageLoader.setAutoNativeSize(true);
            _cardBackImageLoader.load(path);
        }


        /// <summary>
        /// Flips in place, with no sideways slide: the Root node rotates to 0 over twice
        /// TURN_BACK_TO_FRONT_TIME_F. Then a BoxCollider2D the size of the card is added to the
        /// root; TurnFrontToBack destroys it again.
        /// </summary>
        public void TurnBackToFront(Action completeAction = null)
        {
            _isTurnBackToFront = true;
            _showFront = true;
            SetFrontActive(true);
            _isMoving = true;
            GMainC.audio.playSoundByID(35,true);
            _completeAction = completeAction;
            IsFront = true;
            if (!_initFront)
            {
                DoRefreshCardFront(Id);
            }
            _animRootTransform.DOLocalRotate(new Vector3(0,0,0), KlondikeUtil.TURN_BACK_TO_FRONT_TIME_F * 2).SetEase(Ease.InCubic).OnComplete(TurnBackToFrontMedian);
            var collider = _rootTransform.gameObject.AddComponent<BoxCollider2D>();
            collider.size = KlondikeUtil.NODE_RECT_SIZE_VECTOR2;
        }

        /// <summary>
        /// There is no second animation phase here; it goes straight to the finish.
        /// </summary>
        private void TurnBackToFrontMedian()
        {
            
           TurnBackToFrontFinished(); 
        }

        /// <summary>
        /// Runs and clears the callback, then hides the back if the card should end face up. The
        /// front was already made active when the flip began.
        /// </summary>
        private void TurnBackToFrontFinished()
        {
            _isMoving = false;
            _isTurnBackToFront = false;
            if (_completeAction != null)
            {
                _completeAction();
                _completeAction = null;
            }
            
            SetBackActive(!_showFront);
        }

        /// <summary>
        /// Face-down state is set right away, and the back is made active before the rotation
        /// starts.
        /// </summary>
        public void TurnFrontToBack(Action completeAction = null)
        {
            _showFront = false;
            SetBackActive(true);
            _completeAction = completeAction;
            IsFront = false;
            GameObject.Destroy(_rootTransform.gameObject.GetComponent<BoxCollider2D>());
            TurnFrontToBackRotate();
        }

        /// <summary>
        /// The second tween has the same target as the first, so it holds at 180 degrees for
        /// another TURN_FRONT_TO_BACK_TIME_F before the finish runs.
        /// </summary>
        private void TurnFrontToBackRotate()
        {
            _animRootTransform.DOLocalRotate(new Vector3(0,180,0), KlondikeUtil.TURN_FRONT_TO_BACK_TIME_F).SetEase(Ease.InCubic).OnComplete(() =>
            {
                _animRootTransform.DOLocalRotate(new Vector3(0,180,0), KlondikeUtil.TURN_FRONT_TO_BACK_TIME_F).SetEase(Ease.InCubic).OnComplete(TurnFrontToBackFinished);
            });
        }

        /// <summary>
        /// Runs the callback, then hides the front because _showFront is false at this point.
        /// </summary>
        private void TurnFrontToBackFinished()
        {
            if (_completeAction != null)
            {
                _completeAction();
                _completeAction = null;
            }
            SetFrontActive(_showFront);
        }

        /// <summary>
        /// Restarts both hint Spine animations from the beginning: ClearTrack drops whatever was
        /// playing on track 0. Each animation plays once, and its completion handler hides its own
        /// effect node.
        /// </summary>
        public void ShowHint()
        {
            _buffTransform.gameObject.SetActive(true);
            _hintAnim.timeScale = 1;
            _hintAnim.AnimationState.ClearTrack(0);
            _hintAnim.AnimationState.SetAnimation(0, "idle", false).Complete += (entry) =>
            {
                _buffTransform.gameObject.SetActive(false);
            };
            _buff2Transform.gameObject.SetActive(true);
            _hint2Anim.timeScale = 1;
            _hint2Anim.AnimationState.ClearTrack(0);
            _hint2Anim.AnimationState.SetAnimation(0, "idle2", false).Complete += (entry) =>
            {
                _buff2Transform.gameObject.SetActive(false);
            };
        }

        /// <summary>
        /// Shows "+delta" on the score-up label and floats it from the card's origin by
        /// SCORE_CHANGE_MOVE, then hides it. The position is reset first, so a repeated call
        /// restarts from the origin.
        /// </summary>
        public void ScoreUp(int delta)
        {
            _scoreUpTextTransform.GetComponent<Text>().text = string.Format("+{0}",delta);
            _scoreUpTransform.gameObject.SetActive(true);
            _scoreUpTransform.localPosition = Vector3.zero;
            _scoreUpTransform.DOLocalMove(KlondikeUtil.SCORE_CHANGE_MOVE, KlondikeUtil.SCORE_CHANGE_TIME).OnComplete(() =>
            {
                _scoreUpTransform.gameObject.SetActive(false);
            });
        }
        /// <summary>
        /// Same float animation on the score-down node, but the number is shown without adding a
        /// sign, so any sign comes from delta itself.
        /// </summary>
        public void ScoreDown(int delta)
        {
            _scoreDownTextTransform.GetComponent<Text>().text = string.Format("{0}",delta);
            _scoreDownTransform.gameObject.SetActive(true);
            _scoreDownTransform.localPosition = Vector3.zero;
            _scoreDownTransform.DOLocalMove(KlondikeUtil.SCORE_CHANGE_MOVE, KlondikeUtil.SCORE_CHANGE_TIME).OnComplete(() =>
            {
                _scoreDownTransform.gameObject.SetActive(false);
            });
        }

        /// <summary>
        /// Two-step pulse: the card scales to CLICK_SCALE over CLICK_SCALE_TIME, then back to 1
        /// over 0.1 seconds.
        /// </summary>
        public void ScaleOnClick()
        {
            var sequence = DOTween.Sequence();
            sequence.Append(_rootTransform.DOScale(new Vector3(KlondikeUtil.CLICK_SCALE, KlondikeUtil.CLICK_SCALE),KlondikeUtil.CLICK_SCALE_TIME));
            sequence.Append(_rootTransform.DOScale(new Vector3(1f, 1f), 0.1f));
        }

        /// <summary>
        /// Shake that lasts NO_OPERATION_SHAKE_CARD_TIME in total: a quarter of it to +angle, half
        /// to -angle and a quarter back to 0, so the swing through zero takes twice as long as each
        /// end.
        /// </summary>
        public void NoOperation()
        {
            var sequence = DOTween.Sequence();
            sequence.Append(_rootTransform.DOLocalRotate(new Vector3(0,0, KlondikeUtil.NO_OPERATION_SHAKE_CARD_ANGLE), KlondikeUtil.NO_OPERATION_SHAKE_CARD_TIME / 4));
            sequence.Append(_rootTransform.DOLocalRotate(new Vector3(0,0, -KlondikeUtil.NO_OPERATION_SHAKE_CARD_ANGLE), KlondikeUtil.NO_OPERATION_SHAKE_CARD_TIME / 2));
            sequence.Append(_rootTransform.DOLocalRotate(new Vector3(0, 0, 0), KlondikeUtil.NO_OPERATION_SHAKE_CARD_TIME / 4));
        }

        /// <summary>
        /// Needs the front built by Init, because CollectTransform is found there. Loads the icon
        /// into the Collect "item" image, stores the id and icon on the card, and then shows the
        /// Collect node.
        /// </summary>
        public void SetBuildIconId(string icon, int buildId)
        {
            ImageLoader loader = CollectTransform.Find("item").GetComponent<ImageLoader>() as ImageLoader;
            loader.load(icon);
            BuildId = buildId;
            BuildIcon = icon;
            this.CollectTransform.gameObject.SetActive(true);
        }
    }
}
