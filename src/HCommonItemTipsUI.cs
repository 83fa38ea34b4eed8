/// <summary>
/// hotfix
/// </summary>
using ShineEngine;
using UnityEngine;
using CommonGame;
using Tripeaks.Utils;
using UnityEngine.UI;
using DG.Tweening;

public class HCommonItemTipsUI : HGameUIBase
{
    private UIModel_commonItemTipsUI _model;
    public HPlayer hme = HGameC.player;

    #region override method

    /// <summary>
    /// An empty title hides the title text in onEnter.
    /// </summary>
    private string _title = string.Empty;
    
    /// <summary>
    /// 创建数据
    /// </summary>
    protected override UIModel createModel()
    {
        return _model = new UIModel_commonItemTipsUI();
    }

    /// <summary>
    /// 初始化逻辑
    /// </summary>
    protected override void registLogics()
    {
        base.registLogics();
    }

    /// <summary>
    /// 初始化逻辑
    /// </summary>
    protected override void init()
    {
        base.init();
        
        
        _model.closeBtn.click = OnClickClose;
        
        // The event lets another UI close this tip by passing its own id; see onUIHide.
        registPlayerEventListener(EventConsts.CloseTipsUI,onUIHide);
    }
    
    /// <summary>
    /// 析构方法
    /// </summary>
    protected override void dispose()
    {
        base.dispose();
    }
    
    /// <summary>
    /// 当界面打开时
    /// </summary>
    protected override void onEnter()
    {
        base.onEnter();
        _hideTimePassData.reStart();
        
        _model.transform.localScale = V3Utils.one;
        _model.transform.localPosition = V3Utils.zero;
        if (!string.IsNullOrEmpty(_title))
        {
            _model.Text_title.setString(_title);
            _model.Text_title.setActive(true);
        }
        else
        {
            _model.Text_title.setActive(false);
        }
   
        ShowList();
    }
    
    /// <summary>
    /// 当界面关闭时
    /// </summary>
    protected override void onExit()
    {
        base.onExit();
        // Destroys the clones made by ShowList so the next showing starts with an empty item
        // container; the list is null when no clone was made.
        if (_objList != null)
        {
            for (int i = 0; i < _objList.Count; i++)
            {
                Object.Destroy(_objList[i]);
            }
            _objList = null;
        }
    }
    
    
    #endregion
    
    private UILogicBase _bindUIBase;
    /// <summary>
    /// Stores the parameters and calls show(), which leads to onEnter and ShowList. A call while
    /// the tip is already shown is dropped rather than replacing it. itemCount copies of obj are
    /// made and refreshCb receives each with its index; direction picks the arrow and the placement
    /// around target, a null target places the tip at the pointer, and uiBase's id is what the
    /// CloseTipsUI event is matched against.
    /// </summary>
    public void showTips(UILogicBase uiBase , int itemCount, GameObject target, GameObject obj,System.Action<GameObject, int> refreshCb,int direction=1,string title="")
    {
        if (isShow)
            return;
        _itemCount = itemCount;
        _bindUIBase = uiBase;
        _target = target;
        _direction = direction;
        _obj = obj;
        _title = title;
        refreshItemFun = refreshCb;
        show();
    }
    
    private int _itemCount;
    private GameObject _target;
    private GameObject _obj;
    #region define
    private SList<GameObject> _objList;
    /// <summary>
    /// True only for the UP direction; the background and view are then rotated 180 degrees.
    /// </summary>
    private bool  _isDown;
    private int _direction;
    private bool _isTwoRow;
    #endregion
    
    #region self
    private System.Action<GameObject,int> refreshItemFun;
    /// <summary>
    /// Hides all four arrows and shows one; an unknown direction shows the down arrow but leaves
    /// _isDown false, so the view is not flipped.
    /// </summary>
    private void SetDirection(int dir)
    {
        _model.Image_arrowUp.setActive(false);
        _model.Image_arrowDown.setActive(false);
        _model.Image_arrowLeft.setActive(false);
        _model.Image_arrowRight.setActive(false);
        _isDown = false;
        switch (dir)
        {
            case GGameEnum.SHOW_TIPS_DIRECTION_UP:
                _model.Image_arrowUp.setActive(true);
                _isDown = true;
                break;
            case GGameEnum.SHOW_TIPS_DIRECTION_DOWN:
                _model.Image_arrowDown.setActive(true);
                break;
            case GGameEnum.SHOW_TIPS_DIRECTION_RIGHT:
                _model.Image_arrowRight.setActive(true);
                break;
            case GGameEnum.SHOW_TIPS_DIRECTION_LEFT:
                _model.Image_arrowLeft.setActive(true);
                break;
            default:
                _model.Image_arrowDown.setActive(true);
                break;
        }
    }


