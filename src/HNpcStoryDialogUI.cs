/*
 * Runs a branching NPC story screen that plays rows of GNPCBranchDialogConfig, keyed by dialog id
 * and index, as NPC lines, narrator lines, option panels, chat sequences, transitions and screen
 * effects, and then ends the chapter with a score panel or by closing. onEnter reads the show
 * args, and OnShowView resets state and goes InitDialog → RefreshNpcUI → InitUI → PlayDialog(id,
 * index), which handles one row; PlayDialog(config) then draws the text and schedules auto play.
 * Taps reach CompleteTalkAnim, which either finishes the typing effect or calls PlayNextDialog to
 * move to the next index. canNext gates every advance: options, wardrobe, chat and transitions
 * clear it, and their callbacks set it again. When an option jumps to another dialog,
 * cacheDialogId and cacheDialogIndex hold the return point, so the end of that branch resumes the
 * main dialog.
 */
using System;
using System.Linq;
using System.Text;
using DG.Tweening;
using GamePlus.Analysis;
using hotfix;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class HNpcStoryDialogUI : HGameUIBase
{
    UIModel_npcStoryDialogUI _model;

    /// <summary>
    /// Read once when the instance is built, so a later change to HGameC.player is not seen here.
    /// </summary>
    public HPlayer hme = HGameC.player;
    public int m_dialogId;
    /// <summary>
    /// Index of the current row. Indices start at 1, and InitDialog treats any other start index as
    /// resuming saved progress.
    /// </summary>
    public int m_dialogIndex = 1;
    int m_originalIndex = 1;
    /// <summary>
    /// Return point in the main dialog while an option branch plays. 0 means no branch is active.
    /// While it is set, progress is not saved and reaching a missing row jumps back here.
    /// </summary>
    int cacheDialogId;
    int cacheDialogIndex;
    /// <summary>
    /// NPC view that spoke last. It is hidden before the next NPC line and set to null after a
    /// narrator line.
    /// </summary>
    NpcDialogUI m_lastNpc;
    Animator m_texAnim;
    string backgroundPath;
    int npcCount;
    /// <summary>
    /// Maps NPC id to its view for the rows from the current index up to the next option or
    /// transition row. RefreshNpcUI rebuilds it.
    /// </summary>
    IntObjectMap<NpcDialogUI> npcArray = new IntObjectMap<NpcDialogUI>();
    private int m_npcId;
    private int m_chapterId;
    /// <summary>
    /// Prefix of the offline key that stores the furthest index per dialog. For example, dialog 12
    /// at index 5 saves "5" under "npcBranchDialogSave_12".
    /// </summary>
    public const string dialogSaveStr = "npcBranchDialogSave_";
    /// <summary>
    /// True when the player's finished chapters already hold this chapter. CheckCanSkip needs it
    /// before it shows the skip button.
    /// </summary>
    private bool m_isComplete;
    /// <summary>
    /// The three slot widgets. config.slotIndex picks one of them when a new pooled NpcDialogUI is
    /// created.
    /// </summary>
    UIElement_npcStory_Npc[] npcUIArray;
    /// <summary>
    /// Pool of NPC views, reused by position in RefreshNpcUI and cleared in onExit.
    /// </summary>
    private SList<NpcDialogUI> npcDialogUis;
    private bool m_isAutoPlay;
    /// <summary>
    /// Horizontal distance the tips texture slides when it shows (from -50 to 0) and when it hides
    /// (from 0 to 50).
    /// </summary>
    private static float vertLength = 50f;
    private NpcOptionComponent m_optionCom;
    /// <summary>
    /// Wardrobe choices fill at most these four nodes. Ids past the fourth are not shown.
    /// </summary>
    private UIElement_npcStoryDialogOptionNode[] optionNode = new UIElement_npcStoryDialogOptionNode[4];
    /// <summary>
    /// Gate for every way of moving forward (tap, skip, auto play). Options, wardrobe, chat and
    /// transitions set it false, and their completion paths set it back.
    /// </summary>
    bool canNext = true;
    /// <summary>
    /// True at the start and after a narrator line. It decides whether the NPC panel slides in or
    /// slides out on the next line.
    /// </summary>
    private bool m_isNarrator = true;
    /// <summary>
    /// Time the screen was entered. BranchEndLog uses it to report the seconds spent.
    /// </summary>
    DateTime st;

    /// <summary>
    /// CompleteTalkAnim uses it to drop taps that come too soon after the last accepted tap.
    /// </summary>
    private TimePassData passData = TimePassData.create(300);//隔300毫秒才能触发

    private NpcStoryScoreUI m_StoreScore;
    private Sequence m_ScoreSequence;
    /// <summary>
    /// Layout positions recorded in init. OnShowView restores them after StartScore has moved the
    /// buttons and border off screen.
    /// </summary>
    private Vector2 m_BorderPos;
    private Vector2 m_AutoPlayPos;

    private NpcStoryWardrobeUI m_wardrobeView;
    private bool _isShowWardrobe = false;

    /// <summary>
    /// Dialog to play from index 1 when the wardrobe view closes. It is set when an option jump
    /// finishes while the wardrobe is open.
    /// </summary>
    private int _wardrobeBackDialogId;

    GNPCBranchChapterConfig _chapterConfig;

    /// <summary>
    /// Off-screen start of the bottom NPC panel. Its x is -Screen.width/6, so a 1080-pixel-wide
    /// screen gives -180.
    /// </summary>
    private Vector3 _npcAniStartPos;

    private NpcStoryOptionGiftPackUI _optionGiftPackView;//选项关联礼包
    private bool m_isBorderClose = true;//收起border动画是否播放
    /// <summary>
    /// Whether closing reopens the NPC story list. It comes from the optional fifth show arg and
    /// defaults to true.
    /// </summary>
    private bool m_isShowStoryList = true;
    /// <summary>
    /// Set once the score stage starts. From then on, closing does not log a quit of type 2.
    /// </summary>
    private bool _isStoryScore = false;
    private NpcStoryMemoryUI _storyMemory;

    protected override UIModel createModel()
    {
        return _model = new UIModel_npcStoryDialogUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }
    /// <summary>
    /// Runs once per instance. It wires the event listeners, buttons and sub-views, and records the
    /// layout positions that later code restores.
    /// </summary>
    protected override void init()
    {
        base.init();
        registPlayerEventListener(WardrobeEvents.ADD_WARDROBE_SUCC, OnWardrobeAdd);
        registPlayerEventListener(OperationControl1.REFRESH_ACTIVITY_KEY, OnRefreshOperationActivity);       
        // This animator opens and closes the text border through its "isClose" bool and its
        // "state" integer.
        m_texAnim = _model.bottom_border.transform.GetComponent<Animator>();
        _model.bottom_border_Button_skip.click = () =>
       {
           BtnSkip();
       };
        _model.btn.click = () =>
        {
            CompleteTalkAnim();
        };

        m_optionCom = new NpcOptionComponent();
        m_optionCom.Awake(_model.option, _model.expression);
        optionNode[0] = _model.option.npcStoryDialogOptionNode0;
        optionNode[1] = _model.option.npcStoryDialogOptionNode1;
        optionNode[2] = _model.option.npcStoryDialogOptionNode2;
        optionNode[3] = _model.option.npcStoryDialogOptionNode3;

        m_StoreScore = new NpcStoryScoreUI();
        m_StoreScore.Init(_model.npcStoryScore, OnRefreshHandle);

        m_wardrobeView = new NpcStoryWardrobeUI();
        m_wardrobeView.Init(_model, OnWardrobeViewClose, clearTimeOut, setTimeOut);

        _optionGiftPackView = new NpcStoryOptionGiftPackUI();
        _optionGiftPackView.Init(_model.npcStoryOptionGiftPack, OnOptionGiftPackCancel);

        _storyMemory = new NpcStoryMemoryUI();
        _storyMemory.Init(_model.npcStoryMemory);

        // Recorded before anything moves, so these are the authored positions.
        m_BorderPos = _model.bottom_border.transform.anchoredPosition;
        m_AutoPlayPos = _model.sure.transform.anchoredPosition;

        // Logs a quit only before scoring. Once the score stage runs, the chapter counts as
        // reached.
        _model.btnClose.click = () =>
        {
            if (!_isStoryScore)
            {
                BranchEndLog(2);
            }

            FinishChapter();
        };

        // Array position equals the slotIndex value from the config.
        npcUIArray = new UIElement_npcStory_Npc[3];
        npcUIArray[0] = _model.npcStory_Npc1;
        npcUIArray[1] = _model.npcStory_Npc2;
        npcUIArray[2] = _model.npcStory_Npc3;

        _model.sure.click = () =>
        {
            BtnStartAutoPlay();
        };
        _model.cancel.click = () =>
        {
            BtnCancelAutoPlay();
        };

        _model.btn_history.click = OnClickHistoryBtn;
        // BottomDoFade fades this group when the history view opens or closes.
        _borderCanvasGroup = _model.bottom_border.gameObject.GetComponent<CanvasGroup>();
    }

    /// <summary>
    /// 刷新活动礼包状态
    /// </summary>
    void OnRefreshOperationActivity(object obj)
    {
        // The event payload must be a boxed int, or this unboxing cast throws.
        var notifyType = (int)obj;
        _optionGiftPackView.OnRefreshOperationActivity(notifyType);
    }

    void OnWardrobeAdd(object obj)
    {
        // The as-cast gives null for any other payload, and that null is passed on unchanged.
        IntList shopWardrobeIds = obj as IntList;
        m_optionCom.OnWardrobeAdd(shopWardrobeIds);
    }

    void BtnClose()
    {
        if (!_isStoryScore)
        {
            BranchEndLog(2);
        }

        FinishChapter();
    }

    protected override void dispose()
    {
        base.dispose();
        m_optionCom.OnDestory();
        _optionGiftPackView.OnDispose();
        
        _storyMemory.OnDispose();
    }

    /// <summary>
    /// The show args are [0] dialog id, [1] start index, [2] NPC id, [3] chapter id, and an
    /// optional [4] bool for reopening the story list.
    /// </summary>
    protected override void onEnter()
    {
        base.onEnter();
        _isStoryScore = false;
        _npcAniStartPos = _model.bottom_npcl.transform.localPosition;
        // Only x is replaced, so the panel keeps its authored y and z while it slides in from the
        // left.
        _npcAniStartPos.x = -Screen.width / 6f;

        m_isShowStoryList = true;
        if (_showArgs.Length == 5)
        {
            m_isShowStoryList = (bool)_showArgs[4];
        }
        st = DateTime.Now;

        m_dialogId = (int)_showArgs[0];
        m_dialogIndex = (int)_showArgs[1];
        m_originalIndex = (int)_showArgs[1];
        m_npcId = (int)_showArgs[2];
        m_chapterId = (int)_showArgs[3];


        _model.SkipText.setString(GTextEnum.Click_skip);


        ClearGold();
        OnShowView();

        //剧情界面引导完成后，记录该剧情界面已漏出给玩家过，并上报数据
        string shipName = $"{m_npcId}__{m_chapterId}";
        if(!HGameC.playerSave.getBool(shipName)){
            HGameC.playerSave.setBool(shipName, true);
            FbEventLog.Instance.Log_fb_event(20, $"npc__{m_npcId}", $"{m_chapterId}");
        }
    }

    /// <summary>
    /// Rebuilds the screen from the current position. OnRefreshHandle and OnRefreshHandleGM also
    /// call it to restart at another position.
    /// </summary>
    private void OnShowView()
    {
        // A pending refresh request from npcBranch overrides the ids and index, and is consumed at
        // once so it applies only once.
        if (hme.npcBranch.IsNeedRefreshDialog)
        {
            hme.npcBranch.IsNeedRefreshDialog = false;

            m_dialogId = (int)hme.npcBranch.DialogParam[0];
            m_dialogIndex = (int)hme.npcBranch.DialogParam[1];
            m_npcId = (int)hme.npcBranch.DialogParam[2];
            m_chapterId = (int)hme.npcBranch.DialogParam[3];
        }

        // Starts the history position at the entry point. PlayDialog(config) moves it along as
        // lines are shown.
        memoryData = DIntData.create(m_dialogId, m_dialogIndex);
        _model.tipsTexture.gameObject.SetActive(false);
        m_optionCom.OnEnter();
        // The option callbacks are registered again on every show because m_optionCom.OnExit runs
        // on exit.
        m_optionCom.SetLackMoneyAction(OptionLackMoneyCallback);
        m_optionCom.SetSelectResultAction(OptionCompleteCallback);
        m_optionCom.ShowWardrobeAction(OptionShowWardrobeCallback);
        m_optionCom.SetBranchOptionDiAction(OnBranchOptionDiCallback);

        // Undoes the off-screen moves that StartScore makes, for the case where the score panel
        // restarts the view.
        _model.sure.transform.anchoredPosition = m_AutoPlayPos;
        _model.cancel.transform.anchoredPosition = m_AutoPlayPos;
        _model.bottom_border.transform.anchoredPosition = m_BorderPos;


        m_isComplete = false;
        if (hme.npcBranch.getHPartData().npcs.contains(m_npcId))
        {
            m_isComplete = hme.npcBranch.getHPartData().npcs.get(m_npcId).chapters.contains(m_chapterId);
        }

        _chapterConfig = GNPCBranchChapterConfig.getG(m_chapterId);
        if (_chapterConfig.bgSoundId > 0)
        {
            GMainC.audio.playSoundByID(_chapterConfig.bgSoundId, true);
        }

        _model.sure.setActive(true);
        _model.cancel.setActive(false);

        LoadBackground();
        // Any start index other than 1 counts as a resume, so the background and effects are
        // recovered from earlier rows.
        InitDialog(m_dialogIndex != 1);
        Singleton<CameraMoveControl>.Instance.SetMainCameraVisible(false);
        PlayerPrefs.SetInt("npcBranchPlayTime", (int)DateControl.getTimeSeconds());
        _isShowWardrobe = false;
    }
    /// <summary>
    /// Walks back from the current index to the nearest row that sets a background. For example, at
    /// index 5 with no path, and index 3 with a path, index 3's texture loads. The walk stops at a
    /// missing row or at index 0, and then string.Empty is loaded.
    /// </summary>
    private void LoadBackground()
    {
        int cacheIndex = m_dialogIndex;
        string path = string.Empty;
        GNPCBranchDialogConfig config = GNPCBranchDialogConfig.getG(m_dialogId, cacheIndex);
        while (config != null && string.IsNullOrEmpty(config.bgTexturePath) && cacheIndex > 0)
        {
            cacheIndex--;
            config = GNPCBranchDialogConfig.getG(m_dialogId, cacheIndex);
        }

        if (config != null)
        {
            path = config.bgTexturePath;
        }
        _model.background.setActive(true);
        _model.background.load(path);
    }

    /// <summary>
    /// Hides the border while the NPC map is rebuilt. The callback then draws the first row.
    /// </summary>
    private void InitDialog(bool isResume = false)
    {
        int index = m_dialogIndex;

        _model.bottom_border.setActive(false);

        RefreshNpcUI(m_dialogId, index, () =>
        {
            InitUI(isResume);
        });
    }

    /// <summary>
    /// 显示或隐藏NPC
    /// </summary>
    private void RefreshNpcUI(int dialogId, int dialogIndex, Action callback)
    {
        npcCount = 0;
        int index = 0;
        GNPCBranchDialogConfig config = GNPCBranchDialogConfig.getG(dialogId, dialogIndex);

        if (npcArray == null)
        {
            npcArray = new IntObjectMap<NpcDialogUI>();
        }
        if (npcDialogUis == null)
        {
            npcDialogUis = new SList<NpcDialogUI>();
        }

        npcArray.clear();
        while (config != null)
        {
            int npcId = config.npcID;
            // An option or transition row ends the scan, because what follows it can change the
            // cast.
            if (config.optionId > 0 || config.transforEffect > 0)
            {
                break;
            }
            // Narrator rows and repeat speakers take no new view, but the scan still moves
            // forward.
            if (npcId <= 0 || npcArray.contains(npcId))
            {
                config = GNPCBranchDialogConfig.getG(dialogId, ++dialogIndex);
                continue;
            }

            NpcDialogUI npcUI = null;
            if (!string.IsNullOrEmpty(GGameNPCConfig.getG(npcId).path))
            {
                npcUI = GetNpcDialogUIByIndex(index, config.slotIndex);
                npcUI.Init(npcId);
                index++;
                npcArray.put(npcId, npcUI);
            }

            config = GNPCBranchDialogConfig.getG(dialogId, ++dialogIndex);
        }

        foreach (var npcDialogUi in npcDialogUis)
        {
            npcDialogUi.SetHide();
        }

        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// Reuses the pooled view at position index whatever slotIndex asks for. slotIndex only picks
    /// the widget when the pool has to grow.
    /// </summary>
    private NpcDialogUI GetNpcDialogUIByIndex(int index, int slotIndex)
    {
        if (npcDialogUis.Count > index)
        {
            return npcDialogUis[index];
        }
        else
        {
            var npcDialogUi = new NpcDialogUI(npcUIArray[slotIndex]);
            npcDialogUis.add(npcDialogUi);
            return npcDialogUi;
        }
    }
    /// <summary>
    /// ClearState runs before base.onExit. Then the timers are cancelled and the pool and branch
    /// return point are reset, so the next entry starts fresh.
    /// </summary>
    protected override void onExit()
    {
        ClearState();

        base.onExit();
        m_isAutoPlay = false;
        ClearTick();
        ClearAutoPlay();
        if (borderOpenIndex > 0)
        {
            TimeDriver.instance.clearTimeOut(borderOpenIndex);
        }
        borderOpenIndex = -1;

        m_isNarrator = true;
        _model.option.setActive(false);
        m_optionCom.OnExit();
        m_StoreScore.Close(1);
        npcDialogUis.clear();
        _optionGiftPackView.Close();
        _branchEndOptions = null;
        _isStoryScore = false;
        cacheDialogId = 0;
        GMainC.audio.StopCharacterVoice();
    }


    private void InitUI(bool isResume)
    {
        SetNpcActive(true);
        _model.bottom_border_Image_titlel.setActive(false);

        PlayDialog(m_dialogId, m_dialogIndex, false, isResume);
    }


    /// <summary>
    /// Snaps the panel off screen, then slides it to x 0 over 0.2 s.
    /// </summary>
    void EnterDialogAnim()
    {
        _model.bottom_npcl.transform.localPosition = _npcAniStartPos;
        _model.bottom_npcl.transform.DOLocalMoveX(0, 0.2f);
    }

    void QuitNpcAnim()
    {
        _model.bottom_npcl.transform.DOLocalMoveX(_npcAniStartPos.x, 0.2f);
    }

    /// <summary>
    /// Slides the NPC out and closes the border. After 300 ms the panel is hidden only if a chat is
    /// still running, so a chat that has already finished keeps the panel visible.
    /// </summary>
    void QuitDialogAnim()
    {
        QuitNpcAnim();
        m_texAnim.SetInteger("state", 0);
        TimeDriver.instance.setTimeOut(() =>
        {
            if (weChat != null)
            {
                SetNpcActive(false);
                _model.bottom_border.setActive(false);
            }
        }, 300);
    }

    void SetNpcActive(bool active)
    {
        _model.bottom_npcl.setActive(active);
    }

    /// <summary>
    /// 1.告诉NPCui加载预设
    /// </summary>
    private void PlayDialog(int dialogId, int dialogIndex, bool isPreLoad = false, bool isResume = false)
    {
        ClearAutoPlay();
        canNext = !isPreLoad;
        m_dialogIndex = dialogIndex;
        m_dialogId = dialogId;
        GNPCBranchDialogConfig dialogConfig = GNPCBranchDialogConfig.getG(dialogId, dialogIndex);

        // No row at this index means the dialog has ended. A branch resumes its cached main-dialog
        // row. Otherwise the chapter is logged as finished, marked done, and scoring begins.
        if (dialogConfig == null)
        {
            m_optionCom.TryShowEmoji();
            if (cacheDialogId > 0)
            {
                m_dialogId = cacheDialogId;
                m_dialogIndex = cacheDialogIndex;
                cacheDialogId = 0;
                cacheDialogIndex = 0;
                RefreshNpcUI(m_dialogId, m_dialogIndex, () =>
                {
                    PlayDialog(m_dialogId, m_dialogIndex, false, false);
                });
            }
            else
            {
                BranchEndLog(1);
                hme.npcBranch.FinishChapter(m_npcId, m_chapterId);
                hme.system.saveKeepString($"{"taskend_tipstate"}{m_npcId}", "1");
                StartScore();
            }
        }
        else
        {
            //保存进度
            if (cacheDialogId == 0)
            {
                var saveStr = dialogSaveStr + m_dialogId.ToString();
                hme.hsystem.saveKeepStringOffLine(saveStr, m_dialogIndex.ToString());
            }
            //当前对话是否需要更换背景
            if (!string.IsNullOrEmpty(dialogConfig.bgTexturePath))
            {
                _model.background.load(dialogConfig.bgTexturePath);
            }
            else if (isResume)
            {
                LoadBackground();
            }

            if (dialogConfig.soundId > 0)
            {
                GMainC.audio.playSoundByID(dialogConfig.soundId, true);
            }

            if (dialogConfig.vibrate)
            {
                VibrationControl.play(VibrationType.RepeatedClick);
            }

            //背景特效
            PrepareEffect(dialogConfig, isResume);

            #region 转场系列

            // A transition row is never shown. The index moves past it and the next row plays
            // under the transition.
            if (dialogConfig.transforEffect > 0)
            {
                if (dialogConfig.transforEffect == 1) //EnterAndQuiteAnimation-色块动画
                {
                    // Type 1: loadingAction rebuilds the NPCs and plays the next row partway
                    // through the effect. The effect callback unlocks input only after the effect
                    // closes.
                    var postEffectData = new PostEffectData(UIControl.getUICamera(), true);
                    canNext = false;
                    postEffectData.loadingAction = () =>
                    {
                        m_dialogIndex++;
                        RefreshNpcUI(m_dialogId, m_dialogIndex, () =>
                        {
                            PlayDialog(m_dialogId, m_dialogIndex, true);
                            postEffectData.setClose(null);
                        });
                    };

                    postEffectData.callback = () =>
                    {
                        canNext = true;
                        TryAutoPlay();
                    };

                    Singleton<PostEffectManager>.Instance.PlayEffect(3, postEffectData);
                }
                else if (dialogConfig.transforEffect == 2) //ClickNextToNextTalk-NoEffect
                {
                    // Type 2 plays the next row straight away with no effect.
                    _model.bottom_border.setActive(false);
                    canNext = false;
                    m_dialogIndex++;
                    RefreshNpcUI(m_dialogId, m_dialogIndex, () =>
                    {
                        PlayDialog(m_dialogId, m_dialogIndex, true);
                        canNext = true;
                        TryAutoPlay();
                    });
                }
                return;
            }
            #endregion

            //===微信===
            if (dialogConfig.wechatId > 0)
            {
                PlayWeChat(dialogConfig.wechatId);
                return;
            }

            //===npc===
            if (dialogConfig.npcID > 0)
            {
                // The NPC loads asynchronously. Animation, the last-speaker record and the
                // slide-in all wait for the load callback.
                if (m_lastNpc != null)
                {
                    m_lastNpc.Hide();
                }

                var npcUI = npcArray.get(dialogConfig.npcID);
                if (npcUI != null)
                {
                    npcUI.LoadNpc(dialogConfig, (GNPCBranchDialogConfig tempDialogConfig) =>
                      {
                          npcUI.Play(tempDialogConfig.spineAnimName, tempDialogConfig.isFlip, tempDialogConfig.staticSpineAnim, m_isNarrator);
                          m_lastNpc = npcUI;
                          // The panel slides in only when the previous line was narration, so
                          // NPC-to-NPC lines keep the panel in place.
                          if (m_isNarrator)
                          {
                              EnterDialogAnim();
                          }
                          m_isNarrator = false;
                          npcUI.transform.SetAsLastSibling();
                      });
                }
            }
            else //===旁白===
            {
                // Narrator line. Coming from an NPC line, the panel slides out and every mapped
                // NPC leaves. Otherwise the last speaker, if any, is hidden.
                if (!m_isNarrator)
                {
                    QuitNpcAnim();
                    npcArray.forEachValue((npcDialogUI) =>
                   {
                       npcDialogUI.Leave(null);
                   });
                }
                else
                {
                    m_lastNpc?.Hide();
                }
                m_lastNpc = null;
                m_isNarrator = true;
            }

            // Checked before the option branch. The result is only used when the row shows the
            // border.
            bool isCompleteShowSkip = CheckCanSkip(dialogConfig);
            _model.option.setActive(false);
            //===选项===
            if (dialogConfig.optionId > 0)
            {
                InitHavorUI(dialogConfig.optionId);
            }
            else
            {
                _model.bottom_border.setActive(true);
                // A closed border is opened first, and the text waits 400 ms so typing starts
                // after the open animation. borderOpenIndex lets onExit cancel that wait.
                if (m_isBorderClose)
                {
                    m_isBorderClose = false;
                    m_texAnim.SetBool("isClose", m_isBorderClose);
                    _model.bottom_border_Button_skip.gameObject.SetActive(isCompleteShowSkip);
                    _model.bottom_border_Text_blue.setString(string.Empty);
                    borderOpenIndex = TimeDriver.instance.setTimeOut(() =>
                    {
                        borderOpenIndex = -1;
                        PlayDialog(dialogConfig);
                    }, 400);

                }
                else
                {
                    _model.bottom_border_Button_skip.gameObject.SetActive(isCompleteShowSkip);
                    _model.bottom_border_Text_blue.setString(string.Empty);

                    PlayDialog(dialogConfig );
                }
            }
        }
    }

    /// <summary>
    /// Skip shows only when advancing is allowed and the chapter was finished before. The row must
    /// also belong to the chapter's main dialog or be recorded by npcBranch as already played.
    /// </summary>
    private bool CheckCanSkip(GNPCBranchDialogConfig dialogConfig)
    {
        if (!canNext)
        {
            return false;
        }
        if (!m_isComplete)
        {
            return false;
        }
        if (dialogConfig.id == _chapterConfig.dialogId)
        {
            return true;
        }

        return hme.npcBranch.IsDialogPlay(dialogConfig.id, dialogConfig.index);
    }

    /// <summary>
    /// 特效
    /// </summary>
    void PrepareEffect(GNPCBranchDialogConfig dialogConfig, bool isResume = false)
    {
        if (dialogConfig.postEffect.Length > 0)
        {
            playPostEffect(dialogConfig);
        }
        else if (isResume)
        {
            //读取存档溯源特效
            var list = GNPCBranchDialogConfig.getGDic().Where(c => c.id == dialogConfig.id && c.index < dialogConfig.index).OrderBy(c => c.index).ToList();
            for (int i = list.Count - 1; i >= 0; i--)
            {
                var lastConfig = list[i];
                if (lastConfig.index <= dialogConfig.index && lastConfig.postEffect.Length > 0)
                {
                    playPostEffect(lastConfig);
                    return;
                }
            }
        }
    }

    //npc特效
    void playPostEffect(GNPCBranchDialogConfig dialog)
    {
        GameObject tObject = UIControl.getUICamera();
        foreach (DIntData data in dialog.postEffect)
        {
            PostEffectData tEffect = null;
            switch (data.key)
            {
                case 1:
                    tEffect = new OldMovieEffectData(tObject.gameObject, data.value == 1);
                    break;
                case 2:
                    tEffect = new CameraDreamEffectData(tObject.gameObject, data.value == 1);
                    break;
                case 4:
                    tEffect = new MemoryEffectData(tObject.gameObject, data.value == 1);
                    break;
            }
            Singleton<PostEffectManager>.Instance.ClearUIEffect();
            Singleton<PostEffectManager>.Instance.PlayEffect(data.key, tEffect);
        }
    }

    /// <summary>
    /// Hands the screen to a chat component. Options inside the chat open the normal option panel.
    /// When the chat completes, the NPC panel returns and the row after the chat row plays.
    /// </summary>
    void PlayWeChat(int wechatId)
    {
        _model.webchat.gameObject.SetActive(true);
        canNext = false;
        QuitDialogAnim();
        weChat = new WeChatComponent(_model.webchat.transform);
        weChat.optionAction = (int optionId) =>
        {
            InitHavorUI(optionId);
        };
        weChat.SetCompleteAction(() =>
        {
            m_optionCom.TryShowEmoji();
            weChat.SetCompleteAction(null);
            weChat = null;
            SetNpcActive(true);
            EnterDialogAnim();
            PlayDialog(m_dialogId, ++m_dialogIndex);
            canNext = true;
        });
        weChat.SetData(wechatId, m_isAutoPlay);
    }

    /// <summary>
    /// Shows one line. It records the row as played, switches the voice, moves the history
    /// position, sets the speaker title, starts typing, shows any tips texture, favor emoji or
    /// wardrobe choices, and finally schedules auto play.
    /// </summary>
    void PlayDialog(GNPCBranchDialogConfig dialogConfig)
    {
        hme.npcBranch.SaveDialogKeep(dialogConfig.id, dialogConfig.index);

        //播放角色语音
        if (dialogConfig.characterVoiceId > 0)
        {
            GMainC.audio.PlayCharacterVoice(dialogConfig.characterVoiceId);
        }
        else
        {
            GMainC.audio.StopCharacterVoice();
        }

        // The history view opens at this position when the history button is pressed.
        memoryData.key = dialogConfig.id;
        memoryData.value = dialogConfig.index;

        if (dialogConfig.npcID > 0)
        {
            GGameNPCConfig config = GGameNPCConfig.getG(dialogConfig.npcID);
            _model.bottom_border_Text_namel.setString(config.name);
            _model.bottom_border_Image_titlel.setActive(true);
        }
        else
        {
            _model.bottom_border_Image_titlel.setActive(false);
        }


        ClearTick();
        ShowBorderText(LanguageConfig.getText(dialogConfig.talk));

        if (tipsTweener != null && tipsTweener.IsPlaying())
        {
            tipsTweener.Kill();
        }
        if (!string.IsNullOrEmpty(dialogConfig.tipsTexture))
        {
            // The texture is shown only after its load completes. It slides from -50 to 0 and
            // fades in.
            _model.tipsTexture.setOverFunc(
                () =>
                {
                    if (!string.IsNullOrEmpty(dialogConfig.tipsTexture))
                    {
                        _model.tipsTexture.setActive(true);
                        TweenTips(-HNpcStoryDialogUI.vertLength, 0, 0, 1);
                    }
                });

            _model.tipsTexture.load(dialogConfig.tipsTexture);
        }
        else
        {
            _model.tipsTexture.gameObject.SetActive(false);
        }
        if (dialogConfig.showFavor)
        {
            m_optionCom.TryShowEmoji();
        }
        if (dialogConfig.wardrobeIds.Length > 0)
        {
            InitWardRobe(dialogConfig.wardrobeIds);
        }

        TryAutoPlay();
    }

    /// <summary>
    /// Target length in milliseconds of the typing effect. The tick interval is 20 ms.
    /// </summary>
    int _maxCostTime = 1500;
    System.Text.StringBuilder _talkBuilder = new StringBuilder(500);
    System.Text.StringBuilder _talkRichSB = new StringBuilder(500);
    /// <summary>
    /// Typing effect. Characters inside &lt;...&gt; tags go straight to _talkRichSB, and the
    /// positions of visible characters are kept. Each 20 ms tick reveals spaceWord characters. When
    /// the text has tags, each character is inserted at its original index; because earlier
    /// characters are already there, the tags stay intact. For example, "&lt;b&gt;Hi&lt;/b&gt;"
    /// shows "&lt;b&gt;&lt;/b&gt;", then "&lt;b&gt;H&lt;/b&gt;", then "&lt;b&gt;Hi&lt;/b&gt;".
    /// </summary>
    void ShowBorderText(string talk)
    {
        _talkBuilder.Clear();
        _talkRichSB.Clear();
        int currentTalkIndex = -1;
        bool isHasRich = false;
        int spaceWord = 1;
        // Characters per tick are rounded up so typing fits within about 1500 ms. For example, 90
        // characters give ceil(1.2) = 2 per tick, which is 45 ticks or 900 ms.
        spaceWord = Mathf.CeilToInt(talk.Length * 20f / _maxCostTime);
        string talkStr = BaseC.logic.replaceText(20, talk);
        SList<int> talkPosition = new SList<int>();
        bool b = false;

        for (int i = 0; i < talkStr.Length; i++)
        {
            if (talkStr[i].Equals('<'))
            {
                b = true;
                isHasRich = true;
                _talkRichSB.Append('<');
            }
            else if (b)
            {
                _talkRichSB.Append(talkStr[i]);
                if (talkStr[i].Equals('>'))
                {
                    b = false;
                }
            }
            else
            {
                talkPosition.add(i);
            }
        }
        if (_talkRichSB.Length > 0)
        {
            _model.bottom_border_Text_blue.setString(_talkRichSB.ToString());
            // With tags, the rate is computed again from the count of visible characters only.
            spaceWord = Mathf.CeilToInt(talkPosition.Count * 20f / _maxCostTime);

        }

        // tickIndex stays positive while typing runs. CompleteTalkAnim uses that to decide between
        // finishing the text and moving to the next row.
        tickIndex = setInterval((time) =>
        {
            for (int i = 0; i < spaceWord; ++i)
            {
                // After the last visible character the timer stops and the full processed string
                // replaces the built one.
                if (++currentTalkIndex >= talkPosition.Count)
                {
                    ClearTick();
                    _model.bottom_border_Text_blue.setString(talkStr);
                    return;
                }
                if (isHasRich)
                {
                    if (talkPosition.Contains(talkPosition[currentTalkIndex]))
                    {
                        _talkRichSB.Insert(talkPosition[currentTalkIndex], talkStr[talkPosition[currentTalkIndex]]);
                    }
                }
                else
                {
                    _talkBuilder.Append(talkStr[currentTalkIndex]);
                }
            }

            _model.bottom_border_Text_blue.setString(isHasRich ? _talkRichSB.ToString() : _talkBuilder.ToString());
        }, 20);
    }

    /// <summary>
    /// npc选项界面
    /// </summary>
    void InitHavorUI(int optionId)
    {
        m_optionCom.RefreshOptionData(optionId, m_chapterId);
        m_optionCom.SetActive(true);
        _model.bottom_border.setActive(false);

        ShowGold(true);
        canNext = false;
    }

    /// <summary>
    /// Fills one node per wardrobe id, up to four, and hides the rest. Names come from the config
    /// for the player's current role type.
    /// </summary>
    void InitWardRobe(int[] wardRobeIDs)
    {
        for (int i = 0; i < optionNode.Length; i++)
        {
            if (i >= wardRobeIDs.Length)
            {
                optionNode[i].setActive(false);
            }
            else
            {
                GWardrobeItemConfig config = GWardrobeItemConfig.GetGToB(wardRobeIDs[i], HGameC.player.hrole.IsUseNewRole());
                optionNode[i].text.setString(config.name);
                optionNode[i].setActive(true);
            }
        }

        _model.option.setActive(true);
        canNext = false;
    }

    /// <summary>
    /// Resets shared state on exit. It restores the main camera and sound, clears effects, hides
    /// and forgets the NPC views, kills the tips and score tweens, and tears down any running chat.
    /// </summary>
    void ClearState()
    {
        GMainC.audio.playSoundByID(1, true);
        Singleton<CameraMoveControl>.Instance.SetMainCameraVisible(true);
        Singleton<PostEffectManager>.Instance.ClearUIEffect();

        npcCount = 0;
        canNext = true;
        m_lastNpc = null;
        ClearGold();
        npcArray.forEachValue((npc) =>
       {
           npc.SetHide();
       });
        npcArray.clear();

        if (tipsTweener != null && tipsTweener.IsPlaying())
        {
            tipsTweener.Kill();
        }
        tipsTweener = null;

        if (weChat != null)
        {
            weChat.SetCompleteAction(null);
            weChat.Destory();
        }
        weChat = null;

        if (m_ScoreSequence != null && m_ScoreSequence.IsPlaying())
        {
            m_ScoreSequence.Kill();
        }
    }

    /// <summary>
    /// -1 means no typing is running. ClearTick only clears positive ids.
    /// </summary>
    int tickIndex = -1;
    void ClearTick()
    {
        if (tickIndex > 0)
        {
            clearInterval(tickIndex);
            tickIndex = -1;
        }
    }

    /// <summary>
    /// Jumps forward to the next option row. If none is left, a branch returns to its cached
    /// main-dialog row, and the main dialog logs the end and opens scoring. The option row plays
    /// with isResume true, so the background and effects of the skipped rows are recovered.
    /// </summary>
    void BtnSkip()
    {
        if (!canNext)
        {
            return;
        }

        GNPCBranchDialogConfig dialogConfig = GNPCBranchDialogConfig.getG(m_dialogId, m_dialogIndex);
        if (dialogConfig.characterVoiceId > 0)
        {
            GMainC.audio.StopCharacterVoice();
        }
        while (dialogConfig != null && dialogConfig.optionId == 0)
        {
            m_dialogIndex++;
            dialogConfig = GNPCBranchDialogConfig.getG(m_dialogId, m_dialogIndex);
        }
        if (dialogConfig == null)
        {
            if (cacheDialogId > 0)
            {
                m_dialogId = cacheDialogId;
                m_dialogIndex = cacheDialogIndex;
                cacheDialogId = 0;
                cacheDialogIndex = 0;
                RefreshNpcUI(m_dialogId, m_dialogIndex, () =>
                {
                    PlayDialog(m_dialogId, m_dialogIndex, false, false);
                });
            }
            else
            {
                BranchEndLog(1);
                StartScore();
            }
        }
        else
        {
            PlayDialog(m_dialogId, m_dialogIndex, false, true);
        }
    }

    /// <summary>
    /// Handles a screen tap. Taps are debounced and ignored while input is locked. While typing
    /// runs, the first tap shows the whole line; a later tap moves on.
    /// </summary>
    void CompleteTalkAnim()
    {
        if (!passData.isOver()) return;

        passData.reStart();

        if (!canNext)
        {
            return;
        }

        //当文字到了下一个时候
        if (tickIndex > 0)
        {
            ClearTick();

            GNPCBranchDialogConfig dialog = GNPCBranchDialogConfig.getG(m_dialogId, m_dialogIndex);
            // Builds the same processed text ShowBorderText would end with, so a cut-short line
            // looks the same as a finished one.
            string str = BaseC.logic.replaceText(20, LanguageConfig.getText(dialog.talk));
            _model.bottom_border_Text_blue.setString(str);
        }
        else
        {
            PlayNextDialog();
        }
    }

    /// <summary>
    /// Called when the player cannot afford an option. It writes the current position into
    /// _showArgs, with the index one lower, for onEnter to read when the screen is shown again. It
    /// then opens the linked gift pack after the options fade out, or opens the shop.
    /// </summary>
    void OptionLackMoneyCallback(int optionId, int optionIndex)
    {
        _showArgs[0] = m_dialogId;
        _showArgs[1] = m_dialogIndex - 1;
        _showArgs[2] = m_npcId;
        _showArgs[3] = m_chapterId;

        var opConfig = hme.npcBranch.GetTriggerGiftPack(optionId, optionIndex);
        if (opConfig != null)
        {
            m_optionCom.FadeOutAni(() =>
            {
                //打开选项关联礼包界面
                _optionGiftPackView.Open(optionId, opConfig);
            });
        }
        else
        {
            HGameUI.shop.Open(false);
        }
    }

    /// <summary>
    /// Outside a chat, the row after the option becomes the return point. For example, an option at
    /// dialog 100 index 7 that jumps to 205 caches (100, 8), and 205 plays from index 1. When 205
    /// runs out, PlayDialog resumes at 100 row 8. With no jump target it returns early and leaves
    /// the currency column as it is.
    /// </summary>
    void OptionCompleteCallback()
    {
        m_optionCom.DestroyNPC();
        if (weChat == null)
        {
            cacheDialogId = m_dialogId;
            cacheDialogIndex = ++m_dialogIndex;
        }

        int transforDialogId = m_optionCom.TransforDialogId;
        if (transforDialogId <= 0)
        {
            return;
        }

        if (weChat == null)
        {
            RefreshNpcUI(transforDialogId, 1, () =>
            {
                // While the wardrobe is open, the jump target is kept and OnWardrobeViewClose
                // plays it.
                if (_isShowWardrobe)
                {
                    _wardrobeBackDialogId = transforDialogId;
                    return;
                }
                PlayDialog(transforDialogId, 1);
            });
        }
        else
        {
            weChat.Skip(transforDialogId);
        }
        ShowGold(false);
    }

    public void TryShowEmoji()
    {
        m_optionCom.TryShowEmoji();
    }

    /// <summary>
    /// A negative scoreMin means the chapter has no score stage. Otherwise the auto-play buttons
    /// move 200 to the right of their recorded position and the border moves 500 below its recorded
    /// height, and then the score panel opens. This happens instantly if a score already exists, or
    /// after a 1 s eased move on the first score.
    /// </summary>
    private void StartScore()
    {
        if (_chapterConfig.scoreMin < 0)
        {
            FinishChapter();
            return;
        }
        _isStoryScore = true;
        if (hme.npcBranch.GetMyChapterScore(m_npcId, m_chapterId) > 0)
        {
            _model.sure.transform.anchoredPosition = new Vector2(m_AutoPlayPos.x + 200, 0);
            _model.cancel.transform.anchoredPosition = new Vector2(m_AutoPlayPos.x + 200, 0);
            _model.bottom_border.transform.anchoredPosition = new Vector3(0, m_BorderPos.y - 500, 0);

            m_StoreScore.Open(m_npcId, m_chapterId);
        }
        else
        {
            float duration = 1f;
            m_ScoreSequence = DOTween.Sequence();

            m_ScoreSequence.Join(_model.sure.transform.DOLocalMove(new Vector2(m_AutoPlayPos.x + 200, 0), duration).SetEase(Ease.InCirc));
            m_ScoreSequence.Join(_model.cancel.transform.DOLocalMove(new Vector2(m_AutoPlayPos.x + 200, 0), duration).SetEase(Ease.InCirc));
            m_ScoreSequence.Join(_model.bottom_border.transform.DOLocalMove(new Vector3(0, m_BorderPos.y - 500, 0), duration).SetEase(Ease.InCirc));
            m_ScoreSequence.OnComplete(() =>
            {
                m_StoreScore.Open(m_npcId, m_chapterId);
            });

            // Clears the reference when the sequence is killed, including by ClearState, so the
            // check there does not touch a dead sequence.
            m_ScoreSequence.OnKill(() =>
            {
                m_ScoreSequence = null;
            });
        }
    }

    /// <summary>
    /// Hides this screen and, unless the show args said otherwise, reopens the story list for the
    /// same NPC.
    /// </summary>
    void FinishChapter()
    {
        hide();
        if (m_isShowStoryList)
            HGameUI.npcStory.Open(false, m_npcId);
    }

    /// <summary>
    /// Stretches the tips texture over its parent and sets the aspect fitter from the texture, so
    /// 1920x1080 gives 1.777. It then moves x and alpha together over 0.3 s. The callback runs only
    /// on normal completion; a kill only clears tipsTweener.
    /// </summary>
    void TweenTips(float startX, float endX, float startAlpha, float endAlpha, Action callback = null)
    {
        Color startColor = Color.white;
        Color endColor = Color.white;
        endColor.a = endAlpha;
        startColor.a = startAlpha;
        _model.tipsTexture.transform.anchorMin = new Vector2(0, 0);
        _model.tipsTexture.transform.anchorMax = new Vector2(1, 1);
        _model.tipsTexture.transform.offsetMax = new Vector2(0, 0);
        _model.tipsTexture.transform.offsetMin = new Vector2(0, 0);
        Texture texture = _model.tipsTexture.image.texture;
        float textureAspectRatio = texture.width / (float)texture.height;
        _model.tipsTexture.transform.GetComponent<AspectRatioFitter>().aspectRatio = textureAspectRatio;
        tipsTweener = DOTween.Sequence();

        _model.tipsTexture.transform.anchoredPosition = new Vector2(startX, 0);
        _model.tipsTexture.image.color = startColor;
        tipsTweener.Join(_model.tipsTexture.transform.DOLocalMoveX(endX, 0.3f));
        tipsTweener.Join(_model.tipsTexture.image.DOColor(endColor, 0.3f));
        tipsTweener.OnComplete(() =>
        {
            if (callback != null) callback();
        }).OnKill(() =>
        {
            tipsTweener = null;
        });
    }


    Sequence tipsTweener;
    WeChatComponent weChat;
    /// <summary>
    /// Option ids reported through OnBranchOptionDiCallback during this visit. BranchEndLog uses
    /// them, and onExit resets them.
    /// </summary>
    private SList<string> _branchEndOptions;

    /// <summary>
    /// Switches the shared top column between the preset used while options show and the normal
    /// one.
    /// </summary>
    private void ShowGold(bool isShow)
    {
        if (isShow)
        {
            HGameUI.commonColumn.ChangeToDataById(5);
        }
        else
        {
            HGameUI.commonColumn.ChangeToDataById(2);
        }
    }
    private void ClearGold()
    {
        HGameUI.commonColumn.ChangeToDataById(2);
    }

    /// <summary>
    /// Moves to the next row unless the current row is an option, which has to be answered. A
    /// visible tips texture slides out and fades before the next row draws.
    /// </summary>
    void PlayNextDialog()
    {
        GNPCBranchDialogConfig dialog = GNPCBranchDialogConfig.getG(m_dialogId, m_dialogIndex);
        if (dialog != null && dialog.optionId > 0) //选择选项时不能跳过
        {
            return;
        }

        m_dialogIndex++;
        if (tipsTweener != null && tipsTweener.IsPlaying())
        {
            tipsTweener.Kill();
        }
        if (_model.tipsTexture.gameObject.activeSelf)
        {
            TweenTips(0, vertLength, 1, 0,
            () =>
            {
                _model.tipsTexture.gameObject.SetActive(false);
            });
        }
        PlayDialog(m_dialogId, m_dialogIndex, false, false);
    }

    int autoPlayIndex = -1;
    int borderOpenIndex = -1;
    /// <summary>
    /// Starts a 2 s timer to advance, only in auto mode with input unlocked. Any pending timer is
    /// replaced, so only one is ever queued.
    /// </summary>
    void TryAutoPlay()
    {
        if (!canNext || !m_isAutoPlay)
        {
            return;
        }

        ClearAutoPlay();
        autoPlayIndex = TimeDriver.instance.setTimeOut(() =>
       {
           autoPlayIndex = -1;
           AutoPlay();
       }, 2000);
    }

    void ClearAutoPlay()
    {
        if (autoPlayIndex > 0)
        {
            TimeDriver.instance.clearTimeOut(autoPlayIndex);
        }
        autoPlayIndex = -1;
    }

    /// <summary>
    /// canNext is checked again because a chat, option or transition may have locked input during
    /// the 2 s wait.
    /// </summary>
    void AutoPlay()
    {
        if (!canNext)
        {
            return;
        }

        PlayNextDialog();
    }

    /// <summary>
    /// During a chat the chat component runs its own auto play, so no timer is scheduled here.
    /// </summary>
    void BtnStartAutoPlay()
    {
        m_isAutoPlay = true;
        _model.sure.setActive(false);
        _model.cancel.setActive(true);
        if (weChat != null)
        {
            weChat.IsAutoPlay(m_isAutoPlay);
        }
        else
        {
            TryAutoPlay();
        }
    }

    void BtnCancelAutoPlay()
    {
        m_isAutoPlay = false;
        _model.sure.setActive(true);
        _model.cancel.setActive(false);
        ClearAutoPlay();
        if (weChat != null)
        {
            weChat.IsAutoPlay(m_isAutoPlay);
        }
    }

    /// <summary>
    /// Marks the chapter finished on the player data without touching the UI.
    /// </summary>
    public void EndChapater()
    {
        hme.npcBranch.FinishChapter(m_npcId, m_chapterId);
    }


    private StringBuilder _branchEndOptionSb = new StringBuilder();
    /// <summary>
    /// NPC故事界面打点日志
    /// </summary>
    private void BranchEndLog(int quitType)
    {
        _branchEndOptionSb.Clear();
        if (_branchEndOptions != null && _branchEndOptions.length() > 0)
        {
            for (int i = _branchEndOptions.length() - 1, j = 3; i >= 0 && j > 0; i--, j--)
            {
                if (_branchEndOptionSb.Length > 0)
                {
                    _branchEndOptionSb.Append(";");
                }
                _branchEndOptionSb.Append(_branchEndOptions[i]);
            }
        }

        EventTracker.Instance().Add("chapter_id", m_chapterId)
                                .Add("quit_type", quitType)
                                .Add("cost_time", (DateTime.Now - st).TotalSeconds)
                                .Add("option_set", _branchEndOptionSb.ToString())
                                .LogEvent("npcBranch_end");

        // 个人数据日志上报--游戏玩法通用日志
        EventTracker.Instance().Add("npc_chapter_id", m_chapterId)
                               .Add("quit_type", quitType)
                               .Add("npc_option_set", _branchEndOptionSb.ToString())
                               .Add("npc_time", (DateTime.Now - st).TotalSeconds)
                               .LogEventThinkData("npc_branch_end");
    }

    void OnBranchOptionDiCallback(string optionDi)
    {
        if (_branchEndOptions == null)
        {
            _branchEndOptions = new SList<string>();
        }
        _branchEndOptions.add(optionDi);
    }

    /// <summary>
    /// Locks input until OnWardrobeViewClose, and tells OptionCompleteCallback to defer its jump.
    /// </summary>
    void OptionShowWardrobeCallback(SList<int> shopWardrobeIDs)
    {
        canNext = false;
        _isShowWardrobe = true;
        m_wardrobeView.Open(shopWardrobeIDs);
    }

    /// <summary>
    /// Unlocks input and plays the deferred jump dialog from its first row.
    /// </summary>
    void OnWardrobeViewClose()
    {
        _isShowWardrobe = false;
        canNext = true;
        PlayDialog(_wardrobeBackDialogId, 1);
    }

    /// <summary>
    /// Given to the score panel so that it can restart the story at any position.
    /// </summary>
    public void OnRefreshHandle(int npcId, int chapterId, int dialogId, int dialogIndex)
    {
        m_npcId = npcId;
        m_chapterId = chapterId;
        m_dialogId = dialogId;
        m_dialogIndex = dialogIndex;
        OnShowView();
    }

    /// <summary>
    /// Only accepts a new index while the main dialog of the current chapter is playing. It then
    /// restarts the view at that index.
    /// </summary>
    public void OnRefreshHandleGM(int dialogIndex)
    {
        var chapterConfig = GNPCBranchChapterConfig.getG(m_chapterId);
        if (m_dialogId != chapterConfig.dialogId)
        {
            Ctrl.errorLog($"请选择Id为{m_dialogId}的对话顺序 index");
            return;
        }

        m_dialogIndex = dialogIndex;

        OnShowView();
    }

    /// <summary>
    /// Once the linked gift pack flow has finished while this screen is visible, clears the flag
    /// and fades the options back in.
    /// </summary>
    public void CheckHasGiftPack()
    {
        if (!isShow)
        {
            return;
        }

        if (!_optionGiftPackView.HasGiftPack)
        {
            return;
        }
        _optionGiftPackView.HasGiftPack = false;
        m_optionCom.FadeInAni(null);
    }

    private void OnOptionGiftPackCancel()
    {
        m_optionCom.FadeInAni(null);
    }

    void SetScreenClickActive(bool active)
    {
        GGameC.touch.SetBuildingAndUITouchEnable(active);
    }

    private CanvasGroup _borderCanvasGroup;

    /// <summary>
    /// Fades every pooled NPC view and the border together. The callback runs when the border fade
    /// completes.
    /// </summary>
    void BottomDoFade(float endValue, float duration, Action callback)
    {
        if (npcDialogUis != null)
        {
            for (int i = 0; i < npcDialogUis.Count; i++)
            {
                npcDialogUis[i].NpcDoFade(endValue, duration);
            }
        }

        _borderCanvasGroup.DOFade(endValue, duration).OnComplete(() =>
        {
            callback?.Invoke();
        });
    }

    /// <summary>
    /// Locks touch, pauses auto play and fades the dialog out, and then opens the history view at
    /// the current line. The auto-play state from before the pause is handed over so it can be
    /// restored on close. OnStoryMemoryOpen unlocks touch again.
    /// </summary>
    public void OnClickHistoryBtn()
    {
        SetScreenClickActive(false);
        // 查看文本时暂停故事播放
        bool tempIsAutoPlay = m_isAutoPlay;
        if (m_isAutoPlay)
        {
            BtnCancelAutoPlay();
        }
        BottomDoFade(0f, 0.3f, () =>
        {
            _storyMemory.Open(m_npcId, m_chapterId, tempIsAutoPlay, OnStoryMemoryClose, OnStoryMemoryOpen, memoryData);
        });
    }

    void OnStoryMemoryOpen()
    {
        SetScreenClickActive(true);
    }

    /// <summary>
    /// Fades the dialog back in with touch locked, then unlocks touch and restores the auto-play
    /// state that the history view returns.
    /// </summary>
    void OnStoryMemoryClose(bool isAutoPlay)
    {
        SetScreenClickActive(false);
        BottomDoFade(1f, 0.3f, () =>
        {
            SetScreenClickActive(true);
            if (isAutoPlay)
            {
                BtnStartAutoPlay();
            }
            else
            {
                BtnCancelAutoPlay();
            }
        });
    }
    /// <summary>
    /// Current dialog id and index given to the history view. OnShowView creates it, and each shown
    /// line updates it.
    /// </summary>
    private DIntData memoryData;
}
