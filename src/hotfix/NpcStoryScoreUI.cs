/*
 * Runs a chapter rating screen for an NPC branch story. Init wires one star item per star button
 * and caches the starting layout positions. Open then fills in the chapter text, sets up the
 * next-chapter or urge buttons, shows the saved score and lays out tag buttons in rows. If the
 * chapter has no score yet, a fade-in animation enables the stars; a star click submits the score,
 * animates the stars and then slides in the tags. Up to three selected tags are submitted and
 * logged when Close runs or the fans button is pressed, and _scoreSequence holds whichever
 * animation is current so Close can stop it.
 */
using System;
using DG.Tweening;
using ShineEngine;
using System.Linq;
using System.Text;
using GamePlus.manager;
using DG.Tweening.Core;
using GamePlus.Analysis;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Playables;
using Newtonsoft.Json;
using Tripeaks.Utils;

namespace hotfix
{
    public class NpcStoryScoreUI
    {
        private UIElement_npcStoryScore _model;
        int _npcId;
        int _chapterId;
        GNPCBranchPlotConfig _plotConfig;
        Sequence _scoreSequence;
        /// <summary>
        /// Indices of the tags picked in this session. Open clears it, and OnBtnTagClick keeps it
        /// at three entries or fewer.
        /// </summary>
        IntSet _tags;
        /// <summary>
        /// Reused across Opens. It grows to fit the current chapter's tag count but never shrinks;
        /// extra items are hidden in InitTags.
        /// </summary>
        TagItem[] _tagItems;
        /// <summary>
        /// Row containers cloned from tagRow on demand. They are kept across Opens and reused at
        /// the Y offset where each was first created.
        /// </summary>
        SList<Transform> _tagRows;
        StarItem[] _starItems;
        /// <summary>
        /// Starting anchored positions captured in Init. Open restores them because the enter and
        /// tag animations leave both groups 200 units lower.
        /// </summary>
        Vector2 _scorePos;
        Vector2 _tagPos;
        int _nextChapterId;
        GNPCBranchChapterConfig _nextChapterConfig;
        /// <summary>
        /// These initializers read HGameC.player when the instance is built, so the player must
        /// already exist at that point.
        /// </summary>
        NpcBranchPart _npcBranchPart = HGameC.player.npcBranch;
        HPlayer _hme = HGameC.player;
        /// <summary>
        /// A throttle shared by every button handler. A click is ignored until isOver is true, and
        /// each accepted click restarts it.
        /// </summary>
        TimePassData _clickTimePassData = TimePassData.createForOver(100);
        /// <summary>
        /// Called as (npcId, chapterId, dialogId, dialogIndex) to move on into a chapter's dialog;
        /// this class always passes 1 as the index.
        /// </summary>
        Action<int, int, int, int> _dialogRefreshHandler;
        /// <summary>
        /// Reused buffer for the comma-joined tag text that goes into the analytics events.
        /// </summary>
        StringBuilder tagSb = new StringBuilder();

        /// <summary>
        /// Must run once before Open. Star indices follow the order GetComponentsInChildren
        /// returns, and each index plus one later becomes the submitted score. The highlighted tag
        /// sprite is read from Img_TagHigh here so every TagItem can share it.
        /// </summary>
        public void Init(UIElement_npcStoryScore modelNpcStoryScore, Action<int, int, int, int> dialogRefresh)
        {
            _tags = new IntSet();
            _model = modelNpcStoryScore;
            _dialogRefreshHandler = dialogRefresh;
            SetActive(false);
            var starButtons = _model.starRoot.transform.GetComponentsInChildren<UnityEngine.UI.Button>();
            _starItems = new StarItem[starButtons.Length];
            for (int i = 0; i < starButtons.Length; i++)
            {
                _starItems[i] = new StarItem(starButtons[i].gameObject, i, OnBtnStarClick);
            }
            _scorePos = _model.scoreGroup.transform.anchoredPosition;
            _tagPos = _model.tagGroup.transform.anchoredPosition;
            _model.btn_Fans.click = OnBtnFansClick;
            _tagHighSprite = _model.Img_TagHigh.image.sprite;
        }