    /// <summary>
    /// Moves a local position away from the target by its size: UP lowers y by 1.1 times the target
    /// height, DOWN raises y by the height, RIGHT lowers x by the width, LEFT raises x by it, and
    /// other values act as UP. With height 100 and y 0, UP gives -110.
    /// </summary>
    private Vector2 SetOffect(int dir, Vector3 pos)
    {
        Vector2 offVec2 = Vector2.zero;
        float targetHeight = _target.GetComponent<UnityEngine.RectTransform>().rect.height ;
        float targetWith = _target.GetComponent<UnityEngine.RectTransform>().rect.width;
        
        float tagetY = pos.y;
        float targetX = pos.x;
        switch (dir)
        {
               case GGameEnum.SHOW_TIPS_DIRECTION_UP:
               tagetY = pos.y + -targetHeight*1.1f;                 
               break;
               case GGameEnum.SHOW_TIPS_DIRECTION_DOWN:
               tagetY = pos.y + targetHeight;
               break;
               case GGameEnum.SHOW_TIPS_DIRECTION_RIGHT:
               targetX = pos.x - targetWith;
               break;
               case GGameEnum.SHOW_TIPS_DIRECTION_LEFT:
               targetX = pos.x + targetWith;
               break;
               default:
               tagetY = pos.y + -targetHeight*1.1f ;
              break;
        }
        offVec2 = new Vector2(targetX,tagetY);
        return offVec2;
    }

    /// <summary>
    /// GetWorldCorners fills bottom-left, top-left, top-right, bottom-right. UP anchors at the
    /// middle of the bottom edge, DOWN at the middle of the top edge, and LEFT and RIGHT at the
    /// vertical middle of the left or right edge.
    /// </summary>
    private Vector3 GetTargetPos(int dir)
    {
        Vector3[] worldPos = new Vector3[4];
        _target.GetComponent<RectTransform>().GetWorldCorners(worldPos);
        Vector3 targetPos = Vector3.zero;
        switch (dir)
        {
            case GGameEnum.SHOW_TIPS_DIRECTION_UP:
                targetPos = new Vector3((worldPos[0].x+worldPos[3].x)/2,worldPos[0].y,0);
                break;
            case GGameEnum.SHOW_TIPS_DIRECTION_DOWN:
                targetPos = new Vector3((worldPos[0].x+worldPos[3].x)/2,worldPos[1].y,0);
                break;
            case GGameEnum.SHOW_TIPS_DIRECTION_LEFT:
                targetPos = new Vector3(worldPos[0].x,(worldPos[1].y+worldPos[3].y)/2,0);
                break;
            case GGameEnum.SHOW_TIPS_DIRECTION_RIGHT:
                targetPos = new Vector3(worldPos[3].x,(worldPos[1].y+worldPos[3].y)/2,0);
                break;
            default:
                targetPos = new Vector3((worldPos[0].x+worldPos[3].x)/2,worldPos[0].y,0);
                break;
        }
        return targetPos;
    }


