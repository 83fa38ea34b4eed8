/*
 * Shows a full-screen Spine loading curtain over scene changes and then opens it again. showLoad
 * picks a curtain config and stores the caller's callback before showing the screen. onEnter
 * scales the animation to cover the screen, blocks building and UI touch, and plays the close
 * animation followed by a looping idle. The callback runs once, from a timer, from hideLoad or
 * straight away when there is no spine path. hideLoad plays the open animation, and
 * triggerHideOver then reports the loading time, sends deferred events and hides the screen.
 */
using System;
using System.Collections.Generic;
using ShineEngine;
using TriPeaks.Global;
using UI;
using UnityEngine;
using Random = UnityEngine.Random;

public class HLoadSceneUI:HGameUIBase
{
    public HPlayer hme=HGameC.player;
    
    protected override ShineEngine.UIModel createModel()
    {
        return _model=new UIModel_loadSceneUI();
    }

    protected override void init()
    {
        base.init();
        
        _model.mid.setActive(false);
        setHideOverType(HideOverType.Force);
    }

    protected override void onEnter()
    {
        base.onEnter();
        
        // Reset for every show, so a previous hideLoad does not block opening this curtain or
        // hiding this screen.
        isDelayOpen = false;
        isOutOpen = false;

        // With no curtain configured there is nothing to wait for, so the pending callback runs at
        // once and touch is left unchanged.
        if(string.IsNullOrWhiteSpace(_spinePath))
        {
            executeShowCallBack();
            return;
        }

        float scale;
        float designRatio = ConstData.BASE_WIDTH / ConstData.BASE_HEIGHT;
        float realWidth = BaseSetting.Real_Width;
        float realHeight = BaseSetting.Real_Height;
        float ratio = realWidth / realHeight;
        // Picks the larger scale so the curtain covers the screen. For example, a 1080x1920 design
        // on a 1080x2400 screen gives 0.45 < 0.5625, so scale = 2400/1920 = 1.25.
        if (ratio >= designRatio)
        {
            scale = BaseSetting.Real_Width / ConstData.BASE_WIDTH;
            _model.anim.transform.localScale = new Vector3(scale, scale, 1);
        }
        else
        {
            scale = BaseSetting.Real_Height / ConstData.BASE_HEIGHT;
            _model.anim.transform.localScale = new Vector3(scale, scale, 1);
        }
        
        GGameC.touch.SetBuildingAndUITouchEnable(false);

        // The callback fires after delayShowTime plus the 500 ms in afterCurtainShow, so 1300 ms
        // with the default delay, unless hideLoad runs it earlier.
        setTimeOut(afterCurtainShow, delayShowTime);

        // Keeps the curtain invisible until the handler below sets the scale back 200 ms after it
        // runs. The handler is registered before load is started.
        _model.anim.transform.localScale = Vector3.zero;
        _model.anim.setOverFunc(() =>
        {
            try
            {
                setTimeOut(() =>
                {
                    _model.anim.transform.localScale = new Vector3(scale, scale, 1);
                }, 200);
                
                GMainC.audio.playSoundByID(_audioId, true);
                _model.anim.skeletonGraphic.AnimationState.ClearTracks();
                _model.anim.skeletonGraphic.AnimationState.SetAnimation(0, _closeAnim, false);
                // Spine's queued delay counts from the start of the close animation, so the
                // looping idle begins 2 seconds after close starts.
                _model.anim.skeletonGraphic.AnimationState.AddAnimation(0,_idleAnim,true, 2);
            }
            catch (Exception e)
            {
                Ctrl.errorLog("loadScene spine动画bug ", e.ToString());
            }
        });

        _model.anim.load(_spinePath);
    }

    public void showLoad(int loadSpineType, Action showCallBack = null, int loadingType = -1, int delayShowTime = 800)
    {
        // A call made while the curtain is already showing is dropped, including its callback and
        // loading type.
        if(HGameUI.loadScene.isShow)
            return;
        
        this.delayShowTime = delayShowTime;

        _loadingType = loadingType;
        _loadingStartTime = -1;
        // Timing is only recorded for a real loading type. With -1 the start time stays -1 and
        // LogLoadingEnd reports a cost of 0.
        if (loadingType != -1)
        {
            LogLoadingStart();
            _loadingStartTime = DateControl.getNativeTimeMillis();
        }

        // Type 2 stands for a random cloud curtain drawn from _clouds.
        if (loadSpineType == 2)
        {
            int idx = Random.Range(0, _clouds.Count);
            loadSpineType = _clouds[idx];
        }
        var loadCfg = GLoadSpineConfig.getG(loadSpineType);
        _showCallBack = showCallBack;
        _spinePath = loadCfg.spinePath;
        _closeAnim = loadCfg.enterCloseAnim;
        _idleAnim = loadCfg.enterIdleAnim;
        _openAnim = loadCfg.enterOpenAnim;
        _audioId = loadCfg.audioId;
        showOrRefresh();
    }