        /// <summary>
        /// _npcId and _chapterId are set before SetBtnNextChapterInfo and the score lookups because
        /// those calls read the fields.
        /// </summary>
        public void Open(int npcId, int chapterId)
        {
            SetActive(true);
            _npcId = npcId;
            _chapterId = chapterId;
            var config = GNPCBranchChapterConfig.getG(chapterId);
            _tags.clear();
            //顶部tips
            _model.text_tips.setString(GTextEnum.NpcStoryScoreTitle);
            //界面按钮
            _model.btn_Fans.setTextString(GTextEnum.NpcStoryScoreGoToFans);
            //章节信息
            _model.Text_chapter.setString($"Chapter {chapterId}");
            _model.Text_title.setString(config.chapter_name);
            _model.Text_title0.setString(config.chapter_name);
            // Undo the 200-unit offsets left by the enter or tag animations of an earlier Open.
            _model.scoreGroup.transform.anchoredPosition = _scorePos;
            _model.tagGroup.transform.anchoredPosition = _tagPos;
            SetBtnNextChapterInfo();
            //评分信息
            var score = _npcBranchPart.GetMyChapterScore(_npcId, _chapterId);
            // ShowScore also turns off star interaction, so on a rated chapter the stars stay
            // locked.
            ShowScore((int)score);
            InitTags();
            // A positive saved score means the chapter is already rated: the tag group appears at
            // once, fully visible, and SetTags restores the saved tags. Otherwise the tags stay
            // hidden until a star is chosen.
            if (score > 0)
            {
                _model.tagGroup.setActive(true);
                var tagCanvasGroup = _model.tagGroup.gameObject.GetComponent<CanvasGroup>();
                tagCanvasGroup.alpha = 1;
                tagCanvasGroup.interactable = true;
                SetTags();
            }
            else
            {
                _model.tagGroup.setActive(false);
                OnEnterAni();
            }
            EventTracker.Instance().Add("chapter_id", _chapterId).LogEvent("npcBranch_enter");
            EventTracker.Instance().Add("npc_chapter_id", this._chapterId).LogEventThinkData("npc_branch_enter");
            //NPC评价
            _model.Image_draw.load(config.chapterScoreIcon);
        }

        /// <summary>
        /// Drops the score group 200 units and makes the mask and score group transparent, then
        /// fades both in over 0.5 s. The stars become clickable only when the fade completes. The
        /// score group stays lowered here; ShowTagAni later tweens its local Y back toward
        /// _scorePos.y.
        /// </summary>
        void OnEnterAni()
        {
            //评分情况      
            _model.scoreGroup.transform.anchoredPosition = new Vector2(_scorePos.x, _scorePos.y - 200);
            var color = _model.mask.image.color;
            _model.mask.image.color = new Color(color.r, color.g, color.b, 0);
            var scoreCanvasGroup = _model.scoreGroup.gameObject.GetComponent<CanvasGroup>();
            scoreCanvasGroup.alpha = 0;
            float duration = 0.5f;
            _scoreSequence = DOTween.Sequence();
            _scoreSequence.Join(_model.mask.image.DOFade(1, duration));
            _scoreSequence.Join(scoreCanvasGroup.DOFade(1, duration));
            _scoreSequence.OnComplete(() =>
            {
                SetScoreInteraction(true);
            });
            // Clearing the field on kill lets Close's IsPlaying check skip this sequence once it
            // has ended.
            _scoreSequence.OnKill(() =>
            {
                _scoreSequence = null;
            });
        }

        /// <summary>
        /// The early return on an inactive model means a second Close does not submit or log the
        /// tags again. pathIndex is logged as button_click; the next-chapter paths in this class
        /// pass 3.
        /// </summary>
        public void Close(int pathIndex)
        {
            if (!_model.gameObject.activeSelf)
                return;
            // Killing a running sequence stops its completion callbacks, such as ShowTagAni or
            // re-enabling input, from acting on a closed screen.
            if (_scoreSequence != null && _scoreSequence.IsPlaying())
            {
                _scoreSequence.Kill();
            }
            CheckAndSubmitTags(pathIndex);
            SetActive(false);
        }

        /// <summary>
        /// Submits to the branch part only when at least one tag is chosen. The analytics events
        /// are always logged, with an empty tag_set when nothing is chosen. _tags is not cleared
        /// here; Open clears it.
        /// </summary>
        private void CheckAndSubmitTags(int pathIndex)
        {
            // 标签提交
            tagSb.Clear();
            if (_tags.Count > 0)
            {
                _npcBranchPart.SubmitTag(_npcId, _chapterId, _tags);
                var config = GNPCBranchChapterConfig.getG(_chapterId);
                // Builds the tag config strings joined by commas, in the order forEach yields the
                // indices; for example, indices 0 and 2 over tags a, b, c give "a,c".
                _tags.forEach(index =>
                {
                    
                    if (tagSb.Length == 0)
                    {
                        tagSb.Append(config.tag[index]);
                    }
                    else
                    {
                        tagSb.Append(",");
                        tagSb.Append(config.tag[index]);
                    }
                });
                Ctrl.log("选择的标签为：", tagSb.ToString());
            }
            EventTracker.Instance().Add("chapter_id", _chapterId)
                .Add("button_click", pathIndex)
                .Add("tag_set", tagSb.ToString()).LogEvent("npcBranch_tag");
            EventTracker.Instance().Add("npc_chapter_id", _chapterId)
                .Add("tag_set", tagSb.ToString()).Add("button_click", pathIndex)
                .LogEventThinkData("npc_branch_tag");
        }

