/*
 * Keeps client-side caches of resident states and resident-task states for function 526.
 * RefreshData rebuilds them from the player's adventure data, and the server callbacks for
 * dispatch, acceleration, claim, cooldown, unlock and resident acquisition then patch them in
 * place and raise matching events so the UI can redraw. Click methods only send requests; the
 * state changes arrive later through those callbacks. The UI getters read only the caches, so
 * until RefreshData has run they return None or empty lists. Badge, animation and tracking flags
 * live in playerSave under keys built from the format strings at the end of the class.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Game;
using Spine.Unity;
using ShineEngine;
using UnityEngine;
using Random = UnityEngine.Random;
using HotfixAndMainCommonCode;
using GamePlus.Analysis;

namespace Hotfix
{
    /// <summary>
    /// Accessed as Singleton&lt;LteResidentSysControl&gt;.Instance, which the sort helpers in
    /// LteResidentSysUtils also use to read the cached states.
    /// </summary>
    public class LteResidentSysControl : Singleton<LteResidentSysControl>
    {
        /// <summary>
        /// Shortcut to the current player; used for the server clock in milliseconds
        /// (getTimeMillis) and for room unlock checks.
        /// </summary>
        private HPlayer _hme { get { return HGameC.player; } }

        // 居民系统id
        private int functionID;
        public int FunctionID
        {
            get { return functionID = 526; }
        }
        /// <summary>
        /// Task id to the residents currently assigned to that task; filled by
        /// RefreshSelectedResidentList and the callbacks, and emptied per task by TaskCDCallBack.
        /// </summary>
        private Dictionary<int, SList<LteResidentSelectedResidentData>> _selectedResidentList = new Dictionary<int, SList<LteResidentSelectedResidentData>>(); // 选中的居民列表

        /// <summary>
        /// Task id to cached task state, with one entry for every configured task after
        /// RefreshTaskInfo.
        /// </summary>
        private Dictionary<int, LteResidentTaskDta> _allTasksList = new Dictionary<int, LteResidentTaskDta>(); // 任务列表

        /// <summary>
        /// Resident id to cached resident state, with one entry for every configured resident after
        /// RefreshResidentInfo.
        /// </summary>
        private Dictionary<int, LteResidentDta> _allResidentList = new Dictionary<int, LteResidentDta>(); // 居民列表
        // 小镇居民模块数据
        private PersonalAdventureOneData ResidentData => HGameC.player.personalAdventure.getHPartData().functionDataMap.get(526);

        /// <summary>
        /// True only when the module data exists and holds at least one resident entry.
        /// </summary>
        public bool CheckResidentDispatchIsUnLock => ResidentData != null && ResidentData.residentDataMap.length() > 0;

        /// <summary>
        /// Guidance is allowed while keep value 922001 is still zero; DispatchGuideStart sets it to
        /// 1 after trigger 1285.
        /// </summary>
        public bool CheckIsCanGuide => ((Player)HGameC.player).system.getKeepInt(922001) == 0;


        // 居民对话
        public delegate void ResidentStoryDelegate(int npcId, int speakId, RectTransform speakObj);

        // 任务派遣刷新
        public event Action<int> TaskDispatchRefresh;

        // 任务领取刷新
        public event Action<int> TaskClaimRefresh;

        public event Action TaskCDRefresh;

        // 任务完成刷新
        public event Action<int> TaskCompleteRefresh;
        // 居民解锁刷新
        public event Action ResidentUnLockRefresh;

        //居民建造进度完成
        public event Action ResidentProgressRefresh;
        // 获得居民刷新
        public event Action ResidentGotRefresh;

        public int _btnDelay => 200; // 200ms

        /// <summary>
        /// Stores the function id that the room unlock checks and the outgoing requests use.
        /// </summary>
        public void Init(int _functionID)
        {
            this.functionID = _functionID;
        }

        /// <summary>
        /// Reads the config row for function 526 on every call and returns its isOpenResident flag.
        /// </summary>
        public bool IsOpenLteResidentSystem()
        {
            var funsData = GPersonalAdventureFunctionConfig.getG(526);
            return funsData.isOpenResident;
        }

        /// <summary>
        /// Each step clears its own cache and rebuilds it from the current module data, so calling
        /// this again throws away any state patched in by the callbacks.
        /// </summary>
        public void RefreshData()
        {
            this.RefreshResidentInfo();
            this.RefreshTaskInfo();
            this.RefreshSelectedResidentList();
        }

        // 居民数据
        private void RefreshResidentInfo()
        {
            // Each configured resident ends in one of four states. If it is in residentDataMap, it
            // becomes Unlock when currState is 0 and OnGoing otherwise. If it is absent, it
            // becomes NotGot when its room is unlocked and Lock when the room is still locked.
            var config = GLteResidentInfoConfig.getList();
            this._allResidentList?.Clear();

            // Only decides whether the map lookup is tried; both branches give the same result for
            // residents that have no entry.
            var hasResidentData = ResidentData != null && ResidentData.residentDataMap.length() > 0; // 有居民数据
            for (int i = 0; i < config.length(); i++)
            {
                var roomCfg = GLteResidentInfoConfig.getG(config[i].id);
                if (hasResidentData) //有数据
                {
                    if (ResidentData.residentDataMap.contains(config[i].id)) //可派遣/派遣中
                    {
                        // Example: an entry with currState 0 is idle and cached as Unlock; an
                        // entry with currState 1 (set during dispatch) is cached as OnGoing.
                        var state = ResidentData.residentDataMap.get(config[i].id).currState == 0 ? LteResidentState.Unlock : LteResidentState.OnGoing;
                        this._allResidentList[config[i].id] = new LteResidentDta(config[i].id, state);
                    }
                    else
                    {
                        // The room comes from the resident's config row, so a resident becomes
                        // claimable as soon as its room is unlocked.
                        if (ResidentData != null && CheckIsRoomUnlock(functionID, roomCfg.roomId)) //待领取
                            this._allResidentList[config[i].id] = new LteResidentDta(config[i].id, LteResidentState.NotGot);
                        else //未解锁
                            this._allResidentList[config[i].id] = new LteResidentDta(config[i].id, LteResidentState.Lock);
                    }
                }
                else//无已解锁居民数据
                {
                    if (ResidentData != null && CheckIsRoomUnlock(functionID, roomCfg.roomId)) //待领取
                        this._allResidentList[config[i].id] = new LteResidentDta(config[i].id, LteResidentState.NotGot);
                    else //未解锁
                        this._allResidentList[config[i].id] = new LteResidentDta(config[i].id, LteResidentState.Lock);
                }
            }
        }

        // 任务的数据
        private void RefreshTaskInfo()
        {
            // Tasks that have a server entry take their state from CurrentTaskState; every other
            // configured task starts as Normal.
            var config = GLteResidentTaskConfig.getList();
            this._allTasksList?.Clear();
            var hasResidentData = ResidentData != null && ResidentData.taskDataMap.length() > 0; // 有任务数据
            for (int i = 0; i < config.length(); i++)
            {
                if (hasResidentData)
                {

                    if (ResidentData.taskDataMap.contains(config[i].id))//任务可领取/可派遣/可加速
                        this._allTasksList[config[i].id] = new LteResidentTaskDta(config[i].id, CurrentTaskState(config[i].id));
                    else//无数据
                        this._allTasksList[config[i].id] = new LteResidentTaskDta(config[i].id, LteResidentTaskState.Normal);
                }
                else//无已解锁任务数据
                {
                    this._allTasksList[config[i].id] = new LteResidentTaskDta(config[i].id, LteResidentTaskState.Normal);
                }

            }
        }

        // 派遣中居民列表
        private void RefreshSelectedResidentList()
        {
            // Only tasks whose residentIdList is non-empty get an entry; the list is keyed by task
            // id and each element records the resident id and that task id.
            this._selectedResidentList?.Clear();
            if (ResidentData != null && ResidentData.taskDataMap.length() > 0)
            {
                foreach (var data in ResidentData.taskDataMap)
                {
                    if (data.residentIdList != null && data.residentIdList.length() > 0)
                    {
                        SList<LteResidentSelectedResidentData> _sList = new SList<LteResidentSelectedResidentData>();
                        for (int j = 0; j < data.residentIdList.length(); j++)
                        {
                            _sList.add(new LteResidentSelectedResidentData(data.residentIdList[j], data.id));
                        }
                        this._selectedResidentList[data.id] = _sList;
                    }
                }
            }
        }



        /// <summary>
        /// Derives the state from completeTime against the current server time. A future time gives
        /// OnGoing. A past time other than -1 gives Awarded. A completeTime of -1, or one equal to
        /// the current millisecond, stays Normal. The task must have an entry in taskDataMap.
        /// </summary>
        private LteResidentTaskState CurrentTaskState(int _tId)
        {
            var completeTime = ResidentData.taskDataMap.get(_tId).completeTime;
            LteResidentTaskState res = LteResidentTaskState.Normal;
            if (completeTime > _hme.getTimeMillis())
                res = LteResidentTaskState.OnGoing;
            else if (completeTime < _hme.getTimeMillis() && completeTime != -1)
                res = LteResidentTaskState.Awarded;
            return res;
        }

        // 当前居民所处状态
        public LteResidentState GetResidentState(int _rId)
        {
            // Returns None when the cache is empty or has no entry for this id.
            var res = LteResidentState.None;
            if (_allResidentList == null || _allResidentList.Count <= 0)
                return res;
            LteResidentDta temp = null;
            if (_allResidentList.TryGetValue(_rId, out temp))
            {
                res = temp._state;
            }
            return res;
        }
        /// <summary>
        /// Same lookup as GetResidentState, but the result is cast to int; None is returned as its
        /// numeric value.
        /// </summary>
        public int GetResidentStateInt(int _id)
        {
            LteResidentState res = LteResidentState.None;
            if (_allResidentList == null || _allResidentList.Count <= 0)
                return (int)res;
            LteResidentDta t;
            if (_allResidentList.TryGetValue(_id, out t))
            {
                res = t._state;
            }
            return (int)res;
        }

        // 当前任务所处状态
        public LteResidentTaskState GetResidentTaskState(int _tId)
        {
            // Returns None when the task cache is empty or the id is unknown.
            var res = LteResidentTaskState.None;
            if (_allTasksList == null || _allTasksList.Count <= 0)
                return res;
            LteResidentTaskDta temp = null;
            if (_allTasksList.TryGetValue(_tId, out temp))
            {
                res = temp._state;
            }
            return res;
        }

        // 去建造
        public void GoToBuild(int roomId)
        {
            // Touch is disabled while the camera focuses on the room and is re-enabled first thing
            // in the callback, so every later exit path leaves it on.
            GGameC.touch.SetBuildingAndUITouchEnable(false);
            Singleton<LteFbControl>.Instance.FocusRoom(roomId, () =>
            {
                GGameC.touch.SetBuildingAndUITouchEnable(true);
                // The focus is asynchronous, so the player may have left or be leaving the area by
                // the time it finishes; in that case nothing more happens.
                if (Singleton<LteFbControl>.Instance.IsInLteFb == false || Singleton<LteFbControl>.Instance.IsQuitting)
                    return;

                // A locked room only shows the locked-room tip; an unlocked room switches the game
                // state to the architecture view with the room id as argument.
                if (CheckIsRoomUnlock(this.functionID, roomId) == false)
                {
                    HGameUI.sceneTips.OnClickLteLockedRoom(roomId);
                }
                else
                {
                    Singleton<GameStateMachine>.Instance.ChangeState(EnumGameState.ToLteFbArchitecture, null, roomId);
                }
            });
        }

        /// <summary>
        /// Uses the functionID parameter, not the field.
        /// </summary>
        private bool CheckIsRoomUnlock(int functionID, int roomId)
        {
            return this._hme.personalAdventure.IsRoomUnLock(functionID, roomId);
        }


        // 获得任务列表
        public SList<GLteResidentTaskConfig> GetAllResidentTaskList()
        {
            // Order follows the dictionary's enumeration, not any ranking; ResidentTaskSort orders
            // the list for display.
            SList<GLteResidentTaskConfig> resList = new SList<GLteResidentTaskConfig>();
            if (this._allTasksList == null || this._allTasksList.Count <= 0)
            {
                return resList;
            }
            foreach (var key in this._allTasksList.Keys)
            {
                resList.add(GLteResidentTaskConfig.getG(key));
            }
            return resList;
        }

        // 获得居民列表
        public SList<GLteResidentInfoConfig> GetAllResidentList()
        {
            SList<GLteResidentInfoConfig> resList = new SList<GLteResidentInfoConfig>();
            if (this._allResidentList == null || this._allResidentList.Count <= 0)
            {
                return resList;
            }
            foreach (var key in this._allResidentList.Keys)
            {
                resList.add(GLteResidentInfoConfig.getG(key));
            }
            return resList;
        }

        // 可选的居民列表
        public SList<GLteResidentInfoConfig> GetAllCanSelectResidentList()
        {
            // Only residents cached as Unlock (idle and owned) can be chosen for a dispatch.
            SList<GLteResidentInfoConfig> resList = new SList<GLteResidentInfoConfig>();
            if (this._allResidentList == null || this._allResidentList.Count <= 0)
            {
                return resList;
            }
            foreach (var key in this._allResidentList.Keys)
            {
                if (_allResidentList[key]._state == LteResidentState.Unlock)
                {
                    resList.add(GLteResidentInfoConfig.getG(key));
                }
            }
            return resList;
        }

        // 得到当前任务已选的居民
        public SList<LteResidentSelectedResidentData> GetCurrentTaskSelectResidentList(int _taskId)
        {
            // When the cache is empty, a new empty list is returned.
            SList<LteResidentSelectedResidentData> resList = new SList<LteResidentSelectedResidentData>();
            if (this._selectedResidentList != null && this._selectedResidentList.Count > 0)
            {
                // When the cache is non-empty but has no entry for this task, TryGetValue sets
                // resList to null, so callers can receive null here.
                this._selectedResidentList.TryGetValue(_taskId, out resList);
                return resList;
            }
            return resList;
        }

        // 任务完成时间
        public long GetTaskCompleteTime(int _taskId)
        {
            // Scans the task entries for a matching id. It returns that entry's completeTime only
            // while it is still in the future, and returns -1 when there is no data, no match, or
            // the time has already passed.
            long res = -1;
            if (ResidentData != null && ResidentData.taskDataMap.length() > 0)
            {
                foreach (var item in ResidentData.taskDataMap)
                {
                    if (item.id == _taskId)
                    {
                        if (item.completeTime < _hme.getTimeMillis())
                        {
                            res = -1;
                            break;
                        }
                        else
                        {
                            res = item.completeTime;
                            break;
                        }
                    }
                }
            }
            return res;
        }

        // 任务加速时长消耗
        public int GetAccelerateCost(int _taskId, long _time)
        {
            // The cost is charged per started block of currencyAccelerate[2] seconds, at
            // currencyAccelerate[1] per block. Example: 125000 ms remaining and [2]=60 give
            // m=60000 and 125000/60000=2 blocks, so (2+1)*[1]; with [1]=10 that is 30. A time
            // already passed, or an array shorter than 3, costs 0.
            var offsetTime = _time - _hme.getTimeMillis();
            var cost = 0;
            if (offsetTime > 0)
            {
                var tCfg = GLteResidentTaskConfig.getG(_taskId);
                if (tCfg.currencyAccelerate != null && tCfg.currencyAccelerate.Length >= 3)
                {
                    // Converts the block length from seconds to milliseconds to match offsetTime.
                    var m = (long)tCfg.currencyAccelerate[2] * 1000;
                    cost = ((int)(offsetTime / m) + 1) * tCfg.currencyAccelerate[1];
                }
            }
            return cost;
        }

        // 任务CD时间
        public long GetTaskCDTime(int _taskId)
        {
            // Returns the matching task's canAcceptTime exactly as stored, without comparing it to
            // now; -1 when there is no data or no match.
            long res = -1;
            if (ResidentData != null && ResidentData.taskDataMap.length() > 0)
            {
                foreach (var item in ResidentData.taskDataMap)
                {
                    if (item.id == _taskId)
                        return item.canAcceptTime;
                }
            }
            return res;
        }

        // 点击任务派遣
        public void ClickTaskDispatch(IntList _idList, int _taskId)
        {
            // Only sends the start request; the caches change when TaskDispatchCallBack receives
            // the server's task data.
            Ctrl.localLog($"小镇居民 任务：{_taskId} 派遣 居民数量：{_idList.length()}");
            PersonalAdventureResidentTaskStartRequest.create(this.functionID, _taskId, _idList).send();
        }

        // 点击任务领取
        public void ClickTaskClaim(int _taskId)
        {
            Ctrl.localLog($"小镇居民 任务：{_taskId} 领奖");
            PersonalAdventureResidentTaskGotRewardRequest.create(this.functionID, _taskId).send();
        }

        // 点击任务加速
        public void ClickTaskAccelerate(int _taskId)
        {
            Ctrl.localLog($"小镇居民 任务：{_taskId} 加速");
            // Sends -1 as the third request argument; the caches change in TaskAccelerateCallBack.
            PersonalAdventureResidentTaskAccelerateRequest.create(this.functionID, _taskId, -1).send();
        }

        /// <summary>
        /// Pushes this task's stored entry for function 526 back to personalAdventure; expects
        /// ResidentData and the task entry to exist.
        /// </summary>
        public void TaskComplete(int _taskId)
        {
            _hme.personalAdventure.refreshResidentTaskList(526, ResidentData.taskDataMap.get(_taskId));
        }

        // 派遣刷新
        public void TaskDispatchCallBack(PersonalAdventureTaskData _taskData)
        {
            // Null task data is ignored. Otherwise the server's dispatch is mirrored into all
            // three caches, tracking data is saved and logged, and TaskDispatchRefresh is raised.
            if (_taskData == null)
                return;

            Ctrl.localLog($"小镇居民 任务：{_taskData.id} 派遣刷新");

            // 被选的居民的状态
            SList<LteResidentSelectedResidentData> _selectedResidentDataList = new SList<LteResidentSelectedResidentData>();
            // Has one slot per dispatched resident; a slot stays 0 when that resident is not in
            // the cache.
            var sendRidIArr = new int[_taskData.residentIdList.length()];
            //派出时长
            var compT = (int)((_taskData.completeTime - _hme.getTimeMillis()) / 1000); //秒
            // Holds [requireResidentCount, residentCount] from the task config; both stay 0 if the
            // config row is missing.
            var residentCountArr = new int[2];//条件人数

            var sendTId = _taskData.id;//任务ID
            var rCfg = GLteResidentTaskConfig.getG(_taskData.id);
            if (rCfg != null)
            {
                residentCountArr[0] = rCfg.requireResidentCount;
                residentCountArr[1] = rCfg.residentCount;
            }

            for (int i = 0; i < _taskData.residentIdList.length(); i++)
            {
                _selectedResidentDataList.add(new LteResidentSelectedResidentData(_taskData.residentIdList[i], _taskData.id));
                // Marks the resident OnGoing in the cache so it drops out of
                // GetAllCanSelectResidentList.
                if (_allResidentList != null && _allResidentList.ContainsKey(_taskData.residentIdList[i]))
                {
                    Ctrl.localLog($"小镇居民 任务：{_taskData.id} 派遣刷新 居民状态：{_taskData.residentIdList[i]} 派遣中....");
                    sendRidIArr[i] = _taskData.residentIdList[i];
                    _allResidentList[_taskData.residentIdList[i]]._state = LteResidentState.OnGoing;
                }
                // Setting currState to 1 in the module data keeps a later RefreshResidentInfo
                // consistent, because any nonzero currState rebuilds as OnGoing.
                if (ResidentData != null && ResidentData.residentDataMap.contains(_taskData.residentIdList[i]))
                {
                    Ctrl.localLog($"小镇居民 任务：{_taskData.id} 派遣刷新 居民状态：{_taskData.residentIdList[i]} 非空闲....");
                    ResidentData.residentDataMap[_taskData.residentIdList[i]].currState = 1;
                }
            }
            //派出居民
            if (_selectedResidentList == null || _selectedResidentList.Count < 0)
            {
                _selectedResidentList = new Dictionary<int, SList<LteResidentSelectedResidentData>>();
            }
            // Replaces any earlier selection stored for this task with the server's list.
            _selectedResidentList[_taskData.id] = _selectedResidentDataList;
            if (_allTasksList != null && _allTasksList.ContainsKey(_taskData.id))
            {
                Ctrl.localLog($"小镇居民 任务：{_taskData.id} 派遣中....");
                _allTasksList[_taskData.id]._state = LteResidentTaskState.OnGoing;
            }
            //剩余居民Id
            int[] leftResidentIdArr = new int[_allResidentList.Count];
            int leftMax = 0;
            // Collects the ids whose state is at or above Unlock in the enum order, which includes
            // the residents just set to OnGoing; unused slots stay 0.
            foreach (var key in _allResidentList.Keys)
            {
                if (_allResidentList[key]._state >= LteResidentState.Unlock)
                {
                    if (leftMax > _allResidentList.Count - 1)
                        return;
                    leftResidentIdArr[leftMax] = _allResidentList[key]._id;
                    leftMax++;
                }
            }
            //派出时长信息存本地、用于返回时打点
            HGameC.playerSave.setStringNum(string.Format(residentTrackerCompleteTime, "_" + 922 + "_" + _taskData.id.ToString()), compT);
            HGameC.playerSave.setStringNum(string.Format(residentTrackerRealTime, "_" + 922 + "_" + _taskData.id.ToString()), compT);

            // The analytics event carries the remaining resident ids, the dispatch duration, the
            // required and allowed resident counts, the sent ids and the task id.
            EventTracker.Instance()
               .Add("resident_all_id", leftResidentIdArr)
               .Add("send_resident_complete_time", compT)
               .Add("send_resident_boundary", residentCountArr)
               .Add("send_resident_id", sendRidIArr)
               .Add("resident_task_id", sendTId)
               .LogEvent("resident_send");
            TaskDispatchRefresh?.Invoke(_taskData.id);

        }

        // 领取刷新
        public void TaskClaimCallBack(PersonalAdventureTaskData _taskData)
        {
            // Null task data is ignored. Claiming stores the task's resident list again and moves
            // the task to CanNotCD; the residents' states are left as they are, and TaskCDCallBack
            // frees them later.
            if (_taskData == null)
                return;

            // 被选的居民的状态
            SList<LteResidentSelectedResidentData> _selectedResidentDataList = new SList<LteResidentSelectedResidentData>();
            for (int i = 0; i < _taskData.residentIdList.length(); i++)
            {
                _selectedResidentDataList.add(new LteResidentSelectedResidentData(_taskData.residentIdList[i], _taskData.id));
            }

            //回收居民
            if (_selectedResidentList == null)
            {
                _selectedResidentList = new Dictionary<int, SList<LteResidentSelectedResidentData>>();
            }
            // Keeps the selection so TaskCDCallBack can find which residents to free.
            _selectedResidentList[_taskData.id] = _selectedResidentDataList;
            if (_allTasksList != null && _allTasksList.ContainsKey(_taskData.id))
            {
                _allTasksList[_taskData.id]._state = LteResidentTaskState.CanNotCD;
            }

            TaskClaimRefresh?.Invoke(_taskData.id);
        }

        // 完成刷新（加速）
        public void TaskAccelerateCallBack(PersonalAdventureTaskData _taskData)
        {
            // Null task data is ignored. Acceleration completes the task at once: its residents
            // become Awarded in the cache, their module currState stays 1, and the task itself
            // becomes Awarded.
            if (_taskData == null)
                return;
            Ctrl.localLog($"小镇居民 任务：{_taskData.id} 完成刷新");

            // 被选的居民的状态
            SList<LteResidentSelectedResidentData> _selectedResidentDataList = new SList<LteResidentSelectedResidentData>();
            for (int i = 0; i < _taskData.residentIdList.length(); i++)
            {
                _selectedResidentDataList.add(new LteResidentSelectedResidentData(_taskData.residentIdList[i], _taskData.id));
                // Residents missing from the cache are still added to the selection list but get
                // no cached state.
                if (_allResidentList != null && _allResidentList.ContainsKey(_taskData.residentIdList[i]))
                {
                    Ctrl.localLog($"小镇居民 任务：{_taskData.id} 完成刷新 居民状态：{_taskData.residentIdList[i]} 待领奖....");
                    // 完成的时候 回收居民
                    _allResidentList[_taskData.residentIdList[i]]._state = LteResidentState.Awarded;
                }
                // currState stays nonzero here, so a RefreshData at this point would rebuild these
                // residents as OnGoing rather than Awarded.
                if (ResidentData != null && ResidentData.residentDataMap.contains(_taskData.residentIdList[i]))
                {
                    Ctrl.localLog($"小镇居民 任务：{_taskData.id} 完成刷新 居民状态：{_taskData.residentIdList[i]} 非空闲....");
                    ResidentData.residentDataMap[_taskData.residentIdList[i]].currState = 1;
                }
            }
            if (_selectedResidentList == null || _selectedResidentList.Count <= 0)
            {
                _selectedResidentList = new Dictionary<int, SList<LteResidentSelectedResidentData>>();
            }
            _selectedResidentList[_taskData.id] = _selectedResidentDataList;
            if (_allTasksList != null && _allTasksList.ContainsKey(_taskData.id))
            {
                Ctrl.localLog($"小镇居民 任务：{_taskData.id} 待领奖....");
                // Awarded makes GetNewTaskReward() report true even when no stored reward flag is
                // set.
                _allTasksList[_taskData.id]._state = LteResidentTaskState.Awarded;
            }
            // Completion has its own event, unlike the cooldown callback, which reuses the claim
            // event.
            TaskCompleteRefresh?.Invoke(_taskData.id);
        }

        // cd刷新
        public void TaskCDCallBack(PersonalAdventureTaskData _taskData)
        {
            // Null task data is ignored. The residents freed here come from the stored selection
            // for the task, not from the incoming residentIdList.
            if (_taskData == null)
                return;
            Ctrl.localLog($"小镇居民 任务：{_taskData.id} 领奖刷新");
            SList<LteResidentSelectedResidentData> targetList;
            // Each stored resident goes back to Unlock in the cache and to currState 0 in the
            // module data, so it can be chosen again and a rebuild agrees.
            if (_selectedResidentList.TryGetValue(_taskData.id, out targetList))
            {
                for (int i = 0; i < targetList.length(); i++)
                {
                    if (_allResidentList != null && _allResidentList.ContainsKey(targetList[i]._id))
                    {
                        Ctrl.localLog($"小镇居民 任务：{_taskData.id} 领奖刷新 居民状态：{targetList[i]._id} 可派遣....");
                        _allResidentList[targetList[i]._id]._state = LteResidentState.Unlock;
                    }
                    if (ResidentData != null && ResidentData.residentDataMap.contains(targetList[i]._id))
                    {
                        Ctrl.localLog($"小镇居民 任务：{_taskData.id} 领奖刷新 居民状态：{targetList[i]._id} 空闲....");
                        ResidentData.residentDataMap[targetList[i]._id].currState = 0;
                    }
                }
            }
            // Dropping the entry means GetCurrentTaskSelectResidentList no longer lists residents
            // for this task.
            _selectedResidentList.Remove(_taskData.id);
            if (_allTasksList != null && _allTasksList.ContainsKey(_taskData.id))
            {
                Ctrl.localLog($"小镇居民 任务：{_taskData.id} 可派遣....");
                _allTasksList[_taskData.id]._state = LteResidentTaskState.Normal;
            }
            // Raises the claim event rather than TaskCDRefresh, so claim listeners also redraw
            // when the cooldown ends.
            TaskClaimRefresh?.Invoke(_taskData.id);
        }

        // 获得居民后更新
        public void ResidentGotCallBack(int _residentId)
        {
            // Only a resident already in the cache changes to Unlock; the event is raised either
            // way.
            Ctrl.localLog($"小镇居民 居民：{_residentId} 获得");
            if (_allResidentList != null && _allResidentList.ContainsKey(_residentId))
            {
                Ctrl.localLog($"小镇居民 居民：{_residentId} 获得 状态：可派遣");
                _allResidentList[_residentId]._state = LteResidentState.Unlock;
            }
            this.ResidentGotRefresh?.Invoke();
        }

        // 解锁
        public void ResidentUnlockCallBack(int _roomId)
        {
            // Only the first cached resident whose config room matches becomes NotGot, because the
            // loop breaks after one match; an empty cache changes nothing, but the event is still
            // raised.
            if (_allResidentList != null && _allResidentList.Count > 0)
            {
                GLteResidentInfoConfig initDefault = new GLteResidentInfoConfig();
                initDefault.initDefault();
                foreach (var key in _allResidentList.Keys)
                {
                    if (GLteResidentInfoConfig.getG(_allResidentList[key]._id).roomId == _roomId)
                    {
                        Ctrl.localLog($"小镇居民 居民：{_allResidentList[key]} 解锁");
                        _allResidentList[key]._state = LteResidentState.NotGot;
                        break;
                    }
                }
            }
            ResidentUnLockRefresh?.Invoke();
        }
        /// <summary>
        /// Only forwards to ResidentProgressRefresh; listeners receive no room id.
        /// </summary>
        public void ResidentProgressCallBack(int _roomId)
        {
            ResidentProgressRefresh?.Invoke();
        }

        // 派遣引导 流程
        public void DispatchGuideStart(int _trigger)
        {
            // Does nothing once keep value 922001 is nonzero, which stops the guide from starting
            // again.
            if (((Player)HGameC.player).system.getKeepInt(922001) != 0)
                return;
            // Only triggers 1280, 1281, 1283, 1284 and 1285 are passed to the guide; any other
            // value, such as 1282, is ignored.
            if (_trigger == 1280)
            {
                GameC.guide.triggerEvent(1280);
            }
            else if (_trigger == 1281)
            {
                GameC.guide.triggerEvent(1281);
            }
            else if (_trigger == 1283)
            {
                GameC.guide.triggerEvent(1283);
            }
            else if (_trigger == 1284)
            {
                GameC.guide.triggerEvent(1284);
            }
            else if (_trigger == 1285)
            {
                // The last step also stores 1 under 922001, which turns both this method and
                // CheckIsCanGuide off from then on.
                GameC.guide.triggerEvent(1285);
                ((Player)HGameC.player).system.saveKeepInt(922001, 1);
            }
        }

        /// <summary>
        /// Picks the car animations from the task's current state and the state saved by the
        /// previous call, and plays a transition only when the state has changed.
        /// </summary>
        public void PlayCarAnima(int _taskId, SkeletonGraphic _skeletonAnima, SkeletonGraphic _qicheBg)
        {
            if (_skeletonAnima == null || _qicheBg == null)
                return;
            // The state comes from the cache, so RefreshData or the callbacks must be current for
            // the animation to match the task.
            var taskState = GetResidentTaskState(_taskId);
            // Both skeletons are reset first, so a state with no branch below (such as CanNotCD or
            // None) leaves them in the setup pose.
            _skeletonAnima.AnimationState.ClearTracks();
            _skeletonAnima.Skeleton.SetToSetupPose();

            _qicheBg.AnimationState.ClearTracks();
            _qicheBg.Skeleton.SetToSetupPose();
            if (_skeletonAnima != null && _qicheBg != null)
            {
                // The saved value is the task state plus 1, so 0 means nothing has been saved yet
                // for this task.
                var localState = HGameC.playerSave.getStringNum(string.Format(residentSpineAnima, "_" + 922 + "_" + _taskId.ToString()));
                if (taskState == LteResidentTaskState.Normal)
                {
                    // True only when the previous saved state was Awarded. That case plays
                    // idle_houchegai once before looping idle; any other previous state goes
                    // straight to the idle loop.
                    if (localState != (int)taskState + 1 && localState != 0 && localState == (int)LteResidentTaskState.Awarded + 1)
                    {
                        _qicheBg.AnimationState.SetAnimation(0, "idle_BG", true);
                        _skeletonAnima.AnimationState.SetAnimation(0, "idle_houchegai", false);
                        _skeletonAnima.AnimationState.AddAnimation(0, "idle", true, 0);
                    }
                    else
                    {
                        _qicheBg.AnimationState.SetAnimation(0, "idle_BG", true);
                        _skeletonAnima.AnimationState.SetAnimation(0, "idle", true);
                    }
                }
                else if (taskState == LteResidentTaskState.OnGoing)
                {
                    // When the task was not already saved as OnGoing, idle_xingshi is queued with
                    // AddAnimation; when it was, idle_xingshi is set directly on the cleared
                    // track.
                    if (localState != (int)taskState + 1)
                    {
                        _qicheBg.AnimationState.SetAnimation(0, "xunhuan_BG", true);
                        _skeletonAnima.AnimationState.AddAnimation(0, "idle_xingshi", true, 0);
                    }
                    else
                    {
                        _qicheBg.AnimationState.SetAnimation(0, "xunhuan_BG", true);
                        _skeletonAnima.AnimationState.SetAnimation(0, "idle_xingshi", true);
                    }
                }
                else if (taskState == LteResidentTaskState.Awarded)
                {
                    // Entering Awarded plays idle_tingzhi once and then idle_lihe2 once; if
                    // Awarded was already saved, only idle_lihe2 plays.
                    if (localState != (int)taskState + 1)
                    {
                        _qicheBg.AnimationState.SetAnimation(0, "idle_BG", true);
                        _skeletonAnima.AnimationState.SetAnimation(0, "idle_tingzhi", false);
                        _skeletonAnima.AnimationState.AddAnimation(0, "idle_lihe2", false, 0);
                    }
                    else
                    {
                        _qicheBg.AnimationState.SetAnimation(0, "idle_BG", true);
                        _skeletonAnima.AnimationState.SetAnimation(0, "idle_lihe2", false);
                    }
                }
                // The state is saved after every call, including states that started no animation,
                // so the next call compares against it.
                HGameC.playerSave.setStringNum(string.Format(residentSpineAnima, "_" + 922 + "_" + _taskId.ToString()), (int)taskState + 1);
            }
        }
        /// <summary>
        /// Each format takes "_922_" plus an id for {0}, which gives one playerSave key per
        /// resident or task.
        /// </summary>
        private string residentNew = "residentNew_{0}";
        private string residentRewardNew = "residentRewardNew_{0}";
        private string residentTipsAnima = "residentTipsAnima_{0}";
        private string residentEnterIconAnima = "residentEnterIconAnima";
        private string residentSpineAnima = "residentSpineAnima_{0}";
        /// <summary>
        /// Public so other code can build the same tracking keys that TaskDispatchCallBack writes.
        /// </summary>
        public string residentTrackerCompleteTime = "residentTrackerCompleteTime_{0}";
        public string residentTrackerRealTime = "residentTrackerRealTime_{0}";

        // 小镇入口标记
        public int GetLteResidentEnter()
        {
            // string.Format with no arguments returns the string unchanged, so getter and setter
            // both use the key "residentEnterIconAnima_922".
            var value = HGameC.playerSave.getStringNum(string.Format(residentEnterIconAnima + "_" + 922));

            return value;
        }
        public void SetLteResidentEnter(int value)
        {
            HGameC.playerSave.setStringNum(residentEnterIconAnima + "_" + 922, value);
        }

        // 居民解锁和刷新时对应入口的动画表现
        public bool GetLteResidentAnima(int _rid)
        {
            // True only when the stored value is exactly 1; 0, which is what getStringNum returns
            // for a key that was never written, and every other value read as false.
            var value = HGameC.playerSave.getStringNum(string.Format(residentTipsAnima, "_" + 922 + "_" + _rid.ToString()));
            return value == 1;
        }
        public void SetLteResidentAnima(int _rid, int value)
        {
            HGameC.playerSave.setStringNum(string.Format(residentTipsAnima, "_" + 922 + "_" + _rid.ToString()), value);
        }

        // 居民头像上的New表示
        public bool GetNewResident()
        {
            // True as soon as any configured resident has its New flag set to 1; the loop stops at
            // the first match.
            bool flag = false;
            var config = GLteResidentInfoConfig.getList();
            for (int i = 0; i < config.length(); i++)
            {
                if (HGameC.playerSave.getStringNum(string.Format(residentNew, "_" + 922 + "_" + config[i].id.ToString())) == 1)
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }
        public bool GetNewResident(int rId)
        {
            return HGameC.playerSave.getStringNum(string.Format(residentNew, "_" + 922 + "_" + rId.ToString()))  == 1;
        }

        public void SetNewResident(int rId, int value)
        {
            HGameC.playerSave.setStringNum(string.Format(residentNew, "_" + 922 + "_" + rId.ToString()), value);
        }

        // 任务上的New表示
        public void SetNewTaskReward(int tId, int value)
        {
            HGameC.playerSave.setStringNum(string.Format(residentRewardNew, "_" + 922 + "_" + tId.ToString()), value);
        }
        public bool GetNewTaskReward()
        {
            // The flag check covers every configured task, not only the cached ones.
            bool flag = false;
            var config = GLteResidentTaskConfig.getList();
            for (int i = 0; i < config.length(); i++)
            {
                if (HGameC.playerSave.getStringNum(string.Format(residentRewardNew, "_" + 922 + "_" + config[i].id.ToString())) == 1)
                {
                    flag = true;
                    break;
                }
            }
            // With no stored flag, a task cached as Awarded still counts, so an unclaimed reward
            // always shows the badge.
            if (flag == false)
            {
                if (_allTasksList != null && _allTasksList.Count > 0)
                {
                    foreach (var key in _allTasksList.Keys)
                    {
                        if (_allTasksList[key]._state == LteResidentTaskState.Awarded)
                        {
                            flag = true;
                            break;
                        }
                    }
                }
            }

            return flag;
        }
        public bool GetNewTaskReward(int tId)
        {
            // Checks only the stored flag for this task, not its cached state.
            return HGameC.playerSave.getStringNum(string.Format(residentRewardNew, "_" + 922 + "_" + tId.ToString())) == 1;
        }
	}

}
