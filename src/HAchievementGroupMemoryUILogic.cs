/*
 * Shows memory entries from GMyselfMemoryConfig in a scroll grid that a memory-type dropdown can
 * filter. CheckUnlock works out each entry's unlock state and lock hint from type-specific args
 * and caches it per id in unlockCache, which is cleared on every enter. The first click on an
 * unlocked entry claims its reward. Later clicks open either an image detail or a video, played
 * from Resources, from a cached file under persistentDataPath/video, or after a CDN download that
 * is saved to that folder. lineNewRecord counts unlocked, unclaimed entries per row of four so
 * onEnter can scroll to the first row holding one. canHide lets a back action close the video or
 * detail before the whole view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using GamePlus;
using GamePlus.Analysis;
using GamePlus.utils;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.EventSystems;
using UnityEngine.Networking;

/** 回忆 */
public class HAchievementGroupMemoryUILogic : HGameUILogicBase
{
    private UIModel_achievementGroupMemoryUILogic _model;
    public HPlayer hme = HGameC.player;
    private HAchievementGroupUILogic _parentUI;
    private SList<GMyselfMemoryConfig> memoryList = new SList<GMyselfMemoryConfig>();
    private int selectIndex = 0 ;
    private readonly int SHOW_HAND_REWARD = 5;
    /// <summary>
    /// Items per grid row; dividing an entry's index in sortedKeys by this gives its row.
    /// </summary>
    private readonly int LINE_ITEM_NUM = 4;
    /// <summary>
    /// Height of one row in scroll units, used by SetScrollPos to turn a row into a scroll offset.
    /// </summary>
    private readonly int LINE_ITEM_HEIGHT = 386;
    /// <summary>
    /// Per-row count of entries that are unlocked but not yet claimed, indexed by position in
    /// sortedKeys divided by LINE_ITEM_NUM rather than by position in the filtered list.
    /// </summary>
    private int[] lineNewRecord;
    private SList<ItemData> memoryReward = new SList<ItemData>();
    /// <summary>
    /// Memory id to unlock result; filled lazily by CheckUnlock and cleared in onEnter.
    /// </summary>
    private IntObjectMap<UnlockReturnData> unlockCache;
    /// <summary>
    /// Config ids in ascending order; their positions define the rows used by lineNewRecord.
    /// </summary>
    private IntList sortedKeys;
    /// <summary>
    /// Taken once in init from the detail Image's height and passed to SetImageItem when a resType
    /// 3 image is shown.
    /// </summary>
    private float iconHeight;

    public static HAchievementGroupMemoryUILogic create()
    { 
        HAchievementGroupMemoryUILogic tempLogic = new HAchievementGroupMemoryUILogic();
        tempLogic.construct(UILogicType.achievementMemory);
        return tempLogic;
    }
    
    protected override UIModel createModel()
    { 
        return _model = new UIModel_achievementGroupMemoryUILogic(); 
    }
    
    protected override void initModelObject()
    {
        _parentUI = (HAchievementGroupUILogic)getParent();
        
        _modelObject.transform.SetParent( _parentUI.GetModel().memory.transform, false);
        _modelObject.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(50, 50);
        _modelObject.transform.localScale = Vector3.one * 1.25f;
    }

