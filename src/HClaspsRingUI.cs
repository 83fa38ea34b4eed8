/*
 * Runs a ring-unclasping mini game: onEnter takes a SubGameUIData from the show arguments,
 * resolves the level prefab path from the sub-game or nightmare config, and initMap loads it.
 * initMap builds a RingItem for each "ring_" object and a ClaspItem for each "clasp_" child,
 * linking each clasp to the ring it sits on (parent) and the ring it hooks (child). Dragging
 * rotates a ring only when none of its clasps holds a ring, and a step is undone if a free clasp
 * would hit a ring or another clasp. After each drag, checkCanTake frees rings whose clasps line
 * up, and emptying _ringsMap triggers victory, rewards and exit. _gameStatus goes 1 after
 * preparing, 2 once victory is reported, and 3 when rewards show; the close button is ignored from
 * 2 on.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using hotfix;
using Hotfix.subGame;

public class HClaspsRingUI : HMiniGameUIBase
{
    private UIModel_claspsRingUI _model;
    public HPlayer hme = HGameC.player;

    /// <summary>
    /// Keyed by the ring GameObject's instance ID; rings leave this map when freed, and an empty
    /// map means the level is won.
    /// </summary>
    private IntObjectMap<RingItem> _ringsMap = new IntObjectMap<RingItem>();
    /// <summary>
    /// Every clasp of the level, kept for the whole round, even after its ring is freed;
    /// checkCanTake walks this list.
    /// </summary>
    private SList<ClaspItem> _claspsList = new SList<ClaspItem>();

    private int _nightmareId; // 梦魇ID

    private SubGameUIData _subGameUIData; //小游戏类型
    
    /// <summary>
    /// Makes VaildOperatation run only on the first drag after onEnter; onEnter sets it back to
    /// false.
    /// </summary>
    private bool _isOperation = false;
    
    private string _levelPath; // 关卡资源
    
    /// <summary>
    /// Tolerance in degrees used by checkAngle: a clasp counts as lined up when the angles differ
    /// by less than this.
    /// </summary>
    private int offset = 15; // 合格范围 单位角度

    //环大小 直径
    private float _ringRadius = 0;

    /// <summary>
    /// Local y that a freed ring slides to before it is destroyed.
    /// </summary>
    private float _moveEndPositionY = -800;

    /// <summary>
    /// Divisor for the slide time in removeClasps, e.g. a ring at screen y 400 slides for 400 / 800
    /// = 0.5 s.
    /// </summary>
    private float _moveSpeed = 800;

    /// <summary>
    /// Null on entry; GameVictory or OnSkipLevel fills it, and ShowReward skips the victory panel
    /// while it is still null.
    /// </summary>
    private SList<ItemData> _rewardItems;

    // 游戏逻辑 检测分离
    private int _gameStatus = 0;

    /// <summary>
    /// Keeps the typed model in _model so the rest of the class can reach its widgets.
    /// </summary>
    protected override UIModel createModel()
    {
        return _model = new UIModel_claspsRingUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();

        _model.Button_close.click = OnButtonCloseClick;
    }

    /// <summary>
    /// Unloads the level asset only when a path was resolved; CheckLevelRes yields an empty path
    /// for a missing config or an unknown game type.
    /// </summary>
    protected override void dispose()
    {
        base.dispose();
        if (!string.IsNullOrEmpty(_levelPath))
        {
            LoadControl.unloadOne(_levelPath);
        }
    }

    protected override void onEnter()
    {
        base.onEnter();
        // Without show arguments there is no game data, so the UI closes at once; otherwise
        // argument 0 must be a SubGameUIData or the cast throws.
        if (_showArgs == null || _showArgs.Length < 1)
        {
            hide();
            return;
        }

        _subGameUIData = (SubGameUIData) _showArgs[0];
        _nightmareId = _subGameUIData.Id;

        _model.Text_title.setString(GTextEnum.Gamenightmare_solveRings_tips01);

        _rewardItems = null;

        // Clears and rebuilds the rings, so a reopened UI starts a fresh round.
        StartGame();

        _isOperation = false;
    }

    protected override void onExit()
    {
        base.onExit();
    }

    public void TestLog(string message, System.Action handle = null)
    {
    }

    /// <summary>
    /// From status 2 on, victory has already been reported, so closing is blocked to avoid also
    /// sending a fail or skip.
    /// </summary>
    private void OnButtonCloseClick()
    {
        if (_gameStatus >= 2)
        {
            return;
        }

        if (_subGameUIData.GameType == SubGameType.NightMare)
        {
            HGameUI.nightmareEndGame.show(false);
        }
        else
        {
            // The confirm dialog can either end the level (a reported fail) or skip it (a reported
            // win with rewards).
            HGameUI.subGameExitConfirm.show(new SubGameDefeatUIData()
            {
                FunctionId = _subGameUIData.Id,
                Level = _subGameUIData.Level,
                SkipLevelHandler = OnSkipLevel,
                EndLevelHandler = OnEndLevel
            });
        }
    }

    private void OnEndLevel()
    {
        hme.subGame.GameFail(_subGameUIData.Id, _subGameUIData.Level);
        hide();
    }

    /// <summary>
    /// Mirrors GameVictory for sub-games, but passes 1 as the last victory argument where normal
    /// play passes 0; rewards are read before the victory is reported, and the rings are not
    /// animated away.
    /// </summary>
    private void OnSkipLevel()
    {
        _gameStatus = 2;
        _rewardItems = hme.subGame.GetPassRewards(_subGameUIData.Id, _subGameUIData.Level);
        hme.subGame.GameVictory(_subGameUIData.Id, _subGameUIData.Level, 1);

        _gameStatus = 3;
        ShowReward(_rewardItems);
    }

    //##############################   游戏逻辑   #############################
    // 逻辑进行区分

    private void PrepareGame()
    {
        // The path must be set before initMap, which loads it, and before dispose, which unloads
        // it.
        _levelPath = CheckLevelRes();
        _gameStatus = 1;
        initMap();
    }

    /** 检查当前关卡资源 */

    private string CheckLevelRes()
    {
        // Both game types map their config's outsideLevel to a GClaspsRingLevelConfig id; any
        // other type leaves the path empty.
        string res = "";
        switch (_subGameUIData.GameType)
        {
            case SubGameType.SubGame:
            {
                GSubGameLevelConfig levelConfig = GSubGameLevelConfig.getG(_subGameUIData.Id, _subGameUIData.Level);
                res = GetLevelRes(levelConfig.outsideLevel);
                 break;
            }

            case SubGameType.NightMare:
            {
                GGameNightmareConfig gameNightmareConfig = GGameNightmareConfig.getG(_subGameUIData.Id);
                res = GetLevelRes(gameNightmareConfig.outsideLevel);
                 break;
            }

            default:
                break;
        }

        return res;
    }

    /// <summary>
    /// Logs and returns an empty path when no level config exists for the id.
    /// </summary>
    private string GetLevelRes(int levelId)
    {
        GClaspsRingLevelConfig levelConfig = GClaspsRingLevelConfig.getG(levelId);
        if (levelConfig == null)
        {
            Ctrl.errorLog("不存在解环 关卡 level is " + levelId);
            return "";
        }

        return levelConfig.levelRes;
    }

    //开始游戏
    private void StartGame()
    {
        PrepareGame();
    }

    //初始化地图
    private void initMap()
    {
        // The ring map and clasp list are rebuilt from the newly loaded prefab, so old entries
        // must go first.
        _ringsMap.clear();
        _claspsList.clear();

        // Removes any level left from an earlier round; Unity's Object.Destroy takes effect at the
        // end of the frame, so childCount stays steady during this loop.
        for (var i = 0; i < _model.gameRoot.gameObject.transform.childCount; i++)
        {
            Object.Destroy(_model.gameRoot.gameObject.transform.GetChild(i).gameObject);
        }

        // Everything in this callback runs only once the asset has loaded; until then _ringsMap is
        // empty.
        LoadControl.loadOne(_levelPath, () =>
        {
            var levelObj = LoadControl.getAsset(_levelPath);
            levelObj.transform.SetParent(_model.gameRoot.transform);
            initTransform(levelObj.transform);


            // The prefab must contain a child named "gameRoot"; only its direct children named
            // "ring_*" become rings.
            GameObject gameRoot = levelObj.transform.Find("gameRoot").gameObject;
            for (int i = 0; i < gameRoot.transform.childCount; i++)
            {
                GameObject ring = gameRoot.transform.GetChild(i).gameObject;
                if (ring.name.StartsWith("ring_"))
                {
                    // Drag handlers find their RingItem by instance ID at drag time, so adding
                    // them before the map entry is fine.
                    initDrag(ring);
                    RingItem ringItem = new RingItem();
                    ringItem.gameObject = ring;
                    ringItem.Init();
                    _ringsMap.put(ring.GetInstanceID(), ringItem);
                }
            }

            // A second pass runs after all rings are registered, so each clasp can be tested
            // against every ring.
            RingItem[] ringItems = _ringsMap.getValues();
            for (int i = 0; i < ringItems.Length; i++)
            {
                RingItem ringItem = ringItems[i];
                if (ringItem != null)
                {
                    for (int j = 0; j < ringItem.gameObject.transform.childCount; j++)
                    {
                        GameObject clasp = ringItem.gameObject.transform.GetChild(j).gameObject;
                        if (clasp.name.StartsWith("clasp_"))
                        {
                            ClaspItem claspItem = new ClaspItem();
                            claspItem.gameObject = clasp;
                            claspItem.parent = ringItem;
                            claspItem.Init();
                            _claspsList.add(claspItem);

                            ringItem.claspsList.add(claspItem);

                            // The clasp's child becomes the first other ring, in map order, that
                            // contains one of its corners; the break keeps it to one child per
                            // clasp.
                            for (int k = 0; k < ringItems.Length; k++)
                            {
                                // Skips the clasp's own ring, which always lies under it.
                                if (i == k)
                                {
                                    continue;
                                }

                                var nextRing = ringItems[k];
                                if (nextRing != null)
                                {
                                    if (CheckIsOverlaps(claspItem.RectTrans, nextRing))
                                    {
                                        claspItem.child = nextRing;
                                        nextRing.parentClaspsList.add(claspItem);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        });
    }

    /** 检测 扣是否与环相交 */

    private bool CheckIsOverlaps(RectTransform checkTrans1, RingItem ringItem)
    {
        // GetWorldCorners fills bottom-left, top-left, top-right and bottom-right, so only the two
        // bottom corners, 0 and 3, are tested, after being converted to UI-camera screen points.
        Vector3[] v = new Vector3[4];
        checkTrans1.GetWorldCorners(v);

        Vector2 v1 = RectTransformUtility.WorldToScreenPoint(ShineEngine.UIControl.getUICameraComponent(), v[0]);
        Vector2 v2 = RectTransformUtility.WorldToScreenPoint(ShineEngine.UIControl.getUICameraComponent(), v[3]);

        if (ringItem.CheckIsInRing(v1))
        {
            return true;
        }

        if (ringItem.CheckIsInRing(v2))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Centers the loaded level in its parent: zero position, pivot and anchors at the middle, unit
    /// scale and no rotation.
    /// </summary>
    private void initTransform(Transform transform)
    {
        transform.gameObject.SetActive(true);
        transform.localPosition = Vector3.zero; //位置 
        transform.localScale = Vector3.one; // 缩放
        transform.localRotation = Quaternion.identity; //旋转设置

        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.one;
        transform.localRotation = Quaternion.identity; //旋转设置

        RectTransform rectTransform = (RectTransform) transform;
        rectTransform.anchoredPosition3D = Vector3.zero;
        rectTransform.pivot = new Vector2(0.5f, 0.5f);
        rectTransform.anchorMin = new Vector2(0.5f, 0.5f);
        rectTransform.anchorMax = new Vector2(0.5f, 0.5f);
    }

    /** 初始化 拖拽 */

    private void initDrag(GameObject obj)
    {
        PointerBehaviour pointerBehaviour = obj.AddComponent<PointerBehaviour>();
        DragBehaviour dragBehaviour = obj.AddComponent<DragBehaviour>();
        // The ring's screen center is taken once, here, and used as the reference point for which
        // side of the ring the finger is on.
        Vector2 dragObjPosition =
            (Vector2) ShineEngine.UIControl.getUICameraComponent().WorldToScreenPoint(obj.transform.position);
        Vector2 nowFingerPosition = Vector2.zero;
        dragBehaviour.onDragStart = (eventData) =>
        {
            if (!_isOperation)
            {
                _isOperation = true;
                VaildOperatation();
            }
        };
        // Non-null while the locked-ring shake plays; drag events are ignored until the last
        // tween's OnComplete clears it.
        Tweener t = null;
        // Holds the rotation from before the latest drag step, so a colliding step can be undone.
        Vector3 lastAngle=obj.transform.localEulerAngles;
        dragBehaviour.onDrag = (v1, v2) =>
        {
            if (t!=null)
            {
                return;
            }
            
            RingItem ringItem = _ringsMap.get(obj.GetInstanceID());
            if (ringItem == null)
            {
                return;
            }

            // A ring with any clasp still holding a child ring is locked: the drag plays a +3°,
            // −3°, back shake of 0.1 s per step with a sound and vibration, and rotation stops.
            if (ringItem.claspsList.size() > 0)
            {
                for (int i = 0; i < ringItem.claspsList.length(); i++)
                {
                    if (ringItem.claspsList.get(i).child != null)
                    {
                        Vector3 v = obj.transform.localRotation.eulerAngles;
                        v = new Vector3(v.x, v.y, v.z);
                        t=obj.transform.DOLocalRotate(new Vector3(v.x, v.y, v.z + 3), 0.1f)
                                .SetEase(Ease.Linear).OnComplete(() =>
                                {
                                    GMainC.audio.playUISoundByID(379);
                                    VibrationControl.play(VibrationType.XUANZHUAN);
                                    obj.transform.DOLocalRotate(new Vector3(v.x, v.y, v.z - 3), 0.1f)
                                        .SetEase(Ease.Linear).OnComplete(() =>
                                        {
                                            obj.transform.DOLocalRotate(new Vector3(v.x, v.y, v.z), 0.1f)
                                                .SetEase(Ease.Linear).OnComplete(()=>t=null);
                                        });
                                });
                        return;
                    }
                }
            }

            // The angle comes from the first drag argument's components and the finger's offset
            // from the ring center. Above the center, horizontal motion gives −x, and below it
            // gives +x; vertical motion gives +y on the right and −y on the left. Example: finger
            // above center with components (10, 2) gives an angle of −10.
            float angle = 0;

            nowFingerPosition = v2;
            Vector2 v3 = nowFingerPosition - dragObjPosition;
            if (v3.y > 0)
            {
                if (Mathf.Abs(v1.x) > Mathf.Abs(v1.y))
                {
                    angle = -v1.x;
                }
                else
                {
                    // 上面二三象限
                    if (v3.x > 0)
                    {
                        angle = v1.y;
                    }
                    else
                    {
                        angle = -v1.y;
                    }
                }
            }
            else
            {
                if (Mathf.Abs(v1.x) > Mathf.Abs(v1.y))
                {
                    angle = v1.x;
                }
                else
                {
                    // 最下面二三象限
                    if (v3.x > 0)
                    {
                        angle = v1.y;
                    }
                    else
                    {
                        angle = -v1.y;
                    }
                }
            }


            Vector3 currentAngle = obj.transform.localEulerAngles;
            // Saved before this step is applied, so a revert undoes only this event's rotation.
            lastAngle = currentAngle;
            // Limits one drag event to ±25°, e.g. 40 becomes 25.
            if (angle > 25)
            {
                angle = 25;
            }
            else if (angle < -25)
            {
                angle = -25;
            }

            currentAngle.z = getAngleClamp360(currentAngle.z + angle);
            obj.transform.localEulerAngles = currentAngle;

            // Collision check for clasps that hold no ring: if a clasp's bottom corners fall in
            // any ring, or its image overlaps any other clasp, the rotation from this step is
            // undone.
            if (ringItem.claspsList.size() > 0)
            {
                RingItem[] ringItems = _ringsMap.getValues();
                for (int i = 0; i < ringItem.claspsList.length(); i++)
                {
                    ClaspItem claspItem = ringItem.claspsList.get(i);

                    if (claspItem.child != null)
                    {
                        continue;
                    }

                    for (int j = 0; j < ringItems.Length; j++)
                    {
                        RingItem ringItemTemp = ringItems[j];
                        if (ringItemTemp != null)
                        {
                            if (CheckIsOverlaps(claspItem.RectTrans, ringItemTemp))
                            {
                                obj.transform.localEulerAngles = lastAngle;
                                return;
                            }

                            ClaspItem[] claspItems = ringItemTemp.claspsList.getValues();
                            foreach (ClaspItem claspItemTemp in claspItems)
                            {
                                if (claspItemTemp != null)
                                {
                                    if (claspItemTemp.RectTrans != null)
                                    {
                                        // Instance IDs are compared so a clasp is not tested
                                        // against itself.
                                        if (claspItem.RectTrans.gameObject.GetInstanceID() !=
                                                        claspItemTemp.RectTrans.gameObject.GetInstanceID())
                                        {
                                            if (GRectTransformUtils.Overlaps(claspItem.RectTrans,
                                                    claspItemTemp.RectTrans, true))
                                            {
                                                obj.transform.localEulerAngles = lastAngle;
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        };
        // Release is the only moment when rings are checked for freeing.
        dragBehaviour.onDragEnd = (eventData) =>
        {
            checkCanTake();
        };
    }

    /// <summary>
    /// Only nightmare rounds log the first operation, using the config's levelId.
    /// </summary>
    private void VaildOperatation()
    {
        if (_subGameUIData.GameType == SubGameType.NightMare)
        {
            GGameNightmareConfig gameNightmareConfig = GGameNightmareConfig.getG(_nightmareId);
            hme.hrole.Log_nightmare_click(gameNightmareConfig.levelId);
        }
    }

    /// <summary>
    /// Wraps into [0, 360): −30 % 360 is −30, plus 360 gives 330, and 370 gives 10.
    /// </summary>
    private int getAngleClamp360(int t)
    {
        int d = t % 360;
        return d + (d < 0 ? 360 : 0);
    }

    private float getAngleClamp360(float t)
    {
        float d = t % 360;
        return d + (d < 0 ? 360 : 0);
    }

    /// <summary>
    /// For each clasp, checks both its child ring and its parent ring. A ring is freed when every
    /// clasp on it that holds a ring, and every clasp that holds it, passes checkAngle.
    /// removeClasps clears those links, so a freed ring is not visited again.
    /// </summary>
    private void checkCanTake()
    {
        //环转出来
        for (int i = 0; i < _claspsList.length(); i++)
        {
            ClaspItem claspItem = _claspsList.get(i);
            if (claspItem.child != null)
            {
                bool isCanTake = true;
                for (int j = 0; j < claspItem.child.claspsList.length(); j++)
                {
                    ClaspItem claspItem2 = claspItem.child.claspsList.get(j);
                    if (claspItem2.child != null)
                    {
                        if (!checkAngle(claspItem2))
                        {
                            isCanTake = false;
                            break;
                        }
                    }
                }

                for (int j = 0; j < claspItem.child.parentClaspsList.length(); j++)
                {
                    ClaspItem claspItem2 = claspItem.child.parentClaspsList.get(j);

                    if (!checkAngle(claspItem2))
                    {
                        isCanTake = false;
                        break;
                    }
                }

                if (isCanTake)
                {
                    removeClasps(claspItem.child);
                }
            }

            if (claspItem.parent != null)
            {
                bool isCanTake = true;
                for (int j = 0; j < claspItem.parent.claspsList.length(); j++)
                {
                    ClaspItem claspItem2 = claspItem.parent.claspsList.get(j);
                    if (claspItem2.child != null)
                    {
                        if (!checkAngle(claspItem2))
                        {
                            isCanTake = false;
                            break;
                        }
                    }
                }

                for (int j = 0; j < claspItem.parent.parentClaspsList.length(); j++)
                {
                    ClaspItem claspItem2 = claspItem.parent.parentClaspsList.get(j);

                    if (!checkAngle(claspItem2))
                    {
                        isCanTake = false;
                        break;
                    }
                }

                if (isCanTake)
                {
                    removeClasps(claspItem.parent);
                }
            }
        }
    }

    /// <summary>
    /// A link with a missing end counts as aligned. The child ring's angle plus 180 is compared
    /// with the clasp's stored angle plus the parent ring's angle, both truncated to int and
    /// wrapped. Example: parent at 90 with clasp angle 30 gives 120, and a child at 300 gives 480,
    /// which wraps to 120, so they are aligned.
    /// </summary>
    private bool checkAngle(ClaspItem claspsItem2)
    {
        if (claspsItem2.child == null || claspsItem2.parent == null)
        {
            return true;
        }

        float childAngle = claspsItem2.child.gameObject.transform.localRotation.eulerAngles.z + 180;
        childAngle = getAngleClamp360((int) childAngle);
        int angle2 = getAngleClamp360((int) (claspsItem2.angle + claspsItem2.parent.gameObject.transform
            .localRotation.eulerAngles.z));

        if (childAngle < angle2 + offset && childAngle > angle2 - offset)
        {
            return true;
        }
        else if (childAngle < angle2 + offset)
        {
            // Handles targets above 345 whose window crosses 360, e.g. a target of 350 with a
            // child angle of 2: 360 − 350 − 15 = −5, and 2 < 5, so they are aligned.
            if (360 - angle2 - offset < 0 && childAngle < (360 - angle2 - offset) * (-1))
            {
                return true;
            }
        }

        // Handles targets near 0 or 360 from the other side, e.g. a target of 5 with a child angle
        // of 355: 355 < 365 and 355 > 350, so they are aligned.
        if (angle2 <= offset || angle2 >= 360 - offset)
        {
            if (childAngle >= angle2 && childAngle < angle2 + offset)
            {
                return true;
            }
            else if (childAngle < 360 + angle2 && childAngle > 360 + angle2 - offset)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Unlinks the ring both ways (its clasps lose their parent, and its holders lose their child)
    /// so later checks skip it. An empty map reports victory here, right away, before the slide
    /// ends.
    /// </summary>
    private void removeClasps(RingItem ringItem)
    {
        _ringsMap.remove(ringItem.gameObject.GetInstanceID());
        for (int i = 0; i < ringItem.claspsList.Count; i++)
        {
            ringItem.claspsList[i].parent = null;
        }

        for (int i = 0; i < ringItem.parentClaspsList.Count; i++)
        {
            ringItem.parentClaspsList[i].child = null;
        }

        if (_ringsMap.size() == 0)
        {
            _gameStatus = 2;
            GameVictory();
        }

        Vector2 endPos = new Vector2(ringItem.RectTrans.localPosition.x, _moveEndPositionY);
        // Time scales with the ring's screen y as taken at Init, so rings that sit higher fall for
        // longer.
        float time = ((float) ringItem.ScreenPosition.y / _moveSpeed);
        ringItem.RectTrans.DOLocalMove((Vector3) endPos, time)
            .SetEase(Ease.InCubic).OnComplete(() =>
            {
                ringItem.gameObject.SetActive(false);
                Object.Destroy(ringItem.gameObject);
                // Whichever slide finishes first after the map empties moves the status to 3 and
                // shows rewards, so they appear only once.
                if (_gameStatus == 2)
                {
                    _gameStatus = 3;
                    ShowReward(_rewardItems);
                }
            });
    }
    
    /** 环类 */

    private class RingItem
    {
        public GameObject gameObject;
        /// <summary>
        /// Set in Init from the ring object; its rect width gives the radius.
        /// </summary>
        public RectTransform RectTrans;

        //连接到子的点击
        public SList<ClaspItem> claspsList = new SList<ClaspItem>();

        //连接到父的点击
        public SList<ClaspItem> parentClaspsList = new SList<ClaspItem>();

        /// <summary>
        /// Half the rect width, used squared in CheckIsInRing.
        /// </summary>
        private float _radius;
        private float _radiusSquare;
        private float _offsetRatio = 0.05f; // 当超过半径多少比例时算作放在环外

        /// <summary>
        /// The ring center in UI-camera screen space, taken once in Init.
        /// </summary>
        private Vector2 _position;

        /// <summary>
        /// Scale factors that weight each axis of the squared distance in CheckIsInRing.
        /// </summary>
        private float _screenRatioX;
        private float _screenRatioY;

        public float Radius
        {
            get { return _radius; }
        }

        public Vector2 ScreenPosition
        {
            get { return _position; }
        }

        /// <summary>
        /// Needs gameObject assigned first; measures the radius and screen position at this moment.
        /// </summary>
        public void Init()
        {
            _screenRatioX = ShineSetting.useResolutionWidth / Screen.width;
            _screenRatioY = ShineSetting.useResolutionHeight / Screen.height;
            
            RectTrans = gameObject.GetComponent<RectTransform>();
            _radius = RectTrans.rect.width / 2;
            _radiusSquare = _radius * _radius;

            _position = (Vector2) ShineEngine.UIControl.getUICameraComponent().WorldToScreenPoint(gameObject.transform.position);
        }

        /// <summary>
        /// Compares the weighted squared distance with radius² × 1.05; with both ratios at 1 and a
        /// radius of 100, points up to about 102.5 away count as inside.
        /// </summary>
        public bool CheckIsInRing(Vector2 checkPosition)
        {
            float xD = _screenRatioX * (_position.x - checkPosition.x) * (_position.x - checkPosition.x);
            float yD = _screenRatioY * (_position.y - checkPosition.y) * (_position.y - checkPosition.y);
            if ((xD + yD) <= _radiusSquare * (1 + _offsetRatio))
            {
                return true;
            }

            return false;
        }
    }

    /** 扣 */

    private class ClaspItem
    {
        /** 子环 */
        public RingItem child;

        /** 父环 */
        public RingItem parent;

        /** 处于的角度 */
        public float angle;

        /** 对应的游戏对象 */
        public GameObject gameObject;

        /// <summary>
        /// The "Image_clasp" child's rect, used for every overlap test; it stays null when that
        /// child is missing.
        /// </summary>
        public RectTransform RectTrans;

        public void Init()
        {
            // The clasp's local z relative to its ring, taken before any rotation, later added to
            // the ring's rotation in checkAngle.
            angle = gameObject.transform.localEulerAngles.z;
            Transform imageClasp = gameObject.transform.Find("Image_clasp");
            if (imageClasp == null)
            {
                Ctrl.errorLog("扣命名必须为Image_clasp");
                return;
            }

            RectTrans = imageClasp.GetComponent<RectTransform>();
        }
    }

    // 游戏结算  通知服务器
    private void GameDefeat()
    {
        hme.hrole.FinishNightmareLevel(true);
    }

    /// <summary>
    /// Fills _rewardItems before reporting the win, so ShowReward can display it afterwards.
    /// </summary>
    private void GameVictory()
    {
        switch (_subGameUIData.GameType)
        {
            case SubGameType.SubGame:
            {
                _rewardItems = hme.subGame.GetPassRewards(_subGameUIData.Id, _subGameUIData.Level);
                hme.subGame.GameVictory(_subGameUIData.Id, _subGameUIData.Level, 0);
                break;
            }

            case SubGameType.NightMare:
            {
                _rewardItems = hme.hrole.getNightmareRewardById(_nightmareId);
                hme.hrole.FinishNightmareLevel(true, _rewardItems);
                break;
            }

            default:
                break;
        }
    }

    /// <summary>
    /// With rewards, the victory panel is shown and the UI closes when that panel hides; with none,
    /// it closes straight away.
    /// </summary>
    private void ShowReward(SList<ItemData> rewardItems)
    {
        if (rewardItems != null)
        {
            MiniGameUtil.VictoryViewParam view = new MiniGameUtil.VictoryViewParam();
            view.Type = 2;
            view.RewardItems = rewardItems;
            HGameUI.miniGameVictory.show(view);
            HGameUI.miniGameVictory.setHideOverCall(HideAfterCurtain);
        }
        else
        {
            HideAfterCurtain();
        }
    }

    /// <summary>
    /// Sub-games exit through the sub-game module with hide as the callback; nightmare rounds show
    /// a loading screen, then hide and return to the hall; other types do nothing.
    /// </summary>
    private void HideAfterCurtain()
    {
        switch (_subGameUIData.GameType)
        {
            case SubGameType.SubGame:
            {
                hme.subGame.ExitSubGame(hide);
                break;
            }

            case SubGameType.NightMare:
            {
                HGameUI.loadScene.showLoad(2, () =>
                {
                    hide();
                    HGameUI.loadScene.hideLoad();
                    NightmareAdCampaignUtil.Instance.GameBackToHall();
                });
                break;
            }

            default:
                break;
        }
    }

    /// <summary>
    /// The same victory path as play, skipping the ring animations and showing rewards at once.
    /// </summary>
    protected override void GMGameVictory()
    {
        _gameStatus = 2;
        GameVictory();

        _gameStatus = 3;
        ShowReward(_rewardItems);
    }

    public override bool escHide()
    {
        return true;
    }
}
