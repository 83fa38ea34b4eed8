/*
 * Runs a board-game activity screen. onEnter checks that the player is online and may join, then
 * reads the main and map configs. It loads the map, builds one RichManData per tile, places the
 * player piece and loads a 3D dice that renders into a texture. A dice click spends currency
 * through hme.monopolyNew.ThrowBetDice, and the result arrives as a MonoplyNewDiceResult event.
 * ReceivePlayer then rolls the dice, RunPlayer hops the piece through the server's monopolySteps
 * with a DOTween sequence, and checkCube resolves the landing tile. The current bet scales the
 * throw cost, every tile reward and every event amount, and SetTouchMask(false) blocks input from
 * the throw until RunEnd or a refused throw lifts it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DG.Tweening;
using GamePlus.Analysis;
using Hotfix;
using ShineEngine;
using Spine.Unity;
using Tripeaks.Framework.Utility;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// 大富翁
/// </summary>
public class HMonopolyNewUI : HGameUIBase
{
    UIModel_monopolyNewUI _model;

    readonly HPlayer hme = HGameC.player;

    /// <summary>
    /// Throttle for OnClickDice: a click is ignored until this interval has passed, and each
    /// accepted click restarts it.
    /// </summary>
    readonly TimePassData _passData = TimePassData.createForOver(1000);
    /// <summary>
    /// Throttle shared by the two bet buttons; it is restarted in onEnter and on each accepted bet
    /// click.
    /// </summary>
    TimePassData _betPassData = TimePassData.createForOver(600);

    protected override ShineEngine.UIModel createModel() { return _model = new UIModel_monopolyNewUI(); }

    private bool _isDiceExecuting = false;

    /// <summary>
    /// One entry per map tile in the order of _mapConfig.data, so a board position indexes it
    /// directly; RushPath fills it and dispose empties it.
    /// </summary>
    SList<RichManData> _richManDataList = new SList<RichManData>();

    /// <summary>
    /// Current bet value, taken from the keys of throwDiceCost; it multiplies the throw cost, tile
    /// rewards and event amounts.
    /// </summary>
    int _bet = 1;

    /// <summary>
    /// Bet values in the key order of throwDiceCost; DecreaseBet and IncreaseBet move one entry
    /// along this list.
    /// </summary>
    List<int> _betList = new List<int>();

    Vector2 _curPlayerSize;

    /// <summary>
    /// Hop animation of the piece; it is killed before a new walk and on exit, so its callbacks
    /// cannot run afterwards.
    /// </summary>
    Sequence _runSequence;

    MonopolyNewGame1View _monopolyNewGame1;

    /// <summary>
    /// Rise distance and duration of the +N text, followed by the per-coin delay, flight time and
    /// coin count used by FlyScore.
    /// </summary>
    const float SCORE_UP_DISTANCE = 60;
    const float SCORE_UP_TIME = 0.6f;
    const float FLY_SCORE_INTERVAL = 0.03f;
    const float FLY_SCORE_TIME = 0.8f;
    const int FLY_SCORE_MAX_COUNT = 10;
    const float SHOW_DICE_RESULT_TIME = 1.6f;

    /// <summary>
    /// Peak height that Parabola adds to the piece's path at the middle of each hop.
    /// </summary>
    int _playerJumpHeight = 50;

    GameObject _mapObj;

    long _currentTicket;

    private MonoplyData _currentDiceData;

    private MonoplyPartData _monopolyData;

    /// <summary>
    /// Rate icon path; RushDice replaces {0} with the current bet.
    /// </summary>
    string _rateString = "activityRes/monopolyRes/texture/dafuwengzhujiemian_ui_icon_beilv_0{0}.png";

    /// <summary>
    /// Empty container kept as the last child of the map so it draws above the tiles.
    /// </summary>
    GameObject _rewardInfoRoot;

    GMonopolyNewMainConfig _mainConfig;
    GMonopolyNewMapConfig _mapConfig;

    private MonopolyNewData _monopolyNewData;

    /// <summary>
    /// Tile and step index of the random-event card that is showing; checkCube stores them so
    /// OnClickRandomEvent can resume the step chain from there.
    /// </summary>
    private int _randomEventPos = 0;
    private int _randomEventStepIndex = 0;

    /// <summary>
    /// Throw cost for the current bet, set by RushDice; OnClickDice compares the dice currency
    /// against it.
    /// </summary>
    private float _curSlotValue = 0f;

    private int _endSlotValue = 0;

    private StringBuilder _textBetSB = new StringBuilder();

    /// <summary>
    /// Two plain tile textures; plain tiles and reward tiles pick one at random on each
    /// SetDataInfo, so their look can change on every redraw.
    /// </summary>
    static string[] _normalGrid = { "activityRes/monopolyRes/texture/dafuwengzhujiemian_ui_icon_fangkuai_04.png", "activityRes/monopolyRes/texture/dafuwengzhujiemian_ui_icon_fangkuai_05.png" };
    static string normalBgShadow = "activityRes/monopolyRes/texture/dafuwengzhujiemian_ui_icon_yingzi_01.png";
    static string startBgShadow = "activityRes/monopolyRes/texture/dafuwengzhujiemian_ui_icon_guang_03.png";

    /// <summary>
    /// Score shown in Text_num; it can run ahead of the stored currency when a loop reward passes a
    /// predicted total.
    /// </summary>
    private long _curShowScore;

    /// <summary>
    /// Tile the piece stood on before the throw; ReceivePlayer treats _monopolyNewData.position as
    /// the landing tile and starts the walk from this value.
    /// </summary>
    private int _lastPos;

    /// <summary>
    /// State of one board tile: its index and config row (data[0] is the tile type; for type 2,
    /// data[1] is an item id and data[2] a base amount), its map transform, the chip element cloned
    /// onto it and its ImageLoader.
    /// </summary>
    class RichManData
    {
        public int index;
        public int[] data;
        public Transform trans;

        public UIElement_monopolyNewCubeItem Element;
        public ImageLoader CubeLoader;

        bool _isSetStartCube;

        /// <summary>
        /// Amount shown on a type-2 tile: base amount times bet, e.g. data[2] of 5 at bet 3 shows
        /// 15.
        /// </summary>
        float _curSlotValue = 0f;

        /// <summary>
        /// Resting Y of the tile, read at construction; the hop dip lowers the tile 30 below this
        /// and returns it here.
        /// </summary>
        public float gridY;

        GMonopolyNewMapConfig _mapConfig;

        MonopolyNewData _monopolyNewData;

        /// <summary>
        /// Activates the tile and records its resting Y; the config and data objects are kept by
        /// reference, so later position changes are seen by SetDataInfo and RefreshDataNum.
        /// </summary>
        public RichManData(Transform transform, GMonopolyNewMapConfig mapConfig, MonopolyNewData monopolyNewData)
        {
            _isSetStartCube = false;
            trans = transform;
            trans.gameObject.SetActive(true);
            gridY = trans.localPosition.y;
            _mapConfig = mapConfig;
            _monopolyNewData = monopolyNewData;
        }

        /// <summary>
        /// Only sets the flag once a chip image exists; no visual work happens here.
        /// </summary>
        void SetStartCube()
        {
            if (Element?.Image_float?.transform == null)
            {
                return;
            }

            if (_isSetStartCube)
            {
                return;
            }

            _isSetStartCube = true;
        }

        /// <summary>
        /// Draws the tile by type. The shadow image is the parent's child bg/ImageBg_ plus the
        /// index. Tile 0 is the start tile: its chip is hidden, its spine plays idle and the switch
        /// is skipped. Types 1 and 2 use a random plain texture, types 3 and 4 use the icon and
        /// shadow of their type config, and other types load nothing.
        /// </summary>
        public void SetDataInfo(int bet)
        {
            ImageLoader bgImage = trans.parent.transform.Find("bg/ImageBg_" + index).GetComponent<ImageLoader>();
            GMonopolyNewTypeConfig grid = GMonopolyNewTypeConfig.getG(data[0]);
            string iconPath = grid.gridIcon;
            if (index == 0)
            {
                Element.Image_float.setActive(false);
                Element.Text_float.setActive(false);
                HGameUtils.Play(trans.Find("spine").GetComponent<SkeletonGraphic>(), "idle");
                SetStartCube();
                bgImage.load(startBgShadow);
                return;
            }
            switch (data[0])
            {
                case 1:
                    Element.Image_float.setActive(false);
                    Element.Text_float.setActive(false);
                    // Random.Range with ints excludes the upper bound, so this picks index 0 or 1.
                    iconPath = _normalGrid[Random.Range(0, 2)];
                    CubeLoader.load(iconPath);
                    bgImage.load(normalBgShadow);
                    break;
                case 3:
                    Element.Image_float.setActive(false);
                    Element.Text_float.setActive(false);
                    CubeLoader.load(iconPath);
                    bgImage.load(grid.gridIconShadow);
                    break;
                case 4:
                    Element.Image_float.setActive(false);
                    Element.Text_float.setActive(false);
                    CubeLoader.load(iconPath);
                    bgImage.load(grid.gridIconShadow);
                    break;
                case 2:
                    // The chip is hidden while the piece stands on this tile; OnClickDice shows it
                    // again when the piece leaves.
                    Element.setActive(!(_monopolyNewData.position == index));

                    Element.Image_float.setActive(true);
                    Element.Text_float.setActive(true);
                    int currencyType = data[1];
                    int num = data[2];

                    Element.Image_float.load(GItemConfig.getG(currencyType).icon);
                    _curSlotValue = num * bet;
                    Element.Text_float.setString(string.Format("{0}", _curSlotValue));
                    iconPath = _normalGrid[Random.Range(0, 2)];
                    CubeLoader.load(iconPath);
                    bgImage.load(normalBgShadow);
                    break;
            }
        }

        /// <summary>
        /// Runs on every bet change: a type-2 tile recomputes its amount, and unless the piece
        /// stands on it, it pulses to 1.1 and back over 0.2 seconds in total.
        /// </summary>
        public void RefreshDataNum(int bet)
        {
            if (data[0] == 2)
            {
                if (_monopolyNewData.position != index)
                {
                    Element.transform.DOScale(1.1f, 0.1f).OnComplete(() =>
                    {
                        Element.transform.DOScale(1, 0.1f);
                    });
                }
                int num = data[2];
                _curSlotValue = num * bet;
                Element.Text_float.setString(string.Format("{0}", _curSlotValue));
            }
        }
        /// <summary>
        /// Destroys only the cloned chip; the tile transform stays with the map.
        /// </summary>
        public void Dispose()
        {
            if (Element.transform != null)
            {
                GameObject.Destroy(Element.gameObject);
            }
        }
    }

    /// <summary>
    /// Removes what interrupted animations left behind: every child of the piece except playerNor
    /// and every root child named score_fly. Unity defers Destroy to the end of the frame, so the
    /// index loops still visit every child.
    /// </summary>
    void DestroyFlyingGameObject()
    {
        for (int i = 0; i < _model.player.transform.childCount; i++)
        {
            GameObject go = _model.player.transform.GetChild(i).gameObject;
            if (go.name != "playerNor")
            {
                Destroy(go);
            }
        }
        for (int i = 0; i < _model.transform.childCount; i++)
        {
            GameObject go = _model.transform.GetChild(i).gameObject;
            if (go.name == "score_fly")
            {
                Destroy(go);
            }
        }
    }

    /** 进入 */
    protected override void onEnter()
    {
        base.onEnter();

        SetTouchMask(true);

        // open_type is 0 when the screen was opened with a single argument and 1 otherwise;
        // _showArgs must be an object array here.
        EventTracker.Instance()
            .Add("open_type", ((object[])_showArgs).Length == 1 ? 0 : 1)
            .LogEventThinkData("monopolyNew_open");

        // If the player is offline or cannot join, or a config row is missing, each guard hides
        // the screen before any map or dice work.
        if (!hme.hsystem.checkOnline())
        {
            hide();
            return;
        }

        if (!hme.hactivity.checkCanJoinActivityForG(GMonopolyC.activityG))
        {
            hide();
            return;
        }

        _mainConfig = GMonopolyNewMainConfig.getG(GMonopolyC.activityG);
        if (_mainConfig == null)
        {
            hide();
            return;
        }

        _mapConfig = GMonopolyNewMapConfig.getG(_mainConfig.mapId);
        if (_mapConfig == null)
        {
            hide();
            return;
        }

        HGameUI.commonColumn.ChangeToCurrency(GGlobal.currencyEnergy, Player.CURRENCY_ADD_TYPE_BTN_FRONT);

        // InitBet must run before LoadMap, because RushUI calls AdjustBet and RushDice, which read
        // _betList.
        InitBet();

        // Fetched before LoadMap because tile setup and RushPlayer read the position from this
        // object.
        _monopolyNewData = hme.monopolyNew.getHPartData().funcMap.get(GMonopolyC.activityG);

        _model.diceSpineAnim.setActive(false);

        _betPassData.reStart();

        _model.cubeItem.setActive(false);

        DestroyFlyingGameObject();

        _isDiceExecuting = false;

        InitTime();

        // The first LoadMap is asynchronous, so tiles and the piece are placed only when it
        // finishes; on later entries the refresh happens at once.
        LoadMap();

        ShowPlayer();

        // LoadDice takes a new render texture, since onExit released the previous one.
        LoadDice();

        RefreshNewSource();

        RefreshExchangeRed();

        RushRewardBtn();
    }

    protected override void onRefreshLanguage()
    {
        base.onRefreshLanguage();

        _model.Text_title.setString(GTextEnum.Monopoly_main_title);

        _monopolyNewGame1?.OnRefreshLanguage();
    }

    /// <summary>
    /// Puts playerNor under the moving player node at its origin, so it follows every hop and
    /// DestroyFlyingGameObject keeps it.
    /// </summary>
    void ShowPlayer()
    {
        HGameC.playerUtil.SetHeadImg(_model.head.imageLoader, new Vector2(85, 85));

        _model.playerNor.gameObject.transform.SetParent(_model.player.transform);

        _model.playerNor.transform.localPosition = Vector3.zero;
    }


    protected override void onExit()
    {
        base.onExit();

        // Releases the dice render texture and destroys the model; the next onEnter loads both
        // again.
        ClearDiceModel();

        // Stops a walk in progress so its hop and landing callbacks do not run after exit.
        _runSequence?.Kill();
    }

    protected override void dispose()
    {
        base.dispose();
        if (_richManDataList == null)
        {
            return;
        }

        // Tile references are cleared first; RichManData.Dispose only touches the chip element.
        foreach (RichManData itemData in _richManDataList)
        {
            itemData.trans = null;
        }
        _richManDataList.forEach((itemData) =>
        {
            itemData.Dispose();
        });
        _richManDataList.clear();

        _monopolyNewGame1.Dispose();
        _monopolyNewGame1 = null;
    }

    void InitTime()
    {
        var config = GActivityConfig.getG(GMonopolyC.activityG);
        if (config == null)
        {
            return;
        }
        var now = DateControl.getTimeMillis();
        // Remaining time is the next end time minus now; at zero or below, the end alert shows at
        // once and no countdown starts.
        var remainTimeLeft = config.endTimeT.getNextTime() - now;
        if (remainTimeLeft <= 0)
        {
            TimeEnd();
            return;
        }

        initTime(_model.Text_time.text, remainTimeLeft, TimeEnd);
    }

    void TimeEnd()
    {
        HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok, null, null, "", false);
    }

    void OnClickAddBet()
    {
        // The guide event is sent before the throttle check, so it fires even for ignored clicks.
        GameC.guide.triggerEvent(GGuideEventKind.MonopolyNewGuideKind, new object[] { "OnClickAddBet" });

        if (!_betPassData.isOver())
        {
            return;
        }
        _betPassData.reStart();

        // The bet changes first, then RushDice shows the cost and rate for the new bet.
        IncreaseBet();

        RushDice();
    }

    void OnClickDseBet()
    {
        if (!_betPassData.isOver())
        {
            return;
        }
        _betPassData.reStart();
        DecreaseBet();
        RushDice();
    }

    /// <summary>
    /// Checks run in this order: throttle, dice currency against the current cost (a shortfall
    /// opens the exchange screen), online state; then input is blocked and the throw is sent.
    /// Example: a cost of 3 with 2 in hand opens the exchange and sends nothing.
    /// </summary>
    void OnClickDice()
    {
        GameC.guide.triggerEvent(GGuideEventKind.MonopolyNewGuideKind, new object[] { "OnClickDice" });
        if (!_passData.isOver())
        {
            return;
        }

        _passData.reStart();
        //金币不足，显示兑换界面
        if (hme.role.getCurrency(_mainConfig.monoplyCurrency) < _curSlotValue)
        {
            HGameUI.monopolyExchange.show();
            return;
        }

        if (!hme.hsystem.checkOnline())
        {
            return;
        }

        SetTouchMask(false);

        // Re-read so that _lastPos holds the position from before this throw.
        _monopolyNewData = hme.monopolyNew.getHPartData().funcMap.get(GMonopolyC.activityG);

        _lastPos = _monopolyNewData.position;

        // On success the coin refresh is held back, and the chip on the starting tile is shown
        // again because the piece leaves it. On failure input is unblocked here, since otherwise
        // only RunEnd would unblock it.
        if (hme.monopolyNew.ThrowBetDice(GMonopolyC.activityG, _bet))
        {
            // UI需要隐藏各个筹码但保留存储的骰子数量直到动画播放完毕(云数据返回)
            hme.hrole.delayRefreshCoin.reStart();
            _richManDataList[_lastPos].Element.setActive(true);
        }
        else
        {
            SetTouchMask(true);
        }
    }

    /** 加载地图 */
    void LoadMap()
    {
        // The map prefab is loaded and parented only once; later calls only redraw tiles, bet and
        // piece.
        if (_mapObj != null)
        {
            RushUI();
            return;
        }

        string path = string.Format(GGlobal.millionaireMapPath, _mainConfig.mapId);

        LoadControl.loadOne(path, () =>
        {
            _mapObj = LoadControl.getAsset(path);
            GGameUtils.setCusParent(_mapObj.transform, _model.Map.gameObject.transform);

            RushUI();

        });
    }

    /** 界面刷新 */
    void RushUI()
    {
        // Tiles must have their chips before AdjustBet's RefreshCube rescales them, and the piece
        // is placed from the filled tile list.
        RushPath();

        AdjustBet();

        RushPlayer();
    }

    /** 道路刷新 */
    void RushPath()
    {
        // Created on first use and moved to the last sibling on each call, so it draws above the
        // map.
        if (_rewardInfoRoot == null)
        {
            _rewardInfoRoot = new GameObject("_rewardInfoRoot");
            GGameUtils.setCusParent(_rewardInfoRoot.transform, _model.Map.gameObject.transform);
        }
        _rewardInfoRoot.transform.SetAsLastSibling();
        // The list is rebuilt only when it holds fewer entries than the map config; otherwise the
        // entries are reused and redrawn. Each tile is the map child named Image_ plus its index.
        if (_richManDataList.Count < _mapConfig.data.Length)
        {
            _richManDataList.clear();
            for (int i = 0; i < _mapConfig.data.Length; i++)
            {
                int[] tmpData = _mapConfig.data[i];

                RichManData itemData = new RichManData(_mapObj.transform.Find("Image_" + i), _mapConfig, _monopolyNewData);
                itemData.index = i;
                itemData.data = tmpData;

                _richManDataList.add(itemData);
            }
        }

        for (int i = 0; i < _richManDataList.Count; i++)
        {
            SetCube(_richManDataList[i], i);
        }
    }

    void RefreshCube()
    {
        for (int i = 0; i < _richManDataList.Count; i++)
        {
            _richManDataList[i].RefreshDataNum(_bet);
        }
    }

    void InitBet()
    {
        _betList.Clear();
        // The bet list follows the key order of throwDiceCost.
        for (int i = 0; i < _mainConfig.throwDiceCost.Length; i++)
        {
            _betList.Add(_mainConfig.throwDiceCost[i].key);
        }
    }

    void DecreaseBet()
    {
        // Steps one entry down, clamped to the list. With bets {1,2,3}, bet 2 gives index 0 and
        // bet 1; bet 1 stays 1 and tiles are not refreshed. A bet missing from the list gives
        // IndexOf -1, which clamps to 0.
        int index = Mathf.Clamp(_betList.IndexOf(_bet) - 1, 0, _betList.Count - 1);

        if (_bet != _betList[index])
        {
            _bet = _betList[index];
            RefreshCube();
        }
    }

    void IncreaseBet()
    {
        // Steps one entry up, clamped at the last entry; unlike DecreaseBet it refreshes tiles
        // even when the bet is already at the top, so the chips pulse again.
        int index = Mathf.Clamp(_betList.IndexOf(_bet) + 1, 0, _betList.Count - 1);
        _bet = _betList[index];

        RefreshCube();

    }

    void SetCube(RichManData richManData, int index)
    {
        // Gives the tile an ImageLoader and a chip cloned from the hidden cubeItem template. A
        // destroyed chip makes the null-conditional check true, so the chip is cloned again before
        // the tile is drawn for the current bet.
        Transform tmpTrans = richManData.trans;
        richManData.CubeLoader = EngineCore.GameObjectUtil.GetOrAddComponent<ImageLoader>(tmpTrans.gameObject);
        if (richManData.Element?.transform == null)
        {
            RectTransform rectTrans = UnityEngine.Object.Instantiate(_model.cubeItem.transform, tmpTrans.transform);
            richManData.Element = new UIElement_monopolyNewCubeItem();
            richManData.Element.init(rectTrans.gameObject);
            richManData.Element.gameObject.name = "monopolyCubeItem_" + index;
            richManData.Element.setActive(true);
            richManData.Element.Image_float.setActive(false);
            richManData.Element.Text_float.setActive(false);
            richManData.Element.transform.SetParent(tmpTrans.transform);
        }

        if (richManData.Element?.transform != null)
        {
            richManData.SetDataInfo(_bet);
        }
    }

    void RushDice()
    {
        // Loads the rate icon for the bet and the cost from config, rounded to a whole number for
        // the xN label.
        _model.rat.load(string.Format(_rateString, _bet));

        _curSlotValue = _mainConfig.getThrowDiceCost(_bet);

        _textBetSB.Clear();
        _textBetSB.Append(System.Math.Round(_curSlotValue, 0));

        _model.dseCount.setString("x" + _textBetSB);

        // Minus is grayed at bet 1 and plus when the bet equals the length of the cost table; with
        // three entries, bet 3 grays plus.
        GGameUtils.setGrayButton(_model.dseBtn, _bet == 1, !(_bet == 1));
        GGameUtils.setGrayButton(_model.addBtn, _bet == _mainConfig.throwDiceCost.Length, !(_bet == _mainConfig.throwDiceCost.Length));
    }

    /** 刷新玩家 */
    void RushPlayer()
    {
        _model.player_score.setActive(false);

        // Tile positions are local to the map, so the map's local offset is added to put the piece
        // in the same space; RunPlayer builds every path point the same way.
        _model.player.transform.localPosition = _richManDataList[_monopolyNewData.position].trans.transform.localPosition + _model.Map.transform.localPosition;
    }

    /**骰子投掷结果*/
    void ReceivePlayer(object args)
    {
        // args is the dice number. Here _monopolyNewData.position already holds the landing tile.
        // The coin refresh stays delayed only when that tile pays an item passing
        // isTargetCurrency(1); otherwise it ends now. The dice plays first, then the walk starts
        // from _lastPos at step 0.
        int step = (int)args;
        _isDiceExecuting = true;
        int[] newPosData = _richManDataList[_monopolyNewData.position].data;
        int newPosDataValue = newPosData[0];
        bool isSetOver = false;
        if (newPosDataValue == 2)
        {
            GItemConfig itemConf = GItemConfig.getG(newPosData[1]);
            if (itemConf.isTargetCurrency(1))
            {
                isSetOver = true;
            }
        }
        if (!isSetOver)
        {
            hme.hrole.delayRefreshCoin.setOver();
        }

        int stepIndex = 0;
        RollDiceSpine(step, () =>
                   {
                       RunPlayer(_lastPos, stepIndex);
                   });

        HGameC.redPoint.refreshOne(GRedPointType.MONOPOLYNEW);
        RushRewardBtn();

        // dice_use reads throwDiceCost[_bet - 1], so bet value N must sit at table index N-1.
        EventTracker.Instance()
            .Add("function_id", GGlobal.WinterHolidayFunId3)
            .Add("dice_round", _monopolyNewData.numberOfThrows)
            .Add("dice_use", _mainConfig.throwDiceCost[_bet - 1].value)
            .Add("dice_location", _monopolyNewData.position)
            .Add("dice_location_type", _mapConfig.data[_monopolyNewData.position][0])
            .Add("dice_result", step)
            .LogEventThinkData("monopolyNew_finish");
    }

    void RollDiceSpine(int step, Action onHide)
    {
        // The 3D dice starts at once. At 200 ms the spine overlay shows and sound 111 plays; at
        // 2400 ms the overlay hides and onHide runs. setTimeOut takes milliseconds, as FlyScore's
        // i * 0.03 * 1000 delays show.
        PlayDiceAnim(step);
        setTimeOut(() =>
        {
            _model.diceSpineAnim.setActive(true);

            GMainC.audio.playSoundByID(111, true);

        }, 200);
        setTimeOut(() =>
        {
            _model.diceSpineAnim.setActive(false);
            onHide.Invoke();
        }, 2400);
    }

    Vector3 randomPosition(float deltaX, float deltaY)
    {
        // Random offset within plus or minus deltaX and deltaY, with z at 0.
        return new Vector2(MathUtils.randomRangeF(-deltaX, deltaX), MathUtils.randomRangeF(-deltaY, deltaY));
    }

    void RunPlayer(int lastPos, int stepIndex)
    {
        // Plays one server step, from lastPos to monopolySteps[stepIndex].position, then resolves
        // the landing tile. When the steps run out, or a step does not move, the turn ends.
        if (hme.monopolyNew.monopolySteps.Count <= stepIndex)
        {
            RunEnd();
            return;
        }
        int newPos = hme.monopolyNew.monopolySteps[stepIndex].position;
        if (newPos == lastPos)
        {
            RunEnd();
            return;
        }
        bool isBack = false;
        int step = newPos - lastPos;
        // A negative difference is walked backward when it is within STEP_BACK_MAX tiles, and
        // otherwise forward across the start. With a count of 20, 18 to 3 gives -15; if 15 exceeds
        // STEP_BACK_MAX, that becomes 5 forward steps. From 7 to 5, with a limit of 2 or more, the
        // piece walks back 2.
        if (step < 0)
        {
            if (lastPos - newPos <= MonoplyNewData.STEP_BACK_MAX)
            {
                step = (lastPos - newPos);
                isBack = true;
            }
            else
            {
                step += _mapConfig.count;
            }
        }

        // path holds step+1 points, the start tile included; point i is where hop i begins.
        Vector3[] path = new Vector3[step + 1];

        RichManData[] pathRichManDataList = new RichManData[step + 1];

        float intervalTime = 0.3f;
        if (!isBack)
        {
            // Straight run when no wrap is needed; otherwise the second branch walks lastPos to
            // count-1 and then 0 to newPos, e.g. 18, 19, 0, 1, 2, 3.
            if (newPos > lastPos && step < _mapConfig.count)
            {
                for (int i = lastPos; i <= newPos; i++)
                {
                    int index = i - lastPos;
                    path[index] = _richManDataList[i].trans.transform.localPosition + _model.Map.transform.localPosition;
                    pathRichManDataList[index] = _richManDataList[i];
                    if (index > 0)
                    {
                        // Facing is set when the hop reaching this point starts: rotation 0 when
                        // moving right, 180 around Y when moving left.
                        if (path[index].x > path[index - 1].x)
                            _model.player.transform.DORotate(Vector3.zero, 0.01f).SetDelay(intervalTime * (index - 1));
                        else
                            _model.player.transform.DORotate(Vector3.up * 180f, 0.01f).SetDelay(intervalTime * (index - 1));
                    }
                }
            }
            else
            {
                int index = 0;
                for (int i = lastPos; i < _mapConfig.count; i++)
                {
                    path[index] = _richManDataList[i].trans.transform.localPosition + _model.Map.transform.localPosition;
                    pathRichManDataList[index] = _richManDataList[i];
                    if (index > 0)
                    {
                        if (path[index].x > path[index - 1].x)
                            _model.player.transform.DORotate(Vector3.zero, 0.01f).SetDelay(intervalTime * (index - 1));
                        else
                            _model.player.transform.DORotate(Vector3.up * 180f, 0.01f).SetDelay(intervalTime * (index - 1));
                    }

                    index++;
                }
                for (int i = 0; i <= newPos; i++)
                {
                    path[index] = _richManDataList[i].trans.transform.localPosition + _model.Map.transform.localPosition;
                    pathRichManDataList[index] = _richManDataList[i];
                    if (index > 0)
                    {
                        if (path[index].x > path[index - 1].x)
                            _model.player.transform.DORotate(Vector3.zero, 0.01f).SetDelay(intervalTime * (index - 1));
                        else
                            _model.player.transform.DORotate(Vector3.up * 180f, 0.01f).SetDelay(intervalTime * (index - 1));
                    }

                    index++;
                }
            }
        }
        else
        {
            for (int i = lastPos; i >= newPos; i--)
            {
                var index = lastPos - i;
                path[index] = _richManDataList[i].trans.transform.localPosition + _model.Map.transform.localPosition;
                pathRichManDataList[index] = _richManDataList[i];
                if (index > 0)
                {
                    if (path[index].x > path[index - 1].x)
                        _model.player.transform.DORotate(Vector3.zero, 0.01f).SetDelay(intervalTime * (index - 1));
                    else
                        _model.player.transform.DORotate(Vector3.up * 180f, 0.01f).SetDelay(intervalTime * (index - 1));
                }
            }
        }

        _runSequence?.Kill();
        _runSequence = DOTween.Sequence();
        for (int i = 0; i < path.Length - 1; i++)
        {
            var start = path[i];
            var end = path[i + 1];
            int index = i;
            // Hop i starts at i*0.3 s and lasts 0.3 s, so the hops chain without gaps.
            _runSequence.Insert(intervalTime * index, DOTween.To((value) =>
            {
                _model.player.transform.localPosition = Parabola(start, end, _playerJumpHeight, value);
            }, 0, 1, intervalTime).OnComplete(() =>
            {
                // Only on forward walks: hop i leaves tile lastPos+i, and when that is the last
                // tile the hop crosses the start. The loop reward's first item then flies with a
                // predicted total, and the start tile's spine plays default before returning to
                // idle.
                if (!isBack)
                {
                    int endIndex = lastPos + index;
                    if (endIndex == _mapConfig.count - 1)
                    {
                        var rewardConfig = RewardConfig.get(_mainConfig.loopReward);
                        var reward = rewardConfig.items[0];
                        var itemNumLoop = reward.value;
                        long tmpScore = _curShowScore + itemNumLoop;
                        FlyScore(end, reward.value, tmpScore);
                        var spine = _richManDataList[0].trans.transform.Find("spine").GetComponent<SkeletonGraphic>();
                        HGameUtils.Play(spine, "default", false, () =>
                        {
                            HGameUtils.Play(spine, "idle");
                        });
                    }
                }
            }));
            // The landing tile of each hop dips 30 units 0.25 s into the hop and rises back at 0.3
            // s, as the piece lands.
            var nextIndex = (index + 1) % _mapConfig.count;
            _runSequence.Insert(intervalTime * index + (0.5f / 2), pathRichManDataList[nextIndex].trans.DOLocalMoveY(pathRichManDataList[nextIndex].gridY - 30, 0.05f));
            _runSequence.Insert(intervalTime * index + (0.6f / 2), pathRichManDataList[nextIndex].trans.DOLocalMoveY(pathRichManDataList[nextIndex].gridY, 0.05f));
        }
        _runSequence.onComplete = (() =>
        {
            // 500 ms after the last hop, the chip on the landing tile is hidden (unless the piece
            // did not move) and the tile is resolved.
            setTimeOut(() =>
            {
                //隐藏筹码，但保留骰子自身的数量
                if (path.Length - 1 != 0)
                {
                    pathRichManDataList[path.Length - 1].Element.setActive(false);
                }

                checkCube(newPos, stepIndex);
            }, 500);
        });

    }

    static Vector3 Parabola(Vector3 start, Vector3 end, float height, float t)
    {
        // The height offset 4h(t - t²) is 0 at both ends and h at t = 0.5; with h 50 it gives 50
        // at the middle and 37.5 at t 0.25. It is added to the lerped y, while x and z are plain
        // lerps.
        float Func(float x)
        {
            return 4 * (-height * x * x + height * x);
        }
        var mid = Vector3.Lerp(start, end, t);
        return new Vector3(mid.x, Func(t) + Mathf.Lerp(start.y, end.y, t), mid.z);
    }

    /** 拜访结束 */
    void RunEnd()
    {
        // Unblocks input and reports the end of the turn to the guide; checkCube may call it
        // before a reward animation finishes.
        GameC.guide.triggerEvent(GGuideEventKind.MonopolyNewGuideKind, new object[] { "RunEnd" });
        SetTouchMask(true);
    }

    void ShowScoreText(Vector3 start, Vector3 end, int num)
    {
        // Clones the hidden score template under the piece's parent, shows +num, lifts it
        // SCORE_UP_DISTANCE over SCORE_UP_TIME, then destroys it.
        GameObject obj = UnityEngine.GameObject.Instantiate(_model.player_score.gameObject, _model.player.parent.transform);
        obj.SetActive(true);
        obj.transform.localPosition = start;
        obj.transform.Find("Text_delta_score").GetComponent<Text>().text = string.Format("+{0}", num);
        obj.transform.DOLocalMoveY(obj.transform.localPosition.y + SCORE_UP_DISTANCE, SCORE_UP_TIME).OnComplete(() =>
                 {
                     Destroy(obj);
                 });
    }

    /** 飞金币 */
    void FlyScore(Vector3 start, Vector3 end, Action callback)
    {
        // Coins spawn near start with a random world offset of up to 0.2. Each starts 1 ms plus
        // i*30 ms later (1, 31 … 271 ms) and flies for 0.8 s with InQuart. index % count is 0 only
        // for the first coin, so sound 112 and the callback run once, when that coin arrives.
        int count = FLY_SCORE_MAX_COUNT;
        for (int i = 0; i < count; i++)
        {
            GameObject obj = new GameObject("score_fly");
            obj.transform.SetParent(_model.transform);
            var imageLoader = obj.AddComponent<ImageLoader>();
            imageLoader.setAutoNativeSize(true);
            imageLoader.sprite = _model.Image_icon.image.sprite;
            var trans = obj.transform;
            trans.position = start + randomPosition(0.2f, 0.2f);
            trans.localScale = Vector3.one * 0.5f;
            int index = i;
            setTimeOut(() =>
            {
                trans.DOMove(end, FLY_SCORE_TIME).SetEase(Ease.InQuart).OnComplete(() =>
                {
                    if (index % (count) == 0)
                    {
                        GMainC.audio.playSoundByID(112, true);
                        callback?.Invoke();
                    }
                    Destroy(obj);
                });
            }, (int)(i * FLY_SCORE_INTERVAL * 1000) + 1);
        }
    }

    /** 飞金币 */
    void FlyScore(Vector3 start, int num, long tmpScore = -1, Action callBack = null)
    {
        // Shows +num at start (map space) and flies coins from the piece to the score button; on
        // arrival it shows tmpScore, or the stored currency when tmpScore is -1.
        Vector3 end = start + new Vector3(0, SCORE_UP_DISTANCE);
        ShowScoreText(start, end, num);
        FlyScore(_model.player.transform.position, _model.Button.transform.position, () =>
                {
                    RefreshNewSource(tmpScore);

                    callBack?.Invoke();
                });
    }

    public void Game1FlyScore(Transform startTans, Transform endTans, int num, Action callback)
    {
        // Same effect for transforms the caller supplies: the text at startTans' local position,
        // the coins between the two world positions.
        Vector3 start = startTans.localPosition;
        Vector3 end = start + new Vector3(0, SCORE_UP_DISTANCE);
        ShowScoreText(start, end, num);
        FlyScore(startTans.position, endTans.position, callback);
    }
    void checkCube(int pos, int stepIndex)
    {
        // Resolves the tile where the step ended by its data[0] type. Each handled type reaches
        // RunEnd; the non-score reward does so only after its popup closes.
        int[] cube = _richManDataList[pos].data;
        _model.playerNor.setActive(true);
        switch (cube[0])
        {
            case MonoplyNewData.CUBE_NORMAL_MOVE:
                RunEnd();
                CheckShowReward();
                break;
            case MonoplyNewData.CUBE_GIVE_REWARD:
                int currencyType = cube[1];
                // The reward scales with the bet: a base of 5 at bet 3 pays 15.
                int num = cube[2] * _bet;
                //飞金币
                if (GItemConfig.getG(currencyType).isTargetCurrency(GGlobal.currencyScore))
                {
                    // Score rewards fly to the score button and unblock input at once; other items
                    // open the reward popup and only unblock when it is closed.
                    FlyScore(_richManDataList[pos].trans.transform.localPosition + _model.Map.transform.localPosition, num, callBack: () =>
                    {
                        CheckShowReward();
                    });
                    RunEnd();

                    EventTracker.Instance()
                        .Add("monopolyPoint_location", "monopoly")
                        .Add("monopolyPoint_num", hme.hrole.getCurrency(GGlobal.currencyScore))
                        .Add("get_point_num", num)
                        .LogEventThinkData("monopolyNew_getpoint");

                }
                else
                {
                    SList<ItemData> itemDataList = new SList<ItemData>();
                    itemDataList.add(hme.hbag.createItem(currencyType, num));
                    HGameUI.awesomeItem.addHideOverCall(() =>
                    {
                        RunEnd();
                        RefreshNewSource();
                        CheckShowReward();
                    });
                    HGameUI.awesomeItem.show(new object[] { itemDataList });
                }
                break;
            case MonoplyNewData.CUBE_PLAY_GAME:
                // Kind 1 runs in the embedded game1 view and switches the top column to
                // currencyConbo, which OnMonoplyNewGameOver switches back; other kinds open the
                // separate game2 screen.
                var gameKind = hme.monopolyNew.monopolySteps[stepIndex].args[0];
                if (gameKind == 1)
                {
                    _monopolyNewGame1?.PlayGame(_bet);
                    HGameUI.commonColumn.ChangeToDataById(GGlobal.currencyConbo);
                }
                else
                {
                    HGameUI.monopolyGame2.show();
                    HGameUI.monopolyGame2.setHideOverCall(CheckShowReward);
                }
                RunEnd();
                RefreshNewSource();
                break;
            case MonoplyNewData.CUBE_RANDOM_EVENT:
                // Fills the event card and shows it by scaling it to one; the amount is the
                // event's first argument times the bet. The step chain pauses until the card is
                // clicked, and RunEnd unblocks input so the click can happen.
                int eventConfigId = hme.monopolyNew.monopolySteps[stepIndex].args[0];
                GMonopolyNewEventConfig eventConfig = GMonopolyNewEventConfig.getG(GMonopolyC.activityG, eventConfigId);
                int curEventValue = eventConfig.eventArgs[0] * _bet;
                _model.monopolyCard.transform.localScale = Vector3.one;
                _model.Text_num_1.setString(curEventValue.ToString());
                _model.Image_random.load(eventConfig.icon);
                _model.Text_desc.setString(LanguageConfig.getText(eventConfig.desc));
                _model.Text_collect.setString(LanguageConfig.getText(eventConfig.title));
                if (eventConfig.eventType == MonoplyNewData.RANDOM_EVENT_ADD_GAME_SCORE)
                {
                    _model.reward.setActive(true);
                }
                else
                {
                    _model.reward.setActive(false);
                }
                _randomEventPos = pos;
                _randomEventStepIndex = stepIndex;
                RunEnd();
                break;
        }
    }

    void OnClickRandomEvent()
    {
        // Hides the card, continues with the next server step from the event tile, and flies the
        // amount for score-adding events.
        _model.monopolyCard.transform.localScale = Vector3.zero;
        NextStepRunPlayer(_randomEventPos, _randomEventStepIndex);

        int eventConfigId = hme.monopolyNew.monopolySteps[_randomEventStepIndex].args[0];
        GMonopolyNewEventConfig eventConfig = GMonopolyNewEventConfig.getG(GMonopolyC.activityG, eventConfigId);
        //飞金币
        if (eventConfig.eventType == MonoplyNewData.RANDOM_EVENT_ADD_GAME_SCORE)
        {
            int num = eventConfig.eventArgs[0] * _bet;
            FlyScore(_richManDataList[_randomEventPos].trans.transform.localPosition + _model.Map.transform.localPosition, num, callBack: () =>
            {
                CheckShowReward();
            });
        }

    }

    void NextStepRunPlayer(int lastPos, int stepIndex)
    {
        // Each following step starts from the tile where the previous one ended.
        stepIndex++;
        RunPlayer(lastPos, stepIndex);
    }

    /** 调整投注 */
    void AdjustBet()
    {
        // Lowers the bet while the wheel currency is below the bet value, stopping at 1, then
        // refreshes the cost display. With bets {1,2,3}, bet 3 and 2 in hand ends at bet 2.
        while (me.role.getCurrency(GGlobal.currencyWheel) < _bet)
        {
            if (_bet <= 1)
            {
                break;
            }
            DecreaseBet();
        }

        RushDice();
    }

    /** 加载骰子IDE */
    void LoadDice()
    {
        // The dice camera renders into renderTexture, which is shown on diceRewImg.
        LoadDiceModel(() => _model.diceRewImg.rawImage.texture = renderTexture);
    }

    /** 加载骰子模型 */
    private void LoadDiceModel(Action callback)
    {
        // 已经存在骰子object
        if (diceModelObj != null)
        {
            // An existing model is reused with fresh child lookups and a new temporary 1920x1080
            // texture for its camera.
            diceCamera = diceModelObj.transform.Find("Camera").GetComponent<Camera>();
            diceObj = diceModelObj.transform.Find("touzi").gameObject;
            diceAnim = diceObj.GetComponent<Animator>();
            renderTexture = RenderTexture.GetTemporary(1920, 1080, 1);
            diceCamera.targetTexture = renderTexture;

            callback?.Invoke();

        }
        else
        {
            string path = DICEOBJ_PATH;
            // Loaded asynchronously; the instance sits 4000 units to the left, away from the UI,
            // and the callback runs only if the resource loaded.
            LoadControl.loadOne(path, () =>
            {
                object res = LoadControl.getResource(path);
                if (res != null)
                {
                    diceModelObj = UnityEngine.Object.Instantiate(res as UnityEngine.Object) as GameObject;
                    diceCamera = diceModelObj.transform.Find("Camera").GetComponent<Camera>();
                    diceObj = diceModelObj.transform.Find("touzi").gameObject;
                    diceModelObj.transform.position = Vector3.left * 4000;
                    diceAnim = diceObj.GetComponent<Animator>();
                    renderTexture = RenderTexture.GetTemporary(1920, 1080, 1);
                    diceCamera.targetTexture = renderTexture;
                    callback?.Invoke();
                }
            }, -1);
        }
    }

    /** 播放骰子点数动画 */
    private void PlayDiceAnim(int index)
    {
        // The dice number is clamped to 1..6 and fires the trigger index_N; 0 fires index_1 and 8
        // fires index_6.
        diceObj.SetActive(true);

        if (diceAnim != null)
        {
            if (index <= 0)
                index = 1;

            if (index > 6)
                index = 6;

            diceAnim.SetTrigger(string.Format("index_{0}", index));
        }
    }

    /** 清除骰子模型 */
    private void ClearDiceModel()
    {
        // Releases the temporary texture and destroys the model at once; the fields are nulled so
        // the next LoadDiceModel loads the prefab again.
        if (diceModelObj != null)
        {
            diceAnim = null;
            RenderTexture.ReleaseTemporary(renderTexture);
            renderTexture = null;
            diceCamera = null;
            diceObj = null;
            UnityEngine.Object.DestroyImmediate(diceModelObj);
            diceModelObj = null;
        }
    }

    /// <summary>
    /// The argument says whether input is allowed. False activates touchMask and blocks clicks
    /// during a throw; true hides it. RunEnd, or a refused throw, is what unblocks.
    /// </summary>
    void SetTouchMask(bool show)
    {
        _model.touchMask.setActive(!show);
    }

    GameObject diceModelObj;
    RenderTexture renderTexture;
    Camera diceCamera;
    GameObject diceObj;
    Animator diceAnim;
    const string DICEOBJ_PATH = "activityRes/monopolyRes/dice/dice.prefab";

    void OnClickExchange()
    {
        // The exchange red point is refreshed before the shop opens.
        HGameC.redPoint.refreshOne(GRedPointType.MonoplynNewFrag);
        HGameUI.exchangeShop.show(GMonopolyC.activityG);

    }

    void RefreshNewSource(long tmpScore = -1)
    {
        // A positive tmpScore is shown as given; zero or a negative value reads the score currency
        // instead.
        if (tmpScore > 0)
        {
            _curShowScore = tmpScore;
        }
        else
        {
            _curShowScore = hme.hrole.getCurrency(_mainConfig.scoreCurrency);
        }

        _model.Text_num.setString(NumberUtil.SimplifyNumberLength2(_curShowScore, 7));

    }

    private void OnMonoplyNewGameOver()
    {
        // Runs when an embedded game ends: hides game1, restores the energy column that checkCube
        // switched away, refreshes the score and checks the reward popups.
        _monopolyNewGame1?.HideView();
        HGameUI.commonColumn.ChangeToCurrency(GGlobal.currencyEnergy, Player.CURRENCY_ADD_TYPE_BTN_FRONT);
        RefreshNewSource();
        CheckShowReward();
    }

    private void RefreshExchangeRed()
    {
        _model.Image_red.setActive(HGameC.redPoint.has(GRedPointType.MonoplynNewFrag));
    }

    public int GetBet()
    {
        return _bet;
    }

    public override bool ShowOwnColumn()
    {
        // Puts the energy column in place whenever this screen shows its own column.
        HGameUI.commonColumn.ChangeToCurrency(GGlobal.currencyEnergy, Player.CURRENCY_ADD_TYPE_BTN_FRONT);
        return true;
    }

    public override bool escHide()
    {
        return true;
    }

    public bool IsCanClick()
    {

        return true;
    }


    private void OnClickReward()
    {
        HGameUI.monopolyReward.show();

    }

    private void OnClickRewardAdd()
    {
        HGameUI.monopolyRewardAdd.show();
    }

    private void RushRewardBtn()
    {
        // Reward buttons are visible only while their reward state is available.
        _model.reward_icon.setActive(hme.monopolyNew.IsRewardShow());
        _model.reward_icon_add.setActive(hme.monopolyNew.IsRewardAddShow());
    }

    private void CheckShowReward()
    {
        // Outside the guide, the normal reward panel opens the first time it is available, and a
        // saved flag keeps that to once. If it opens, the add-reward panel waits for a later call.
        // Button visibility is refreshed either way.
        bool hasReward = hme.monopolyNew.IsRewardShow();
        _model.reward_icon.setActive(hme.monopolyNew.IsRewardShow());
        if (!HGameC.tutorial.IsGuide & hasReward && !HGameC.playerSave.getBool("MonopolyNoramlGift"))
        {
            HGameUI.monopolyReward.show(true);
            HGameC.playerSave.setBool("MonopolyNoramlGift", true);
            return;
        }

        bool hasAddReward = hme.monopolyNew.IsRewardAddShow();
        _model.reward_icon_add.setActive(hasAddReward);
        if (!HGameC.tutorial.IsGuide & hasAddReward && !HGameC.playerSave.getBool("MonopolyAddGift"))
        {
            HGameUI.monopolyRewardAdd.show(true);
            HGameC.playerSave.setBool("MonopolyAddGift", true);
        }
    }

    private void OnExchangeShopResult(object args)
    {
        RefreshNewSource();
    }

    private void RedPointCallback(object obj)
    {
        // Only the exchange-fragment red point type updates this screen; null and other types are
        // ignored.
        if (obj != null)
        {
            int tmpRedPointType = (int)obj;
            switch (tmpRedPointType)
            {
                case (int)GRedPointType.MonoplynNewFrag:
                    RefreshExchangeRed();
                    break;
                default:
                    break;
            }
        }
    }

    protected override void init()
    {
        base.init();

        // Buttons are wired to their handlers and player events to this screen;
        // MonoplyNewDiceResult drives ReceivePlayer and with it the whole move.
        _model.Button_close.click = hide;

        _model.Button_help.click = () =>
        {
            HGameUI.activityImageHelp.ShowTips(GTextEnum.Help_title, "", 1003, true);
        };

        _monopolyNewGame1 = new MonopolyNewGame1View(_model.game1);

        _model.addBtn.click = OnClickAddBet;
        _model.dseBtn.click = OnClickDseBet;
        _model.playBtn.click = OnClickDice;
        _model.Image_mask.click = OnClickRandomEvent;

        _model.exchange.getPointer().onClick = OnClickExchange;

        _model.reward_icon.click = OnClickReward;
        _model.reward_icon_add.click = OnClickRewardAdd;

        registPlayerEventListener(GameEventType.MonoplyNewDiceResult, ReceivePlayer);
        registPlayerEventListener(GameEventType.MonoplyNewGameOver, OnMonoplyNewGameOver);
        registPlayerEventListener(GameEventType.MonoplyNewExchangeResult, OnExchangeShopResult);
        registPlayerEventListener(GameEventType.RedPointCallback, RedPointCallback);
        registPlayerEventListener(GameEventType.MonoplyNewRewardSuccess, RushRewardBtn);
    }
}
