/*
 * Fills one row of a multi-rank list: rank image, score label, gift icon and progress bar. Init
 * binds the UI element and the gift button. SetConfig ties the row to a rank config and lights its
 * effects only for the player's own rank id. SetData then refreshes the row from rank and score,
 * reading the config set earlier. Clicking the gift shows item tips for the reward that
 * RefreshGift chose for the rank.
 */
using System.Linq;
namespace hotfix
{
    public class PvpMultipleOrganizationItemView
    {
        private UIElement_pvpMultipleOrganizationView _uiElement;
        private GPvpMultipleRankConfig _config;
        private int _myRankId;
        private GNormalRankInfoRewardConfig _normalRankInfoRewardConfig;

        public int RankId => _config.childFuncID;
        
        public HPlayer hme = HGameC.player;
        private const string ImageRankPath = "activityRes/pvpMultipleRank/texture_magic/magic_ui_num_0{0}.png";

        public void Init(UIElement_pvpMultipleOrganizationView uiElement)
        {
            _uiElement = uiElement;
            _uiElement.setActive(true);
            _uiElement.Button_gift.click = OnButtonGiftClick;
        }

        public void Dispose()
        {
        }

        public void SetConfig(GPvpMultipleRankConfig config, int myRankId)
        {
            _myRankId = myRankId;
            _config = config;
            _uiElement.effect_bg.setActive(_myRankId == _config.childFuncID);
            _uiElement.effect_box.setActive(_myRankId == _config.childFuncID);
        }

        public void SetData(int rank, int score, int upCount, int progressRank)
        {
            RefreshRank(rank);
            RefreshGift(rank);
            RefreshProgress(score, rank, upCount, progressRank);
        }

        private void RefreshProgress(int score, int rank, int upCount, int progressRank)
        {
            _uiElement.Text_score.setText(hme.pvpMultipleRank.GetShowRank(score));
            float progress = 0.1f;
            // Below the standard score the bar covers the lower half linearly, e.g. 300 of 600
            // gives 0.25; exactly the standard gives 0.5.
            if (score < _config.organizationStandardScore)
            {
                progress = (float)score / _config.organizationStandardScore / 2;
            }
            else if(score == _config.organizationStandardScore)
            {
                progress = 0.5f;
            }
            else
            {
                // Above the standard, the upper half uses a rank position r (progressRank when
                // above 0, else rank) and downCount, the number of entries under this main
                // function: (upCount - r + 1 + downCount) / (2 * downCount). With upCount 4 and
                // downCount 4, r 1 gives 1.0 and r 4 gives 0.625.
                if (progressRank > 0)
                {
                    int downCount = GPvpMultipleRankConfig.FunctionMap.get(_config.mainFuncID).Count;
                    progress = (float)(upCount - progressRank + 1 + downCount) / (downCount * 2);
                }
                else
                {
                    int downCount = GPvpMultipleRankConfig.FunctionMap.get(_config.mainFuncID).Count;
                    progress = (float)(upCount - rank + 1 + downCount)/(downCount * 2);
                }
            }
            
            _uiElement.Image_progress.image.fillAmount = progress;
        }

        private void RefreshRank(int rank)
        {
            _uiElement.Image_rank.setActive(true);
            _uiElement.Text_rank.setActive(false);
            _uiElement.Text_rank.setString(EmigratedCompetitionUtil.GetRankStr(rank));
            // The rank fills the path placeholder, e.g. rank 3 loads magic_ui_num_03.png.
            _uiElement.Image_rank.load(string.Format(ImageRankPath, rank.ToString()));
        }

        public void SetGiftBoxActive(bool active)
        {
            _uiElement.Button_gift.setActive(active);
        }
        private void RefreshGift(int rank)
        {
            System.Collections.Generic.List<GNormalRankInfoRewardConfig> giftList =
                GNormalRankInfoRewardConfig.getGDic()
                    .Where(config => config.functionID == _config.mainFuncID)
                    .OrderBy(config => config.id).ToList();
            // The rank is a 1-based index into this main function's rewards sorted by id. A rank
            // past the end of the list keeps the previously chosen reward and icon.
            if (rank <= giftList.Count)
            {
                _normalRankInfoRewardConfig = giftList[rank - 1];
                _uiElement.Image_gift.load(_normalRankInfoRewardConfig.rewardIcon);
            }
        }

        private void OnButtonGiftClick()
        {
            // Nothing happens until RefreshGift has chosen a reward.
            if (_normalRankInfoRewardConfig == null)
            {
                return;
            }

            RewardConfig rewardConfig = RewardConfig.get(_normalRankInfoRewardConfig.rewardID);
            HGameUI.itemTips.showTips(HGameUI.pvpMultipleRank, rewardConfig.items, _uiElement.Button_gift.gameObject, true, false);
        }
    }
}
