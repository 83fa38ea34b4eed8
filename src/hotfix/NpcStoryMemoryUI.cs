/*
 * Builds and shows a scrolling, fading history of the dialog lines in one NPC branch chapter. Open
 * walks the chapter's dialog configs into a list of MemoryItemData. At each option it also walks
 * the branch picked from saved player data. It then gives each row a MemoryItemView and starts a
 * frame callback. That callback lays the rows out on its second tick and, on its third, scrolls to
 * the bottom and starts a per-frame pass that shows only the rows overlapping the viewport. Row
 * GameObjects come from an object pool: views take one on entering the viewport and give it back
 * on leaving or on Close. Init must run before any other call.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix
{
    public class NpcStoryMemoryUI
    {
        private UIElement_npcStoryMemory _element;
        /// <summary>
        /// Length of both the fade-in and the fade-out, in seconds as DOTween takes it.
        /// </summary>
        private float _aniDuration = 0.3f;
        /// <summary>
        /// Stored by Open and handed back unchanged to the close handler when Close runs.
        /// </summary>
        private bool _isAutoPlay;
        private Action<bool> _closeHandler;
        private Action _openHandler;
        private Tweener _tweener;
        private CanvasGroup _canvasGroup;
        private ScrollRect _scrollRect;
        private RectTransform _scrollViewRect;
        /// <summary>
        /// Key is a dialog id and value a dialog index. When a walked dialog id equals the key,
        /// lines with a higher index are left out and the whole walk stops at that branch.
        /// </summary>
        private DIntData _memory;
        /// <summary>
        /// One row of the history: the dialog line it came from, the speaker name for NPC lines,
        /// the row style and the localized text.
        /// </summary>
        private struct MemoryItemData
        {
            public int DialogId;
            public int DialogIndex;
            public string NpcName;
            public MemoryType Type;
            public string Content;

            public override string ToString()
            {
                return $"DialogId{DialogId}, DialogIndex{DialogIndex}, Content{Content}";
            }

            /// <summary>
            /// Estimates a row's pixel height from the character count, with fixed characters per
            /// row and per-style spacing.
            /// </summary>
            public int CalculationHeightForContent()
            {
                int countPerRow = 18;
                int contentHeight = 30;
                int lineHeight = 15;
                int padding = 10;
                int marginY = 10;
                int margin = 0;
                if (Type == MemoryType.VoiceOver)
                {
                    countPerRow = 20;
                    contentHeight = 30;
                }
                else
                {
                    countPerRow = 18;
                    contentHeight = 38;
                    padding = 20;
                    marginY = 30;
                    lineHeight = 19;
                    margin = 60;
                }
                // Ceiling division: a partial last row still counts as a full row.
                var remainder = Content.Length % countPerRow;
                int row = Content.Length / countPerRow;
                if (remainder > 0)
                {
                    row += 1;
                }
                // For example, a 45-character VoiceOver row gives 3 rows: 3*30 + 2*15 + 10 + 10 +
                // 0 = 140. An 18-character NPC row gives 1 row: 38 + 0 + 20 + 30 + 60 = 148. Empty
                // content gives 0 rows, so the result is padding + marginY + margin - lineHeight.
                return row * contentHeight + (row - 1) * lineHeight + padding + marginY + margin;
            }
        }

        /// <summary>
        /// Built in the same order as _memoryItemViews, so index i of one matches index i of the
        /// other.
        /// </summary>
        private List<MemoryItemData> _memoryItemDatas;
        private List<MemoryItemView> _memoryItemViews;
        private int _chapterId;
        private int _npcId;
        private GNPCBranchChapterConfig _chapterConfig;
        private List<GNPCBranchDialogConfig> _tempDialogConfigs = new List<GNPCBranchDialogConfig>();
        /// <summary>
        /// Open is the first enum member and so the default, which lets the first Open call pass
        /// its guard.
        /// </summary>
        private UIState _uiState;
        /// <summary>
        /// Frame-timer keys: -1 means no timer is registered, and the clear helpers act only on
        /// keys above 0.
        /// </summary>
        private int _timeKey = -1;
        private int _updateTimeKey = -1;
        /// <summary>
        /// Counts OnFrame ticks since ShowMemoryList reset it to 0.
        /// </summary>
        private int _timeCount = -1;
        private float _contentPosY;
        /// <summary>
        /// _contentPosTopY and _contentPosBottomY bound the visible window in content coordinates;
        /// _contentHeight collects item heights plus gaps during layout.
        /// </summary>
        private float _contentPosBottomY;
        private float _contentPosTopY;
        private float _contentHeight;
        private float _showHeight;
        private float _tempContentPosy;
        private ObjectPool<UIElement_npcStoryMemoryItem> _elementObjectPool;
        private enum UIState
        {
            Open,
            Ani,
            Close
        }

        /// <summary>
        /// Wires the mask button to the animated close, hides the panel and its template row, and
        /// sets up the row pool whose release destroys the GameObject.
        /// </summary>
        public void Init(UIElement_npcStoryMemory element)
        {
            _element = element;

            _element.btnMask.click = OnBtnMaskClick;
            _canvasGroup = _element.memory.gameObject.GetComponent<CanvasGroup>();
            _memoryItemDatas = new List<MemoryItemData>();
            SetActive(false);
            _memoryItemViews = new List<MemoryItemView>();
            _element.memoryItem.gameObject.SetActive(false);
            _scrollRect = _element.scrollView.transform.GetComponent<ScrollRect>();
            _scrollViewRect = _element.scrollView.transform;
            _elementObjectPool = new ObjectPool<UIElement_npcStoryMemoryItem>(OnCreateMemoryElement);
            _elementObjectPool.setReleaseFunc(OnReleaseMemoryElement);
        }

        public void Open(int npcId,int chapterId, bool isAutoPlay,Action<bool> closeHandler,Action openHandler,DIntData memory)
        {
            // A second Open during a fade is ignored, so the handlers and ids of a running
            // animation are not replaced.
            if (_uiState == UIState.Ani)
            {
                return;
            }
            
            _uiState = UIState.Ani;
            _npcId = npcId;
            _chapterId = chapterId;
            _isAutoPlay = isAutoPlay;
            _closeHandler = closeHandler;
            _openHandler = openHandler;
            SetActive(true);
            _memory = memory;
            // Must be loaded before ShowMemoryList, which reads dialogId from it.
            _chapterConfig = GNPCBranchChapterConfig.getG(_chapterId);
            ShowMemoryList();
            OpenAni();
        }

        /// <summary>
        /// Ends the panel at once, with no fade. It kills any running tween, returns every shown
        /// row to the pool, then reports the auto-play flag to the caller.
        /// </summary>
        public void Close()
        {
            _uiState = UIState.Close;
            SetActive(false);
            CheckTweener();
            RecycleAllElement();
            _closeHandler?.Invoke(_isAutoPlay);
        }

        /// <summary>
        /// Stops the per-frame viewport pass started by RefreshMemoryView.
        /// </summary>
        private void ClearUpdateTimeKey()
        {
            if (_updateTimeKey > 0)
            {
                TimeDriver.instance.clearFrame(_updateTimeKey);
                _updateTimeKey = -1;
            }
        }
        
        /// <summary>
        /// Stops the layout callback OnFrame started by ShowMemoryList.
        /// </summary>
        private void ClearDailyTimeKey()
        {
            if (_timeKey > 0)
            {
                TimeDriver.instance.clearFrame(_timeKey);
                _timeKey = -1;
            }
        }

        /// <summary>
        /// Drops the views, empties the pool and stops both frame timers. The panel cannot be used
        /// after this.
        /// </summary>
        public void OnDispose()
        {
            if (_memoryItemViews != null)
            {
                _memoryItemViews.Clear();
            }
            _elementObjectPool.clear();
            ClearUpdateTimeKey();
            ClearDailyTimeKey();
        }

        /// <summary>
        /// Fades the canvas group from its current alpha to 1. Only on completion does the state
        /// become Open, so a mask click during the fade-in is ignored by CloseAni.
        /// </summary>
        private void OpenAni()
        {
            CheckTweener();

            _tweener = _canvasGroup.DOFade(1, _aniDuration).OnComplete(() =>
            {
                _uiState = UIState.Open;
                _openHandler?.Invoke();
            }).OnKill(() =>
            {
                _tweener = null;
            });
        }

        /// <summary>
        /// Fades out and then calls Close. It does nothing while another fade runs.
        /// </summary>
        private void CloseAni()
        {
            if (_uiState == UIState.Ani)
            {
                return;
            }
            _uiState = UIState.Ani;
            CheckTweener();
            // Timers are stopped before the fade so rows stop toggling while the panel disappears.
            ClearDailyTimeKey();
            ClearUpdateTimeKey();
            _tweener = _canvasGroup.DOFade(0, _aniDuration).OnComplete(() =>
            {
                Close();
            }).OnKill(() =>
            {
                _tweener = null;
            });
        }

        public void SetActive(bool active)
        {
            _element.setActive(active);
        }

        private void OnBtnMaskClick()
        {
            CloseAni();
        }

        /// <summary>
        /// Kills only a tween still playing; OnKill then clears _tweener.
        /// </summary>
        private void CheckTweener()
        {
            if (_tweener != null && _tweener.IsPlaying())
            {
                _tweener.Kill();
            }
        }

        /// <summary>
        /// Save key for the long value stored per option choice, e.g. option 12 choice 1 gives
        /// "npcBranchOption_12_1".
        /// </summary>
        private string GetOptionSaveKey(int optionId,int index)
        {
            return "npcBranchOption_" + optionId + "_" + index;
        }

        /// <summary>
        /// Rebuilds the row data for the chapter, creates the views, then schedules layout on later
        /// frames. It walks dialog indices 1, 2, 3… of the chapter until a config lookup returns
        /// null.
        /// </summary>
        private void ShowMemoryList()
        {
            _memoryItemDatas.Clear();
            _memoryItemViews.Clear();
            int chapterDialogId = _chapterConfig.dialogId;
            var nextDialogConfig = GNPCBranchDialogConfig.getG(chapterDialogId,1);
            int branchDialogIndex = 1;
            _tempDialogConfigs.Clear();
            // True only when the memory limit refers to the chapter's own dialog rather than a
            // branch.
            bool isBuildBranch = _chapterConfig.dialogId == _memory.key;
            while (nextDialogConfig != null)
            {
                if (isBuildBranch && nextDialogConfig.index > _memory.value)
                {
                    break;
                }
                // Lines with a transition effect or a wechat id produce no row but still advance
                // the index.
                if (nextDialogConfig.transforEffect > 0 || nextDialogConfig.wechatId > 0)
                {
                    branchDialogIndex++;
                    nextDialogConfig = GNPCBranchDialogConfig.getG(chapterDialogId,branchDialogIndex);
                    continue;
                }

                // Option lines add the chosen option's text as a row and then continue into the
                // dialog of the chosen branch.
                if (nextDialogConfig.optionId > 0)
                {
                    var optionConfig = GNPCBranchOptionConfig.getG(nextDialogConfig.optionId);
                    int optionIndex = 0;
                    // Choice 0 is checked first. If it has a change, its saved value is the one to
                    // beat; otherwise -1 marks that no choice has been found yet.
                    bool hasLocalChange = HGameC.player.npcBranch.CheckBranchOptionHasChange(optionConfig.npcId, nextDialogConfig.optionId, optionIndex);
                    long localStoryStepElapsedTime = 1;
                    if (hasLocalChange)
                    {
                        localStoryStepElapsedTime = HGameC.playerSave.getStringLong(GetOptionSaveKey(nextDialogConfig.optionId, optionIndex));
                    }
                    else
                    {
                        optionIndex = -1;
                    }
                    
                    // Keeps the changed choice with the largest saved value; ties keep the earlier
                    // index. For example, choice 0 unchanged, choice 1 saved 500 and choice 2
                    // saved 800 give choice 2.
                    for (int i = 1; i < optionConfig.transforDialogId.Length; i++)
                    {
                        bool hasTempChange = HGameC.player.npcBranch.CheckBranchOptionHasChange(optionConfig.npcId, nextDialogConfig.optionId, i);
                        long tempStoryStepElapsedTime = 1;
                        if (hasTempChange)
                        {
                            tempStoryStepElapsedTime = HGameC.playerSave.getStringLong(GetOptionSaveKey(nextDialogConfig.optionId, i));
                            if (optionIndex == -1)
                            {
                                optionIndex = i;
                                localStoryStepElapsedTime = tempStoryStepElapsedTime;
                            }
                            if (tempStoryStepElapsedTime > localStoryStepElapsedTime)
                            {
                                optionIndex = i;
                                localStoryStepElapsedTime = tempStoryStepElapsedTime;
                            }
                        }
                    }

                    // With no changed choice at all, choice 0 is shown.
                    if (optionIndex == -1)
                    {
                        optionIndex = 0;
                    }
                    
                    var nextDialogId = optionConfig.transforDialogId[optionIndex];
                    CreateMemoryOptionItem(optionConfig.optionTxt[optionIndex],nextDialogConfig);
                    // When the chosen branch is the memory branch, the walk ends there, because
                    // lines after the remembered point have not been reached yet.
                    var hasNext = BranchDialogOrder(nextDialogId,_memory);
                    if (hasNext)
                    {
                        break;
                        
                    }
                }
                else
                {
                    CreateMemoryItem(nextDialogConfig);
                    _tempDialogConfigs.Add(nextDialogConfig);
                }
                branchDialogIndex++;
                nextDialogConfig = GNPCBranchDialogConfig.getG(chapterDialogId,branchDialogIndex);
            }
            
            // Views only hold data here; sizes and pooled elements come later from OnFrame and the
            // viewport pass.
            for (int i = 0; i < _memoryItemDatas.Count; i++)
            {
                GetOrCreatMemoryItemView().SetInfo(_memoryItemDatas[i]);
            }

            // Layout adds onto _contentHeight, so it must start at 0 before OnFrame runs
            // ShowMemoryView.
            _contentHeight = 0;
            _timeCount = 0;
            ClearDailyTimeKey();
            _timeKey = TimeDriver.instance.setFrame(OnFrame);
        }

        /// <summary>
        /// Adds a row for each line of branch dialog id, starting at index 1. It stops at the first
        /// wechat line, at a null config, or, if this is the memory branch, past the remembered
        /// index. It returns whether it was the memory branch.
        /// </summary>
        private bool BranchDialogOrder(int id, DIntData memoryData)
        {
            int memoryBranchDialogId = id;
            //记忆的分支对话配置
            var memoryDialogConfig = GNPCBranchDialogConfig.getG(memoryBranchDialogId,1);
            int memoryDialogIndex = 1;
            bool isMemoryBranch = id == memoryData.key;
            while (memoryDialogConfig != null)
            {
                // A wechat line ends the branch walk here, whereas in the chapter walk it is only
                // skipped.
                if (memoryDialogConfig.wechatId > 0)
                {
                    break;
                }
                if (isMemoryBranch && memoryDialogConfig.index > memoryData.value)
                {
                    break;
                }
                if (memoryDialogConfig.transforEffect > 0 || memoryDialogConfig.wechatId > 0)
                {
                    memoryDialogIndex++;
                    memoryDialogConfig = GNPCBranchDialogConfig.getG(memoryBranchDialogId,memoryDialogIndex);
                    continue;
                }
                    
                CreateMemoryItem(memoryDialogConfig);
                _tempDialogConfigs.Add(memoryDialogConfig);
                memoryDialogIndex++;
                memoryDialogConfig = GNPCBranchDialogConfig.getG(memoryBranchDialogId,memoryDialogIndex);
            }

            return isMemoryBranch;
        }

        /// <summary>
        /// Option choices are always shown in the VoiceOver style, with no speaker name.
        /// </summary>
        private void CreateMemoryOptionItem(string content, GNPCBranchDialogConfig config)
        {
            MemoryItemData memoryItemData = new MemoryItemData();
            memoryItemData.Type = MemoryType.VoiceOver;
            memoryItemData.Content = LanguageConfig.getText(content);
            memoryItemData.DialogId = config.id;
            memoryItemData.DialogIndex = config.index;
            _memoryItemDatas.Add(memoryItemData);
        }

        /// <summary>
        /// Lines with no NPC id become VoiceOver rows; others show the NPC's name in one of two
        /// talk styles.
        /// </summary>
        private void CreateMemoryItem(GNPCBranchDialogConfig config)
        {
            MemoryItemData memoryItemData = new MemoryItemData();
            //旁白
            if (config.npcID > 0)
            {
                var npcConfig = GGameNPCConfig.getG(config.npcID);
                // NPC id 37 gets the OweTalk style and every other NPC gets OtherTalk.
                memoryItemData.Type = config.npcID == 37 ? MemoryType.OweTalk : MemoryType.OtherTalk;
                memoryItemData.NpcName = npcConfig.name;
            }
            else
            {
                memoryItemData.Type = MemoryType.VoiceOver;
            }
            memoryItemData.Content = LanguageConfig.getText(config.talk);
            memoryItemData.DialogId = config.id;
            memoryItemData.DialogIndex = config.index;
            _memoryItemDatas.Add(memoryItemData);
        }

        /// <summary>
        /// Assigns each view its height and position in list order; this order is what gives the
        /// rows their top-to-bottom stacking. It then sizes the content to the total height and
        /// rebuilds the layout right away.
        /// </summary>
        private void ShowMemoryView()
        {
            for (int i = 0; i < _memoryItemViews.Count; i++)
            {
                _memoryItemViews[i].CalculationHeight();
            }
            _element.memoryItemContent.transform.sizeDelta = new Vector2(797, _contentHeight);
            LayoutRebuilder.ForceRebuildLayoutImmediate(_element.memoryItemContent.transform);
        }

        /// <summary>
        /// Sets up scrolling once the layout is in place, starting at the bottom of the history.
        /// </summary>
        private void RefreshMemoryView()
        {
            InitScrollView();
            _showHeight = _scrollViewRect.rect.height;
            // Scrolls to the end, e.g. content 1200 high in a 600 viewport gives y = 600. Content
            // shorter than the viewport clamps to 0.
            _contentPosY = _element.memoryItemContent.transform.sizeDelta.y - _showHeight;
            if (_contentPosY < 0)
            {
                _contentPosY = 0;
            }
            _element.memoryItemContent.transform.anchoredPosition = new Vector2(0,_contentPosY);
            ClearUpdateTimeKey();
            _updateTimeKey = TimeDriver.instance.setFrame(OnUpdateRefreshView);
        }

        private void InitScrollView()
        {
            _contentPosY = 0;
            _contentPosBottomY = 0;
            _contentPosTopY = 0;
            _contentHeight = 0;
            _showHeight = 0;
            // Refreshes happen only after the content has moved more than 20 since the last
            // refresh. Starting far from any position makes the first frame always refresh.
            _tempContentPosy = float.MaxValue;
        }

        /// <summary>
        /// Runs every frame and recomputes the visible window. Row visibility is updated only when
        /// the content has moved more than 20 since the last update.
        /// </summary>
        private void OnUpdateRefreshView(int obj)
        {
            _contentPosY = _element.memoryItemContent.transform.anchoredPosition.y;
            _contentPosBottomY = _contentPosY + _showHeight;
            _contentPosTopY = _contentPosY;
            if (Math.Abs(_tempContentPosy - _contentPosY)> 20)
            {
                _tempContentPosy = _contentPosY;
                UpdateRefreshMemoryView();
            }
        }

        /// <summary>
        /// A row is shown when its span from top to bottom gap overlaps the window, and hidden
        /// otherwise.
        /// </summary>
        private void UpdateRefreshMemoryView()
        {
            for (int i = 0; i < _memoryItemViews.Count; i++)
            {
                if (_memoryItemViews[i].GetCheckPositionTopY() < _contentPosBottomY &&
                    _memoryItemViews[i].GetCheckPositionBottomY() > _contentPosTopY)
                {
                    _memoryItemViews[i].DynamicShow();
                }
                else
                {
                    _memoryItemViews[i].DynamicHide();
                }
            }
        }

        /// <summary>
        /// The first tick does nothing, the second lays out the rows, and the third stops this
        /// timer and sets up scrolling; _timeCount keeps rising but those ticks never come.
        /// </summary>
        private void OnFrame(int obj)
        {
            if (_timeCount == 1)
            {
                ShowMemoryView();
            }

            if (_timeCount == 2)
            {
                ClearDailyTimeKey();
                RefreshMemoryView();
            }
            
            _timeCount++;
        }

        /// <summary>
        /// Always creates a new view; views are dropped only when ShowMemoryList or OnDispose
        /// clears the list.
        /// </summary>
        private MemoryItemView GetOrCreatMemoryItemView()
        {
            MemoryItemView item = new MemoryItemView(this);
            _memoryItemViews.Add(item);
            return item;
        }

        /// <summary>
        /// Clones the hidden template under the content node and names the clone by the child count
        /// after adding it.
        /// </summary>
        private UIElement_npcStoryMemoryItem OnCreateMemoryElement()
        {
            var itemGo = GameObject.Instantiate(_element.memoryItem.gameObject,_element.memoryItemContent.transform);
            var item = new UIElement_npcStoryMemoryItem();
            item.init(itemGo);
            itemGo.name = _element.memoryItemContent.transform.childCount.ToString();
            return item;
        }

        private void OnReleaseMemoryElement(UIElement_npcStoryMemoryItem obj)
        {
            GameObject.Destroy(obj.gameObject);
        }

        /// <summary>
        /// Takes an element from the pool, creating one through OnCreateMemoryElement when needed,
        /// and makes it visible.
        /// </summary>
        private UIElement_npcStoryMemoryItem GetOrCreateElement()
        {
            UIElement_npcStoryMemoryItem item = _elementObjectPool.getOne();
            item.setActive(true);
            return item;
        }

        /// <summary>
        /// Hides the element before pooling it, so pooled rows never stay on screen.
        /// </summary>
        private void RecycleElement(UIElement_npcStoryMemoryItem item)
        {
            item.setActive(false);
            _elementObjectPool.back(item);
        }

        /// <summary>
        /// Hides every view, which returns each pooled element it still holds.
        /// </summary>
        private void RecycleAllElement()
        {
            for (int i = 0; i < _memoryItemViews.Count; i++)
            {
                _memoryItemViews[i].DynamicHide();
            }
        }

        /// <summary>
        /// Stacks rows with a 70 gap. For heights 140 then 148, the first returns 0 and the total
        /// becomes 140; the second returns 210 and the total becomes 358.
        /// </summary>
        public float GetContentPositionY(int itemHeight)
        {
            float positionY = 0;
            if (_contentHeight <= 0)
            {
                positionY = 0;
                _contentHeight += itemHeight;
            }
            else
            {
                positionY = _contentHeight + 70;
                _contentHeight += itemHeight + 70;
            }
            return positionY;
        }

        /// <summary>
        /// Layout record for one row that borrows a pooled element only while it is inside the
        /// viewport.
        /// </summary>
        private class MemoryItemView
        {
            private UIElement_npcStoryMemoryItem _element;
            private Vector2 _size;
            private Vector2 _position;
            private MemoryItemData _itemData;
            private bool _isActive;
            private NpcStoryMemoryUI _storyMemory;
            public float PositionY;
            public int Height;
            /// <summary>
            /// Same 70 gap as GetContentPositionY, counted as part of the row when testing
            /// visibility.
            /// </summary>
            private float _offset = 70;
            private float _positionTopY;
            private float _positionBottomY;
            private bool _isShow;
            private bool _isRecycle;
            private System.Text.StringBuilder _talkBuilder = new System.Text.StringBuilder(500);

            /// <summary>
            /// _position.y is stored negated, so this returns PositionY, the distance from the
            /// content top.
            /// </summary>
            public float GetCheckPositionTopY()
            {
                _positionTopY = -_position.y;
                return _positionTopY;
            }

            /// <summary>
            /// Works out to PositionY + Height + 70, the bottom of the row including the gap below
            /// it.
            /// </summary>
            public float GetCheckPositionBottomY()
            {
                _positionBottomY = -(_position.y - Height - _offset);
                return _positionBottomY;
            }
            
            public MemoryItemView(NpcStoryMemoryUI storyMemory)
            {
                _storyMemory = storyMemory;
            }

            public void SetInfo(MemoryItemData itemData)
            {
                _itemData = itemData;
            }

            /// <summary>
            /// Turns on exactly one of the three child layouts to match the row type, then fills
            /// its text and, for NPC rows, its name.
            /// </summary>
            private void RefreshView()
            {
                if (_itemData.Type == MemoryType.OweTalk)
                {
                    _element.ownItem.setActive(true);
                    _element.otherItem.setActive(false);
                    _element.voiceOverItem.setActive(false);
                    ShowContent(_element.ownContent, _itemData.Content);
                    _element.ownName.setString(_itemData.NpcName);
                    return;
                }
                if (_itemData.Type == MemoryType.OtherTalk)
                {
                    _element.ownItem.setActive(false);
                    _element.otherItem.setActive(true);
                    _element.voiceOverItem.setActive(false);
                    ShowContent(_element.otherContent, _itemData.Content);
                    _element.otherName.setString(_itemData.NpcName);
                    return;
                }

                _element.ownItem.setActive(false);
                _element.otherItem.setActive(false);
                _element.voiceOverItem.setActive(true);
                ShowContent(_element.voiceOverContent, _itemData.Content);
            }

            /// <summary>
            /// Runs the text through replaceText, then removes every span from '&lt;' to the next
            /// '&gt;', markers included. A '&gt;' with no '&lt;' before it is kept, and text after
            /// an unclosed '&lt;' is dropped.
            /// </summary>
            private void ShowContent(UIText text,string content)
            {
                _talkBuilder.Clear();
                content = BaseC.logic.replaceText(21, content, null);
                bool hasRemain = false;
                for (int i = 0; i < content.Length; i++)
                {
                    if (content[i].Equals('<'))
                    {
                        hasRemain = true;
                        continue;
                    }
                    if (hasRemain)
                    {
                        if (content[i].Equals('>'))
                        {
                            hasRemain = false;
                            continue;
                        }
                    }
                    else
                    {
                        _talkBuilder.Append(content[i]);    
                    }
                }

                text.setString(_talkBuilder.ToString());
            }
            
            /// <summary>
            /// Must be called in list order during ShowMemoryView, because each call adds onto the
            /// parent's running height.
            /// </summary>
            public void CalculationHeight()
            {
                int height = _itemData.CalculationHeightForContent();
                _size = new Vector2(750,height);
                PositionY = _storyMemory.GetContentPositionY(height);
                Height = height;
                // The 22 x-offset indents the row, and y is negated because the rows stack
                // downward from the content top.
                _position = new Vector2(22,-PositionY);
            }
            
            /// <summary>
            /// Takes an element only on the change from hidden to shown, so repeated calls while
            /// visible reuse it.
            /// </summary>
            public void DynamicShow()
            {
                if (_isShow == false)
                {
                    _element = _storyMemory.GetOrCreateElement();
                    _element.transform.anchoredPosition = _position;
                    _isRecycle = false;
                    RefreshView();
                }

                _isShow = true;
            }

            /// <summary>
            /// _isRecycle keeps the same element from being returned to the pool twice. The field
            /// still refers to the element after it is returned, and DynamicShow replaces it.
            /// </summary>
            public void DynamicHide()
            {
                _isShow = false;
                if (_element != null && !_isRecycle)
                {
                    _isRecycle = true;
                    _storyMemory.RecycleElement(_element);
                }
            }

           
        }

        /// <summary>
        /// Row styles: VoiceOver for narration and option text, OweTalk for NPC 37, OtherTalk for
        /// other NPCs.
        /// </summary>
        public enum MemoryType
        {
            VoiceOver,
            OweTalk,
            OtherTalk
        }
    }
}
