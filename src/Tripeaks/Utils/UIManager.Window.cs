/*
 * Queues floating pop-up windows so that only one is shown at a time, and runs a separate batch of
 * pop-up handlers chosen from configuration. Top-level windows wait in sortedWinds, kept in
 * priority order. A child opened over a shown window pushes both the parent and the child onto
 * stackWinds, so the parent comes back when the child closes. OpenWin adds a window and shows it
 * only when nothing is current; OnWindowHide reports a hidden window and calls OpenWin(null),
 * which pulls the next entry into CurrentWin, taking stacked entries before the list.
 * SetWaitWindId and SetOpenMode hold the queue back, and winPopByType builds and runs WinPopBase
 * handlers in configured priority order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ShineEngine;
using src.hotfix.component.winPop;
using Tripeaks.Utils.bean;
using UnityEngine;

namespace Tripeaks.Utils
{
    public class WinManager
    {
        /// <summary>
        /// Created lazily by Instance on first access; the constructor is private, so no other
        /// instance is made here.
        /// </summary>
        private static WinManager Ins;

        /// <summary>
        /// 显示窗口
        /// </summary>
        private List<WinData> sortedWinds;

        /// <summary>
        /// 子界面窗口队列
        /// </summary>
        private Stack<WinData> stackWinds;

        /// <summary>
        /// 当前窗口
        /// </summary>
        public WinData CurrentWin;

        /// <summary>
        /// 是否是子界面打开
        /// </summary>
        private bool isOpenChild;

        /// <summary>
        /// 需要停止弹窗的Id
        /// </summary>
        private int waitWindId;


        /// <summary>
        /// 弹窗全部关闭后是否返回大厅
        /// </summary>
        private bool enterMain;

        /// <summary>
        /// 测试代码,排查弹窗和栈的关系
        /// </summary>
        private bool sameWin;

        /// <summary>
        /// Reused buffers for PrintWinStatus, cleared at the start of each call.
        /// </summary>
        private StringBuilder sorredWinSb;
        private StringBuilder stackWinSb;

        //全局弹窗互斥控制器弹窗队列
        private List<WinPopBase> _winPopBases = new List<WinPopBase>();

        /// <summary>
        /// 测试模式,方便QA,界面可以依次弹出
        /// </summary>
        public bool openChart = false;

        /// <summary>
        /// 界面是否立即打开,默认为是
        /// </summary>
        public bool openImmediately = true;

        private WinManager()
        {
            sortedWinds = new List<WinData>();
            stackWinds = new Stack<WinData>();
            sorredWinSb = new StringBuilder();
            stackWinSb = new StringBuilder();
        }

        public static WinManager Instance
        {
            get { return Ins ??= new WinManager(); }
        }

        /// <summary>
        /// Counts only queued top-level windows, not stacked children or CurrentWin, and recreates
        /// the list if it is null.
        /// </summary>
        private int WindCount()
        {
            if (sortedWinds == null)
            {
                sortedWinds = new List<WinData>();
            }

            return sortedWinds.Count;
        }

        /// <summary>
        /// 根据优先级存储到窗口
        /// </summary>
        private void PushWinByOrder(WinData win)
        {
            // A negative priority, such as OpenWin's default of -1, means the configured HUIConfig
            // priority for this window id is used instead.
            if (win.priority < 0)
            {
                var config = HUIConfig.getH(win.winId);
                win.priority = config.priority;
            }

            sortedWinds.Add(win);
            // Re-sorts after every add so higher priority sits toward the front; for example,
            // priorities 5, 9, 1 end up ordered 9, 5, 1.
            sortedWinds.Sort((x, y) => { return x.priority > y.priority ? -1 : 1; });
        }

        private void PushStackWin(WinData win)
        {
            stackWinds.Push(win);
        }

        /// <summary>
        /// Chooses the next window and makes it CurrentWin, returning null and clearing CurrentWin
        /// when nothing may be shown.
        /// </summary>
        private WinData PopWinStack(int winId = -1)
        {
            WinData winData = null;

            // Stacked children win over the priority list and ignore winId; popping one also
            // records whether it is the same window as the one currently shown.
            if (stackWinds.Count > 0)
            {
                winData = stackWinds.Pop();
                sameWin = winData.winId == CurrentWin.winId;
            }
            else
            {
                // While a wait id is set, nothing comes from the list unless the caller asks for
                // exactly that window, so queued pop-ups are held until that one opens.
                if (waitWindId != 0 && waitWindId != winId)
                {
                    CurrentWin = winData;
                    return winData;
                }

                if (WindCount() <= 0)
                {
                    CurrentWin = winData;
                    return winData;
                }
                
                // With no id, the last list entry is taken, which in the descending sort is the
                // lowest-priority one.
                if (winId == -1)
                {
                    winData = sortedWinds.Last();
                    if (CurrentWin == null)
                    {
                        sameWin = false;
                    }
                    else
                    {
                        sameWin = winData.winId == CurrentWin.winId;
                    }
                    
                    sortedWinds.Remove(winData);
                }
                else
                {
                    // LINQ First throws if no queued entry has this id; the calls in doOpenWin
                    // push the entry just before asking for it.
                    winData = sortedWinds.First((x) => { return x.winId == winId; });
                    int index = sortedWinds.IndexOf(winData);
                    // Removes the matched entry and every entry after it. For example, with list
                    // A, B, C and B requested, index is 1, so C and then B are removed, leaving A,
                    // and B becomes current.
                    for (int i = sortedWinds.Count - 1; i >= 0; i--)
                    {
                        if (i >= index)
                        {
                            sortedWinds.Remove(sortedWinds[i]);
                        }
                    }
                }
            }

            CurrentWin = winData;
            return winData;
        }

        /// <summary>
        /// True only when the id is already tracked somewhere and its configuration allows a single
        /// instance.
        /// </summary>
        private bool CheckCondition(int id)
        {
            HUIConfig config = HUIConfig.getH(id);
            return IsInstack(id) && config.isSingleInstance;
        }

        private void ShowWin(int winId = -1)
        {
            // With immediate opening off, nothing is popped, so queued entries stay until
            // SetOpenMode(true) is called and a later request arrives.
            if (openImmediately == false)
            {
                return;
            }


            WinData winData = PopWinStack(winId);

            // When the same window is shown again, the show waits 700 on TimeDriver and the flag
            // is cleared only then; a null result shows nothing, because the null-conditional
            // skips the whole call.
            if (sameWin)
            {
                TimeDriver.instance.setTimeOut(() =>
                {
                    winData?.window.showOrRefresh(winData.winArgs);
                    sameWin = false;
                }, 700);
            }
            else
            {
                winData?.window.showOrRefresh(winData.winArgs);
            }

        }

        private void OnHide(int winId)
        {
            HUIConfig config = HUIConfig.getH(winId);
            if (config.isFloatWin == false)
            {
                return;
            }

            if (!isInWins(winId))
            {
                return;
            }

            // doOpenWin sets this when it hides a parent to show a child; consuming it here stops
            // the parent's own hide from pulling the next window.
            if (isOpenChild)
            {
                isOpenChild = false;
                return;
            }

            // Hiding the awaited window lifts the wait, so later ShowWin calls may take from the
            // list again.
            if (winId != 0 && waitWindId == winId)
            {
                waitWindId = 0;
            }

            // Once a wait has been set, the first hide that gets here with an empty list sends the
            // game back to the hall and clears the flag.
            if (enterMain && WindCount() == 0)
            {
                HGameC.scene.FromGameToHall();
                enterMain = false;
            }

            OpenWin(null);
        }

        /// <summary>
        /// 设置窗口处理等待,直到某个窗口打开
        /// </summary>
        public void SetWaitWindId(int id)
        {
            // Also arms the return to the hall in OnHide; an id of 0 means no wait.
            waitWindId = id;
            enterMain = true;
        }
        
        /// <summary>
        /// 设置弹窗打开方式,
        /// 默认展示界面切换直接打开新界面,设置为 false后 弹窗界面不会自动弹出等待外部主动调用某些方法再弹出
        /// </summary>
        public void SetOpenMode(bool openNow){
             // Only ShowWin reads this, so turning it back on shows nothing by itself until the
             // next OpenWin or hide.
             openImmediately = openNow;
        }

        /// <summary>
        /// Logs the current id, the list in priority order and the stack from top to bottom, since
        /// Stack enumeration follows pop order.
        /// </summary>
        public void PrintWinStatus()
        {
            sorredWinSb.Clear();
            stackWinSb.Clear();
            sortedWinds.ForEach(x => { sorredWinSb.Append(x.winId).Append("=="); });
            foreach (var item in stackWinds)
            {
                stackWinSb.Append(item.winId).Append("==");
            }

            Debug.LogWarning($"当前弹窗 {CurrentWin?.winId} \n" +
                             $"平级弹窗栈 {sorredWinSb} " +
                             $"\n子级弹窗栈 {stackWinSb} \n" +
                             $" 是否立即打开 {openImmediately}" +
                             $"\n是否同一个弹窗 {sameWin}");
        }

        /// <summary>
        /// Matches the id in the stack, the list or CurrentWin, giving the same answer as isInWins.
        /// </summary>
        public bool IsInstack(int id)
        {
            return stackWinds.Any(x => x.winId == id) || sortedWinds.Any(x => x.winId == id) || (CurrentWin != null && CurrentWin.winId == id);
        }

        public void OpenWin(GameUIBase window, bool isSub = false, int priority = -1, params object[] args)
        {
            // Both guards drop the request entirely, including the null next-window request that
            // OnHide sends.
            if (BaseSetting.isHotfixIng)
            {
                return;
            }

            if ( HGameC.scene.isSceneID(4))
            {
                return;
            }

            doOpenWin(window, isSub, priority, args);
        }

        private void doOpenWin(GameUIBase window, bool isSub = false, int priority = -1, params object[] args)
        {
            // Windows not configured as floating skip all queues and are shown at once.
            if (window != null && GUIConfig.getG(window.id).isFloatWin==false)
            {
                window.show(args);
                return;
            }
            // A null window is the show-next request used by OnHide.
            if (window == null)
            {
                ShowWin();
                return;
            }

            WinData data = new WinData(window, priority, isSub, args);
            if (isSub)
            {
                // With nothing current, a child has no parent to return to, so it is queued like a
                // top-level window and then requested by id.
                if (CurrentWin == null)
                {
                    PushWinByOrder(data);

                    if (CurrentWin == null)
                    {
                        ShowWin(window.id);
                    }
                }
                else
                {
                    // The parent goes under the child so that, when the child hides, ShowWin pops
                    // the parent and shows it again with its stored args.
                    PushStackWin(CurrentWin);
                    PushStackWin(data);
                    HUIConfig config = HUIConfig.getH(CurrentWin.window.id);
                    // Bottom windows stay visible under the child; others are hidden, and
                    // isOpenChild keeps that hide from advancing the queue.
                    if (!config.isBottom)
                    {
                        isOpenChild = true;
                        CurrentWin.window.hide();
                    }

                    // The stack is not empty here, so PopWinStack pops the child and ignores the
                    // id.
                    ShowWin(window.id);
                }
            }
            else
            {
                // A top-level window shows at once only if nothing is current; otherwise it waits
                // for the current one to hide.
                PushWinByOrder(data);
                if (CurrentWin == null)
                {
                    ShowWin(window.id);
                }
            }
        }

        /// <summary>
        /// The queues are emptied before the current window hides, so any next-window request set
        /// off by that hide finds nothing to show.
        /// </summary>
        public void CloseAll()
        {
            stackWinds.Clear();
            sortedWinds.Clear();

            CurrentWin?.window.hide();
            CurrentWin = null;
            isOpenChild = false;
        }

        /// <summary>
        /// Drops every queued and stacked entry but leaves CurrentWin shown and tracked.
        /// </summary>
        public void CloseOther()
        {
            stackWinds.Clear();
            sortedWinds.Clear();
        }

        public void ResetCurWinArgs()
        {
            if (CurrentWin != null)
            {
                CurrentWin.winArgs = null;
            }
        }

        /// <summary>
        /// Clears stored args for matching list and stack entries but not for CurrentWin; ToArray
        /// copies the references, so the changes reach the stored entries.
        /// </summary>
        public void ResetWinArgsByIs(int id)
        {
            if (sortedWinds != null)
            {
                for (int i = 0; i < sortedWinds.Count; i++)
                {
                    if (sortedWinds[i] != null && sortedWinds[i].winId == id)
                    {
                        sortedWinds[i].winArgs = null;
                    }
                }
            }

            if (stackWinds != null)
            {
                WinData[] win = stackWinds.ToArray();
                for (int i = 0; i < win.Length; i++)
                {
                    if (win[i] != null && win[i].winId == id)
                    {
                        win[i].winArgs = null;
                    }
                }
            }
        }

        /// <summary>
        /// Pops that many stack entries, and a negative or too-large count clears the whole stack;
        /// with 3 stacked, num 5 pops 3 and num 0 pops none.
        /// </summary>
        public void RemoveStack(int num = -1)
        {
            if (num < 0 || num > stackWinds.Count)
            {
                num = stackWinds.Count;
            }

            for (int i = 0; i < num; i++)
            {
                stackWinds.Pop();
            }
        }

        /// <summary>
        /// Replaces the args of every stacked entry with this id, so a parent shown again later
        /// uses them.
        /// </summary>
        public void ChangeStackWindArg(int winId, object[] arg)
        {
            foreach (var win in stackWinds)
            {
                if (win.winId == winId)
                {
                    win.winArgs = arg;
                }
            }
        }

        /// <summary>
        /// Any queued entry counts, but a current window counts only while it reports isShow.
        /// </summary>
        public bool HaveFloatWindow()
        {
            return stackWinds.Count > 0 || sortedWinds.Count > 0 || (CurrentWin != null && CurrentWin.window.isShow);
        }

        public int getStackWindCount()
        {
            return stackWinds.Count;
        }

        public bool isInWins(int winId)
        {
            return CurrentWin?.winId == winId || isInOrderWin(winId) || isInstackWin(winId);
        }

        public bool isInOrderWin(int winId)
        {
            foreach (var win in sortedWinds)
            {
                if (win.winId == winId)
                {
                    return true;
                }
            }
            return false;
        }

        public bool isInstackWin(int winId)
        {
            foreach (var win in stackWinds)
            {
                if (win.winId == winId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Counts stacked entries only, the same as getStackWindCount.
        /// </summary>
        public int winCount()
        {
            return stackWinds?.Count ?? 0;
        }

        public void OnWindowHide(int winId)
        {
            OnHide(winId);
        }

        public void OnWindowShow(int winId)
        {
            HUIConfig config = HUIConfig.getH(winId);
            if (config.isFloatWin == false)
            {
                return;
            }
        }

 

        /// <summary>
        /// Entries waiting while nothing is current would not show until some window hides, so the
        /// state is logged and cleared.
        /// </summary>
        public void CheckException()
        {
            if (CurrentWin == null)
            {
                if (stackWinds.Count > 0 || sortedWinds.Count > 0)
                {
                    Debug.LogWarning("弹窗异常,未正常弹出");
                    PrintWinStatus();
                    CloseAll();
                }
            }
        }

        /// <summary>
        /// Returns -1 when there is no current window.
        /// </summary>
        public int GetCurrPanelID()
        {
            if (CurrentWin != null)
            {
                return CurrentWin.window.id;
            }
            return -1;
        }


        /// <summary>
        /// Rebuilds the handler list for one pop type: configs are sorted, those marked notPop are
        /// skipped, and each handler runs doExecute right after it is added.
        /// </summary>
        public void winPopByType(int winPopType)
        {
            WinManager.Instance.openChart = false;
            _winPopBases.Clear();
            SList<GWinPopConfig> sList = GWinPopConfig.getListByType(winPopType);
            // Ascending here, unlike the window list, so a priority of 1 executes before a
            // priority of 3.
            sList.sort((A, B) => { return A.priority - B.priority; });
            for (int i = 0; i < sList.Count; i++)
            {
                if(sList[i].notPop == false)
                {
                    WinPopBase base1 = WinManager.Instance.getWinPopByType(sList[i].winPopType);
                    base1.winPopType = sList[i].winPopType;
                    base1.countIn = sList[i].countIn;
                    _winPopBases.Add(base1);
                    base1.doExecute();
                }
            }
        }

        /// <summary>
        /// Maps a configured pop type number to its handler class; numbers not listed get a plain
        /// WinPopBase.
        /// </summary>
        private WinPopBase getWinPopByType(int type)
        {
            switch(type)
            {
                case 45://打卡窗口
                    return new WinPopNotify();
                case 1://欢迎回归
                    return new WinPopWelcomeBack();
                case 3://月签到
                    return new WinPopMonthlySign();
                case 4://玩法解锁
                    return new WinPopFunUnlock();
                case 5://活动结束奖励
                    return new WinPopEndAction();
                case 6://五星评价,whats new
                    return new WinPopWhatsNew();
                case 7://礼包
                    return new WinPopGiftPack();
                case 8://游戏推广
                    return new WinPopCheckNewApp();
                case 28://二代游戏推广
                    return new WinPopCheckNewApp2();
                case 9://活动开放
                    return new WinPopActivityOpen();
                case 10:
                    return new WinPopFailBundle();
                case 11:
                    return new WinPopLuckSpin();
                case 12:
                    return new WinPopBattlePass();
                case 13:
                    return new WinPopEmigratedCom();
                case 14:
                    return new WinPopLastWin();
                case 15:
                    return new WinPopBuildGroupSkin();
                case 16:
                    return new WinPopNewPve();
                case 17:
                    return new WinPopChartsRank();
                case 18:
                    return new WinPopIncentiveAd();
                case 19:
                    return new WinPopRateUs();
                case 20:
                    return new WinPopDlc();
                case 21:
                    return new WinPopIconFly();
                case 22:
                    return new WinPopEmigratedComStar();
                case 23:
                    return new WinPopTreasure();
                case 48:
                    return new WinPopTreasureEvent();
                case 24:
                    return new WinPopLimitedPass();
                case 25:
                    return new WinPopChartsScore();
                case 26:
                    return new WinPopBoardGame();
                case 27:
                    return new WinPopSevenDayGift();
                case 29:
                    return new WinPopAirBalloon();
                case 30:
                    return new WinPopEatChicken();
                case 31:
                    return new WinPopTeamTreasure();
                case 32:
                    return new WinPopCommunity();
                case 33:
                    return new WinPopEnterLevel();
                case 34:
                    return new WinPopCardCollectOpenPack();
                case 37:
                    return new WinPopAddCardNumPortal();
                case 38:
                    return new WinPopPVPMultipleRank();
                case 39:
                    return new WinPopNewEmigratedCom();
                case 40:
                    return new WinPopNewEmigratedComStar();
                case 41:
                    return new WinPopFreeAdGift();
                case 42:
                    return new WinPopFreeAdGiftReceive();
                case 44:
                    return new WinPopEscape();
                case 46:
                    return new WinPopGuideDIY();
                case 47:
                    return new WinPopGuideLTE();
                case 49:
                    return new WinPopCycleGift();
                case 50:
                    return new WinPopExcavateDollar();
                case 51:
                    return new WinPopActivityBox();
                case 52:
                    return new WinPopPigSavingPot();
                case 53:
                    return new WinPopGridTask();
                case 54:
                    return new WinPopBattlePassPro();
                case 55:
                    return new WinPopNewTownOpen();
                case 56:
                    return new WinPopGuideBranch();
                case 57:
                    return new WinPopMultiCoreQuestionnaire();
                case 58:
                    return new WinPopGuideMultiCore();
                case 59:
                    return new WinPopBoxCollectOpen();
                case 60:
                    return new WinPopPKOpen();
                case 61:
                    return new WinPopBundlePacket();
                case 62:
                    return new WinPopThreeDay();
                default:
                    return new WinPopBase();
            }
        }

        /// <summary>
        /// Cancels every handler of this type from the most recent winPopByType run; that list is
        /// cleared when the next run starts.
        /// </summary>
        public void CancelPopAction(int type)
        {
            for (int i = 0; i < _winPopBases.Count; i++)
            {
                if(_winPopBases[i].winPopType == type)
                {
                    _winPopBases[i].cancelAction();
                }
            }
        }
    }
}
