/*
 * Shows a vertical leaderboard for one subsection-rank function, filled from the player's paged
 * rank tool. onEnter or Refresh ask the tool again for every page up to the last one held. The
 * owner then forwards the rank-refresh events to OnRefreshRanking or onFuncRefreshSubsectionRank,
 * and OnRefreshRanking rebuilds up to showCount rows plus a separate self row. Reaching the end of
 * the scroll view requests the next page. CheckEmpty switches between the normal and the empty
 * layout and fires the optional callbacks on each change of state.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

namespace hotfix
{
    public class VertacalRankView
    {
        private UIElement_vertacalRank _model;
        private HGameUIBase _parent;

        /// <summary>
        /// Id of the function whose rank data is shown; it filters the refresh events that carry
        /// args.
        /// </summary>
        private int functionId;
        /// <summary>
        /// Index of the last page requested from the page tool, counting from zero.
        /// </summary>
        private int rankingIndex;
        /// <summary>
        /// Number of refresh events that carry args still to be ignored before the list is rebuilt.
        /// </summary>
        private int loadingPage;
        /// <summary>
        /// Set while a next-page request is pending; only OnRefreshRanking clears it.
        /// </summary>
        private bool isLoadingRanking;

        private RankItem _selfInfo;
        /// <summary>
        /// Rank taken from the self entry in OnRefreshRanking.
        /// </summary>
        private int _selfIndex = 1;
        private int showCount;

        private SList<RankItem> _dataList = new SList<RankItem>();

        private System.Action _enterAnim;
        private System.Action _emptyFun;
        public HPlayer hme=HGameC.player;

        /// <summary>
        /// Whether the empty layout was shown last, so the callbacks fire only on a change of
        /// state. Starting false means the first empty check fires _emptyFun.
        /// </summary>
        private bool isEmpty;

        public VertacalRankView(HGameUIBase parent,UIElement_vertacalRank element)
        {
            _parent = parent;
            _model = element;
            _model.ranking.setDataActionWithIndex(SetDataAction);
            _model.ranking.scrollView.setScrollPosChangeAction(SetProgressChangeAction);
            _model.ranking.scrollView.setEndAction(LoadNewRanking);
        }

        public void Init(System.Action onClick = null, System.Action enterAnim = null, System.Action emptyFun = null)
        {
            if(onClick != null)_model.btn.click = onClick;
            _enterAnim = enterAnim;
            _emptyFun = emptyFun;
        }

        private SList<GSubsectionRankRewardConfig> _rankingRewards;
        /// <summary>
        /// Shows the empty layout straight away, since no list is passed to CheckEmpty, until the
        /// refresh events bring data. Then it asks for the pages again.
        /// </summary>
        public void onEnter(int funId, int showCount = 3)
        {
            functionId = funId;

            _rankingRewards = new SList<GSubsectionRankRewardConfig>();

            GSubsectionRankRewardConfig.getGDic().forEach((fid, data) =>
            {
                if (data.functionID == functionId)
                {
                    _rankingRewards.add(data);
                }
            });

            this.showCount = showCount;

            CheckEmpty();

            Refresh();
        }


        /// <summary>
        /// Last page index = (count − 1) / page size, using integer division: 25 entries with pages
        /// of 10 give 2, so pages 0, 1 and 2 are requested. With 0 entries and a page size of 1 the
        /// result is −1, which is clamped to 0.
        /// </summary>
        private void RefreshRanking()
        {
            PlayerSubsectionPageShowTool subsectionRankPageShowTool = hme.func.getSubsectionRankTool(functionId).getPageShowTool();
            SList<KeyData> rankDataList = subsectionRankPageShowTool.getList();
            rankingIndex =  (rankDataList.size() - 1) / subsectionRankPageShowTool.getEachPageShowMax();
            subsectionRankPageShowTool.closePage();
            if (rankingIndex < 0) rankingIndex = 0;
            loadingPage = rankingIndex;
            for (var i = 0; i <= rankingIndex; i++) subsectionRankPageShowTool.setCurrentPage(i);
        }

        public void Refresh()
        {
            RefreshRanking();
        }

        /// <summary>
        /// Index −1 selects the self row instead of the list; ranks 1 to 3 get their own image, and
        /// any other rank shows a generic image plus the number.
        /// </summary>
        private void SetDataAction(UIElement_vertacalRankItem element, int index)
        {
            RankItem data = null;
            if (index == -1)data = _selfInfo;
            else data = _dataList[index];
            int rank = data.Index;
            element.Text_name.setString(data.Name);

            element.Image_number1.setActive(false);
            element.Image_number2.setActive(false);
            element.Image_number3.setActive(false);
            element.Image_number4.setActive(false);
            switch (rank)
            {
            case 1:
                element.Image_number1.setActive(true);
                break;
            case 2:
                element.Image_number2.setActive(true);
                break;
            case 3:
                element.Image_number3.setActive(true);
                break;
            default:
                element.Image_number4.setActive(true);
                element.Text_index.setString(rank.ToString());
                break;
            }

            element.Text_name.setString(data.Name);
            // The shown value is capped: a count of 12345 is shown as 9999.
            var value = Mathf.Min(data.Count, 9999f);
            element.Text_val.setString(value.ToString());
            
            GSubsectionRankRewardConfig gSubsectionRankRewardConfig =  data.rankRewardConfig;

            SetRankElementReward(element, gSubsectionRankRewardConfig);

            Vector2 headSize = new Vector2(108, 108f);
            //绑定头像
            if (data.role != null)
            {
                // Roles with isBindFb set and portrait id 0 get a 75-unit head instead of 108.
                if (data.role.isBindFb && data.role.portraitID == 0)
                {
                    headSize = new Vector2(75f, 75f);
                }
                HGameC.playerUtil.SetHeadImg(element.Image_head.imageLoader,data.role,headSize);
                element.Image_border.load(GRoleSkinConfig.getG(SkinType.Frame, data.role.frameID).iconPath);
            }
            else
            {
                element.Image_head.imageLoader.load(data.HeadIcon);
                // Without role data the icon is loaded by path, and it is resized only once
                // loading ends.
                element.Image_head.imageLoader.setOverFunc(() => { element.Image_head.transform.sizeDelta = headSize; });
                element.Image_border.load(GRoleSkinConfig.getG(SkinType.Frame, 12).iconPath);
            }
        }


        private void SetRankElementReward(UIElement_vertacalRankItem element, GSubsectionRankRewardConfig rankRewardConfig)
        {
            if (rankRewardConfig==null)
            {
                element.icon.setActive(false);
                return;
            }
            element.icon.setActive(true);
            
            element.icon.load(rankRewardConfig.rewardIcon);
        }


        private void SetProgressChangeAction(float offset)
        {
        }

        /// <summary>
        /// The busy flag is set before the check, so after a short page it stays set until
        /// OnRefreshRanking runs. For example, with pages of 10, rankingIndex 1 and 17 entries, 17
        /// &lt; 20 means the last page was not full, so no page is requested.
        /// </summary>
        private void LoadNewRanking()
        {
            if (isLoadingRanking) return;
            isLoadingRanking = true;
            PlayerSubsectionPageShowTool subsectionRankPageShowTool = hme.func.getSubsectionRankTool(functionId).getPageShowTool();
            var rankDataList = subsectionRankPageShowTool.getList();
            if (rankDataList != null && rankDataList.length()<subsectionRankPageShowTool.getEachPageShowMax()*(rankingIndex+1)) return;
            rankingIndex++;
            subsectionRankPageShowTool.setCurrentPage(rankingIndex);
        }

        /// <summary>
        /// Null or an empty list counts as empty. It returns true when the empty layout was chosen,
        /// so the caller can stop.
        /// </summary>
        private bool CheckEmpty(SList<KeyData> list = null)
        {
            if (list == null || list.length()<=0)
            {
                if (!isEmpty)
                {
                    if (_emptyFun != null) _emptyFun();
                    isEmpty = true;
                }
                _model.nor.setActive(false);
                _model.empty.setActive(true);
                return true;
            }
            if (isEmpty)
            {
                if(_enterAnim != null)_enterAnim();
                isEmpty = false;
            }
            _model.nor.setActive(true);
            _model.empty.setActive(false);
            return false;
        }

        /// <summary>
        /// When args are given, the first int must equal functionId. After a refresh that requested
        /// pages 0 to 2, loadingPage is 2, so the first two such events are ignored and the third
        /// rebuilds the list. A call with no args skips both checks.
        /// </summary>
        public void OnRefreshRanking(object args = null)
        {
            if(args!=null)if (((int[])args)[0]!=functionId)return;
            
            if(args!=null)if (loadingPage > 0)
                {
                    loadingPage--;
                    return;
                }

            isLoadingRanking = false;
            _dataList.clear();
            PlayerSubsectionRankTool subRankTool = hme.func.getSubsectionRankTool(functionId);
            
            var rankDataList = subRankTool.getPageShowTool().getList();
            // With no data the old rows are already cleared and the empty layout is shown, so no
            // list is passed to the scroll view.
            if (CheckEmpty(rankDataList))return;

            for (int i = 0; i < rankDataList.length(); i++)
            {
                if (_dataList.length() >= showCount)
                    break;
                var data = rankDataList[i];
                // Ranks are numbered by position in the list, counting from 1, and the reward is
                // looked up for that rank.
                var item = new RankItem(){ Index = i+1 ,rankRewardConfig = GetRankReward(i+1)};
                _dataList.add(item);
                
                
                RobotPlayerRankData robotPlayerRankData = data as RobotPlayerRankData;
                if (robotPlayerRankData != null)
                {
                    var robot = GRobotRankConfig.getG(robotPlayerRankData.id);
                    item.Count = robotPlayerRankData.value;
                    item.Name = robot.name;
                    item.HeadIcon = robot.avatar;
                }
                else
                {
                    PlayerRankData rankData = data as PlayerRankData;
                    if(rankData!=null)
                    {
                        // Marks the row that belongs to the local player by comparing player ids.
                        if (rankData.showData.playerID == hme.hrole.playerID)item.IsSelf = true;
                        item.Count = rankData.value;
                        HRoleShowData roleShowData = rankData.showData as HRoleShowData;
                        if (roleShowData != null)
                        {
                            item.Name = roleShowData.name;
                            item.role = roleShowData;
                        }
                    }
                }
            }

            PlayerRankData selfData = subRankTool.getRankData();
            if (_selfInfo == null) _selfInfo = new RankItem();
            _selfInfo.Count = selfData.value;
            
            HRoleShowData selfRoleShowData = selfData.showData as HRoleShowData;
            // The self row's name, role and rank are set only when the show data is HRoleShowData;
            // otherwise only the value is updated.
            if (selfRoleShowData != null)
            {
                _selfInfo.IsSelf = true;
                _selfInfo.Name = selfRoleShowData.name;
                _selfInfo.role = selfRoleShowData;
                _selfInfo.Index = selfData.rank;
                _selfIndex = _selfInfo.Index;
            }

            _model.ranking.setDataList(_dataList);
        }

        public void onRefreshSubSectionRankRewardScore()
        {
            OnRefreshRanking();
        }
        
        /// <summary>
        /// Unlike RefreshRanking, this keeps the current rankingIndex and does not work it out
        /// again from the list size, then requests pages 0 to rankingIndex again.
        /// </summary>
        public void onFuncRefreshSubsectionRank(object args=null)
        {
            if(args!=null)if ((int)args!=functionId)return;

            PlayerSubsectionPageShowTool subsectionRankPageShowTool = hme.func.getSubsectionRankTool(functionId).getPageShowTool();
            subsectionRankPageShowTool.closePage();
            if (rankingIndex < 0) rankingIndex = 0;
            loadingPage = rankingIndex;
            for (var i = 0; i <= rankingIndex; i++) subsectionRankPageShowTool.setCurrentPage(i);
        }


        private GSubsectionRankRewardConfig GetRankReward(int rank)
        {
            return GSubsectionRankRewardConfig.getGSubsectionRankRewardConfig(functionId,rank);
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Data for one leaderboard row; Index is its 1-based rank.
        /// </summary>
        public class RankItem
        {
            public int Index;
            public string HeadIcon;
            public string Name;

            public bool IsRewardLock;

            public long Count;
            public HRoleShowData role;
            public bool IsSelf;

            public GSubsectionRankRewardConfig rankRewardConfig;
        }
    }
}