        public void SetActive(bool active)
        {
            _model.setActive(active);
        }

        private void SetScoreInteraction(bool able)
        {
            for (int i = 0; i < _starItems.Length; i++)
            {
                _starItems[i].SetInteraction(able);
            }
        }

        private void SetTagInteraction(bool able)
        {
            for (int i = 0; i < _tagItems.Length; i++)
            {
                _tagItems[i].SetInteraction(able);
            }
        }

        /// <summary>
        /// Star i is lit when score &gt;= i + 1; for example, a score of 3 lights indices 0 to 2.
        /// Each star is also reset to scale 1, made non-interactive and has its effect hidden.
        /// </summary>
        void ShowScore(int score)
        {
            for (int i = 0; i < _starItems.Length; i++)
            {
                _starItems[i].Show();
                _starItems[i].SetState(score >= i + 1);
            }
        }

        /// <summary>
        /// Builds or reuses one TagItem per tag in the chapter config and flows them left to right
        /// into rows. Each item starts unselected and non-interactive, and SetTags or ShowTagAni
        /// enable input later.
        /// </summary>
        void InitTags()
        {
            var config = GNPCBranchChapterConfig.getG(_chapterId);
            if (_tagItems == null)
            {
                _tagItems = new TagItem[config.tag.Length];
                _tagRows = new SList<Transform>();
            }
            else
            {
                // The array only grows, and existing items are copied over so the buttons already
                // built are kept.
                if (config.tag.Length > _tagItems.Length)
                {
                    TagItem[] tempTagItems = new TagItem[config.tag.Length];
                    for (int i = 0; i < _tagItems.Length; i++)
                    {
                        tempTagItems[i] = _tagItems[i];
                    }

                    _tagItems = tempTagItems;
                }
            }
             
            float startX = 0;
            float disY = 0;
            // This default of 20 is replaced at once by the HorizontalLayoutGroup spacing of the
            // tagRow template.
            float tagSpace = 20;
            float tagGroupRowSpace = 100;
            var groupWidth = _model.tagRoot.transform.sizeDelta.x;
            tagSpace = _model.tagRow.gameObject.GetComponent<HorizontalLayoutGroup>().spacing;
            int rowIndex = 0;
            for (int i = 0; i < _tagItems.Length; i++)
            {
                // Items left over from a chapter with more tags are hidden and skipped.
                if (i > config.tag.Length - 1)
                {
                    _tagItems[i].SetActive(false);
                    continue;
                }
                if (_tagItems[i] == null)
                {
                    _tagItems[i] = new TagItem(_model.btn_Tag, _model.tagRoot, OnBtnTagClick, _tagHighSprite);
                }

                _tagItems[i].SetActive(true);
                _tagItems[i].SetInteraction(false);
                _tagItems[i].SetText(i, config.tag[i]);
                var tagWidth = _tagItems[i].GetTagWidth();
                // Spacing is added only before a tag that follows another one on the same row.
                if (startX > 0)
                {
                    startX += tagSpace;
                }

                // Wrap rule: if the next tag would pass the tagRoot width, it starts a new row 100
                // units lower. For example, with width 600, spacing 20 and tags 200 wide: the
                // first ends at 200, the second at 420, and the third would reach 640, so it
                // starts row 1 and ends at 200.
                if (startX + tagWidth > groupWidth)
                {
                    startX = 0;
                    disY -= tagGroupRowSpace;
                    rowIndex += 1;
                }

                // A row is created only when rowIndex passes the rows that already exist, and it
                // is placed at (0, disY) under tagRoot.
                if (rowIndex > _tagRows.Count - 1)
                {
                    var row = GameObject.Instantiate(_model.tagRow.gameObject, _model.tagRoot.transform);
                    _tagRows.add(row.transform);
                    row.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, disY);
                }

                // Items are created under tagRoot and then moved into their row, so the row's
                // layout group positions them.
                _tagItems[i].Btn.transform.SetParent(_tagRows[rowIndex]);
                startX += tagWidth;
                _tagItems[i].SetState(false);
            }