    private void ShowList()
    {   
        // With a null obj no clone is made, but the width estimate below still counts itemCount.
        for (int i = 0;i<_itemCount;i++)
        {
            if (_obj != null)
            {
               toAddItemChild(_obj,i);
            }
        }
        // Estimated tip width: 135 per item plus 20, so 3 items give 425 and a half-width of 212.5
        // for the screen clamp.
        float hero = _itemCount * 135 + 20 ;
        float offset = 0;
        SetDirection(_direction);
        _model.commonItemView.setActive(true);
        if (_target == null)
        {
           // Without a target the tip is placed at the pointer, converted through the UI camera
           // into the parent's space; no clamp is applied and offset stays 0.
           Vector3 mousePosition = Input.mousePosition;            
           Vector3 worldPosition = UIControl.getUICameraComponent().ScreenToWorldPoint(new Vector3(mousePosition.x, mousePosition.y, 0));
           Vector3 localPos = _model.commonItemView.transform.parent.InverseTransformPoint(worldPosition); 
           localPos.z = 0;
           _model.commonItemView.transform.localPosition = localPos;
        }
        else
        {
            Vector3[] rectPos = new Vector3[4];
            _target.GetComponent<RectTransform>().GetWorldCorners(rectPos); 
            Vector3 pos = GetTargetPos(_direction);
            // Setting the world anchor and reading back localPosition lets the offset and the
            // clamp work in the parent's local space.
            _model.commonItemView.transform.position = pos;
            pos = _model.commonItemView.transform.localPosition;
            Vector2 tOff = SetOffect(_direction, pos);
            _model.commonItemView.transform.localPosition = new Vector3(tOff.x,tOff.y,0);
            Camera camera = UIControl.getUICameraComponent();
            if (camera != null)
            {
                // Viewport x values 0 and 1 give the screen's left and right edges, converted into
                // the same local space.
                Vector3 worldLeftPos =  camera.ViewportToWorldPoint(new Vector3(0, 0, 0));
                Vector3 localLeftPos = _model.commonItemView.transform.parent.InverseTransformPoint(worldLeftPos);
                Vector3 worldRightPos =  camera.ViewportToWorldPoint(new Vector3(1, 0, 0));
                Vector3 localRightPos = _model.commonItemView.transform.parent.InverseTransformPoint(worldRightPos);

                float ExpeWith = hero/2;
                // If the tip would cross the left edge, offset shifts it right by the overflow,
                // capped at the half-width: pos.x -400, half-width 212.5 and left edge -540 give
                // 72.5. When MatchUtil.IsIphoneX() is true, 100 more is added. The right edge is
                // handled the same way with negative values.
                if (pos.x-ExpeWith < localLeftPos.x)
                {
                    offset = localLeftPos.x - (pos.x-ExpeWith);
                    if (offset > ExpeWith)
                    {
                        offset = ExpeWith;
                    }
                    if(MatchUtil.IsIphoneX())
                    {
                        offset += 100;
                    }
                }else if (pos.x+ExpeWith > localRightPos.x)
                {
                    offset = -(pos.x+ExpeWith  - localRightPos.x);
                    if (offset < -ExpeWith)
                    {
                        offset = -ExpeWith;
                    }
                    if(MatchUtil.IsIphoneX())
                    {
                        offset -= 100;
                    }
                }
                // The view is rotated 180 degrees when _isDown, and the shift below is applied
                // through that rotation; negating here cancels the flip so the shift keeps its
                // screen direction.
                if(_isDown)
                    offset = -offset;
            }
        }
       
        _model.Image_bg.transform.localRotation=Quaternion.Euler(0,0,_isDown?180:0);
        // Starts from zero scale and grows to full size over 0.3 seconds.
        _model.commonItemView.transform.localScale = V3Utils.zero;
        _model.commonItemView.transform.localRotation=Quaternion.Euler(0,0,_isDown?180:0);
        _model.commonItemView.transform.localPosition += _model.commonItemView.transform.localRotation * new Vector3(offset, 0, 0);
        _model.commonItemView.transform.DOScale(V3Utils.one,0.3f);
    }
    
    public void SetGridLayoutData(Vector2 cellSize,Vector2 spacing)
    {
        // Changes the cell size and spacing of the grid that holds the clones.
        GridLayoutGroup layoutGroup = _model.item.transform.GetComponent<GridLayoutGroup>();
        layoutGroup.spacing = spacing;
        layoutGroup.cellSize = cellSize;
    }
    
    /// <summary>
    /// Clones the template into the item grid and keeps the template's local rotation, position and
    /// scale. refreshItemFun fills the clone before it is activated, so an inactive template still
    /// yields visible items, and each clone is recorded for removal in onExit.
    /// </summary>
    private void toAddItemChild(GameObject obj, int index)
    {
        GameObject child = Object.Instantiate(obj) ;
        child.transform.SetParent(_model.item.transform,false);
        child.transform.localRotation = obj.transform.localRotation;
        child.transform.localPosition = obj.transform.localPosition;
        child.transform.localScale = _obj.transform.localScale;
        if (_objList == null)
        {
            _objList = new SList<GameObject>();
        }
        _objList.add(child);
        
        refreshItemFun?.Invoke(child,index);
        child.SetActive(true);
        
    } 
    
    private void onUIHide(object param)
    {
        if (_bindUIBase == null)
        {
            return;
        }
        // The event parameter must be a boxed int UI id; only the tip bound to that id hides.
        int id = (int)param;
        if (_bindUIBase.id == id)
        {
            hide();
        }
    }

    private TimePassData _hideTimePassData = TimePassData.createForOver(350);
    private void OnClickClose()
    {
        // Ignored for 350 ms after each show, since onEnter restarts the timer.
        if (!_hideTimePassData.isOver())
        {
            return;
        }
        
        // Shrinks from full size over 0.3 seconds, then deactivates the view and hides; ShowList
        // reactivates the view on the next showing.
        _model.commonItemView.transform.localScale = Vector3.one;
        _model.commonItemView.transform.DOScale(Vector3.zero, 0.3f).OnComplete((() =>
        {
            _model.commonItemView.gameObject.SetActive(false);
            hide();
        }));
    }
    #endregion
}
