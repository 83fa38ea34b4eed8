/*
 * Runs one jigsaw picture. Init stores UI roots and callbacks, allocates a size×size grid and
 * loads the piece prefab, and then one JigsawPiece per configured id is created and kept in an
 * unused list. Once a piece's image loads it calls InitInfoMapData, which moves pieces saved as
 * solved onto the grid through AddPieceToMapAuto. Pieces report drag start and end here: a drop
 * near the target cell is placed by AddPieceToMap, and any other drop tweens back to where the
 * drag began. Each placement rechecks the grid and fires the finish callback once every cell is
 * filled.
 */
using System;
using DG.Tweening;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;


//拼图管理
public class JigsawManager : Singleton<JigsawManager>
{
    public HPlayer hme
    {
        get
        {
            return HGameC.player;
        }
    }

    //玩法ID
    private int _functionID;
    //完成回调
    private Action _finishCallback;
    //初始化回调
    private Action<int> _initCallBack;
    //初始化地图回调
    private Action<int> _initMapCallBack;
    //拼图完成地方
    private RectTransform finishRoot;
    //拼图初始位置
    private RectTransform startRoot;
    //特效角标
    private RectTransform pieceEffectRoot;
    /// <summary>
    /// Width of one grid cell in finishRoot units, which is mapSize.x divided by the grid size; the
    /// next field holds half of it as the centre offset. For example, 600 on a 3×3 picture gives
    /// 200 and 100.
    /// </summary>
    private float mapPieceSize;
    private float mapPieceCenterSize;
    //拼图地图
    private JigsawPiece[,] Piecemap;
    //未使用拼图列表
    private SList<JigsawPiece> unUsedPieceList;
    //加载资源集合
    private IntSet _loadResourceSet;
    //坐标设置
    private JigsawCoordinate Setting;
    private GPuzzleGamePictureConfig pictureConfig;
    public bool Cheat;
    public bool isFinished;
    private bool isDrag;

    public bool isDraging()
    {
        return isDrag;
    }

    //初始化单张拼图
    public void Init(int functionId, int pictureId,RectTransform finishTrans,RectTransform startTrans,RectTransform pieceEffectTrans,Vector2 mapSize,Action<int> initCallback,Action<int> initMapCallback,Action finishCallback,bool isReplay)
    {
        // These fields are set before LoadJigsawResource because its load callback builds pieces
        // from pictureConfig, _functionID, unUsedPieceList and the init callback.
        _functionID = functionId;
        pictureConfig = GPuzzleGamePictureConfig.getG(_functionID, pictureId);
        Piecemap=new JigsawPiece[pictureConfig.size, pictureConfig.size];
        unUsedPieceList=new SList<JigsawPiece>();
        finishRoot = finishTrans;
        startRoot = startTrans;
        pieceEffectRoot = pieceEffectTrans;
        _initCallBack = initCallback;
        _finishCallback = finishCallback;
        _initMapCallBack = initMapCallback;
        isFinished = false;
        LoadJigsawResource(pictureId,startTrans, isReplay);
        mapPieceSize = mapSize.x / pictureConfig.size;
        mapPieceCenterSize = mapPieceSize / 2;
    }

    /// <summary>
    /// Places the piece at once when the player's saved solved list for its picture contains its
    /// id, but only outside a replay. During a replay nothing is placed here.
    /// </summary>
    public void InitInfoMapData(JigsawPiece piece,bool isReplay)
    {
        IntObjectMap<IntList> allUnlockMap = hme.puzzleGame.getHPartData().funcDataMap.get(_functionID).unlockDebrisInfoMap;
        IntObjectMap<IntList> allPlayedMap = hme.puzzleGame.getHPartData().funcDataMap.get(_functionID).puzzleSuccessDebrisIdMap;
        if (isReplay.Equals(false))
        {
            if (allUnlockMap.get(piece._pictureId) != null)
                allUnlockMap.get(piece._pictureId).contains(piece._id);
            if (allPlayedMap.get(piece._pictureId) != null)
            {
                if (allPlayedMap.get(piece._pictureId).contains(piece._id))
                {
                    AddPieceToMapAuto(piece);
                }
            }
        }
        else
        {
            allUnlockMap.get(piece._pictureId).contains(piece._id);
        }
    }

