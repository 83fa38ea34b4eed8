using Facebook.Unity;
using GamePlus.utils;
using ShineEngine;
using Tripeaks.Utils;
using Tripeaks.Utils.bean;
using Tripeaks.Utils.window;
using TriPeaks.Card;
using TriPeaks.Common.Experiment;
using TriPeaks.Config;
using TriPeaks.Controller;
using TriPeaks.EnumDeclare;
using TriPeaks.Global;
using TriPeaks.MiniGame.Task;
using TriPeaks.MiniGame.Task.Config;
using TriPeaks.MiniGame.Task.GUI;
using TriPeaks.MiniGame.ThreeClear.Task.GUI;
using TriPeaks.MiniGame.Task.GUI.Dlg;
using TriPeaks.UI;
using TriPeaks.UIView;
using TriPeaks.UIView.GameUI.NoviceGuideSystem;
using UnityEngine;
using NoviceGuide = TriPeaks.UI.NoviceGuideSystem.NoviceGuide;
using NoviceGuideManager = TriPeaks.UI.NoviceGuideSystem.NoviceGuideManager;

/*
 * 键盘处理
 * */
public class HKeyboardControl : KeyboardControl
{

    protected override void onKey(KeyCode code, bool isDown)
    {
        // Release builds handle only Escape. Other builds pass every key to base first, then run
        // the debug keys below.
        if (ShineSetting.isRelease)
        {
            //release版只处理返回键
            if (code != KeyCode.Escape)
            {
                return;
            }
        }
        else
        {
            //调试模式下可以使用的按键
            base.onKey(code, isDown);
        }

        switch (code)
        {
            case KeyCode.Escape:
            {
                // Escape acts only on key down. Nothing follows the switch, so return and break
                // both end handling.
                if (!isDown)
                {
                    break;
                }

                //优先处理中断当前教学
                if (HGameC.tutorial.isTutorial())
                {
                    return;
                }
                if(HGameUI.novice==null)
                    break;
                if (HGameUI.diyCollectionPreview.isShow)
                {
                    return;
                }
                if (HGameUI.novice.isShow)
                {
                    break;
                }

                if (HGameUI.luckSpinClover.isShow)
                {
                    return;
                }
                
                if(HGameUI.roomCompleted.isShow)
                {
                    break;
                }
                if (HGameUI.itemTips.isShow)
                {
                    HGameUI.itemTips.hide();
                    break;
                }
                if(HGameUI.klondikeInner.isShow)
                {
                    HGameUI.klondikeInner.OnClickClose();
                    break;
                }
                //暂时性处理 故事界面打开后ESC 游戏处于后台
                if (HGameUI.thePuzzleInner.isShow)
                {
                    HGameUI.thePuzzleInner.OnClickCloseBtn();
                    break;
                }
                if (Singleton<AdventureControl>.Instance.Pipeline.IsRunning)
                {
                    break;
                }
                if(HGameUI.nightmare.isShow)
                {
                    HGameUI.nightmare.TryEndGame();
                    break;
                }
                if(HGameUI.nightmareChoose.isShow)
                {
                    HGameUI.nightmareChoose.TryEndGame();
                    break;
                }
                if (HGameUI.loadScene.isShow)
                {
                    break;
                }
                
                //退出装修模式处理
                if (Singleton<DecorateControl>.Instance.IsEditMode)
                {
                    //退出编辑当前物品状态（关闭装修旁边的放置界面）
                    if (Singleton<DecorateControl>.Instance.GetCurEditItemEntity() != null)
                    {
                        Singleton<DecorateControl>.Instance.cancelEditItems();
                        HGameUI.decoratePut.hide();
                    }

                    HGameUI.decorate.hide();
                    Singleton<DecorateControl>.Instance.ShowOrHideDecorate(true);
                    Singleton<DecorateControl>.Instance.quitEditMode();
                    break;
                }

                //访问好友家园
                if (Singleton<CommunityControl>.Instance.IsInVisitRoom)
                {
                    break;
                }

                //优先处理所有GameUIBase
                var uiAll=GameC.ui.uiDic.getValueList();
                // Every shown HGameUIBase not managed by WinManager gets the first chance. The
                // first escHide returning true consumes the key, in uiDic value order.
                for (int i = 0; i < uiAll.Count; i++)
                {
                    var ui = uiAll[i];
                    if (ui.isShow)
                    {
                        var oiui = ui as HGameUIBase;
                        if (oiui != null && !WinManager.Instance.isInWins(ui.id) && oiui.escHide())
                        {
                           return;
                        }
                    }
                }
                //处理WindowBean
                WinData win = WinManager.Instance.CurrentWin;
                // Next, only the topmost WinManager window is asked.
                if (win != null)
                {
                    var oiui=win.window as HGameUIBase;
                    if (oiui != null && oiui.escHide())
                    {
                        break;
                    }
                }

                //在游戏中点击退出
                if (HGameC.scene.isSceneID(3))
                {
                    // Escape is ignored until the card scene has finished initialising. useType 4
                    // ends with OMIT, and every other level ends with STACK_OVER.
                    if(!HGameC.card.GetCardSceneBase().Inited)
                        return;
                    if(HGameC.card.GetCardSceneBase().getGMapLevelConfig().useType==4)
                    {
                        HGameC.card.GetCardSceneBase().gameOver(EndState.OMIT);
                        return;
                    }
                    HGameC.card.GetCardSceneBase().gameOver(EndState.STACK_OVER);
                    
                    break;
                }

                //通用退出（玩家当前场景必须存在alert2）
                if (HGameUI.alert2 != null && !HGameUI.alert2.isShow)
                {
                    HGameUI.alert2.ShowQuitAlert(GTextEnum.QuitTitle,
                        GTextEnum.QuitGame, GTextEnum.BtnLater, GTextEnum.BtnQuit, () =>
                        {
                            HGameUI.alert2.hide();
                        }, () =>
                        {
                            AndroidUtils.ExiteGame();
                        });
                }

                break;
            }
            // The debug keys below act on key down only, except B, which fires on both down and
            // up.
            case KeyCode.Q:
            {
                if (!isDown)
                {
                    break;
                }

                HGameUI.monopolyGame2.show();
                break;
            }
            case KeyCode.W:
            {
                if (!isDown)
                {
                    break;
                }

                HGameUI.alert2.showAlert("game update", GTextEnum.UpdateAppExit,
                    GTextEnum.Okay, HGameC.main.backToLoginForHotFix, null, TextAnchor.UpperLeft, false, false, true, false);
                break;
            }
            case KeyCode.R:
            {
                if (!isDown)
                {
                    break;
                }

                HGameUI.novice.showDialog(3009);
                HGameUI.forestAdventure.Open(false, 953);
                break;
            }
            case KeyCode.S:
            {
                if (!isDown)
                {
                    break;
                }

                HGameUI.gameInnerGiftPackDetails.show();
                break;
            }
            case KeyCode.A:
            {
                if (!isDown)
                {
                    break;
                }

                if (HGameUI.klondikeInner.isShow)
                {
                    HGameUI.klondikeInner.AutoPlay();
                }

                if (HGameUI.miniKlondikeInner.isShow)
                {
                    HGameUI.miniKlondikeInner.AutoPlay();
                }

                if (HGameUI.subKlondikeInner.isShow)
                {
                    HGameUI.subKlondikeInner.AutoPlay();
                }

                break;
            }
            case KeyCode.O:
            {
                if (!isDown)
                {
                    break;
                }

                Ctrl.errorLog(HGameC.playerUtil.GetRemainItemNum(4));
                break;
            }
            case KeyCode.V:
            {
                if (isDown)
                {
                    // One V press tries every skip that applies, not just the first.
                    if (HGameC.card.GetCardSceneBase() != null)
                    {
                        HGameC.card.GetCardSceneBase().gameOver(EndState.PASS);
                    }

                    if (HGameUI.threeClear.CheckCanSkip()) {
                        HGameUI.threeClear.SkipCurLevel();
                    }

                    if (HGameUI.miniKlondikeInner.isShow)
                    {
                        HGameUI.miniKlondikeInner.GamePassDirectly();
                    }

                    if (HGameUI.block.CheckCanSkip()) {
                        HGameUI.block.SkipCurLevel();
                    }
                    if (HGameUI.threeClearMain.isShow) {
                        HGameUI.threeClearMain.OnGamePass();
                    }
                }

                break;
            }
            case KeyCode.B:
            {
                // Any other time B does nothing. While the mini Klondike view shows, it forces a
                // loss on each event.
                if (!HGameUI.miniKlondikeInner.isShow)
                {
                    return;
                }

                HGameUI.miniKlondikeInner.GameFailDirectly();
                break;
            }
            case KeyCode.L:
            {
                if (!isDown)
                {
                    break;
                }
                if(HGameC.card.GetCardSceneBase()!=null)
                {
                    // Auto-play flips only while a card scene base exists.
                    BaseSetting.useAutoPlayMainLevel = !BaseSetting.useAutoPlayMainLevel;
                }
                break;
            }
            case KeyCode.K:
            {
                if (!isDown)
                {
                    break;
                }

                // Auto main task is switched through the command string, "" or "autoMainTask", not
                // by writing the flag directly.
                if (BaseSetting.useAutoMainTask)
                {
                    HGameC.player.hsystem.setCurCMD("");
                }
                else
                {
                    HGameC.player.hsystem.setCurCMD("autoMainTask");
                }

                Ctrl.log("自动任务状态切换", BaseSetting.useAutoMainTask);
                break;
            }
            case KeyCode.I:
            {
                //产品说不影响ui规则 改为隐藏全部UI
                if (isDown)
                {
                    if (!HGameC.scene.isSceneID(3, false))
                    {
                        return;
                    }

                    // Cycles 0→1→2→0. Only state 2 sets alpha to 0, and the CanvasGroup is added
                    // on first use.
                    BaseSetting.HideAllInner++;
                    if (BaseSetting.HideAllInner > 2)
                        BaseSetting.HideAllInner = 0;
                    var group=HGameUI.gameInner.getModel().gameObject.GetComponent<CanvasGroup>();
                    if (group == null)
                    {
                        group= HGameUI.gameInner.getModel().gameObject.AddComponent<CanvasGroup>();
                    }
                    //隐藏全部主UI 实际处理是alpha=0
                    switch (BaseSetting.HideAllInner)
                    {
                        case 0:
                            group.alpha = 1;
                            Ctrl.log("豪华专用，状态切换,ui显示，有连击");
                            break;
                        case 1:
                            group.alpha = 1;
                            Ctrl.log("豪华专用，状态切换,ui显示，无连击");
                            break;
                        case 2:
                            group.alpha = 0;
                            Ctrl.log("豪华专用，状态切换,ui不显示，无连击");
                            break;
                    }
                }
                break;
            }
        }
    }

}
