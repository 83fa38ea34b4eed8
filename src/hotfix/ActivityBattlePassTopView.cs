/*
 * Top bar entry for a battle pass. The constructor registers the base listeners and points the
 * base slider and text fields at this model's widgets, so the base slider animation draws here. On
 * refresh it loads the pass icon, countdown, score icon and current stage numbers. It keeps the
 * red dot in step with whether a reward can be claimed.
 */
using UnityEngine;
using ShineEngine;

namespace hotfix
{
    public class ActivityBattlePassTopView : ActivityBattlePassView
    {
        public UIElement_activityBattlePassTopView _model;
        /// <summary>
        /// While true, score changes refresh only the red dot and leave the stage numbers
        /// untouched, so another drawing of them is not overwritten.
        /// </summary>
        public bool IsDelayRefreshNum = false;
        private int _showLv = 0;
        private int _showValue = 0;
        private int _showNeedValue = 0;

        public ActivityBattlePassTopView(UIElement_activityBattlePassTopView model)
        {
            AddListener();
            _model = model;
            _modelObj = model.gameObject;
            _silder = _model.slider_groupScore;
            _silderText = model.text_progress;
            _stageText = model.stageText;
            _model.btn_battlePass.click = OnClickBattlePass;
        }

        protected override void Refresh()
        {
            base.Refresh();
            _model.Image_icon.load(_mainConfig.icon);
            RefreshRedPoint();
        }

        protected override void InitInfo()
        {
            base.InitInfo();
            _model.Image_bg.setActive(_showInfo);
            if (_showInfo)
            {
                ShowActivityTime(_model.text_countDown);
                var config = GCurrencyConfig.getG(_mainConfig.scoreCurrency);
                if (config != null)
                {
                    _model.scoreIcon.load(config.icon);
                }

                SetNum();
            }

        }

        protected override void RefreshNum()
        {
            base.RefreshNum();
            if (_showInfo)
            {
                RefreshRedPoint();
                if (IsDelayRefreshNum)
                    return;
                SetNum();
            }
        }

        protected override void OnActivityBattlePassReward()
        {
            RefreshRedPoint();
        }

        /// <summary>
        /// Draws curStageConfig as stage level, value/need text and slider fraction. Example: value
        /// 50 of need 200 shows 50/200 and a slider value of 0.25.
        /// </summary>
        private void SetNum()
        {
            _showLv = curStageConfig.lv;
            _showValue = curStageConfig.value;
            _showNeedValue = curStageConfig.neexValue;
            _model.stageText.setString(_showLv.ToString());
            _model.text_progress.setString(_showValue + "/" + _showNeedValue);
            _model.slider_groupScore.value = (float)_showValue / _showNeedValue;
        }

        private void OnClickBattlePass()
        {
            OpenActivityBattleUI();
        }

        private void RefreshRedPoint()
        {
            // The dot shows whenever IsCanReceiveReward returns an item.
            var isHave = hme.activityBattlePass.IsCanReceiveReward(_functionId) != null;
            _model.red.setActive(isHave);
        }
    }
}
