/*
 * Fills in and shows the competition's join panel: confirmation text chosen by competition type, a
 * row of reward icons and an NPC Spine animation. Callers run Init with the UI element, then
 * SetData with the main config, before OpenJoinView or OpenNextTurnView. The join and close
 * actions come from the caller through the virtual listener setters. Reward icons are cloned from
 * a hidden template image and reused between calls, and Dispose destroys the clones and the Spine
 * tool.
 */
using System;
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;

namespace hotfix {

    //奖励物品按照奖励组ID显示，
    public class EmigratedCompetitionJoinView {
        private UIElement_emigratedCompetitionJoinView _uiElement;
        protected GEmigratedCompetitionMainConfig _mainConfig;
        protected int _functionId;
        /// <summary>
        /// Template image for reward icons. It stays hidden, and its parent is the row the clones
        /// go into and the object shown or hidden as a whole.
        /// </summary>
        protected UIImageLoader _imageItemPrefab;

        protected src.game.view.tool.GameSkeletonGraphicTool _spinePlayViewTool;

        public HPlayer hme = HGameC.player;
        /// <summary>
        /// Cloned icons, reused by index across SetJoinProp calls.
        /// </summary>
        private List<UIImageLoader> _joinViewItems = new List<UIImageLoader>();

        public void Init(UIElement_emigratedCompetitionJoinView uiElement) {
            _uiElement = uiElement;
            _imageItemPrefab = _uiElement.Image_item;
            _imageItemPrefab.setActive(false);
            _spinePlayViewTool = new src.game.view.tool.GameSkeletonGraphicTool(_uiElement.showSpine);
        }

        public void Dispose() {
            _spinePlayViewTool?.Dispose();
            _spinePlayViewTool = null;

            // Only the clones are destroyed here; the template belongs to the UI element.
            if (_joinViewItems != null) {
                for (int i = 0; i < _joinViewItems.Count; i++) {
                    if (_joinViewItems[i].gameObject != null) {
                        UnityEngine.Object.Destroy(_joinViewItems[i].gameObject);
                    }
                }
                _joinViewItems.Clear();
            }
            
        }

        public void SetData(GEmigratedCompetitionMainConfig mainConfig) {
            _mainConfig = mainConfig;
            _functionId = mainConfig.id;
        }

        public virtual void SetJoinBtnListen(Action action) {
            _uiElement.Button_join.click = action;
        }

        public virtual void SetCloseBtnListen(Action action) {
            _uiElement.Button_close.click = action;
        }

        public virtual void SetJoinViewActive(bool active) {
            _uiElement.setActive(active);
        }