    protected override void init()
    {
        base.init();
        registPlayerEventListener(PlayerEventKeyType.memoryreward, OnMemoryReward);
        registPlayerEventListener(PlayerEventKeyType.memoryTouched, OnTouched);
        iconHeight = _model.Image.transform.sizeDelta.y;
        _model.sScrollView.setDataAction(memoryAction);
        // Every grid's background reports its grid index to onMemoryClick, which maps it to a data
        // index.
        _model.sScrollView.gridForEach(grid =>
        {
            grid.background.gridClick = onMemoryClick;
        });
        _model.skip.click = playerOver;
        // Leaving the detail view also resets the filter to the first option, because SetDropDown
        // sets value 0 and rebuilds the list.
        _model.Button_back.click = () => { _model.sScrollView.setActive(true); SetDropDown(); _model.detail.setActive(false); };
        // Options follow getGDic order; OnDropDownClick passes the option index straight to
        // RefreshMemoryUI as a memory type, so index 0 acts as Default.
        foreach (GMemoryTypeConfig type in GMemoryTypeConfig.getGDic())
        {
            Dropdown.OptionData optionData = new Dropdown.OptionData();
            optionData.text = type.showTxt;
            _model.Dropdown.options.Add(optionData);
        }

        //Dropdown处理显示问题
        _model.Dropdown.gameObject.AddComponent<EventTrigger>();
        var eventTrigger_open = _model.Dropdown.gameObject.GetComponent<EventTrigger>();
        var entryOPEN = new EventTrigger.Entry { eventID = EventTriggerType.PointerClick };
        // After each click on the dropdown, a delayed callback looks for a child named Blocker
        // under the model and, if found, centres its anchors and sizes it to ImageMatch.realWidth
        // by realHeight.
        entryOPEN.callback.AddListener((BaseEventData data) =>
        {
            setTimeOut(() => { 
                var BlockerObj = (RectTransform)_model.transform.Find("Blocker");
                if (BlockerObj != null)
                {
                    BlockerObj.anchorMax = new Vector2(.5f, .5f);
                    BlockerObj.anchorMin = new Vector2(.5f, .5f);
                    BlockerObj.sizeDelta = new Vector2(ImageMatch.realWidth, ImageMatch.realHeight);
                }
            }, 500);
        });// 监听点击
        eventTrigger_open.triggers.Add(entryOPEN);//事件如果有多个的话就可以一直add多个子类事件

        _model.Dropdown.dropdown.onValueChanged.AddListener(OnDropDownClick);
        unlockCache = new IntObjectMap<UnlockReturnData>();
        IntObjectMap<GMyselfMemoryConfig> memoryConfigDic = GMyselfMemoryConfig.getGDic();
        sortedKeys = memoryConfigDic.getSortedKeyList();
        // Example: 10 keys give 10/4 + 4 = 6 slots, while the highest row used is 9/4 = 2.
        int totalLen = (sortedKeys.Count / LINE_ITEM_NUM) + LINE_ITEM_NUM;
        lineNewRecord = new int[totalLen];
    }

    private void OnDropDownClick(int index)
    {
        GMainC.audio.playSoundByID(AudioEnum.fixed_audio_click);
        RefreshMemoryUI(index);
    }
    
    protected override void dispose()
    {
        base.dispose();
    }

    public void OnRefreshLanguage()
    {
        // The dropdown value also indexes getGDic, so option i must correspond to type entry i.
        int index = _model.Dropdown.value;
        _model.Dropdown.dropdown.captionText.text = GMemoryTypeConfig.getGDic()[index].showTxt;
        for (int i = 0; i < GMemoryTypeConfig.getGDic().Length; i++)
        {
            GMemoryTypeConfig type = GMemoryTypeConfig.getGDic()[i];
            _model.Dropdown.options[i].text = type.showTxt;
        }
    }

    private void OnTouched(object obj)
    {
        bool state = (bool)obj;
    }

    public bool canHide()
    {
        // A visible view first closes an open video, then an open detail; each of those returns
        // false so the caller stays on this view, and only the plain list allows hiding.
        if (!isShow) return true;
        if (_model.video.gameObject.activeSelf)
        {
            playerOver();
            return false;
        }

        if (_model.detail.gameObject.activeSelf)
        {
            _model.sScrollView.setActive(true);
            _model.detail.setActive(false);
            _model.Dropdown.setActive(true);
            return false;
        }

        return true;
    }
    
    protected override void onEnter()
    {
        base.onEnter();
        // Clearing the cache makes unlock states reflect current progress on each entry.
        unlockCache.clear();
        SetDropDown();
        // Must follow SetDropDown, whose RefreshMemoryUI fills lineNewRecord that SetScrollPos
        // reads.
        SetScrollPos(0);
        OnRefreshLanguage();
        ((EventLog)EventTracker.Instance()).LogEvent("memory_in");
        HGameC.playerUtil.EnterFunction(GamePlusFunction.Memory);
    }

