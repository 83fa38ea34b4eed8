/*
 * Wraps the UI object of one puzzle piece. The constructor reads the piece's target cell from
 * config, takes the shared prefab and hooks OnDragByUpdate into its UpdateDragBehaviour.
 * InitInfoPiece hides the piece, loads its image and hands it to JigsawManager.InitInfoMapData
 * once loaded. ActivePiece shows the piece over a given transform and starts a drag;
 * OnDragByUpdate then follows the mouse and, on button release, lets JigsawManager decide
 * placement. PlayEffect and PlayEffectControl animate a placed piece and show its effect for one
 * second.
 */
using System;
using UnityEngine;
using DG.Tweening;
using ShineEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class JigsawPiece
{
    private int _functionID;
    //id
    public int _id;
    public int _pictureId;
    public JigsawCoordinate targetCoordinate;
    //开始拖拽的位置
    public Vector2 _startDragPos;
    public bool isDrag = false;
    private bool isDragStart = false;
    public bool isDragEnd = false;
    //是否在动画中
    public bool isPlayAnim = false;
    public bool isFinishPos = false;
    public bool isEnlight;
    //是否在正确位置
    public bool isCorrectPos = false;
    public RectTransform rectTransform;
    private GPuzzleGameDebrisConfig pieceConfig;
    public Action<int, RectTransform> _successCallBack;
    public Action _failCallBack;
    public Action _failStartCallBack;
    /// <summary>
    /// Handle of the pending timeout that hides the effect, 0 when none is pending. Dispose cancels
    /// it before destroying the object.
    /// </summary>
    private int _hideEffectIndex=0;
    private Material m_material;
    private int properID;

    public JigsawPiece()
    { }
    
    public JigsawPiece(int functionId,int pictureId, int pieceId,bool isReplay)
    {
       InitPiece(functionId,pictureId, pieceId, isReplay);
    }

    #region Init

    public void InitPiece(int functionId,int pictureId, int pieceId, bool isReplay)
    {
        this._functionID = functionId;
        this._id = pieceId;
        this._pictureId = pictureId;
        pieceConfig = GPuzzleGameDebrisConfig.getG(pictureId, this._id);
        // The target cell comes from the piece config's position pair, x first and then y.
        int x = pieceConfig.position[0];
        int y = pieceConfig.position[1];
        //配置表的索引对应的拼图
        var position = new JigsawCoordinate(x, y);
        //加载资源
        rectTransform = LoadControl.getAsset(JigSawUtil.JIGSAW_PREFAB_PATH).GetComponent<RectTransform>();

        targetCoordinate = position;

        //拖动的脚本
        rectTransform.gameObject.GetComponent<UpdateDragBehaviour>().OnUpdateAction = OnDragByUpdate;
        isEnlight = false;
    }

    public void InitInfoPiece(bool isReplay, Action InitedCallBack,float effectScale)
    {
        var x = targetCoordinate.x;
        var y = targetCoordinate.y;
        var pieceImage = rectTransform.gameObject.GetComponent<ImageLoader>();
        // Example: prefix "pic" on a 3×3 picture for cell (1, 2) gives
        // activityRes/puzzleRes/pic_3/piece_1_2.png.
        string JIGSAW_PIECE_PATH_FORMAT =string.Format(JigSawUtil.JIGSAW_PIECE_PATH, 
            JigSawUtil.GetJigsawPiecePrefix(_functionID,_pictureId), 
            GPuzzleGamePictureConfig.getG(_functionID,_pictureId).size, x, y);
        rectTransform.gameObject.name = string.Format("Piece{0}_{1}", x, y);

        // Touch is enabled, but the object stays hidden until ActivePiece or AddPieceToMapAuto
        // shows it.
        EnableTouch();
        //需要显示轮廓时显示
        DisablePiece();

        var effect = rectTransform.Find("effect");
        effect.transform.localScale = Vector3.one * effectScale;
        effect.gameObject.SetActive(false);
        pieceImage.image.color = Color.white;
        // When loading finishes, the manager may place the piece from save data. The check after
        // load covers a sprite that is already set when load returns.
        pieceImage.setOverFunc(()=> {

            JigsawManager.Instance.InitInfoMapData(this, isReplay);
            InitedCallBack?.Invoke();
        });
        pieceImage.load(JIGSAW_PIECE_PATH_FORMAT);
        if(pieceImage.sprite!=null)
        {
            JigsawManager.Instance.InitInfoMapData(this, isReplay);
            InitedCallBack?.Invoke();
        }
    }
    
    

    private void InitEffect()
    {
    }

    private void InitEffectInfo(Texture texture)
    {
    }

    #endregion

    public void DisableTouch()
    {
        // With raycasts off, the image no longer receives pointer input; this is used once a piece
        // is placed.
        rectTransform.GetComponent<Image>().raycastTarget = false;
    }

    private void EnableTouch()
    {
        rectTransform.GetComponent<Image>().raycastTarget = true;
    }
    /// <summary>
    /// 开启拼图
    /// </summary>
    public void EnablePiece()
    {
        rectTransform.gameObject.SetActive(true);
    }


    #region Drag

    public void StartDrag()
    {
        isDragStart = true;
        isDragEnd = false;
        //记录下位置
        OnDragStart(Input.mousePosition);
    }

    public void OnDragByUpdate()
    {
        // StartDrag sets the start flag, and mouse-up swaps it for the end flag. The end branch
        // reports to the manager and clears both flags. With both flags clear, the piece hides
        // unless it is animating or placed. On a miss, MoveToStartPos sets isPlayAnim inside that
        // same report, so the hide step is skipped.
        PointerEventData data = new PointerEventData(EventSystem.current);
        data.position = Input.mousePosition;
        if (isDragStart && !isDragEnd)
        {
            OnDrag(data.delta, data.position);
        }

        if (Input.GetMouseButtonUp(0))
        {
            OnUp2DragEnd();
        }
        
        if (!isDragStart && isDragEnd)
        {
            OnDragEnd(data.position);
        }

        if (!isDragStart && !isDragEnd && !isPlayAnim && !isFinishPos)
        {
            rectTransform.gameObject.SetActive(false);
        }
    }

    private void OnUp2DragEnd()
    {
        if (isDragStart && !isDragEnd)
        {
            isDragEnd = true;
            isDragStart = false;
        }
    }
    #endregion
    public void ActivePiece(RectTransform transform, Action<int, RectTransform> successCallback, Action failCallback, Action failStartCallBack)
    {
        Vector3 pos = rectTransform.parent.transform.InverseTransformPoint(transform.position);
        // The given transform's world position is converted into this piece's parent space, so the
        // piece appears over it.
        rectTransform.anchoredPosition = new Vector3(pos.x, pos.y);
        _successCallBack = successCallback;
        _failCallBack = failCallback;
        _failStartCallBack = failStartCallBack;
        //启动拼图
        EnablePiece();
        SetPieceWidthAndHeight();
        StartDrag();
    }
    /// <summary>
    /// 拼图贴图不可用
    /// </summary>
    public void DisablePiece()
    {
        rectTransform.gameObject.SetActive(false);
    }
    public void Dispose()
    {
        _successCallBack = null;
        _failCallBack = null;
        if(_hideEffectIndex != 0)
        {
            TimeDriver.instance.clearTimeOut(_hideEffectIndex);
        }

        GameObject.DestroyImmediate(rectTransform.gameObject);
    }

    #region Private

    private void OnDragStart(Vector2 pos)
    {
        // The mouse position goes from screen to UI world to parent-local space. A missed drop
        // returns the piece to this spot.
        Vector3 position = rectTransform.parent.transform.InverseTransformPoint(JigsawManager.Instance.Screen2World(pos));
        _startDragPos = position;
        isDrag = true;
        JigsawManager.Instance.OnDragStart(this);
    }

    private void OnDragEnd(Vector2 pos)
    {
        JigsawManager.Instance.OnDragEnd(this);
        isDrag = false;
        isDragEnd = false;
    }

    private void OnDrag(Vector2 delta, Vector2 pos)
    {
        Vector3 position = rectTransform.parent.transform.InverseTransformPoint(JigsawManager.Instance.Screen2World(pos));
        // Over the scroll list the piece keeps its list size; outside it, the piece shows at the
        // sprite's native size.
        if (IsInTheList(JigsawManager.Instance.Screen2World(pos)))
        {
            SetPieceWidthAndHeight();
        }
        else
        {
            rectTransform.gameObject.GetComponent<ImageLoader>().image.SetNativeSize();
        }
        rectTransform.localPosition = new Vector3(position.x, position.y);
    }
    /// <summary>
    /// 设置拼图的宽高界限
    /// </summary>
    private void SetPieceWidthAndHeight()
    {
        // Scales the image so its shorter side equals JIGSAW_LIST_VALUE while keeping the aspect
        // ratio. A 300×150 sprite becomes 400×200, and a 150×300 sprite becomes 200×400.
        float value = JigSawUtil.JIGSAW_LIST_VALUE;
        ImageLoader loader = rectTransform.gameObject.GetComponent<ImageLoader>();
        loader.image.SetNativeSize();
        Rect rect = loader.image.sprite.rect;
        float ratio = rect.width / rect.height;
        Vector2 size;
        if (rect.width >= rect.height)
        {
            float rectWidth = value * ratio;
            size = new Vector2(rectWidth, value);
        }
        else
        {
            float rectHeight = value / ratio;
            size = new Vector2(value, rectHeight);
        }
        rectTransform.sizeDelta = size;
    }

    public bool IsInTheList(Vector2 pos)
    {
        var scrollRectTransform = HGameUI.thePuzzleInner.uiPuzzleSScrollView.transform;
        var height = scrollRectTransform.sizeDelta.x;
        var width = scrollRectTransform.sizeDelta.y;
        // The bounds are half the scroll view's sizeDelta on each axis around its local origin,
        // and the edges count as outside. The locals height and width hold sizeDelta.x and
        // sizeDelta.y respectively.
        pos = scrollRectTransform.InverseTransformPoint(pos);
        if (pos.x <= -height / 2 || pos.x >= height / 2 || pos.y <= -width / 2 || pos.y >= width / 2)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// 检测是否在拼图的宽范围
    /// </summary>
    /// <param name="position"></param>
    /// <param name="center"></param>
    /// <returns></returns>
    public bool IsInPieceWidth(Vector2 position, Vector2 center)
    {
        // The check is inclusive at both ends, center.x ± puzzleControlDistance; IsInPieceHeight
        // does the same on y.
        float size = GGlobal.puzzleControlDistance;
        if (center.x - size <= position.x && position.x <= center.x + size)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 检测是否在拼图的高范围
    /// </summary>
    /// <param name="position"></param>
    /// <param name="center"></param>
    /// <returns></returns>
    public bool IsInPieceHeight(Vector2 position, Vector2 center)
    {
        float size = GGlobal.puzzleControlDistance;
        if (center.y - size <= position.y && position.y <= center.y + size)
        {
            return true;
        }
        return false;
    }
    #endregion
    /// <summary>
    /// 设置父节点
    /// </summary>
    public void SetTransformParent(Transform parent)
    {
        // Keeps the same local position numbers, not the world position, across the reparent, and
        // resets scale to 1.
        Vector3 pos = rectTransform.localPosition;
        rectTransform.gameObject.transform.SetParent(parent);
        rectTransform.localPosition = new Vector3(pos.x, pos.y);
        rectTransform.localScale=Vector3.one;
    }

    public void PlayEffect(Vector2 effectPosition)
    {
        if (isEnlight == true)
        {
            // The scale pulses to 1.1, then 0.9, then back to 1, over three 0.2 s steps, before
            // the effect shows.
            var seq = DOTween.Sequence();
            seq.Append(rectTransform.DOScale(1.1f, 0.2f));
            seq.Append(rectTransform.DOScale(0.9f, 0.2f));
            seq.Append(rectTransform.DOScale(1, 0.2f));
            seq.onComplete = () =>
            {
                PlayEffectControl(effectPosition);
            };
            seq.Play();
        }
    }

    public void PlayEffectControl(Vector2 effectPosition)
    {
        var efftrans = rectTransform.Find("effect");
        if (efftrans != null)
        {
            // The world position is set first, then local z is zeroed so the effect sits on the
            // piece's own plane.
            efftrans.transform.position = effectPosition;
            efftrans.transform.localPosition = new Vector3(efftrans.transform.localPosition.x, efftrans.transform.localPosition.y, 0);
            efftrans.gameObject.SetActive(true);
        }
        //特效持续1秒
        _hideEffectIndex = TimeDriver.instance.setTimeOut(() =>
        {
            //设置特效不可用
            if (efftrans != null)
            {
                efftrans.gameObject.SetActive(false);
            }

            _hideEffectIndex = 0;
        }, 1000);
        // Vibration plays even when the piece has no effect child.
        VibrationControl.play(VibrationType.Medium);
    }

}