    /// <summary>
    /// Collects the ids of pieces now on the grid that are not in the saved solved list for
    /// pictureId. With no saved list, every placed id is returned; once the grid is released, the
    /// result is empty.
    /// </summary>
    public IntList GetPlayedPieceed(int pictureId)
    {
        IntList targetList=new IntList();
        IntList list = hme.puzzleGame.getHPartData().funcDataMap.get(_functionID).puzzleSuccessDebrisIdMap.get(pictureId);
        for (int r = 0; r < pictureConfig.size; r++)
        {
            for (int c = 0; c < pictureConfig.size; c++)
            {
                if (Piecemap==null)
                    return targetList;
                if (Piecemap[r, c] != null)
                {
                    if (list == null || !list.contains(Piecemap[r, c]._id))
                        targetList.add(Piecemap[r, c]._id);
                }
            }
        }
        return targetList;
    }

    /// <summary>
    /// Linear search of the pieces not yet placed, matched by target cell. It returns null when
    /// nothing matches, which includes a piece already on the grid.
    /// </summary>
    public JigsawPiece GetPieceFromUnUseList(JigsawCoordinate coordinate)
    {
        foreach (var item in unUsedPieceList)
        {
            if (item != null)
            {
                if (item.targetCoordinate == coordinate)
                {
                    return item;
                }
            }
        }
        return null;
    }
    public JigsawPiece GetPieceFromUnUseList(int id)
    {
        foreach (var item in unUsedPieceList)
        {
            if (item != null)
            {
                if (item._id == id)
                {
                    return item;
                }
            }
        }
        return null;
    }

    //加载资源
    private void LoadJigsawResource(int pictureId,RectTransform rectTransform,bool isReplay)
    {
        // Only the shared prefab is queued here; each piece's image is loaded later by its own
        // ImageLoader in InitInfoPiece.
        _loadResourceSet = new IntSet();
        AddLoadResource(JigSawUtil.JIGSAW_PREFAB_PATH);
        int totalCount = pictureConfig.size* pictureConfig.size;
        LoadControl.loadSet(_loadResourceSet, () =>
        {
            // Creates size² consecutive ids starting at startId, so startId 100 on a 3×3 picture
            // gives pieces 100 to 108.
            for (int i= pictureConfig.startId; i < pictureConfig.startId + totalCount; i++)
            {
                JigsawPiece jigsawPiece = new JigsawPiece(_functionID, pictureId, i, isReplay);
                jigsawPiece.SetTransformParent(rectTransform);
                //不可用未加载资源列表
                unUsedPieceList.add(jigsawPiece);
                _initCallBack?.Invoke(i);
                // This runs after the piece has joined the unused list. A piece whose image is
                // already loaded can reach AddPieceToMapAuto inside this call and be removed from
                // that list.
                jigsawPiece.InitInfoPiece(isReplay,()=> {
                    HGameUI.thePuzzleInner.AfterInited();
                }, pictureConfig.pieceEffectScale);
            }
        });
    }

    //添加加载列表
    private void AddLoadResource(string path)
    {
        int resourceId = LoadControl.getResourceIDByName(path);
        if (resourceId == -1)
        {
            Ctrl.print("不存在的path,", path);
            return;
        }

        _loadResourceSet.add(resourceId);
    }

