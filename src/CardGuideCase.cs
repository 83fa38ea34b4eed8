/*
 * Shows idle-time tutorial hints in a card scene. A shared base class reads the current scene and
 * its level config when it is built. Each of the three subclasses keeps its own flags and a tick
 * countdown. Callers add elapsed time through onFrameCheckGuide and report input through
 * operateClick, which restarts the countdown and hides any hint already on screen.
 * NoOperateMatchGuide points at playable desk cards or the first spare card.
 * EliminateNotMatchGuide shows a timed dialog when asked. WildClickSpareGuide hides its own dialog
 * once its countdown runs out.
 */
using ShineEngine;
using System;

/// <summary>
/// 单张点击指引
/// </summary>
public class CardGuideCaseBase
{
    /// <summary>
    /// Set only in the constructor from the scene current at that moment; none of these classes
    /// reassign it.
    /// </summary>
    protected GMapLevelConfig _mapLevelConfig;

    protected CardSceneBase _scene;

    /// <summary>
    /// Step countdown: it is decremented once for every 1000 units of accumulated delay, and a
    /// guide acts when it reaches 0 or less. It starts at 0, so before any click the first step
    /// already acts.
    /// </summary>
    protected int noOperateTick;

    /// <summary>
    /// Sum of the delay values passed to onFrameCheckGuide; reset to 0 each time it reaches 1000,
    /// so any excess is dropped.
    /// </summary>
    protected int onFrameDelay;

    /// <summary>
    /// HGameC.card must already hold a scene, because both fields are read here before any subclass
    /// code runs.
    /// </summary>
    public CardGuideCaseBase()
    {
        _scene = HGameC.card.GetCardSceneBase();
        _mapLevelConfig = _scene.getGMapLevelConfig();
    }

}

/// <summary>
/// 桌面听牌指引
/// </summary>
public class NoOperateMatchGuide : CardGuideCaseBase
{
    /// <summary>
    /// Only levels at or below 5 with useType 1 get the idle guide; on any other level the first
    /// click switches it off.
    /// </summary>
    private const int NO_OPERATE_GUIDE_LEVEL = 5;

    // 无操作指引
    private bool noOperateMatchGuide;

    /// <summary>
    /// Records that the desk hint was shown, so operateClick and OpenOtherUI know there is a dialog
    /// and arrow to hide.
    /// </summary>
    private bool showDeskGuide;

    private bool showSpareGuide;

    /// <summary>
    /// On qualifying levels this clears the suppress flag and restarts the countdown at 2, so the
    /// hint comes back after two 1000-unit steps with no input. On other levels it sets the flag,
    /// which makes onFrameCheckGuide return at once.
    /// </summary>
    public void operateClick()
    {
        if (_mapLevelConfig.level <= NO_OPERATE_GUIDE_LEVEL && _mapLevelConfig.useType == 1)
        {
            noOperateMatchGuide = false;
            noOperateTick = 2;

            // Tooltips are cleared on every qualifying click. The tutorial dialog and arrow are
            // hidden only when a hint flag says one was shown.
            _scene.clearToolTip();

            if (showDeskGuide || showSpareGuide)
            {
                HGameC.tutorial.func_HideNewDialog();
                HGameC.tutorial.func_HideArrow();
                showDeskGuide = false;
                showSpareGuide = false;
            }
        }
        else
        {
            noOperateMatchGuide = true;
        }
    }

    // 打开桌子、抽屉
    public void OpenOtherUI()
    {
        // Acts only while a hint is visible; it reuses operateClick to hide the hint and restart
        // the countdown.
        if (showDeskGuide || showSpareGuide)
        {
            operateClick();
        }
    }

    /// <summary>
    /// Example: with a delay of 16 per frame, 63 calls reach 1008 and make one step. After a click
    /// set the tick to 2, the first step leaves 1 and returns, and the second step reaches 0 and
    /// goes on.
    /// </summary>
    public void onFrameCheckGuide(int delay)
    {
        if (noOperateMatchGuide)
            return;

        onFrameDelay += delay;
        if (onFrameDelay < 1000)
            return;

        onFrameDelay = 0;
        noOperateTick--;

        if (noOperateTick > 0)
            return;

        // An open tutorial dialog delays the hint. The tick keeps going down past 0, so the check
        // is tried again on every later step.
        if (HGameC.tutorial.hasDialog())
        {
            return;
        }

        // The desk hint comes before the spare hint. Either one sets noOperateMatchGuide, which
        // stops further hints until a click turns them back on. If neither applies, the check
        // repeats on every step.
        if (deskHasMatchedCardTip())
        {
            noOperateMatchGuide = true;

            // Only level 1 also opens a dialog; other levels get tooltips and highlights only.
            if (_mapLevelConfig.level == 1)
            {
                HGameC.tutorial.func_ShowNewDialog(548);
            }
            showDeskGuide = true;
        }
        else if (spareTips())
        {
            noOperateMatchGuide = true;
            showSpareGuide = true;
        }
    }

