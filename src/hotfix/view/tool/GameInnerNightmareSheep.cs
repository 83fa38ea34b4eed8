/*
 * Runs a falling-grass minigame panel in which rows of small grass images scroll down toward a
 * feeding point, and rows that pass below it jump back to the top. Init measures grassRoot and
 * builds one GrassRowItem for each existing child, so it must run before Open. Open registers
 * OnUpdate with TimeDriver; each frame that moves every row and every spawned big grass, and Close
 * or Dispose unregister it. FlyToGrassland flies a card image into the panel and then spawns a big
 * spine grass from a pool. When that grass reaches its eat height, it shows a floating weight text
 * and calls the registered eat callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ShineEngine;
using Spine.Unity;
using src.game.scene;
using src.game.view.tool;

namespace hotfix.view.tool
{
    public class GameInnerNightmareSheep
    {
        private UIElement_nightmareSheep _uiElement;
        private ObjectPool<GrassItem> _grassItemPool;
        private ObjectPool<GrassBigItem> _grassBigItemPool;
        private SList<GrassItem> _grassItemList;
        private SList<GrassBigItem> _grassBigItemList;
        private SList<GrassRowItem> _grassRowItems;
        
        /// <summary>
        /// The default of 5 is overwritten in Init from the measured width.
        /// </summary>
        private int _column = 5; // 草地列数
        /// <summary>
        /// Set in Init from the grassRoot height and passed to every row.
        /// </summary>
        private int _row; // 草地行数
        private int _grassSpeed = 120; //草地下降速度
        public const float _rowSpace = 60f; // 草地行间距
        public const float _columnSpace = 40f; // 草地列间距
        /// <summary>
        /// Vertical gap between the row containers stacked upward in CreateRowGrass.
        /// </summary>
        private float _rowItemSpace = 180f; // 草地行间距
        /// <summary>
        /// Values above 0 mean OnUpdate is registered; it is set to -1 once cleared, so repeated
        /// Close or Dispose calls skip clearUpdate.
        /// </summary>
        private int _timeKey; // 时间key
        private float _grasslandWidth; // 草地宽，需要计算
        private float _grasslandHeight; // 草地高度，需要计算
        /// <summary>
        /// Height of the first grassRoot child, used to offset the grass lines inside each row.
        /// </summary>
        private float _grasslandOneHeight; // 草地高度，需要计算
        private Vector2 _targetPoint; // 进食点
        private float _tempGrassPosY; // 当前草地Y坐标
        private float _tempGrassBigPosY; // 当前草地Y坐标
        private List<FlyTopAniItem> _flyTopAniItems = new List<FlyTopAniItem>();
        /// <summary>
        /// Public value shown with a "Kg" suffix in the floating text each time a big grass is
        /// eaten.
        /// </summary>
        public int sheepGrassWeight = 0;
        private Action _eatHandler;
        /// <summary>
        /// Y of the last row built in CreateRowGrass; rows that pass below the feed point are moved
        /// back here.
        /// </summary>
        private float _topRowPosY;

        public GameInnerNightmareSheep(UIElement_nightmareSheep uiElement)
        {
            _uiElement = uiElement;
        }

        #region public FUNCTIONS
        
        public void Init()
        {
            _grassItemList = new SList<GrassItem>();
            _grassItemPool = new ObjectPool<GrassItem>(OnCreateGrassItem);
            _grassItemPool.setReleaseFunc(OnReleaseGrassItem);
            _grassBigItemList = new SList<GrassBigItem>();
            _grassBigItemPool = new ObjectPool<GrassBigItem>(OnCreateGrassBigItem);
            _grassBigItemPool.setReleaseFunc(OnReleaseGrassBigItem);

            // The width and row height come from the first child of grassRoot, so grassRoot needs
            // at least one child before Init.
            _grasslandHeight = _uiElement.grassRoot.transform.rect.height;
            _grasslandWidth = _uiElement.grassRoot.transform.GetChild(0).GetComponent<RectTransform>().rect.width;
            _grasslandOneHeight = _uiElement.grassRoot.transform.GetChild(0).GetComponent<RectTransform>().rect.height;
            // With a 600-high grassRoot this gives 600/60+3 = 13 rows; with a 400-wide first child
            // it gives 400/40+1 = 11 columns.
            _row = (int)(_grasslandHeight / _rowSpace) + 3;
            _column = (int)(_grasslandWidth / _columnSpace) + 1;
            _targetPoint = _uiElement.targetPoint.transform.localPosition;
            
            CreateRowGrass();
            InitPlayTopAni();
        }

        public void RegisterListen(Action eatCall)
        {
            _eatHandler = eatCall;
        }

        public void Open()
        {
            // Open reads _grassRowItems, which only exists after Init has called CreateRowGrass.
            _uiElement.setActive(true);
            _tempGrassPosY = _rowSpace;
            // Each row is moved to first sibling in list order, so the last row ends up first;
            // sorting orders start at 81 and rise with the sibling index.
            _tempGrassBigPosY = 100;
            _timeKey = TimeDriver.instance.setUpdate(OnUpdate);
            for (int i = 0; i < _grassRowItems.Count; i++)
            {
                var data = _grassRowItems.get(i);
                data._rectTransform.SetAsFirstSibling();
                data.Show();
                data.SetSortingOrder(81 + _grassRowItems.Count - 1 - i);
            }
        }
        
        public void Close()
        {
            _uiElement.setActive(false);
            // The guard on a positive key keeps Close and Dispose from clearing an update that was
            // never registered or was already cleared.
            if (_timeKey > 0)
            {
                TimeDriver.instance.clearUpdate(_timeKey);
                _timeKey = -1;
            }
        }
        
        public void Dispose()
        {
            if (_timeKey > 0)
            {
                TimeDriver.instance.clearUpdate(_timeKey);
                _timeKey = -1;
            }

            // The pools are cleared first, then every item that the pool create functions recorded
            // in the tracking lists is disposed, which destroys its cloned GameObject.
            _grassItemPool?.clear();
            _grassItemPool = null;
            if (_grassItemList != null)
            {
                for (int i = 0; i < _grassItemList.Count; i++)
                {
                    _grassItemList.get(i).Dispose();
                }
                _grassItemList.clear();
            }

            _grassBigItemPool?.clear();
            _grassBigItemPool = null;
            if (_grassBigItemList != null)
            {
                for (int i = 0; i < _grassBigItemList.Count; i++)
                {
                    _grassBigItemList.get(i).Dispose();
                }
                _grassBigItemList.clear();
            }
            // Only the row list is emptied here; the row RectTransforms are existing children of
            // grassRoot.
            _grassRowItems.clear();

            if (_flyTopAniItems != null)
            {
                for (int i = 0; i < _flyTopAniItems.Count; i++)
                {
                    _flyTopAniItems[i].Dispose();
                }
                _flyTopAniItems.Clear();
            }

            _eatHandler = null;
        }

        #endregion

        /// <summary>
        /// Returns until Init has built the lists. Rows move before big grass in each frame.
        /// </summary>
        private void OnUpdate()
        {
            if (_grassItemList == null)
                return;
            for (int i = 0; i < _grassRowItems.Count; i++)
            {
                _grassRowItems.get(i).Update();
            }
            for (int i = 0; i < _grassBigItemList.Count; i++)
            {
                _grassBigItemList.get(i).Update();
            }
        }
        #region 创建行草-------------------

        private void OnReleaseGrassItem(GrassItem item)
        {
            item.Dispose();
        }

        /// <summary>
        /// Pool create function: it clones Image_grass under grassRoot and records the clone so
        /// that Dispose can destroy it later.
        /// </summary>
        GrassItem OnCreateGrassItem()
        {
            GrassItem res = new GrassItem();
            var img = GameObject.Instantiate(_uiElement.Image_grass.gameObject, _uiElement.grassRoot.transform).GetComponent<Image>();
            res.Init(img);
            _grassItemList.add(res);
            return res;
        }
        
        
        /// <summary>
        /// Builds one row per existing grassRoot child and stacks them upward from the feed point.
        /// For example, with the target at y -300 and three children, the rows sit at -210, -30 and
        /// 150, and _topRowPosY becomes 150.
        /// </summary>
        private void CreateRowGrass()
        {
            _grassRowItems = new SList<GrassRowItem>();
            var count = _uiElement.grassRoot.transform.childCount;
            var rowPos = _uiElement.targetPoint.transform.localPosition.y;
            for (int i = 0; i < count; i++)
            {
                var rowItem = new GrassRowItem();
                rowItem.Init(_uiElement.grassRoot.transform.GetChild(i).GetComponent<RectTransform>());
                rowItem.RegisterLister(OnGrassRowItemEndCallback);
                // The first row is only half a spacing above the target, so it reaches its end
                // point (90 below the target) after falling one full spacing.
                rowPos += i == 0 ? _rowItemSpace / 2 : _rowItemSpace;
                rowItem.Speed = _grassSpeed;
                // Each row ends once it passes 90 below this y.
                rowItem.EndPosY = _uiElement.targetPoint.transform.localPosition.y;
                rowItem.Row = _row;
                rowItem.Column = _column;
                rowItem._grassPrefab = _uiElement.Image_grass.gameObject;
                rowItem.TargetPoint = _uiElement.targetPoint.transform;
                // x holds the vertical offset and y holds the horizontal offset; RandomPosition
                // reads them in this crossed way.
                rowItem.StartPos = new Vector2(-(_grasslandOneHeight / 3), -_grasslandWidth / 2);
                rowItem.SetPosition(new Vector2(0, rowPos));
                _grassRowItems.add(rowItem);
                // This must come after Column, _grassPrefab and TargetPoint are set, because
                // CreateGrassItem copies those values into every grass image.
                rowItem.CreateGrassItem();
            }

            _topRowPosY = rowPos;
        }

        /// <summary>
        /// A row falls 180 from its start near the top slot to its end 90 below the target, which
        /// equals _rowItemSpace. In the three-row example, when the row from -210 ends, the others
        /// are at -210 and -30, so returning it to 150 keeps the gaps even, apart from one frame's
        /// overshoot. Show re-randomises its grass and lets it move again.
        /// </summary>
        private void OnGrassRowItemEndCallback(GrassRowItem rowItem)
        {
            rowItem.SetPosition(new Vector2(0, _topRowPosY));
            rowItem._rectTransform.SetAsFirstSibling();
            rowItem.Show();
            var count = _uiElement.grassRoot.transform.childCount;
            for (int i = 0; i < count; i++)
            {
                // Every child of grassRoot must carry a Canvas. The recycled row is now the first
                // child, so it gets the lowest order, 81, and draws beneath the rows already
                // falling below it.
                _uiElement.grassRoot.transform.GetChild(i).GetComponent<Canvas>().sortingOrder = 81+i;
            }
        }

        #endregion
        
        #region 创建大草-------------------
        private void OnReleaseGrassBigItem(GrassBigItem item)
        {
            item.Dispose();
        }

        /// <summary>
        /// Pool create function: it clones the spine_grass SkeletonGraphic under grassBigRoot and
        /// records it for Dispose.
        /// </summary>
        GrassBigItem OnCreateGrassBigItem()
        {
            var res = new GrassBigItem();
            var spine = GameObject.Instantiate(_uiElement.spine_grass.gameObject, _uiElement.grassBigRoot.transform).GetComponent<SkeletonGraphic>();
            res.Init(spine);
            _grassBigItemList.add(res);
            return res;
        }

        /// <summary>
        /// Places a pooled big grass at the birth point and sets its eat height 90 above the feed
        /// point. For example, a target at y -300 makes it eaten once it falls below -210.
        /// </summary>
        void CreatGrassBigItemOne()
        {
            var item = _grassBigItemPool.getOne();
            item.SetPosition(_uiElement.bigGrassBornPoint.transform.localPosition);
            item.RegisterLister(OnGrassBigItemEndCallback);
            item.Speed = _grassSpeed;
            item.CanEatY = _targetPoint.y + 90;
            item.Show();
        }

        /// <summary>
        /// Each big grass calls this twice. The first call comes with false as it reaches the eat
        /// height and starts the floating text and the eat handler. The second comes with true
        /// after its vanish animation finishes and returns it to the pool.
        /// </summary>
        private void OnGrassBigItemEndCallback(GrassBigItem item, bool isEat)
        {
            if (isEat)
            {
                _grassBigItemPool.back(item);
                return;
            }
            else
            {
                TriggerFlyTopAni();
                _eatHandler?.Invoke();
            }
        }
        #endregion
        
        #region 飘动 回调
        private void InitPlayTopAni()
        {
            _uiElement.Text_add10.setActive(false);
        }

        /// <summary>
        /// Reuses a floating text whose animation has completed; if several have, the last one in
        /// the list is taken. Otherwise it clones a new one. New clones start with _isEnd false, so
        /// they only become reusable after their first animation completes.
        /// </summary>
        private void TriggerFlyTopAni()
        {
            FlyTopAniItem item = null;
            for (int i = 0; i < _flyTopAniItems.Count; i++)
            {
                if (_flyTopAniItems[i]._isEnd) item = _flyTopAniItems[i];
            }

            if (item == null)
            {
                item = new FlyTopAniItem(_uiElement.Text_add10.gameObject, _uiElement.Text_add10.transform.parent, _uiElement.Text_add10.transform.localPosition);
                _flyTopAniItems.Add(item);
            }
            item.SetPosition(_uiElement.Text_add10.transform.localPosition);
            // For example, a weight of 10 shows "10Kg".
            item.SetText(sheepGrassWeight.ToString()+"Kg");
            item.FlyTopAni();
        }

        private class FlyTopAniItem
        {
            private GameObject _obj;
            public GameObject Obj
            {
                get { return _obj; }
            }
            public RectTransform RectTransform;
            public bool IsCoin;
            public bool IsBossEnergy;
            public int CoinNum;
            private Vector3 _startPos;
            public bool _isEnd = false;
            private Sequence _sequence;
            
            public FlyTopAniItem(GameObject prefab, Transform parent, Vector2 tempPosition)
            {
                // The clone stays hidden until FlyTopAni runs.
                _obj = GameObject.Instantiate(prefab, parent);
                _startPos = tempPosition;
                RectTransform = _obj.GetComponent<RectTransform>();
                RectTransform.localPosition = tempPosition;
                _obj.transform.SetParent(parent);
                _obj.transform.localScale = Vector3.one;
                _obj.SetActive(false);
            }

            public void Dispose()
            {
                ClearTweener();
                if (_obj != null)
                {
                    GameObject.Destroy(_obj);
                }
            }

            private void ClearTweener()
            {
                if (_sequence != null && _sequence.IsPlaying())
                {
                    _sequence.Kill();
                }
            }

            /// <summary>
            /// Rises 150 units over 1.5 s. The fade starts at 1.2 s and lasts 0.3 s, so both finish
            /// together, and completion marks the item reusable. The cloned prefab needs a
            /// CanvasGroup.
            /// </summary>
            public void FlyTopAni()
            {
                _isEnd = false;
                _obj.SetActive(true);
                ClearTweener();
                var _canvasGroup = _obj.GetComponent<CanvasGroup>();
                _canvasGroup.alpha = 1;
                _sequence = DOTween.Sequence();
                // The target is computed from _startPos, the label position captured at
                // construction, not from the current position.
                _sequence.Join(RectTransform.DOLocalMove(_startPos + new Vector3(0, 150, 0), 1.5f));
                _sequence.Insert(1.2f, DOTweenModuleUI.DOFade(_canvasGroup, 0, 0.3f));
                _sequence.OnComplete(() =>
                {
                    _isEnd = true;
                });
                _sequence.OnKill(() =>
                {
                    _sequence = null;
                });
            }

            public void SetText(string str)
            {
                var text = _obj.GetComponentInChildren<Text>();
                if(text != null) text.text = str;
            }

            public void SetPosition(Vector3 transformLocalPosition)
            {
                RectTransform.localPosition = transformLocalPosition;
            }
        }
        #endregion
        
        /// <summary>
        /// Projects a card-scene transform through CardCamera to the screen, then converts it into
        /// this panel's local space with the UI camera. A clone then flies from there to
        /// bigGrassBornPoint, and on arrival a big grass is spawned. If the conversion fails,
        /// nothing is cloned and the original stays hidden under desktopTrans.
        /// </summary>
        public void FlyToGrassland(Transform trans, Transform root)
        {
            Transform parentTran = trans.parent;
            Vector3 originPos = trans.localPosition;
            // Reparenting while keeping the world position lets the projection below use the
            // card's on-screen spot.
            trans.SetParent(HGameC.card.GetCardSceneBase().desktopTrans, true);
            trans.localRotation = Quaternion.identity;
            trans.gameObject.SetActive(false);
            Vector2 pos = GameObject.Find("CardCamera").GetComponent<Camera>().WorldToScreenPoint(trans.position);
            Vector2 uiPos;
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(_uiElement.transform,pos,UIControl.getUICameraComponent(),out uiPos))
            {
                GameObject flyItem = GameObject.Instantiate(trans.gameObject, _uiElement.transform);
                flyItem.GetComponent<RectTransform>().localPosition = uiPos;
                // Removes the ImageLoader component from the clone and copies the sprite over
                // directly.
                GameObject.Destroy(flyItem.GetComponent<ImageLoader>());
                flyItem.GetComponent<Image>().sprite = trans.GetComponent<Image>().sprite;
                flyItem.SetActive(true);
                var canvas = flyItem.AddComponent<Canvas>();
                canvas.overrideSorting = true;
                canvas.sortingOrder = 85;
                // Moving the clone under the birth point's parent puts both path ends in the same
                // local space.
                flyItem.transform.SetParent(_uiElement.bigGrassBornPoint.transform.parent);
                Vector3[] vector3s = new Vector3[3];
                vector3s[0] = flyItem.GetComponent<RectTransform>().localPosition;
                vector3s[2] = _uiElement.bigGrassBornPoint.transform.localPosition;
                Vector3 tempPointPos = new Vector3();
                // The control point uses the higher of the two ends and the midpoint in x, which
                // makes the path arc. For example, a start at (-200,100) and an end at (0,300)
                // give (-100,300).
                tempPointPos.y = vector3s[0].y > vector3s[2].y ? vector3s[0].y : vector3s[2].y;
                tempPointPos.x = (vector3s[2].x + vector3s[0].x) / 2;
                vector3s[1] = tempPointPos;
            
                flyItem.GetComponent<RectTransform>().DOLocalPath(vector3s, 0.85f, PathType.CatmullRom, PathMode.Full3D,10).SetEase(Ease.InSine).onComplete = () =>
                {
                    // The original is returned to its old parent and position, that parent is
                    // hidden, and the clone is destroyed. A big grass spawns only when the
                    // original had a parent.
                    if (parentTran != null)
                    {
                        GGameUtils.setCusParent(trans, parentTran);
                        trans.localPosition = originPos;
                        parentTran.gameObject.SetActive(false);
                        MonoBehaviour.Destroy(flyItem);
                        CreatGrassBigItemOne();
                    }
                };
            }
        }

        #region 实体类

        /// <summary>
        /// A spine grass that falls at Speed units per second until it drops below CanEatY. It then
        /// plays its vanish animation and reports through the end callback.
        /// </summary>
        public class GrassBigItem
        {
            private GameSkeletonGraphicTool _spineTool;
            private RectTransform _rectTransform;
            private bool _isEnd;
            private float _tempPosY;
            public float Speed;
            public float CanEatY;
            private const string spine_idle = "dacao_jing";
            private const string spine_show = "dacao_chuxian";
            private const string spine_die = "dacao_xiaoshi";
            private Action<GrassBigItem, bool> _grassItemEndCallback;
            private GameObject _eff;
            
            public void Init(SkeletonGraphic spine)
            {
                _spineTool = new GameSkeletonGraphicTool(spine);
                _rectTransform = spine.gameObject.GetComponent<RectTransform>();
                _spineTool.ShowSpine(spine_idle);
                // The first child of the spine object is used as an effect that is shown on Show
                // and hidden after the vanish animation.
                _eff = _rectTransform.GetChild(0)?.gameObject;
            }

            public void Show()
            {
                _isEnd = false;
                _rectTransform.gameObject.SetActive(true);
                _eff?.SetActive(true);
                _spineTool.NpcSpinePlayAni(spine_show);
            }

            public void Dispose()
            {
                // The nulled _spineTool makes a second call return at once, so disposal by both
                // the pool release and the Dispose loop does no double work.
                if (_spineTool == null) return;

                if (_eff != null) UnityEngine.Object.Destroy(_eff);
                if (_spineTool._showSpine.gameObject != null) UnityEngine.Object.Destroy(_spineTool._showSpine.gameObject);
                _spineTool.Dispose();
                _spineTool = null;
                _spineTool = null;
            }

            public void SetPosition(Vector2 randomPosition)
            {
                _rectTransform.localPosition = randomPosition;
            }

            public void RegisterLister(Action<GrassBigItem, bool> onGrassItemEndCallback)
            {
                _grassItemEndCallback = onGrassItemEndCallback;
            }

            /// <summary>
            /// Setting _isEnd first stops Update from moving it or triggering OnEat again while the
            /// vanish animation plays.
            /// </summary>
            private void OnEat()
            {
                _isEnd = true;
                _grassItemEndCallback?.Invoke(this, false);
                _spineTool.NpcSpinePlayAniOnce(spine_die, () =>
                {
                    _eff?.SetActive(false);
                    _grassItemEndCallback?.Invoke(this, true);
                });
            }

            public void Update()
            {
                if (_spineTool == null || _rectTransform == null)
                {
                    return;
                }

                if (_isEnd)
                {
                    return;
                }
                
                _tempPosY = _rectTransform.localPosition.y;
                // At Speed 120 and a 0.016 s frame, it moves 1.92 units down.
                _tempPosY -= Time.deltaTime * Speed;
                _rectTransform.localPosition = new Vector2(_rectTransform.localPosition.x, _tempPosY);
                if (_tempPosY < CanEatY)//判断是否吃到草
                {
                    OnEat();
                }
            }
        }
        
        /// <summary>
        /// A row container holding three lines of Column grass images. It falls at Speed, lets its
        /// grass check for eating only within 180 above EndPosY, and reports its end 90 below
        /// EndPosY.
        /// </summary>
        public class GrassRowItem
        {
            public RectTransform _rectTransform;
            private Canvas _canvas;
            private float _tempPosY;
            public int Speed;
            public float EndPosY;
            public int Row;
            public int Column;
            public GameObject _grassPrefab;
            public Vector2 StartPos;
            private bool _isEnd;
            private Action<GrassRowItem> _grassItemEndCallback;
            private float _yRange = 10; //y轴最大随机距离
            private float _xRange = 5; //x轴最大随机距离
            private SList<GrassItem> _grassItemList; // 草地列表
            public RectTransform TargetPoint;
            
            public void Init(RectTransform transform)
            {
                _rectTransform = transform;
                _canvas = _rectTransform.GetComponent<Canvas>();
                _grassItemList = new SList<GrassItem>();
            }

            public void CreateGrassItem()
            {
                // There are three lines of grass images for each row container.
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < Column; j++)
                    {
                        var item = new GrassItem();
                        var img = GameObject.Instantiate(_grassPrefab, _rectTransform).GetComponent<Image>();
                        item.Init(img);
                        item.TargetPoint = TargetPoint;
                        item.Row = i;
                        item.Column = j;
                        // With 11 columns the middle column is 5; GrassItem uses it to shape the
                        // eat threshold.
                        item.MiddleColumn = Column / 2;
                        _grassItemList.add(item);
                    }
                }
            }

            /// <summary>
            /// Re-arms the row for another pass by resetting every grass. This includes restoring
            /// scale 1, since eating shrinks a grass to 0.4, and randomly mirroring each grass
            /// around y.
            /// </summary>
            public void Show()
            {
                _isEnd = false;
                _tempPosY = _rectTransform.localPosition.y;
                GrassItem data;
                for (int i = 0; i < _grassItemList.Count; i++)
                {
                    data = _grassItemList.get(i);
                    data.Show();
                    data.SetPosition(RandomPosition(data.Row, data.Column));
                    data.SetScale(Vector2.one);
                    // Moving each image to the first sibling in list order reverses their drawing
                    // order, so later lines draw beneath earlier ones.
                    data._iamge.transform.SetAsFirstSibling();
                    data.Parent = _rectTransform;
                    bool isOverTurn = UnityEngine.Random.Range(0, 2) == 1;
                    data.SetOverTurn(isOverTurn);
                }
            }

            public void SetSortingOrder(int i)
            {
                _canvas.sortingOrder = i;
            }
            
            private Vector2 RandomPosition(int row, int column)
            {
                var y = _rowSpace * row + StartPos.x;
                var x = _columnSpace * column + StartPos.y;
                y = UnityEngine.Random.Range(y - _yRange, y + _yRange);
                x = UnityEngine.Random.Range(x - _xRange, x + _xRange);
                return new Vector2(x, y);
            }

            private void OnEnd()
            {
                _isEnd = true;
                _grassItemEndCallback?.Invoke(this);
            }

            public void RegisterLister(Action<GrassRowItem> onGrassItemEndCallback)
            {
                _grassItemEndCallback = onGrassItemEndCallback;
            }

            public void Update()
            {
                if (_isEnd)
                {
                    return;
                }

                _tempPosY = _rectTransform.localPosition.y;
                _tempPosY -= Time.deltaTime * Speed;
                _rectTransform.localPosition = new Vector2(_rectTransform.localPosition.x, _tempPosY);

                // The grass only checks for eating once the row is near the feed point.
                if (_tempPosY < EndPosY + 180f)//下移草地里面的片
                {
                    for (int i = 0; i < _grassItemList.Count; i++)
                    {
                        _grassItemList.get(i).Update();
                    }
                }
                if (_tempPosY < EndPosY - 90f)
                {
                    OnEnd();
                }
            }

            public void SetPosition(Vector2 pos)
            {
                _rectTransform.localPosition = pos;
                // This keeps the cached y in step with the moved position.
                _tempPosY = pos.y;
            }
        }
        
        /// <summary>
        /// One small grass image. It stays inert until Show, then flies to the feed point and
        /// shrinks once its y in grassRoot space drops below a threshold set by its column.
        /// </summary>
        public class GrassItem
        {
            public Image _iamge;
            public RectTransform Parent;
            private float _tempPosY;
            private bool _isEnd;
            public int Row;
            public int Column;
            public int MiddleColumn;
            private Sequence _eatTweener;
            public RectTransform TargetPoint;

            public void Init(Image image)
            {
                _iamge = image;
                // Starting as ended means Update ignores the grass until Show runs.
                _isEnd = true;
            }

            public void Show()
            {
                // Killing a running eat tween stops a reused grass from still flying toward the
                // feed point after it is repositioned.
                if (_eatTweener != null && _eatTweener.IsPlaying()) _eatTweener.Kill(false);
                _isEnd = false;
                _iamge.gameObject.SetActive(true);
            }

            public void Dispose()
            {
                if (_iamge.gameObject != null)
                {
                    UnityEngine.Object.Destroy(_iamge.gameObject);
                }
                if (_eatTweener != null && _eatTweener.IsPlaying()) _eatTweener.Kill(false);
            }

            public void SetPosition(Vector2 position)
            {
                _iamge.rectTransform.localPosition = position;
            }

            public void SetScale(Vector2 randomScale)
            {
                _iamge.rectTransform.localScale = randomScale;
            }

            public void SetOverTurn(bool isOverTurn)
            {
                _iamge.rectTransform.localEulerAngles = isOverTurn ? new Vector3(0, 180, 0) : Vector3.zero;
            }

            private void OnEat()
            {
                _isEnd = true;
                if (_eatTweener == null) _eatTweener = DOTween.Sequence();
                // It moves in world space to the feed point and shrinks to 0.4 over 0.3 s.
                _eatTweener.Join(_iamge.rectTransform.DOMove(TargetPoint.position, 0.3f));
                _eatTweener.Join(_iamge.rectTransform.DOScale(new Vector3(0.4f,0.4f,0.4f), 0.3f));
                _eatTweener.OnComplete(() =>
                {
                }).OnKill(() =>
                {
                    _eatTweener = null;
                });
            }

            public void Update()
            {
                if (_isEnd)
                {
                    return;
                }

                // Adding the parent row's y gives the grass height in grassRoot space, so it can
                // be compared with the feed point's local y.
                if (_iamge.rectTransform.localPosition.y + Parent.localPosition.y < GetCanEatDistance())//判断是否吃到草
                {
                    OnEat();
                }
            }

            /// <summary>
            /// The threshold is 140 minus 20 times the distance from the middle column, where a
            /// distance of 0 counts as 1, plus the target y. With 11 columns, columns 4 to 6 are
            /// eaten 120 above the target and columns 0 and 10 only 40 above it, so the middle
            /// grass goes first.
            /// </summary>
            private float GetCanEatDistance()
            {
                var time = Math.Abs(MiddleColumn - Column);
                time = time == 0 ? 1 : time;
                var can=140 - time * 20 + TargetPoint.localPosition.y;
                return can;
            }
        }

        #endregion
    }
}