    public void Dispose()
    {
        if (Piecemap != null)
        {
            for (int r = 0; r < pictureConfig.size; r++)
            {
                for (int c = 0; c < pictureConfig.size; c++)
                {
                    if (Piecemap[r, c] != null)
                    {
                        Piecemap[r, c].Dispose();
                        Piecemap[r, c] = null;
                    }
                }
            }
        }
        if(unUsedPieceList!=null)
        foreach (var item in unUsedPieceList)
        {
            if (item != null)
            {
                item.Dispose();
            }
        }
        // Any children still under both roots are destroyed immediately. The loop walks from the
        // last index down because each DestroyImmediate removes a child and shifts the ones after
        // it; finishRoot and startRoot must already be set by Init.
        for (int r = finishRoot.transform.childCount - 1; r >= 0; r--)
        {
            GameObject.DestroyImmediate(finishRoot.transform.GetChild(r).gameObject);
        }

        for (int r = startRoot.transform.childCount - 1; r >= 0; r--)
        {
            GameObject.DestroyImmediate(startRoot.transform.GetChild(r).gameObject);
        }
        Piecemap = null;
        unUsedPieceList = null;
        isFinished = false;
    }

    public void OnDragStart(JigsawPiece piece)
    {
        isDrag = true;
    }

    public void OnDragEnd(JigsawPiece piece)
    {
        
        isDrag = false;
        //点是否在finish区域中
        piece.isCorrectPos = CheckPieceIsOver(piece, finishRoot.InverseTransformPoint(piece.rectTransform.position));
        if (piece.isCorrectPos)
        {
            GMainC.audio.playSoundByID(186, true);
            AddPieceToMap(piece);

            //在正确位置
            piece.isFinishPos = true;
            piece._successCallBack?.Invoke(piece._id, piece.rectTransform);
        }
        else
        {
            GMainC.audio.playSoundByID(187, true);
            //设置为不在正确位置
            piece.isFinishPos = false;
            MoveToStartPos(piece, piece._failCallBack, piece._failStartCallBack);
        }
    }

    private void MoveToStartPos(JigsawPiece piece, Action callBack,Action startCallBack)
    {
        // startCallBack runs before the tween. isPlayAnim stops JigsawPiece.OnDragByUpdate from
        // hiding the piece during its 0.5 s move back.
        startCallBack?.Invoke();
        piece.isPlayAnim = true;
        var seq = DOTween.Sequence();
        Tweener mover = piece.rectTransform.DOLocalMove(piece._startDragPos, 0.5f).OnComplete(() => 
        {
            piece.isPlayAnim = false;
            piece.rectTransform.localPosition = piece._startDragPos;
            piece.DisablePiece();
            callBack?.Invoke();
        });
        seq.Kill();
        seq.Insert(0, mover);
    }
    /// <summary>
    /// 屏幕坐标转世界坐标
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public Vector2 Screen2World(Vector2 pos)
    {
        Vector3 _pos = UIControl.getUICameraComponent().ScreenToWorldPoint(pos);
        return new Vector3(_pos.x, _pos.y);
    }

    public void AddPieceToMap(JigsawPiece piece)
    {
        var coordinate = piece.targetCoordinate;
        Piecemap[coordinate.x, coordinate.y] = piece;
        unUsedPieceList.removeObj(piece);
        //位置调整
        piece.rectTransform.SetParent(finishRoot);
        piece.rectTransform.localScale =Vector3.one;
        // The piece snaps to the exact target from CaculateJigsawPos2LocalPos, however far within
        // tolerance it was dropped.
        piece.rectTransform.localPosition = CaculateJigsawPos2LocalPos(piece);

        piece.DisableTouch();
        if (CheckEffect(piece).Equals(true))
        {
            // This must be set first, since PlayEffect does nothing while isEnlight is false.
            piece.isEnlight = true;
            Vector2 position = GetPieceEffectPosition(coordinate.y, coordinate.x);
            piece.PlayEffect(position);
        }
        if (CheckGameIsFinished())
        {
            isFinished = true;
            _finishCallback?.Invoke();
        }
    }