            // The btn_Tag template is cloned for every item and is itself kept hidden.
            _model.btn_Tag.gameObject.SetActive(false);
        }

        /// <summary>
        /// Saved tags from the server are shown as selected but left non-interactive, since
        /// InitTags turned interaction off. Tags can be edited only when nothing was saved, whether
        /// the result is null or empty. Saved indices are used directly as positions in _tagItems.
        /// </summary>
        void SetTags()
        {
            var serverTags = _npcBranchPart.GetMyChapterTag(_npcId, _chapterId);
            if (serverTags == null)
            {
                SetTagInteraction(true);
                return;
            }

            if (serverTags.Count <= 0)
            {
                SetTagInteraction(true);
                return;
            }

            serverTags.forEach(index => { _tagItems[index].SetState((true)); });
        }

        /// <summary>
        /// Runs after the star animation. The score group first rises to its starting Y over 1 s.
        /// At the 1 s mark the tag group fades in while rising the 200 units back to its starting
        /// Y, which adds up to 2 s. The tags become clickable only at the end.
        /// </summary>
        void ShowTagAni()
        {
            _model.tagGroup.setActive(true);
            var canvasGroup = _model.tagGroup.gameObject.GetComponent<CanvasGroup>();
            canvasGroup.alpha = 0;
            canvasGroup.interactable = false;
            _model.tagGroup.transform.anchoredPosition = new Vector2(_tagPos.x, _tagPos.y - 200);
            _scoreSequence = DOTween.Sequence();
            _scoreSequence.Append(_model.scoreGroup.transform.DOLocalMoveY(_scorePos.y, 1f));
            _scoreSequence.Insert(1f, canvasGroup.DOFade(1, 1));
            _scoreSequence.Insert(1f, _model.tagGroup.transform.DOLocalMoveY(_tagPos.y, 1f));
            _scoreSequence.OnComplete(() =>
            {
                canvasGroup.interactable = true;
                SetTagInteraction(true);
            });
        }

        /// <summary>
        /// Finds the current chapter's position in the plot's chapter list, keeping the last match,
        /// and sets up the buttons for the chapter after it. If _chapterId is not found, nextIndex
        /// stays -1 and chapters[0] is treated as the next chapter, unless the list is empty.
        /// </summary>
        void SetBtnNextChapterInfo()
        {
            _plotConfig = GNPCBranchPlotConfig.getG(_npcId);
            var nextIndex = -1;
            for (int i = 0; i < _plotConfig.chapters.Length; i++)
            {
                if (_chapterId == _plotConfig.chapters[i])
                {
                    nextIndex = i;
                }
            }
            var isEnd = false;
            var isEndChapter = false;
            // When the current chapter is the plot's last, hides the next buttons and star_num
            // and returns.
            if (nextIndex >= _plotConfig.chapters.Length - 1)
            {
                _model.btn_Next.setActive(false);
                _model.btn_NextSeason.setActive(false);
                _model.star_num.gameObject.SetActive(false);
                return;
            }
            _nextChapterId = _plotConfig.chapters[nextIndex + 1];

            _nextChapterConfig = GNPCBranchChapterConfig.getG(_nextChapterId);
            // A negative scoreMin on the next chapter sends control to the urge branches instead
            // of the normal next button.
            if (_nextChapterConfig.scoreMin < 0)
            {
                isEnd = true;
            }

            _model.star_num.gameObject.SetActive(false);
            if (isEnd)
            {
                // The id threshold chooses between the season urge, which checks the next chapter,
                // and the chapter urge, which checks the current chapter.
                if (_nextChapterConfig.id > 10000)
                    isEndChapter = true;
                if (isEndChapter)
                {
                    SetEndSeasonInfo(_nextChapterId);
                }
                else
                {
                    SetEndChapterInfo();
                }
            }
            else
            {
                SetNextChapterInfo();
            }
        }

