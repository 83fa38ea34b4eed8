/*
 * Tooltip bubble placed beside a target UI object. ShowTips stores the target, text and side, then
 * calls show. onEnter restarts the close throttle and runs RefreshWordView. RefreshWordView
 * resolves the side, sets the arrow and pivot, and places the bubble next to the target, or at the
 * centre when there is no target.
 */
using DG.Tweening;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class HWordTipsUI:HGameUIBase
{
    public HPlayer hme=HGameC.player;
    private UIModel_wordTipsUI _model;
    private string _content;
    private ViewType _viewType;
    private GameObject _target;
    /// <summary>
    /// 最后一次点击关闭时间
    /// </summary>
    private TimePassData _hideTimePassData = TimePassData.createForOver(350);
    protected override UIModel createModel()
    {
        return _model=new UIModel_wordTipsUI();
    }
    
    protected override void registLogics()
    {
        base.registLogics();
        
    }

    protected override void init()
    {
        base.init();
        _model.bg.click = OnClickClose;
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();
        _hideTimePassData.reStart();
        RefreshWordView();
    }

    protected override void onExit()
    {
        base.onExit();
    }
    
    private void OnClickClose()
    {
        if (!_hideTimePassData.isOver())
        {
            return;
        }
        
        hide();
    }

    /// <summary>
    /// 显示提示
    /// </summary>
    public void ShowTips(GameObject target, string content, ViewType viewType = ViewType.Left)
    {
        _content = content;
        _viewType = viewType;
        _target = target;
        show();
    }

    /// <summary>
    /// 刷新提示界面
    /// </summary>
    void RefreshWordView()
    {
        
        
        _model.Text_title.setString(_content);
        _model.Image_arrowLeft.setActive(false);
        _model.Image_arrowRight.setActive(false);
        _model.Image_arrowUp.setActive(false);
        _model.Image_arrowDown.setActive(false);
        GameObject target = _target;
        if (_target == null)
        {
            // With no target the bubble is centred and no arrow is shown.
            _model.Image_bg.transform.localPosition = Vector3.zero;
        }
        else
        {
            var vec = RectTransformUtility.WorldToScreenPoint(UIControl.getUICameraComponent(),target.transform.position);
            
            Ctrl.log(new object[]{Screen.height,Screen.width});
            Ctrl.log(new object[]{vec});
            // LeftOrRight is overwritten with the side chosen from the target's screen x, so later
            // refreshes keep that side.
            if (_viewType == ViewType.LeftOrRight)
            {
                if (vec.x > Screen.width/2.0f)
                {
                    _viewType = ViewType.Right;
                }
                else
                {
                    _viewType = ViewType.Left;
                }
            }
            if (_viewType == ViewType.Left)
            {
                //从左侧显示，箭头在右侧
                _model.Image_arrowLeft.setActive(true);
                _model.Image_bg.transform.pivot = new Vector2(0, 0.5f);

            }
            if (_viewType == ViewType.Right)
            {
                //从右侧显示，箭头在左侧
                _model.Image_arrowRight.setActive(true);
                _model.Image_bg.transform.pivot = new Vector2(1, 0.5f);
            }
            
            //计算目标
            Vector3[] corners = new Vector3[4];
            target.GetComponent<RectTransform>().GetWorldCorners(corners);
            // GetWorldCorners orders bottom-left, top-left, top-right, bottom-right, so this is
            // the target's centre in world space.
            vec = new Vector3((corners[0].x + corners[3].x) / 2.0f, (corners[1].y + corners[0].y) / 2.0f);
            float width = target.GetComponent<RectTransform>().rect.width;
            
            //移动到世界坐标
            _model.Image_bg.transform.position = vec;
            //保证Z=0, POS追加偏移量，还有pivot增加间隔偏移量（暂定）
            vec = _model.Image_bg.transform.localPosition;
            // With the pivot on the near edge, this puts that edge at the target's side: a
            // 200-wide target adds +100 for Left and −100 for Right.
            float addX =  _viewType == ViewType.Left ? width / 2.0f : -width / 2.0f;
            _model.Image_bg.transform.localPosition =
                new Vector3(vec.x + addX, vec.y, 0);
        }
        
        // Scales the tip to full size over 0.3.
        _model.transform.DOScale(Vector3.one, 0.3f);
    }

    /// <summary>
    /// 显示类型
    /// </summary>
    public enum ViewType : int
    {
        Left = 0,
        Right = 1,
        /// <summary>
        /// RefreshWordView resolves this to Left or Right by which half of the screen the target
        /// sits in.
        /// </summary>
        LeftOrRight = 2
    }
}