    public void Test()
    {
        var distance = _model.sScrollView.scrollView.getScrollDistance();
        var pos = _model.sScrollView.scrollView.getScrollPosion;
        Debug.LogError("getScrollPosion " + pos);
        Debug.LogError("getScrollDistance " + distance);
    }
    
    private void SetScrollPos(int startLine)
    {
        int posLine = 0;
        // Finds the first row at or after startLine with an unclaimed unlocked entry; if there is
        // none, posLine stays 0.
        for (int i = startLine;i < lineNewRecord.Length;i++)
        {
            if (lineNewRecord[i] > 0)
            {
                posLine = i;
                break;
            }
        }

        float pos = _model.sScrollView.scrollView.getScrollPosion;
        // Example: first marked row 2 gives an offset of -386 * 2 = -772.
        float outPos = 0 - (LINE_ITEM_HEIGHT * posLine);
        _model.sScrollView.scrollView.setScrollPosion(outPos);
    }

    private void SetDropDown()
    {
        // show is always true here, so the dropdown is visible and the scroll view sits at (9,
        // -76) below it.
        bool show = bool.Parse("true");
        _model.Dropdown.setActive(show);
        Vector2 pos = show ? new Vector2(9f,-76f) : new Vector2(9f,16.8f);
        ((UIObject)_model.sScrollView).transform.anchoredPosition = pos;
        // If the value was not already 0, Unity's setter fires onValueChanged, so OnDropDownClick
        // also runs before the refresh below.
        _model.Dropdown.dropdown.value = 0;
        RefreshMemoryUI();
    }
    
    protected override void onExit()
    {
        // Closes any open dropdown list and resumes background music if music is switched on.
        _model.Dropdown.dropdown.Hide();
        if (MainC.audio.musicSwitch) ((AudioControl) GMainC.audio).pauseMusic(false);
    }

    private void RefreshMemoryUI(int memoryType = 0)
    {
        // Counts are recomputed from scratch on every refresh.
        for (int i = 0;i < lineNewRecord.Length;i++)
        {
            lineNewRecord[i] = 0;
        }
        memoryList.clear();
        // Constellation roles that are not yet opened; their memories are hidden.
        List<int> unOpendIds = this.hme.constellChallenge.GetUnopenedId();
        for (int i = 0;i < sortedKeys.Count;i++)
        {
            var data = GMyselfMemoryConfig.getG(sortedKeys.get(i));
            if (data == null)
            {
                continue;
            }
            //如果类型是命座回忆 并且 对应命座角色没开放 不显示
            if (data.type == (int) HBaseEnum.MemoryType.ConselationMyselfMemory)
            {
                // args[1] holds the role id; such entries are skipped before both the filter and
                // the row counting.
                int unlockId = data.args[1];
                if (unOpendIds.Contains(unlockId)) continue;
            }
            // Default keeps every type; any other value keeps only entries of that type.
            if (memoryType == (int) HBaseEnum.MemoryType.Default) memoryList.add(data);
            else if (memoryType == data.type) memoryList.add(data);
            // Row counting runs for every entry that passed the constellation check, whatever the
            // filter, using i from sortedKeys, so counts describe the unfiltered order.
            UnlockReturnData unlockData = CheckUnlock(data);
            int line = i / LINE_ITEM_NUM;
            bool memoryRewarded = hme.hachievement.IsMemoryReward(data.id);
            if (unlockData.unlocked && !memoryRewarded) 
            {
                lineNewRecord[line] += 1;
            }
        }
        _model.sScrollView.setDataList(memoryList);
        // An empty result hides the grid and shows the empty-state text instead.
        _model.sScrollView.setActive(memoryList.Count > 0);
        _model.Text_empty.setActive(memoryList.Count == 0);
        _model.detail.setActive(false);
        _model.video.setActive(false);
        _model.Text_empty.setString(GTextEnum.Myself_memory_empty);
    }
    private void memoryAction(int gridIndex, int dataIndex)
    {
        // Guards against a refresh asking for an index past the current filtered list.
        if (memoryList == null || memoryList.Count <= dataIndex) return;
        var data = memoryList[dataIndex];
        bool unlocked = CheckUnlock(data).unlocked;
        bool memoryRewarded = hme.hachievement.IsMemoryReward(data.id);
        var item = _model.sScrollView.getGrid(gridIndex);
        item.Image_preview.load(data.previewPath);
        item.Image_preview.gameObject.GetComponent<Image>().color = Color.white;
        // Exactly one state shows: locked shows the lock, unlocked but unclaimed shows the new
        // badge, claimed shows the video button.
        item.Button_video.setActive(unlocked && memoryRewarded);
        item.Image_new.setActive(!memoryRewarded && unlocked);
        item.Button_L0UK.setActive(!unlocked);
        item.Text.setString($"{data.reward.value}");
        item.desc.setString(data.showName);
    }