        /// <summary>
        /// Checks run in order: level, then start time, then unlock state. The level check locks
        /// while the player's level is at most unlockLv; for example, level 10 against unlockLv 10
        /// is still locked. A start time still in the future also locks the button. Otherwise a
        /// chapter that is not yet unlocked shows its star cost and routes to the unlock purchase.
        /// </summary>
        void SetNextChapterInfo()
        {
            _model.btn_NextSeason.setActive(false);
            _model.btn_Next.setActive(true);
            _model.btn_Next.setTextString(GTextEnum.NpcStoryScoreNext);
            if (_hme.hrole.getNormalLeveLevel() <= _nextChapterConfig.unlockLv)
            {
                GGameUtils.setGrayButton(_model.btn_Next,true);
                _model.btn_Next.click = OnBtnNextLockLv;
            }
            else if (_nextChapterConfig != null && !_nextChapterConfig.startTimeT.isEmpty() && _nextChapterConfig.startTimeT.getNextTime() > DateControl.getTimeMillis())
            {
                GGameUtils.setGrayButton(_model.btn_Next,true);
                _model.btn_Next.click = OnBtnNextLockTime;
            }
            else
            {
                GGameUtils.setGrayButton(_model.btn_Next,false);
                if (!_hme.npcBranch.IsChapterUnlock(_npcId, _nextChapterId))
                {
                    _model.star_num.gameObject.SetActive(true);
                    _model.star_num.setString("x" + _nextChapterConfig.unlockStar.ToString());
                    _model.btn_Next.click = OnBtnNextUnlockChapter;
                }
                else
                {
                    _model.btn_Next.click = OnBtnNextClick;
                }
            }
        }

        /// <summary>
        /// Already urged: the cost is hidden and the button shows the urge count (at least 1) in
        /// gray. Not urged: the cost is shown and the button is wired to OnBtnNextSeasonUrge.
        /// </summary>
        void SetEndSeasonInfo(int chapterId)
        {
            _model.btn_NextSeason.setActive(true);
            _model.btn_Next.setActive(false);
            if (_npcBranchPart.IsUrgeChapter(_npcId, chapterId))
            {
                _model.costRoot.setActive(false);
                var num = _npcBranchPart.UrgeChapterNum(chapterId);
                _model.btn_NextSeason.setTextString(
                    string.Format(GTextEnum.NpcStoryScoreUrged, num < 1 ? 1 : num));
                GGameUtils.setGrayButton(_model.btn_NextSeason,true,false);
            }
            else
            {
                _model.costRoot.setActive(true);
                // Cost key 2 is shown as a price with the dollar icon. Any other key shows the
                // icon of the item bound to that currency and an "x" count.
                if (_plotConfig.urgeNextSeasonCost.key == 2)
                {
                    _model.img_cost.load(GGlobal.dollar_Icon);
                    _model.txt_cost.setString($"{OsUtil.Price(_plotConfig.urgeNextSeasonCost.value)}");
                }
                else
                {
                    GItemConfig itemConfig = GItemConfig.getG(CurrencyConfig.get(_plotConfig.urgeNextSeasonCost.key).bindItemID);
                    _model.img_cost.load(itemConfig.icon);
                    _model.txt_cost.setString("x" + _plotConfig.urgeNextSeasonCost.value.ToString());
                }
                GGameUtils.setGrayButton(_model.btn_NextSeason,false);
                _model.btn_NextSeason.setTextString(GTextEnum.NpcStoryUrgeNextSeason);
                _model.btn_NextSeason.click = OnBtnNextSeasonUrge;
            }
        }

        /// <summary>
        /// The same urged and not-urged split as SetEndSeasonInfo, but checked on the current
        /// chapter, using btn_Next and with no cost display.
        /// </summary>
        void SetEndChapterInfo()
        {
            _model.btn_NextSeason.setActive(false);
            _model.btn_Next.setActive(true);
            if (_npcBranchPart.IsUrgeChapter(_npcId, _chapterId))
            {
                var num = _npcBranchPart.UrgeChapterNum(_chapterId);
                _model.btn_Next.setTextString(
                    string.Format(
                        GTextEnum.NpcStoryScoreUrged, num < 1? 1 : num));
                GGameUtils.setGrayButton(_model.btn_Next,true,false);
            }
            else
            {
                GGameUtils.setGrayButton(_model.btn_Next,false);
                _model.btn_Next.setTextString(
                    GTextEnum.NpcStoryScoreUrge);
                _model.btn_Next.click = OnBtnNextChapterUrge;
            }
        }
        /// <summary>
        /// 评分
        /// </summary>
        private void OnBtnStarClick(int index)
        {
            var score = 1.0f * (index + 1);
            //提交评分
            _npcBranchPart.SubmitScore(_npcId, _chapterId, score);
            SetScoreInteraction(false);
            _scoreSequence = DOTween.Sequence();
            float duration = 0.5f;
            float fogShowDuration = 0.5f;
            // Each star up to the tapped one zooms to 1.5 and back to 1 in turn, 1 s per star.
            // Index 2 therefore takes 3 s before ShowTagAni runs, and each star lights when its
            // zoom-in ends.
            for (int i = 0; i <= index; i++)
            {
                _scoreSequence.Append(_starItems[i].DoZoomIn(duration));
                _scoreSequence.Append(_starItems[i].Btn.transform.DOScale(1f, fogShowDuration).SetEase(Ease.InCirc));
            }

            _scoreSequence.OnComplete(ShowTagAni);
            EventTracker.Instance().Add("chapter_id", this._chapterId)
                .Add("rate", (int)score).LogEvent("npcBranch_rate");
            EventTracker.Instance().Add("npc_chapter_id", this._chapterId)
                .Add("npc_rate", score).LogEventThinkData("npc_branch_rate");
        }

