/*
 * Drives one row of the commit-props ranking track. Each instance clones the template UI element
 * under the same parent and owns that clone until Dispose destroys it. SetTrackId must come before
 * SetData, since SetData reads the function id for the cached pre-open score and the hard config
 * for rewards. SetData builds a RankShowData from the member (type 1 is the player, type 2 a
 * robot), picks rank art and reward items, and renders it through RefreshShowData. After that,
 * SetCurScoreInfo jumps the player's score to its final value, or PlayScoreAni counts it up from
 * the cached value.
 */
using System;
using ShineEngine;
using DG.Tweening;
using SubsectionRank;
using UnityEngine;

namespace hotfix
{
    public class NewPveCommitPropsTrackView
    {
    	private int _trackId; //轨道Id
        private int _functionId;

        private GNewPveCommitPropsHardConfig _hardConfig;

    	private UIElement_newPveCommitPropsTrackView _uiElement;

        public HPlayer hme=HGameC.player;

        private EmigratedCompetitionMemberData _memberData;
        /// <summary>
        /// One-based: SetData sets it to index + 1, or to 1 when isInit is true.
        /// </summary>
        private int _rank; //默认从1开始
        private int _viewCacheRank;

        private bool _isInit;
        private Action _openRewardHandler;

        private Vector2 _endPosition = new Vector2(0, -105);

        private SubsectionRankUtil.RankShowData _rankShowData;

        /// <summary>
        /// The player's score as cached before the view opened. It is shown first and is the start
        /// value of the count-up.
        /// </summary>
        private int _viewBeforeScore = 0; //缓存的本地得分数据

        private Tweener _scoreTween;

        public NewPveCommitPropsTrackView(UIElement_newPveCommitPropsTrackView uiElement)
        {
            // The passed element stays an untouched template; this view works only on its own
            // copy.
            _uiElement = CreateTrackView(uiElement);
            _uiElement.gift.getPointer().onClick = OnButtonGiftClick;
        }

        private UIElement_newPveCommitPropsTrackView CreateTrackView(UIElement_newPveCommitPropsTrackView uiElement)
        {
            //复制物体挂到父物体上
            var trackGameObject =
                UnityEngine.Object.Instantiate(uiElement.gameObject, uiElement.transform.parent);
            //初始化trackUI元素
            var element = new UIElement_newPveCommitPropsTrackView();
            element.init(trackGameObject);
            return element;
        }

    	public void Dispose()
    	{
    		if (_uiElement.gameObject != null)
    		{
    			UnityEngine.Object.Destroy(_uiElement.gameObject);
    		}

    		_openRewardHandler = null;

    		if (_scoreTween != null)
    		{
    			// Stops a count-up still running when the row is destroyed.
    			_scoreTween.Kill();
    			_scoreTween = null;
    		}
    	}

    	public void SetActive(bool b)
    	{
    		_uiElement.setActive(b);
    	}

        private void OnButtonGiftClick()
        {
            //自己的分数达到要求时，直接请求领取
            if (_memberData.type == 1 && _memberData.score >= _hardConfig.GetScore())
            {
                _openRewardHandler?.Invoke();
                return;
            }

            // Shows the reward items computed in SetData, anchored to the gift icon.
            HGameUI.itemTips.showTips(
                HGameUI.newPveCommitProps, _rankShowData.rankingReward,_uiElement.gift.gameObject, true);
        }

        //设置轨道ID
        public void SetTrackId(int functionId,int trackId, GNewPveCommitPropsHardConfig hardConfig)
        {
            _functionId = functionId;
            _trackId = trackId;
            _hardConfig = hardConfig;
        }