    private void onMemoryClick(int gridIndex)
    {
        // Every click requires the player to be online first.
        if(!hme.hsystem.checkOnline(true)) return;
        int memoryIndex = _model.sScrollView.getGridDataIndex(gridIndex);
        var memoryData = memoryList[memoryIndex];
        UnlockReturnData data = CheckUnlock(memoryData);
        if (!data.unlocked)
        {
            HGameUI.getTips().showText(data.unlockTips, new Vector3(), 1200);
            return;
        }

        // The first click on an unlocked entry only requests the reward; OnMemoryReward handles
        // the reply through the memoryreward event.
        if (! hme.hachievement.IsMemoryReward(memoryData.id))
        {
            hme.hachievement.GetMemoryReward(memoryData.id);
            _model.sScrollView.setDataList(memoryList);
            GameC.redPoint.refreshOne(RedPointType.myself);
            return;
        }
        // In the town scene, claimed content is not opened and a tip is shown instead.
        if(HGameC.scene.isSceneID(SceneType.town)) {
            HGameUI.getTips().showText(GTextEnum.Myself_memory_tip, new Vector3(), 1200);
            return;
        }
        // resType 1 or 3 opens the image detail; every other value is treated as a video path.
        if (memoryData.resType == 1 || memoryData.resType == 3)
        {
            this.showImage(memoryData,memoryData.title, memoryData.content, memoryData.people);
        }
        else
        {
            loadVideo(memoryData.detailPath);
        }
    }