        /// <summary>
        /// Toggles one tag. A selected tag is always unselected. An unselected tag is added only
        /// while fewer than three are chosen; a fourth attempt shows a tip and changes nothing.
        /// </summary>
        private void OnBtnTagClick(int index)
        {
            if (_tagItems[index].GetState())
            {
                if (_tags.Contains(index))
                {
                    _tags.remove(index);
                }

                _tagItems[index].SetState(false);
            }
            else
            {
                if (_tags.length() >= 3)
                {
                    HGameUI.getTips().showText(GTextEnum.NpcStoryScoreTagTips, default(Vector3), 1200);
                    return;
                }
                if (!_tags.Contains(index))
                {
                    _tags.add(index);
                    _tagItems[index].SetState(true);
                }
                else
                {
                    _tagItems[index].SetState(true);
                }
            }
        }

        /// <summary>
        /// Tags are submitted with path 2 before the SDK page call. The screen stays open.
        /// </summary>
        private void OnBtnFansClick()
        {
            if (!_clickTimePassData.isOver()) return;
            _clickTimePassData.reStart();
            CheckAndSubmitTags(2);
            SdkMnager.Instance.OnFbPageClick();
        }

        private void OnBtnNextLockLv()
        {
            if (!_clickTimePassData.isOver()) return;
            _clickTimePassData.reStart();
            HGameUI.getTips().showText(string.Format(GTextEnum.NpcStoryUnlockTips, _nextChapterConfig.unlockLv), default(Vector3), 1200);
        }

        private void OnBtnNextLockTime()
        {
            if (!_clickTimePassData.isOver()) return;
            _clickTimePassData.reStart();
            HGameUI.getTips().showText(GTextEnum.NpcStoryScoreUnlock, default(Vector3), 1200);
        }

        /// <summary>
        /// After the throttle, the urge also needs an online check and enough of the configured
        /// currency. On success it urges the next chapter and redraws the button in its urged
        /// state.
        /// </summary>
        private void OnBtnNextSeasonUrge()
        {
            if (!_clickTimePassData.isOver()) return;
            _clickTimePassData.reStart();
            if (!HGameC.player.hsystem.checkOnline(true)) return;
            if (!HGameC.player.hrole.hasCurrency(_plotConfig.urgeNextSeasonCost.key, _plotConfig.urgeNextSeasonCost.value))
            {
                HGameUI.getTips().showText(GTextEnum.CoinNotEnought, default(Vector3), 1200);
                return;
            }
            _npcBranchPart.UrgeChapter(_npcId, _nextChapterId);
            HGameUI.getTips().showText(GTextEnum.UrgeUpdateSuccess, default(Vector3), 1200);
            SetEndSeasonInfo(_nextChapterId);
        }

        /// <summary>
        /// Urges the current chapter with no currency check, then redraws btn_Next as urged.
        /// </summary>
        private void OnBtnNextChapterUrge()
        {
            if (!_clickTimePassData.isOver()) return;
            _clickTimePassData.reStart();
            _npcBranchPart.UrgeChapter(_npcId, _chapterId);
            SetEndChapterInfo();
        }