        public void SetData(EmigratedCompetitionMemberData memberData,int index,bool isInit)
        {
            _memberData = memberData;

            _rank = index + 1;
            _isInit = isInit;

            var cacheViewData = hme.newPveCommitProps.GetViewOpenBeforeDataByTrack(_functionId, memberData.trackId);

            _viewBeforeScore = cacheViewData.Score;

            string nickName = string.Empty;
            string imageUrl = string.Empty;

            _uiElement.border.setActive(false);

            if (_memberData.type == 2)
            {
                var config = GRobotRankConfig.getG(_memberData.robotId);
                if (config == null)
                {
                    Ctrl.errorLog("机器人不存在： " + _memberData.robotId);
                }
                else
                {
                    nickName = config.name;
                    imageUrl = config.avatar;
                }
            }
            else
            {
                nickName = hme.role.name;
            }

            // isInit overrides the list position, so every row set up with isInit shows rank 1.
            _rank = isInit ? 1 : _rank;

            var data = new SubsectionRankUtil.RankShowData
            {
                isSelf = (_memberData.type == 1),
                number = _rank,
                avatar = imageUrl,
                nickname = nickName,
                count = _memberData.score,
            };

            if (data.isSelf)
            {
                // The player's row starts at the cached pre-open score, so PlayScoreAni can
                // animate up to the real one.
                data.count = _viewBeforeScore;
            }

            _rankShowData = data;

            var commonRankUtil = new CommonRankUtil();
            // Ranks 1 to 3 get their own background, border and gift art. Any other rank uses the
            // normal background with the level 3 border and gift.
            switch (_rank)
            {
                case 1:
                    data.rankingBg = commonRankUtil.RANKING_BG_LEVEL1;
                    data.rankingBorder = commonRankUtil.RANKING_BORDER_LEVEL1;
                    data.rankingGift = commonRankUtil.RANKING_GIFT_LEVEL1;
                    break;
                case 2:
                    data.rankingBg = commonRankUtil.RANKING_BG_LEVEL2;
                    data.rankingBorder = commonRankUtil.RANKING_BORDER_LEVEL2;
                    data.rankingGift = commonRankUtil.RANKING_GIFT_LEVEL2;
                    break;
                case 3:
                    data.rankingBg = commonRankUtil.RANKING_BG_LEVEL3;
                    data.rankingBorder = commonRankUtil.RANKING_BORDER_LEVEL3;
                    data.rankingGift = commonRankUtil.RANKING_GIFT_LEVEL3;
                    break;
                default:
                    data.rankingBg = commonRankUtil.RANKING_BG_NORMAL;
                    data.rankingBorder = commonRankUtil.RANKING_BORDER_LEVEL3;
                    data.rankingGift = commonRankUtil.RANKING_GIFT_LEVEL3;
                    break;
            }

            // Reward lookups take a zero-based rank, so rank 1 queries position 0.
            var rank = _rank - 1;
            var isReward = hme.newPveCommitProps.checkCurNpcHasRankReward(_functionId,rank);
            //配置表 前十名奖励
            if (isReward)
            {
                //根据等级去查询奖励
                var levelLevel = hme.hrole.getHPartData().levelLevel;

                // The reward id depends on the hard config id, the zero-based rank and the
                // player's levelLevel value.
                var rewardID = GNewPveCommitPropsHardConfig.scoreSectionTool.GetRewardIDByIndex(_hardConfig.id,rank,levelLevel);
                
                HGameUI.newPveCommitProps.TestLog(string.Format("rank:{0}, rewardId:{1}",rank.ToString(),rewardID.ToString()));
                
                data.rankingReward = RewardConfig.get(rewardID).getShowItems();
            }
            else
            {
                // A null reward list makes RefreshShowData hide the gift icon.
                data.rankingReward = null;
            }

            RefreshShowData(data, _uiElement);

            // Both score effects start hidden; PlayScoreAni turns them on.
            _uiElement.eff_guangdian.setActive(false);
            _uiElement.eff_saoguang.setActive(false);
        }
        
        //设置初始分数显示
        public void SetCurScoreInfo()
        {
            // Only the player's row has a changing score; robot rows keep the value written in
            // SetData.
            if (_memberData.type != 1)
            {
                return;
            }

            if (_viewBeforeScore == _memberData.score)
            {
                return;
            }

            var end = _memberData.score;
            // Writes the final score directly and skips the count-up.
            _uiElement.Text_score.setString(end.ToString());
        }