    private UnlockReturnData CheckUnlock(GMyselfMemoryConfig memoryConfig)
    {
        // A cache hit returns the same object, which OnMemoryReward later edits in place.
        if (unlockCache.contains(memoryConfig.id)) return unlockCache.get(memoryConfig.id);
        bool unlocked = false;
        var returnData = new UnlockReturnData();
        // These defaults remain when args are too short or a referenced config is missing, so the
        // entry stays locked with the hint "lock".
        string unlockTips = "lock";
        GMemoryTypeConfig type = GMemoryTypeConfig.getG(memoryConfig.type);
        switch (memoryConfig.type)
        {
            case (int)HBaseEnum.MemoryType.FormalityMyselfMemory:
                // This type needs at least one arg; the other types below need at least two.
                if (memoryConfig.args.Length >= 1)
                {
                    int taskId = memoryConfig.args[0];
                    var taskConfig = GBuildingTaskConfig.getG(taskId);
                    if (taskConfig != null)
                    {
                        string tips_0 = string.Format(type.lockTips,taskConfig.getDescribe());
                        unlockTips = BaseC.logic.replaceText(20, tips_0, null);
                        unlocked = hme.building.isMainTaskFinsih(taskId);
                    }
                }

                break;
            case (int)HBaseEnum.MemoryType.hubMyselfMemory:
                if (memoryConfig.args.Length > 1)
                {
                    int npc = memoryConfig.args[0];
                    int taskId = memoryConfig.args[1];
                    GDlcBuildingConfig npcConfig = GDlcBuildingConfig.getG(npc);
                    GBuildingDlcTaskConfig taskConfig = GBuildingDlcTaskConfig.getG(taskId);
                    if (npcConfig != null && taskConfig != null)
                    {
                        string tips_1 = string.Format(type.lockTips, npcConfig.name, taskConfig.describe);
                        unlockTips = BaseC.logic.replaceText(20, tips_1, null);
                        unlocked = hme.dlc.TaskIsComplete(npc, taskId);
                    }
                }

                break;
            case (int)HBaseEnum.MemoryType.NPCBranchMyselfMemory:
                if (memoryConfig.args.Length > 1)
                {
                    int branchOptionId = memoryConfig.args[0];
                    int topicId = memoryConfig.args[1];
                    var optionConfig = GNPCBranchOptionConfig.getG(branchOptionId);
                    if (optionConfig != null)
                    {
                        var plotConfig = GNPCBranchPlotConfig.getG(optionConfig.npcId);
                        GNPCBranchChapterConfig chapterConfig =
                            GNPCBranchChapterConfig.GetCnfByDialogId(GNPCBranchDialogConfig.getDialogIdByOptionId(branchOptionId));
                        if (plotConfig != null && chapterConfig != null)
                        {
                            string des = memoryConfig.branchNpcDes;

                            string npcDes = string.Format(type.lockTips, plotConfig.npcName);
                            string tips_2 = npcDes + des;
                            unlockTips = BaseC.logic.replaceText(20, tips_2, null);
                            unlocked = hme.npcBranch.IsOptionMake(branchOptionId,topicId);
                        }
                    }
                }

                break;
            case (int)HBaseEnum.MemoryType.ConstellationActivityMyselfMemory:
                if (memoryConfig.args.Length > 1)
                {
                    int activityId = memoryConfig.args[0];
                    int topicId = memoryConfig.args[1];
                    // The hint is formatted with the length of activityGolfLoop.
                    string tips_3 = string.Format(type.lockTips, GGlobal.activityGolfLoop.Length);
                    unlockTips = BaseC.logic.replaceText(20, tips_3, null);
                    unlocked = hme.golf.MemoryStatus(activityId,topicId);
                }

                break;
            case (int)HBaseEnum.MemoryType.ConselationMyselfMemory:
                if (memoryConfig.args.Length > 1)
                {
                    int constellId = memoryConfig.args[0];
                    int topicId = memoryConfig.args[1];
                    var constellConfig = GConstellChallengeConfig.getG(constellId );
                    // The level shown in the hint is the key of the last pointReward entry.
                    int oneAwakeMemoryUnlockAwakeLevel = constellConfig.pointReward[constellConfig.pointReward.Length - 1].key;
                    string tips_4 = string.Format(type.lockTips, constellConfig.name,oneAwakeMemoryUnlockAwakeLevel);
                    unlockTips = BaseC.logic.replaceText(20, tips_4, null);
                    unlocked = hme.hrole.IsRoleSkinUnlocked(4 ,topicId);
                }

                break;
        }

        returnData.unlocked = unlocked;
        returnData.unlockTips = unlockTips;
        returnData.memoryId = memoryConfig.id;
        // Locked results are cached too, so an entry stays locked until the next enter clears the
        // cache or OnMemoryReward changes it.
        unlockCache.put(memoryConfig.id, returnData);
        return returnData;
    }
    
    private void loadVideo(string videoPath)
    {
        // A clip bundled in Resources is preferred; otherwise the path is treated as a remote file
        // name.
        VideoClip clip = Resources.Load(videoPath) as VideoClip;
        if (clip != null)
        {
            PlayVideo(clip);
            return;
        }
        PlayVideoUrl(videoPath);
        
    }

    private void PlayVideoUrl(string videoPath)
    {
        // The download coroutine is hosted on the model's MonoBehaviour and starts only while the
        // model object is active.
        if (_model.gameObject != null && _model.gameObject.activeSelf)
        {
            _model.gameObject.GetComponent<MonoBehaviour>().StartCoroutine(LoadVideoWeb(videoPath));
        }
    }

