/*
 * Drives the escape mode's end-of-game panel, which uses the losses title. The constructor wires
 * the close and back buttons and builds a gold counter without a title. Init shows the panel,
 * stores the callbacks, fills the counter with the final reward for the highest stage reached, and
 * calls Refresh. Refresh shows the box-reward area when there are boxes or the add-card-number
 * portal applies; otherwise it hides that area and enlarges the reward icon by 1.2.
 */
using Spine;
using Spine.Unity;
using DG.Tweening;
using ShineEngine;
using UnityEngine;

namespace hotfix
{
    public class EscapeEndGame
    {
        private UIElement_escapeEndGame _model;
        private int _functionId;
        private System.Action closeFun = null;
        private System.Action backFun = null;
        private EscapeGoldView _goldView;

        public HPlayer hme = HGameC.player;

        public EscapeEndGame(UIElement_escapeEndGame element)
        {
            _model = element;
            _goldView = new EscapeGoldView(_model.escapeGoldView, false);
            _model.Button_Close.click = OnClose;
            _model.Button_back.click = OnBack;
            // Init sets this text again with a different entry, so after Init that value is the
            // one shown.
            _model.back_Text.setString(GTextEnum.Text_back);
        }

        public void Init(System.Action closeCb = null, System.Action backCb = null)
        {
            // The function id is fixed, and every config lookup and reward query below uses it.
            _functionId = 795;
            _model.setActive(true);
            _model.title.setString(GTextEnum.Pubg_losses);
            _model.back_Text.setString(GTextEnum.GoldenFlower_Back);
            closeFun = closeCb;
            backFun = backCb;
            //结算展示
            var config = GEscapeMainConfig.getG(_functionId);
            // The stage is taken from the highest index reached. If the main or stage config is
            // missing, the counter keeps whatever value it had.
            var stageConfig = GEscapeStageConfig.getG(_functionId, hme.escape.GetMaxIndex(_functionId));
            if (config != null && stageConfig != null)
            {
                // Passing false writes the digits directly, without the count-up tween.
                _goldView.Refresh(hme.escape.GetFinalReward(_functionId, stageConfig.rewardGroupId).value, false);
            }
            //宝箱信息
            //加5
            Refresh();
        }

        private void Refresh()
        {
            // Both calls run before the check, so the box count and the add-five icon are always
            // updated, even when the first already returns true.
            bool hasBox = InitBox();
            bool hasFive = AddFive();
            if (hasBox || hasFive)
            {
                _model.rewardIcon.transform.localScale = Vector3.one;
                _model.boxReward.setActive(true);
            }
            else
            {
                _model.rewardIcon.transform.localScale = Vector3.one * 1.2f;
                _model.boxReward.setActive(false);
            }
        }

        private bool InitBox()
        {
            var receiveArr = HGameUI.escape.EscapeWinData();
            bool hasBox = false;
            int boxNum = 0;
            for (int i = 0; i < receiveArr.Length; i++)
            {
                // A slot counts only if something was received and it has a reward id; for
                // example, receive counts [2,0,1] with reward ids on slots 0 and 2 give "x3".
                if (receiveArr[i] > 0 && HGameUI.escape.GetIndexRewardId(i, -1) > 0)
                {
                    boxNum += receiveArr[i];
                    hasBox = true;
                }
            }
            _model.boxNum.setString($"x{boxNum}");
            return hasBox;
        }

        private bool AddFive()
        {
            if (hme.hrole.HasAddCardNumPortal)
            {
                _model.addFiveIcon.setActive(true);
                var failedNum = Singleton<AddCardNumPortalActivityManager>.Instance.GetFailedCardNum();
                // Shown as a negative count: 4 failed cards display "-4".
                _model.addFiveCount.setString($"-{failedNum}");
                return true;
            }
            else
            {
                _model.addFiveIcon.setActive(false);
                return false;
            }
        }

        /// <summary>
        /// Loads the asset at path asynchronously, then assigns it, reinitialises the skeleton and
        /// starts animName on track 0, looping if requested; the completion handler does nothing.
        /// </summary>
        public void LoadSpine(SkeletonGraphic spine, string path, string animName, bool loop = false)
        {
            LoadControl.loadOne(path, () =>
            {
                spine.skeletonDataAsset = LoadControl.getResource(path) as SkeletonDataAsset;
                spine.Initialize(true);
                spine.AnimationState.SetAnimation(0, animName, loop).Complete += (TrackEntry entry) =>
                {

                };
            });
        }

        private void OnClose()
        {
            // Hides the panel before invoking the callback, so the callback sees it already
            // closed; a null callback is skipped.
            _model.setActive(false);
            closeFun?.Invoke();
        }

        private void OnBack()
        {
            _model.setActive(false);
            backFun?.Invoke();
        }
    }
}
