/*
 * Progress screen for forced hotfix downloads. onEnter records the pending count and plays a
 * three-second tween up to 40%. If nothing is pending after that, the bar runs to full and the
 * screen closes; otherwise a repeating interval maps finished downloads onto the 40% to 100%
 * range. onDelayHotfixEnd is registered in init, counts each finished download and can close the
 * screen once none remain.
 */
using ShineEngine;
using UnityEngine;
using DG.Tweening;
using GamePlus;
using GamePlus.manager;
using src.hotfix.component.Building;

public class HBundlePacketUI : HGameUIBase
{
    private UIModel_bundlePacketUI _model;

    public HPlayer hme = HGameC.player;

    private Sequence se;
    private long initAllCount;
    private long loadedCount;
    private bool isStartShow;

    private long showCount;
    private long showLoadedCount;
    /// <summary>
    /// 重写createModel这个函数，取得绑定的这个界面的model的父类指针，并且设置绑定的这个赋值给model
    /// @return 
    /// </summary>
    protected override UIModel createModel()
    {
        return _model = new UIModel_bundlePacketUI();
    }

    /// <summary>
    /// 注册逻辑走到了设置到某分期后回调事件之前会执行到的函数
    /// </summary>
    protected override void registLogics()
    {
        base.registLogics();
    }

    /// <summary>
    /// 控件初始化
    /// </summary>
    protected override void init()
    {
        base.init();

        registPlayerEventListener((int) MUserData.ADELAY_HOT_FIX_END, onDelayHotfixEnd);
    }

    /// <summary>
    /// 销毁
    /// </summary>
    protected override void dispose()
    {
        base.dispose();
    }

    /// <summary>
    /// 页面中需要的一些数据在这初始化
    /// </summary>
    protected override void onEnter()
    {
        base.onEnter();
        _model.upgrade_title.setString(GTextEnum.BundlePacket_1);
        _model.contest.setString(GTextEnum.BundlePacket_2);
        _model.upgrade_txtBar.setString("");
        initAllCount = HGameC.resourceInfo.GetFoceHotfixCount();
        loadedCount = 0;
        isStartShow = false;
        OnEnterAnim();
    }

    /// <summary>
    /// 退出此界面时重置数据
    /// </summary>
    protected override void onExit()
    {
        base.onExit();
    }
    
    /// <summary>
    /// 播放进入动画
    /// </summary>
    private void OnEnterAnim()
    {
        se = null;
        _model.Slider.value = 0;
        se = DOTween.Sequence();
        // Two steps: 0 to 0.2 over one second with OutCubic easing, then 0.2 to 0.4 over two
        // seconds.
        se.Append(DOTween.To(() => 0, value => { 
            _model.Slider.value = value; RushText(value);}, 0.2f, 1).SetEase(Ease.OutCubic));
        se.Append(DOTween.To(() => 0.2f, value => { 
            _model.Slider.value = value; RushText(value);}, 0.4f, 2));
        se.onComplete = CheckDownLoadRat;
    }

    private void CheckDownLoadRat()
    {
        se = null;
        if (HGameC.resourceInfo.GetFoceHotfixCount() == 0)
        {
            DOTween.To(() => 0.4f, value => { 
                _model.Slider.value = value; RushText(value); }, 1, 0.2f).onComplete = Clsoe;
        }
        else
        {
            showCount = HGameC.resourceInfo.GetFoceHotfixCount();
            showLoadedCount = 0;
            isStartShow = true;
            setInterval((int delay) =>
            {
                // Example: a showCount of 4 and a showLoadedCount of 2 give Lerp(0.4, 1, 0.5) =
                // 0.7, shown as 70%.
                float value = Mathf.Lerp(0.4f, 1f, showLoadedCount * 1f / showCount);
                _model.Slider.SetManualValue(value, true);
                RushText(value);
                if (HGameC.resourceInfo.ForceHotFixEnd())
                {
                    Clsoe();
                }
            }, 500);
        }
    }

    private void onDelayHotfixEnd()
    {
        // A download is counted only while the drop in the pending count since onEnter differs
        // from loadedCount.
        if (initAllCount - HGameC.resourceInfo.GetFoceHotfixCount() != loadedCount)
        {
            loadedCount++;
            showLoadedCount++;
        }

        // se is null only once the enter animation has finished, so an empty queue during the
        // animation leaves closing to CheckDownLoadRat.
        if (HGameC.resourceInfo.GetFoceHotfixCount() == 0 && se == null)
        {
            Clsoe();
        }
    }

    private void RushText(float value)
    {
        // Rounds to the nearest percent, so 0.456 shows as 46%.
        _model.upgrade_txtBar.setString("Downloading " + (int) Mathf.Round(value * 100) + "%");
    }

    private void Clsoe()
    {
        _model.Slider.SetManualValue(1, true);
        Singleton<BuildNewControl>.Instance.ReLoadRoomItem();
        hide();
    }
}