    private IEnumerator LoadVideoWeb(string videoPath)
    {
        string url = getCDNResourcePath(videoPath);
        String floder2 = Application.persistentDataPath + "/video";
        if (!Directory.Exists(floder2))
        {
            Directory.CreateDirectory(floder2);
        }

        // A previously downloaded file plays directly; otherwise the player must be online, and
        // the file is downloaded, written under the video folder and then played.
        if (File.Exists(floder2 + "/" + videoPath))
        {
            floder2 = floder2 + "/" + videoPath;
            PlayVideoByUrl(floder2);
        }
        else
        {
            if(!HGameC.player.hsystem.checkOnline(true)) {
                Debug.Log("网络未连接");
                yield break;
            }

            WWW www = new WWW(url);
            // Logs progress and yields once per frame until the request completes.
            while (!www.isDone)
            {
                Ctrl.localLog(www.progress);
                yield return 1;
            }
            yield return www;
            // On a request error nothing is written and no video plays.
            if (www.error != null && www.error.Length > 0)
            {
                Ctrl.localLog("请求失败");
            }
            else
            {
                FileStream fs = File.Create(floder2 + "/" + videoPath);
                fs.Write(www.bytes, 0, www.bytes.Length);
                fs.Close();
                floder2 = floder2 + "/" + videoPath;
                PlayVideoByUrl( floder2);
                Ctrl.localLog("视频下载成功");
            }
            www.Dispose();
        }
    }


    private void PlayVideoByUrl(string url)
    {
        VideoPlayer player = _model.videoplay.transform.GetComponent<VideoPlayer>();
        RawImage image = _model.videotex.transform.GetComponent<RawImage>();
        // A new 960x540 texture is made for each play; playerOver releases and destroys it.
        RenderTexture texture = new RenderTexture(960,540,0,RenderTextureFormat.ARGB32);
        player.targetTexture = texture;
        image.texture = texture;
        _model.Dropdown.setActive(false);
        _model.sScrollView.setActive(false);
        _model.video.setActive(true);
        player.url = url;
        player.playbackSpeed = 1f;
        if (MainC.audio.musicSwitch)
        {
            player.SetTargetAudioSource(0,player.GetComponent<AudioSource>());
        }

        // Removing before adding keeps exactly one subscription across repeated plays.
        player.prepareCompleted -= onVideoPrepared;
        player.prepareCompleted += onVideoPrepared;
        player.gameObject.SetActive(true);
        player.Play();
        player.loopPointReached -= onVideoEnd;
        player.loopPointReached += onVideoEnd;
    }

    private void onVideoPrepared(VideoPlayer source)
    {
        // Background music is paused only once the video is prepared.
        if (MainC.audio.musicSwitch) ((AudioControl) GMainC.audio).pauseMusic(true);
    }

    private void onVideoEnd(VideoPlayer source)
    {
        playerOver();
    }
    /// <summary>
    /// Example: with url a.mp4, a non-release build gives cdnURL + /test/video/a.mp4 and a release
    /// build gives cdnSourcePath + /video/a.mp4.
    /// </summary>
    private string getCDNResourcePath(string url)
    {
        var sb =  StringBuilderPool.create();
        if (!ShineSetting.isRelease)
        {
            sb.Append(LocalSetting.cdnURL);
            sb.Append("/test");
        }else
        {
            sb.Append(ShineGlobal.cdnSourcePath);
        }
        sb.Append("/video/");
        sb.Append(url);
        return StringBuilderPool.releaseStr(sb);
    }
    private void PlayVideo(VideoClip video)
    {
        VideoPlayer player = _model.videoplay.transform.GetComponent<VideoPlayer>();
        RawImage image = _model.videotex.transform.GetComponent<RawImage>();
        RenderTexture texture = new RenderTexture(960,540,0,RenderTextureFormat.ARGB32);
        player.targetTexture = texture;
        image.texture = texture;
        if (video == null)
        {
            Debug.Log("没有加载到视频");
            return;
        }
        _model.Dropdown.setActive(false);
        _model.sScrollView.setActive(false);
        _model.video.setActive(true);
        player.clip = video;
        player.playbackSpeed = 1f;
        if (MainC.audio.musicSwitch)
        {
            player.SetTargetAudioSource(0,player.GetComponent<AudioSource>());
        }

        player.prepareCompleted -= onVideoPrepared;
        player.prepareCompleted += onVideoPrepared;
        player.gameObject.SetActive(true);
        player.Play();
        player.loopPointReached -= onVideoEnd;
        player.loopPointReached += onVideoEnd;
    }