        /// <summary>
        /// Looks up saved dialog progress for the next chapter's dialog; the default is index 1. If
        /// the stored text does not parse, TryParse sets the index to 0, which counts as no
        /// progress. The locals are captured because the alert callbacks run later.
        /// </summary>
        private void OnBtnNextClick()
        {
            if (!_clickTimePassData.isOver()) return;
            _clickTimePassData.reStart();
            var config = _nextChapterConfig;
            var npcId = _npcId;
            //拿对话的存储记录
            var dialogIndex = 1;
            var keepKey = "npcBranchDialogSave_" + config.dialogId.ToString();
            var keepValue = _hme.hsystem.getKeepString(keepKey);
            if (!string.IsNullOrEmpty(keepValue))
            {
                int.TryParse(keepValue, out dialogIndex);
            }

            bool isEnd = _npcBranchPart.IsDialogEnd(config.dialogId, dialogIndex);
            // With saved progress past index 1 and an unfinished dialog, an alert offers to resume
            // at the saved index or restart at 1; its third callback clears IsNeedRefreshDialog
            // and reopens the NPC story. This branch leaves the score screen open, so no tags are
            // submitted.
            if (dialogIndex > 1 && !isEnd)
            {
                _npcBranchPart.IsNeedRefreshDialog = true;
                _npcBranchPart.DialogParam = new object[] { config.dialogId, dialogIndex, npcId, config.id };
                HGameUI.alert2.showAlert3(string.Empty, GTextEnum.NpcStoryRecoveDialog, GTextEnum.NpcStoryRecoveDialog_Ok, GTextEnum.NpcStoryRecoveDialog_Cancel,
                () =>
                {
                    HGameUI.alert2.hide();
                    HGameUI.npcStoryDialog.Open(false,  config.dialogId, dialogIndex, npcId,config.id );
                },() =>
                {
                    HGameUI.alert2.hide();
                    HGameUI.npcStoryDialog.Open(false,  config.dialogId, 1, npcId,config.id );
                },()=>
                {
                    _npcBranchPart.IsNeedRefreshDialog = false;
                    HGameUI.npcStory.Open(false,npcId);
                });
                return;
            }
            // Close first, so tags are submitted and logged before control moves to the dialog at
            // index 1.
            Close(3);
            _dialogRefreshHandler(npcId, config.id, config.dialogId, 1);
        }

        /// <summary>
        /// Unlocking costs config.unlockStar of currency 10. If there is not enough, the package
        /// screen for the next chapter opens instead. The charge total and currency balances are
        /// read before the unlock, so the logged values are the amounts before spending.
        /// </summary>
        private void OnBtnNextUnlockChapter()
        {
            if (!_clickTimePassData.isOver()) return;
            _clickTimePassData.reStart();
            var config = _nextChapterConfig;
            if (!_hme.hrole.hasCurrency(10, config.unlockStar))
            {//幸运币不够
                HGameUI.npcStoryPackage.Open(false, _nextChapterId, false);
                return;
            }
            float totalChargemoney = _hme.store.getHPartData().accCharge;
            float preChargeGold = _hme.role.getCurrency(1);
            float clover_total_num = _hme.role.getCurrency(10);

            // The callback's result is not inspected. The logging, Close and the dialog jump all
            // happen inside the callback.
            _hme.npcBranch.UnlockChapter(_npcId, _nextChapterConfig.id, result =>
            {
                EventTracker.Instance().Add("chapter_id", config.id)
                    .Add("clover_cost_num", config.unlockStar)
                    .Add("totalCharge", totalChargemoney)
                    .Add("PreChargeGold", preChargeGold)
                    .Add("clover_total_num", clover_total_num)
                    .LogEvent("npcBranch_begin");
                EventTracker.Instance().Add("npc_chapter_id", config.id)
                    .Add("clover_num_change", config.unlockStar)
                    .LogEventThinkData("npc_branch_begin");
                Close(3);
                _dialogRefreshHandler(_npcId, config.id, config.dialogId, 1);
            });
        }
        
        #region 标签
        private Sprite _tagHighSprite;
        /// <summary>
        /// One clickable tag. It is cloned from the template under the tag root and swaps between
        /// the shared highlight sprite and the image's own default sprite, which is captured at
        /// construction.
        /// </summary>
        public class TagItem
        {
            public UIButton Btn;
            public int Index;
            private Image _img;
            private bool isSelect;
            private Action<int> _clickHandler;
            private Sprite _tagHighSprite;
            private Sprite _tagDefaultSprite;

            public TagItem(UIButton prefab, UIObject modelTagRoot, Action<int> clickHandler, Sprite sprite)
            {
                var obj = GameObject.Instantiate(prefab.gameObject, modelTagRoot.transform);
                Btn = new UIButton();
                Btn.init(obj);
                Btn.click = OnBtnClick;
                _tagHighSprite = sprite;
                _img = Btn.transform.GetComponent<Image>();
                _tagDefaultSprite = _img.sprite;
                _clickHandler = clickHandler;
            }

