/// <summary>
/// hotfix
/// </summary>

using DG.Tweening;
using UnityEngine;
using ShineEngine;

public class HCcpaUI : HGameUIBase
{
    private UIModel_ccpaUI _model;
    /// <summary>
    /// Mirrors MaxSdkAndroid.IsDoNotSell(): true means do-not-sell is on, which is shown as OFF
    /// with the slider at offVector2.
    /// </summary>
    private bool isClose;
    public HPlayer hme = HGameC.player;

    //关,打开 
    private Vector3 onVector2 = new Vector3(-115,-1,0);
    private Vector3 offVector2 = new Vector3(115,-1,0);

    #region override
    /// <summary>
    /// 创建数据
    /// </summary>
    protected override UIModel createModel()
    {
        return _model=new UIModel_ccpaUI();
    }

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
        
        _model.confirm.click = Close;
        _model.link.click = OnLink;
        _model.swich.click = OnSwitch;
        _model.keepOn.click = KeepOn;
        _model.turnOff.click = TurnOff;
        _model.exit.click = ()=>
        {
            escHide();
        };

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
        // Each open starts on the first panel.
        _model.firstConfirm.setActive(true);
        _model.secontConfirm.setActive(false);
        
        //先判断初始状态
        //1.判断获取的值(是否关闭)
        isClose = MaxSdkAndroid.IsDoNotSell();
        string first_content = isClose ? GTextEnum.Ccpa_off : GTextEnum.Ccpa_on;
        _model.first_content.setString(first_content);
        
        SetSwiTch();
        SetCubeTxt();
    }

    /// <summary>
    /// On the second panel Escape cancels the pending turn-off: the running tween is killed and the
    /// slider snaps back to the unchanged isClose state. Both paths report the key as handled.
    /// </summary>
    public override bool escHide()
    {
        if (_model.secontConfirm.gameObject.activeSelf)
        {
            _model.firstConfirm.setActive(true);
            _model.secontConfirm.setActive(false);
            _model.swich_cube.transform.DOKill();
            SetSwiTch();
            return true;
        }
        
        base.escHide();
        return true;
    }

    /// <summary>
    /// 当界面关闭时
    /// </summary>
    protected override void onExit()
    {
        base.onExit();
    }
    #endregion


    #region private method

    private void OnSwitch()
    {
        ChangeSwitch();
    }

    //改变(开关)
    private void ChangeSwitch()
    {
        // From OFF the slider moves to ON and do-not-sell is cleared at once; from ON it only
        // slides toward OFF and opens the second panel, leaving the setting to KeepOn or TurnOff.
        Vector3 tempVector =!isClose ? offVector2 : onVector2;
        _model.swich_cube.transform.DOLocalMove(tempVector, 0.3f);
        if (isClose)
        {
            isClose = false;
            _model.first_content.setString(GTextEnum.Ccpa_on);
            MaxSdkAndroid.SetDoNotSell(isClose);
        }else
        {
            _model.firstConfirm.setActive(false);
            _model.secontConfirm.setActive(true);
        }
        
        // When the second panel opens, isClose is still false, so the slider text stays ON.
        SetCubeTxt();
    }
    
    //设置(开关显示)
    private void SetSwiTch()
    {
        Vector3 tempV2 =isClose ?  offVector2 : onVector2;
        // A zero duration places the slider without animation.
        _model.swich_cube.transform.DOLocalMove(tempV2, 0);
        SetCubeTxt();
    }

    //设置(滑块文本)
    private void SetCubeTxt()
    {
        string txt = isClose ? "OFF" : "ON";
        _model.swich_cube_text.setString(txt);
    }

    private void Close()
    {
        hide();
    }

    private void OnLink()
    {
        //打开链接
        Application.OpenURL("https://privacy.studio.example");
    }

    private void KeepOn()
    {
        // KeepOn and TurnOff write the setting and close without updating isClose; onEnter reads
        // it again on the next open.
        MaxSdkAndroid.SetDoNotSell(false);
        hide();
    }
    
    private void TurnOff()
    {
        MaxSdkAndroid.SetDoNotSell(true);
        hide();
    }
    #endregion
}