    /// <summary>
    /// 获取碎片点亮特效的位置
    /// </summary>
    private Vector2 GetPieceEffectPosition(int x, int y)
    {
        //本身的坐标相加+半身大小
        var posX = x * mapPieceSize + mapPieceCenterSize;
        // AddPieceToMap passes the piece's y as x and its x as y. Example with cells of 200: x 1
        // and y 2 give (300, 500), which is applied as anchored (300, -500), and the effect root's
        // resulting world position is returned.
        var posY = y * mapPieceSize + mapPieceCenterSize;
        pieceEffectRoot.anchoredPosition = new Vector2(posX, -posY);//由于是反向需要加个负号
        return pieceEffectRoot.position;
    }

    public void CloseOtherEffect()
    {
    }

    /// <summary>
    /// Restores a piece that was saved as solved, with no drag. It is placed as in AddPieceToMap
    /// but is also shown, because pieces start hidden, and the init-map callback receives its id.
    /// </summary>
    public void AddPieceToMapAuto(JigsawPiece piece)
    {
        if (piece == null)
        {
            Ctrl.log("拼图为空");
        }
        var coordinate = piece.targetCoordinate;
        Piecemap[coordinate.x, coordinate.y] = piece;
        unUsedPieceList.removeObj(piece);

        piece.isFinishPos = true;
        //位置调整
        piece.rectTransform.SetParent(finishRoot);
        piece.rectTransform.localPosition = CaculateJigsawPos2LocalPos(piece);
        piece.rectTransform.localScale = Vector3.one;
        piece.DisableTouch();
        //进度走完自动显示
        piece.EnablePiece();
        // The effect is skipped once the grid is full. PlayEffect only animates when isEnlight is
        // already true, and this method does not set it.
        if (CheckEffect(piece).Equals(true) && CheckGameIsFinished().Equals(false))
        {
            Vector2 position = GetPieceEffectPosition(coordinate.y, coordinate.x);
            piece.PlayEffect(position);
        }
        _initMapCallBack?.Invoke(piece._id);

        if (CheckGameIsFinished())
        {
            isFinished = true;
            _finishCallback?.Invoke();
        }
    }
    //play effect
    public bool CheckEffect(JigsawPiece piece)
    {
        return true;
        
    }

    #region private

    private bool CheckGameIsFinished()
    {
        if (Piecemap != null)
        {
            for (int r = 0; r < pictureConfig.size; r++)
            {
                for (int c = 0; c < pictureConfig.size; c++)
                {
                    if (Piecemap[r, c] == null)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// 检查点是否在矩形内
    /// </summary>
    /// <param name="piece"></param>
    /// <param name="pos"></param>
    /// <returns></returns>
    private bool CheckPieceIsOver(JigsawPiece piece, Vector2 pos)
    {
        // Square tolerance of puzzleControlDistance on each axis around the target, with edges
        // included. With a target of (110, -110) and a distance of 50, x must lie in 60..160 and y
        // in -160..-60.
        var position = CaculateJigsawPos2LocalPos(piece);
        if (piece.IsInPieceHeight(pos, position) && piece.IsInPieceWidth(pos, position))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 计算矩形中心点的屏幕坐标
    /// </summary>
    /// <param name="piece"></param>
    /// <returns></returns>
    private Vector2 CaculateJigsawPos2LocalPos(JigsawPiece piece)
    {
        // Half the sprite's pixel size plus the configured offset gives the target centre, and y
        // is negated because rows run downward. For example, a 200×180 sprite with offset [10, 20]
        // gives (110, -110). The piece's sprite must already be loaded.
        Vector2 size = piece.rectTransform.GetComponent<ImageLoader>().image.sprite.rect.size;
        var pieceConfig = GPuzzleGameDebrisConfig.getG(piece._pictureId, piece._id);
        return new Vector2(size.x / 2 + pieceConfig.offsetPosition[0], -size.y / 2 - pieceConfig.offsetPosition[1]);
    }

    #endregion
}