        /// <summary>
        /// Hides all existing icons, then shows one icon per item in the reward group, creating
        /// clones only when the group is larger than any shown before. For example, with 2 clones a
        /// 3-item reward adds one, and a later 1-item reward shows the first and leaves two hidden.
        /// A rewardId of 0 or less hides the whole row.
        /// </summary>
        public void SetJoinProp(int rewardId) {
            for (int i = 0; i < _joinViewItems.Count; i++) {
                _joinViewItems[i].setActive(false);
            }

            if (rewardId > 0) {
                _imageItemPrefab.transform.parent.gameObject.SetActive(true);
                RewardConfig reward = RewardConfig.get(rewardId);

                for (int i = 0; i < reward.items.Length; i++) {
                    if (i >= _joinViewItems.Count) {
                        _joinViewItems.Add(CreateJoinViewItem());
                    }
                    UIImageLoader itemView = _joinViewItems[i];
                    itemView.setActive(true);
                    GItemConfig itemConfig = GItemConfig.getG(reward.items[i].key);
                    itemView.load(itemConfig.icon);
                }
            }
            else {
                _imageItemPrefab.transform.parent.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Chooses the reward for the next turn: rank 1 looks one level up if a config for that
        /// level exists, otherwise the current level is used, and that level's
        /// nextPresentedRewardId is shown. For example, at level 3 with rank 1 and level 4
        /// configured, level 4's reward appears; at rank 2, level 3's.
        /// </summary>
        public void SetNextJoinProp() {
            int rank = hme.emigratedCompetition.GetCurRank(_functionId);
            int lv = hme.emigratedCompetition.GetEmigratedCompetitionData(_functionId).curLv;
            if (rank == 1 &&
                GEmigratedCompetitionGroupConfig.getG(_functionId, lv + 1) != null) {
                lv += 1;
            }

            GEmigratedCompetitionGroupConfig config =
                GEmigratedCompetitionGroupConfig.getG(_functionId, lv);
            SetJoinProp(config.nextPresentedRewardId);
        }

        /// <summary>
        /// An id of 0 or less leaves the NPC hidden. Position and scale from joinNpcPos and
        /// joinNpcScale are applied either way, with z left at 0.
        /// </summary>
        public void SetShowSpine(int id) {
            SetJoinViewSpineActive(false);
            if (id > 0) {
                SetJoinViewSpineActive(true);
                _spinePlayViewTool.ShowNpc(id, _mainConfig.joinShowAnim);
            }

            _spinePlayViewTool._showSpineLoader.transform.localPosition = new Vector3(_mainConfig.joinNpcPos[0],_mainConfig.joinNpcPos[1]);
            _spinePlayViewTool._showSpineLoader.transform.localScale = new Vector3(_mainConfig.joinNpcScale[0],_mainConfig.joinNpcScale[1]);
        }

        /// <summary>
        /// Differs from OpenJoinView only in the reward shown, which here depends on the player's
        /// rank and level.
        /// </summary>
        public virtual void OpenNextTurnView() {
            SetJoinViewActive(true);
            _uiElement.Text_content.setString(GetConfirmation(_functionId));
            _uiElement.Text_join.setString(GTextEnum.EmigratedCompetition_join);
            SetNextJoinProp();

            SetShowSpine(_mainConfig.joinNpcId);

            _uiElement.Image_title.load(_mainConfig.joinShowTitle);
        }

        /// <summary>
        /// Shows the panel for a first join, using the config's presentedRewardId as the reward
        /// row.
        /// </summary>
        public virtual void OpenJoinView() {
            SetJoinViewActive(true);
            _uiElement.Text_content.setString(GetConfirmation(_functionId));
            _uiElement.Text_join.setString(GTextEnum.EmigratedCompetition_join);
            SetJoinProp(_mainConfig.presentedRewardId);
            SetShowSpine(_mainConfig.joinNpcId);
            _uiElement.Image_title.load(_mainConfig.joinShowTitle);
        }

        /// <summary>
        /// Picks the confirmation text by competition type; any other type gets an empty string.
        /// </summary>
        private string GetConfirmation(int functionId) {
            GEmigratedCompetitionMainConfig cfg = GEmigratedCompetitionMainConfig.getG(functionId);
            if (cfg.type == EmigratedCompetitionEnumTimeType.StarCheck) {
                return GTextEnum.EmigratedCompetition_confirmation;
            }

            if (cfg.type == EmigratedCompetitionEnumTimeType.StarAdd) {
                return GTextEnum.EmigratedCompetition_starAdd_confirmation;
            }

            if (cfg.type == EmigratedCompetitionEnumTimeType.StarCost) {
                return GTextEnum.EmigratedCompetition_starCost_confirmation;
            }

            return "";
        }

        /// <summary>
        /// The wrapper gets its name before init binds it to a copy of the template placed under
        /// the same parent.
        /// </summary>
        private UIImageLoader CreateJoinViewItem() {
            UIImageLoader item = new UIImageLoader();
            item.name = "itemCommon3";
            item.init(UnityEngine.Object.Instantiate(_imageItemPrefab.gameObject, _imageItemPrefab.transform.parent));
            return item;
        }

        public void SetJoinViewSpineActive(bool active) {
            _spinePlayViewTool._showSpineLoader.setActive(active);
        }
    }
}