            /// <summary>
            /// The overflow mode and size fitter are reset here because GetTagWidth may have
            /// switched a reused item to wrapped, fixed-width text for an earlier long label.
            /// </summary>
            public void SetText(int index, string text)
            {
                Btn.getText().horizontalOverflow = HorizontalWrapMode.Overflow;
                Btn.getText().GetComponent<ContentSizeFitter>().enabled = true;
                Btn.setTextString(LanguageConfig.getText(text));
                Index = index;
            }

            /// <summary>
            /// Width is the text's preferred width plus 20, clamped to the range 100 to 380; the
            /// button gets 20 more and that value is returned. For example, preferred 150 gives 170
            /// and returns 190. Preferred 500 is capped at 380, the text is switched to wrap in a
            /// 360 by 50 box, and the method returns 400.
            /// </summary>
            public float GetTagWidth()
            {
                var width = Btn.getText().preferredWidth + 20;
                if (width < 100)
                {
                    width = 100;
                }

                if (width > 380)
                {
                    width = 380;
                    Btn.getText().GetComponent<ContentSizeFitter>().enabled = false;
                    Btn.getText().horizontalOverflow = HorizontalWrapMode.Wrap;
                    Btn.getText().rectTransform.sizeDelta = new Vector2(width-20, 50);
                }
                
                // Centers the label in the button after its size is set.
                Btn.getText().rectTransform.anchorMax = new Vector2(0.5f, 0.5f);
                Btn.getText().rectTransform.anchorMin = new Vector2(0.5f, 0.5f);
                Btn.getText().rectTransform.anchoredPosition = new Vector2(0, 0);
                Btn.transform.sizeDelta = new Vector2(width+20, 90);
                return width + 20;
            }

            public void SetState(bool select)
            {
                isSelect = select;
                if (isSelect)
                {
                    _img.sprite = _tagHighSprite;
                }
                else
                {
                    _img.sprite = _tagDefaultSprite;
                }
            }

            public bool GetState()
            {
                return isSelect;
            }

            void OnBtnClick()
            {
                _clickHandler?.Invoke(Index);
            }

            /// <summary>
            /// Both the button and the pointer component are switched, so input is blocked on each
            /// path.
            /// </summary>
            public void SetInteraction(bool active)
            {
                Btn.button.interactable = active;
                Btn.getPointer().enabled = active;
            }

            public void SetActive(bool b)
            {
                Btn.setActive(b);
            }
        }
        #endregion

        #region 评分
        /// <summary>
        /// One rating star. The object must have children named Img_Default, Img_High and the
        /// effect object looked up below; a missing one fails in the constructor. The effect starts
        /// hidden.
        /// </summary>
        public class StarItem
        {
            public UIButton Btn;
            public int Index;
            private Action<int> _clickHandler;
            private GameObject _default;
            private GameObject _high;
            private GameObject _eff;

            public StarItem(GameObject obj, int index, Action<int> clickHandler)
            {
                Btn = new UIButton();
                Btn.init(obj);
                Btn.click = OnBtnClick;
                this.Index = index;
                _default = obj.transform.Find("Img_Default").gameObject;
                _high = obj.transform.Find("Img_High").gameObject;
                _eff = obj.transform.Find("FX_ui_zhixian01").gameObject;
                _clickHandler = clickHandler;
                _eff.SetActive(false);
            }

            public void Show()
            {
                Btn.transform.localScale=Vector3.one;
                SetInteraction(false);
                _eff.SetActive(false);
            }

            void OnBtnClick()
            {
                _clickHandler?.Invoke(Index);
            }

            /// <summary>
            /// Exactly one of the default and highlighted images is visible at a time.
            /// </summary>
            public void SetState(bool select)
            {
                _default.SetActive(!select);
                _high.SetActive(select);
            }

            /// <summary>
            /// Scales the star up to 1.5. On completion it vibrates lightly, switches to the
            /// highlighted image and shows the effect. The caller scales it back to 1 afterwards.
            /// </summary>
            public Tween DoZoomIn(float duration)
            {
                return Btn.transform.DOScale(1.5f, duration).SetEase(Ease.InCirc).OnComplete(() =>
                {
                    VibrationControl.play(VibrationType.Light);
                    SetState(true);
                    _eff.SetActive(true);
                });
            }

            public void SetInteraction(bool active)
            {
                Btn.button.interactable = active;
                Btn.getPointer().enabled = active;
            }
        }
        #endregion
    }
}