    private void playerOver()
    {
        // Stops playback, frees the render texture, shows the list again, and resumes music if
        // music is switched on.
        VideoPlayer player = _model.videoplay.transform.GetComponent<VideoPlayer>();
        if (player != null)
        {
            player.Stop();
            if (player.targetTexture != null)
            {
                player.targetTexture.Release();
                UnityEngine.Object.Destroy(player.targetTexture);
            }
            player.targetTexture = null;
            player.clip = null;
            player.gameObject.SetActive(false);
            player = null;
        }
        _model.sScrollView.setActive(true);
        _model.video.setActive(false);
        // Also resets the filter to the first option and rebuilds the list.
        SetDropDown();
        if (MainC.audio.musicSwitch) ((AudioControl) GMainC.audio).pauseMusic(false);
    }

    private void showImage(GMyselfMemoryConfig memoryConfig, string title, string content, string people)
    {
        // resType 1 uses the raw image; the other image type uses the sized Image with iconHeight.
        if (memoryConfig.resType == 1)
        {
            _model.Image_raw.load(memoryConfig.detailPath);
            _model.Image_raw.gameObject.GetComponent<RawImage>().color = Color.white;
            _model.Image_raw.setActive(true);
            _model.Image.setActive(false);
        }
        else
        {
            ShineEngine.GViewUtils.SetImageItem(_model.Image.imageLoader, iconHeight, true);
            _model.Image.load(memoryConfig.detailPath);
            _model.Image.setActive(true);
            _model.Image_raw.setActive(false);
        }

        _model.Text_title.setString(title);
        _model.Text_content.setString(content);
        _model.Text_back.setString(GTextEnum.Myself_memory_back);
        _model.Text_people.setString("——"+people);
        // Places the attribution 20 units below the bottom of the content text's preferred height.
        _model.Text_people.transform.localPosition = new Vector3(_model.Text_people.transform.localPosition.x,
            -_model.Text_content.text.preferredHeight-20, 0);
        _model.sScrollView.setActive(false);
        _model.detail.setActive(true);
        _model.Dropdown.setActive(false);
    }

    public void OnMemoryReward(object args)
    {
        // The event payload is the memory id as a boxed int.
        int memoryId = (int)args;
        var memoryConfig = GMyselfMemoryConfig.getG(memoryId);
        ItemData data = new ItemData(){id = memoryConfig.reward.key,num = memoryConfig.reward.value};
        memoryReward.clear();
        memoryReward.add(data);
        GamePlusLog.Instance.LogReward(memoryReward, "memory");
        HGameUI.awesomeItem.show(memoryReward, false);
        // Once the reward popup closes, the row's count drops, the cached entry is marked unlocked
        // and the grid redraws to show the video button.
        HGameUI.awesomeItem.setHideOverCall(() =>
        {
            // The row comes from the position in sortedKeys, matching RefreshMemoryUI; MemoryIndex
            // returns 0 if the id is not found.
            int line = MemoryIndex(memoryId) / LINE_ITEM_NUM;
            lineNewRecord[line]--;
            unlockCache.get(memoryId).unlocked = true;
            _model.sScrollView.setDataList(memoryList);
        });
    }

    private int MemoryIndex(int memoryId)
    {
        int index = 0;
        for (int i = 0;i < sortedKeys.Count;i++)
        {
            if (memoryId == sortedKeys.get(i))
            {
                index = i;
                break;
            }
        }

        return index;
    }

    /// <summary>
    /// Cached unlock result: lock state, hint text and the memory id it belongs to.
    /// </summary>
    private class UnlockReturnData
    {
        public bool unlocked;
        public string unlockTips;
        public int memoryId;
    }
}