        public void PlayScoreAni()
        {
            if (_memberData.type != 1)
            {
                return;
            }
            if (_viewBeforeScore == _memberData.score)
            {
                return;
            }
            int curValue = _viewBeforeScore;
            // E.g. cached 40 and current 100: the text counts linearly from 40 to 100 over 0.3 s
            // after a 0.3 s delay. OnComplete writes 100 again so the last frame shows the exact
            // value.
            int endValue = (int) _memberData.score;

            _scoreTween = DOTween.To(() =>
            {
                return curValue;
            }, (x) =>
            {
                curValue = x;
                _uiElement.Text_score.setString(curValue.ToString());
            }, endValue, 0.3f).OnComplete(() =>
            {
                _uiElement.Text_score.setString(endValue.ToString());
            }).SetEase(Ease.Linear).OnStart(()=>
            {
                _uiElement.eff_saoguang.setActive(true);
            }).SetDelay(0.3f);
            // This effect shows at once, while eff_saoguang waits until the tween starts after its
            // delay.
            _uiElement.eff_guangdian.setActive(true);
        }

        /// <summary>
        /// 刷新单一排名
        /// </summary>
        /// <param name="data"></param>
        /// <param name="element"></param>
        private void RefreshShowData(SubsectionRankUtil.RankShowData data, UIElement_newPveCommitPropsTrackView element)
        {
            element.ranking_bg.load(data.rankingBg);
            element.border.load(data.rankingBorder);
            element.Text_score.setString(data.count.ToString());
            element.effect.setActive(data.isSelf);
            // Ranks 0 or below show --, and ranks 1 to 3 lift the text by 12 units.
            element.rankTxt.setString(data.number > 0 ? $"{data.number}" : "--");
            element.rankTxt.transform.localPosition = new Vector2(0,data.number <= 3 && data.number > 0 ? 12 : 0);
            if (data.rankingReward != null && data.rankingReward.Count > 0)
            {
                element.gift.setActive(true);
                element.gift.load(data.rankingGift);
            }
            else
            {
                element.gift.setActive(false);
            }

            //重置名字不显示
            element.bg1.setActive(false);
            element.bg2.setActive(false);
            element.bg3.setActive(false);
            element.bg4.setActive(false);

            element.Text_name1.setActive(false);
            element.Text_name2.setActive(false);
            element.Text_name3.setActive(false);
            element.Text_name4.setActive(false);

            element.first.setActive(data.number == 1);

            //名称限制 8字 + "..."
            string name = data.nickname;

            // Names over 10 characters keep their first 8 plus an ellipsis, so an 11-character
            // name becomes 8 characters and .... Names of 9 or 10 characters stay whole.
            if (name != null)
            {
                if (name.Length > 10)
                {
                    name = name.Substring(0, 8) + "...";
                }
            }

            // Exactly one of the four name slots is shown; ranks 4 and above, and 0 or below, use
            // slot 4.
            switch (data.number)
            {
                case 1:
                    element.bg1.setActive(true);
                    element.Text_name1.setActive(true);
                    element.Text_name1.setText(name);
                    break;
                case 2:
                    element.bg2.setActive(true);
                    element.Text_name2.setActive(true);
                    element.Text_name2.setText(name);
                    break;
                case 3:
                    element.bg3.setActive(true);
                    element.Text_name3.setActive(true);
                    element.Text_name3.setText(name);
                    break;
                default:
                    element.bg4.setActive(true);
                    element.Text_name4.setActive(true);
                    element.Text_name4.setText(name);
                    break;
            }


            if (data.isSelf)
            {
                // The player's head comes from the shared player helper, sized 176 when the
                // platform is facebook and 252 otherwise. The early return means the avatar URL is
                // loaded only for other rows.
                bool isFb = "facebook".Equals(hme.role.getPartData().platform);
                HGameC.playerUtil.SetHeadImg(element.playerImg.imageLoader, isFb ? new Vector2(176, 176) : new Vector2(252, 252));
                return;
            }

            element.playerImg.load(data.avatar);
        }

        public void SetScoreFlyPoint(RectTransform scorePointTransform)
        {
            // Moves the given fly target onto the score text, so flying items land on this row's
            // score.
            scorePointTransform.SetParent(_uiElement.Text_score.transform);
            scorePointTransform.localPosition = Vector3.zero;
        }
    }
}