    public void hideLoad()
    {
        // Runs first so a callback still waiting on its timer is not lost when the curtain opens
        // early.
        executeShowCallBack();

        // A repeated hideLoad does nothing more than the callback step above, which by then finds
        // no callback.
        if (isOutOpen)
            return; 
        
        isOutOpen = true;
        
        if (isDelayOpen)
            return;
        
        openCurtain();
    }

    private void afterCurtainShow()
    {
        setTimeOut(executeShowCallBack, 500);
    }

    private void executeShowCallBack()
    {
        if (_showCallBack != null)
        {
            Action action = _showCallBack;
            _showCallBack = null;
            action?.Invoke();
        }
    }

    void triggerHideOver()
    {
        LogLoadingEnd();
        //避免terminal2 dispose，时间驱动器会报错
        ShineEngine.TimeDriver.instance.setTimeOut(()=>
        {
            GameC.guide.triggerEvent(1064,HGameC.scene.getSceneID());
            hme.dispatch(625, null);
            HGameC.playerUtil.HideWin();
        },10);
        hide();
    }

    private void openCurtain()
    {
        if(!inited || !isShow)
            return;

        // If FindAnimation finds no such animation, reading Duration throws. The catch then hides
        // the screen at once instead of leaving it stuck.
        _model.anim.setActive(false);
        
        if (_model.anim.skeletonGraphic != null)
        {
            try
            {
                _model.anim.setActive(true);
                GMainC.audio.playSoundByID(_audioId, true);
                _model.anim.skeletonGraphic.AnimationState.SetAnimation(0, _openAnim, false);
                var animeInfo = _model.anim.skeletonGraphic.SkeletonData.FindAnimation(_openAnim);
                _openCurtainStartCallBack?.Invoke();
                _openCurtainStartCallBack = null;
                // Hiding waits for the open animation to finish. For example, a 1.25 s animation
                // gives 1250 ms.
                setTimeOut(triggerHideOver, (int)(animeInfo.Duration * 1000));
            }
            catch (Exception e)
            {
                Ctrl.localLog("loadScene spine动画bug2 ", e.ToString());
                triggerHideOver();
            }
        }
        else
        {
            triggerHideOver();
        }
    }

    protected override void onExit()
    {
        base.onExit();

        // During the tutorial touch stays as the tutorial set it.
        if (!HGameC.tutorial.isTutorial())
        {
            GGameC.touch.SetBuildingAndUITouchEnable(true);
        }

        // Clearing here makes any timer that is still pending find no callback.
        _showCallBack = null;
        _openCurtainStartCallBack = null;
    }
    
    private void LogLoadingStart()
    {
        // The second argument is 1 for loading types 5 and above, otherwise 0.
        int loadingType = 0;
        if (_loadingType >= 5)
        {
            loadingType = 1;
        }
        
        GamePlus.manager.SdkMnager.thinkData.LogLoadingEvent(_loadingType, loadingType, 0);
    }

    private void LogLoadingEnd()
    {
        long costTime = 0;
        if (_loadingStartTime > -1)
        {
            costTime = DateControl.getNativeTimeMillis() - _loadingStartTime;
        }
        
        // A negative cost, such as from the clock moving back, is logged and nothing is reported.
        // For example, a start of 1000 and an end of 3500 reports 2500.
        if (costTime < 0)
        {
            Ctrl.errorLog(string.Format("loadingTime error,_loadingStartTime:{0},_deltaTime:{1}", _loadingStartTime, costTime));
            return;
        }

        // Types 1–3 share end event 4, and types 5 and 7 map to 6 and 8. Any other type reports
        // nothing.
        switch (_loadingType)
        {
            case 1:
            case 2:
            case 3:
                GamePlus.manager.SdkMnager.thinkData.LogLoadingEvent(4, 0, costTime);
                break;
            case 5:
                GamePlus.manager.SdkMnager.thinkData.LogLoadingEvent(6, 0, costTime);
                break;
            case 7:
                GamePlus.manager.SdkMnager.thinkData.LogLoadingEvent(8, 0, costTime);
                break;
        }
    }

    public void SetOpenCurtainStartCallBack(Action callBack)
    {
        _openCurtainStartCallBack = callBack;
    }

    private UIModel_loadSceneUI _model;

    /// <summary>
    /// Invoked at most once per show, because executeShowCallBack nulls the field before calling
    /// it.
    /// </summary>
    private Action _showCallBack;
    /// <summary>
    /// 开始打开卷帘的回调
    /// </summary>
    private Action _openCurtainStartCallBack;
    /// <summary>
    /// Null or whitespace means no curtain, and onEnter then skips the animation entirely.
    /// </summary>
    private string _spinePath = null;
    private string _closeAnim;
    private string _idleAnim;
    private string _openAnim;

    private bool isDelayOpen;
    private bool isOutOpen;
    /// <summary>
    /// The default sound, which showLoad overwrites from the config.
    /// </summary>
    private int _audioId=129;
    private int _loadingType;
    private long _loadingStartTime;

    /// <summary>
    /// The curtain config ids that showLoad draws from when asked for type 2.
    /// </summary>
    private List<int> _clouds=new List<int>(3){3,4,5};
    private int delayShowTime = 800;
}