    /// <summary>
    /// Each desk card that is on top, has none of activation buff statuses 4, 5 or 8, and passes
    /// matchClear against the top hand card gets a tooltip. On levels at or below 2, the first
    /// match is highlighted with false as the last argument and later matches with true. Returns
    /// whether any card matched.
    /// </summary>
    public bool deskHasMatchedCardTip()
    {
        bool show = false;
        int cnt = 0;
        foreach (var id in _scene.DesktopSets)
        {
            CardBaseNode node = _scene.getCardNode(id);
            if (node != null)
            {
                if (node.isTop() && !node.hasActivationBuffStatus(4) && !node.hasActivationBuffStatus(5) &&
                    !node.hasActivationBuffStatus(8))
                {
                    if (node.matchClear(_scene.getTopHandNode()))
                    {
                        show = true;
                        node.showTooltip();

                        if (_mapLevelConfig.level <= 2)
                        {
                            if (cnt == 0)
                            {
                                HGameC.tutorial.func_SetNewHighLight(104, node.instanceID.ToString(), false);
                            }
                            else
                            {
                                HGameC.tutorial.func_SetNewHighLight(104, node.instanceID.ToString(), true);
                            }
                        }

                        cnt++;
                    }
                }
            }
        }

        return show;
    }

    /// <summary>
    /// An empty spare list means no hint. Otherwise the first spare card gets a tooltip, plus a
    /// highlight on levels at or below 2.
    /// </summary>
    private bool spareTips()
    {
        if (_scene.SpareList.Count <= 0)
            return false;

        CardBaseNode node = _scene.getCardNode(_scene.SpareList[0]);
        node.showTooltip();
        if (_mapLevelConfig.level <= 2)
        {
            HGameC.tutorial.func_SetNewHighLight(105, node.instanceID.ToString(), false);
        }

        return true;
    }

}

/// <summary>
/// 正常关卡桌面无听牌指引
/// </summary>
public class EliminateNotMatchGuide : CardGuideCaseBase
{
    /// <summary>
    /// True while the dialog opened by trigger counts as visible; a click or the dialog's callback
    /// clears it.
    /// </summary>
    private bool showDeskNotMatchGuide;

    public void operateClick()
    {
        if (showDeskNotMatchGuide)
        {
            HGameC.tutorial.func_HideNewDialog();
            showDeskNotMatchGuide = false;
        }
    }

    public void onFrameCheckGuide(int delay)
    {
    }

    /// <summary>
    /// The callback passed with the 3000 argument resets the flag; the flag itself is set after the
    /// dialog is requested.
    /// </summary>
    public void trigger(int dialogId)
    {
        HGameC.tutorial.ShowNormalDialog(dialogId, null, 3000, () =>
        {
            showDeskNotMatchGuide = false;
        });

        showDeskNotMatchGuide = true;
    }

}

/// <summary>
/// 百搭点击牌堆无可匹配指引
/// </summary>
public class WildClickSpareGuide : CardGuideCaseBase
{
    // 无操作指引
    private bool wildClickSpareGuide;

    private bool showWildDialog;

    /// <summary>
    /// Restarts a 2-step countdown and hides the wild dialog if it is showing.
    /// </summary>
    public void operateClick()
    {
        wildClickSpareGuide = false;
        noOperateTick = 2;

        if (showWildDialog)
        {
            HGameC.tutorial.func_HideNewDialog();
            showWildDialog = false;
        }
    }

    /// <summary>
    /// Unlike the match guide, this one counts steps only while its dialog is shown. When the
    /// countdown runs out it hides the dialog instead of showing anything.
    /// </summary>
    public void onFrameCheckGuide(int delay)
    {
        if (wildClickSpareGuide)
            return;

        onFrameDelay += delay;

        if (onFrameDelay < 1000)
            return;

        if (!showWildDialog)
            return;

        onFrameDelay = 0;
        noOperateTick--;

        if (noOperateTick > 0)
            return;

        HGameC.tutorial.func_HideNewDialog();
        showWildDialog = false;

    }

    /// <summary>
    /// Opens the dialog and starts a 2-step countdown; after two 1000-unit steps with no click,
    /// onFrameCheckGuide hides it.
    /// </summary>
    public void showDialogWild()
    {
        HGameC.tutorial.func_ShowNewDialog(552);
        showWildDialog = true;
        noOperateTick = 2;
    }

}
