/*
 * Runs a gift-pack popup opened from an NPC story option. Init wires the buy and cancel buttons,
 * records where the animated parts start and hides the panel. Open then fills the texts from the
 * activity config and plays an entrance. The panel fades in, either a Spine NPC or a static image
 * slides in from the left, and after a delay the cancel button slides in from the right. Cancel
 * plays the reverse slide and fade, then closes the panel and runs the handler passed to Init.
 * CheckTweener stops the tweens and the timer held in fields before each new animation.
 */
using DG.Tweening;
using ShineEngine;
using Spine;
using Spine.Unity;
using System;
using Tripeaks.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix
{
    public class NpcStoryOptionGiftPackUI
    {
        private UIElement_npcStoryOptionGiftPack _model;
        private OperationsActivity1Tool _opTool;
        private GOperationsActivity1Config _opConfig;
        /// <summary>
        /// Root group: while it fades, blocksRaycasts is false so the panel's controls ignore
        /// clicks, and the tween's OnComplete turns it back on.
        /// </summary>
        private CanvasGroup _canvasGroup;
        private CanvasGroup _cancelCanvasGroup;
        private Tweener _tweener;
        private Sequence _btnCancelSequence;
        /// <summary>
        /// Holds the NPC tweens for either visual, reused by both the entrance and the exit.
        /// </summary>
        private Sequence _spineSequence;

        private Action _cancelHandler;
        public HPlayer hme = HGameC.player;

        /// <summary>
        /// Start positions are captured once in Init. Each animation offsets from them and tweens
        /// back, so they must be read before anything moves these parts.
        /// </summary>
        private Vector3 _btnCancelStartPos;
        private Vector3 _spineStartPos;
        private Vector3 _peopleStartPos;
        private int _curOptionId;//当前分支选项配置id
        private GNPCBranchOptionConfig _optionConfig;
        /// <summary>
        /// -1 means no pending timer. CheckTweener clears only positive keys, and the timer
        /// callback resets the key to -1 when it fires.
        /// </summary>
        private int _timeKey = -1;
        /// <summary>
        /// White with zero alpha, so the NPC fades from invisible to full opacity.
        /// </summary>
        private Color _spineColor = new Color(1f,1f,1f ,0f);
        /// <summary>
        /// Records which visual the entrance used, so FadeOutAni animates the same one.
        /// </summary>
        private bool _isSpine;
        /// <summary>
        /// Reset to false on each Open and set true only when OnRefreshOperationActivity receives
        /// 548.
        /// </summary>
        public bool HasGiftPack;
        /// <summary>
        /// Duration of every fade and slide, in DOTween seconds.
        /// </summary>
        private float _aniInterval = 0.3f;
        /// <summary>
        /// Must run before Open, because it caches the CanvasGroups and start positions that every
        /// animation uses. The final Close leaves the panel hidden.
        /// </summary>
        public void Init(UIElement_npcStoryOptionGiftPack model,Action cancelHandler)
        {
            this._model = model;
            this._canvasGroup = _model.root.gameObject.GetComponent<CanvasGroup>();
            this._cancelCanvasGroup = _model.btnCancel.gameObject.GetComponent<CanvasGroup>();

            this._model.btnBuy.click = OnBtnBuyClick;
            this._model.btnCancel.click = OnBtnCancelClick;
            _btnCancelStartPos = _model.btnCancel.transform.localPosition;
            _spineStartPos = _model.spine.transform.localPosition;
            _peopleStartPos = _model.people.transform.localPosition;
            this._cancelHandler = cancelHandler;
            Close();
        }

        public void OnDispose()
        {
            this._cancelHandler = null;
        }

        public void Open(int optionId,GOperationsActivity1Config opConfig)
        {
            this._curOptionId = optionId;
            _canvasGroup.blocksRaycasts = true;
            _canvasGroup.alpha = 1;
            SetActive(true);
            FadeInAni();
            HasGiftPack = false;

            this._opConfig = opConfig;
            // Function id 548 is also the only id that OnRefreshOperationActivity reacts to.
            _opTool = HGameC.player.hfunc.getOperationsActivity1Tool(548);
            _model.txtTitle.setString(GTextEnum.NpcStoryGiftPackTitle);
            _model.txtTips.setString(GTextEnum.NpcStoryGiftPackTips);
            _model.btnCancel.setTextString(GTextEnum.NpcStoryGiftPackBtnCancel);
            GRmbShopConfig rmbShopConfig = GRmbShopConfig.getG(opConfig.productId);

            // The reward's first item is taken as the coin amount.
            RewardConfig reward = RewardConfig.get(rmbShopConfig.rewardID);
            FbEventLog.Instance.log_view_content(opConfig.productId);
            //一个货币bundle
            int coins = reward.items[0].value;
            // Example: an item value of 100 with a coefficient of 3 shows 300.
            if (opConfig.needDynamicCoin)
            {
                int numCoeffiCent = hme.bundle.getNumCoefficient();
                coins = reward.items[0].value * numCoeffiCent;
            }

            _model.txtCoin.setString(coins.ToString());
            // Bonus percent from the discount: a discount of 0.8 gives 1/0.8 - 1 = 0.25, so the
            // text shows 25%. The int cast truncates, so 0.75 gives 33%.
            _model.txtExtra.setString($"{(int)((1f/this._opConfig.discount - 1f) * 100)}%");
            _model.imgCost.load(GGlobal.dollar_Icon);
            _model.txtCost.setString($"{OsUtil.Price(rmbShopConfig.id)}");
        }

        public void Close()
        {
            SetActive(false);
            CheckTweener();
        }

        private void SetActive(bool active)
        {
            _model.setActive(active);
        }

        //检查动画类型
        void CheckTweener()
        {
            if (_tweener != null && _tweener.IsPlaying())
            {
                _tweener.Kill();
            }

            if (_timeKey > 0)
            {
                TimeDriver.instance.clearTimeOut(_timeKey);
            }

            if (_spineSequence != null && _spineSequence.IsPlaying())
            {
                _spineSequence.Kill();
            }
            if (_btnCancelSequence != null && _btnCancelSequence.IsPlaying())
            {
                _btnCancelSequence.Kill();
            }
        }

        private void FadeInAni()
        {
            CheckTweener();
            // Input stays off until the fade-in completes.
            _canvasGroup.blocksRaycasts = false;
            _canvasGroup.alpha = 0;
            _tweener = _canvasGroup.DOFade(1, _aniInterval ).OnComplete(() =>
            {
                _canvasGroup.blocksRaycasts = true;
            });
            // LoadSpine calls back at once with false when there is no Spine data. Otherwise it
            // calls back with true from the function it registers with the Spine element.
            LoadSpine((bool isSpine) =>
            {
                _isSpine = isSpine;
                if (isSpine)
                {
                    _model.people.gameObject.SetActive(false);
                    _model.spine.gameObject.SetActive(true);
                    _model.spine.skeletonGraphic.color = _spineColor;
                    // Starts 300 units left of its rest position and transparent, then slides back
                    // and fades to opaque over _aniInterval.
                    _model.spine.transform.localPosition = new Vector3(_spineStartPos.x - 300, _spineStartPos.y);
                    this._spineSequence = DOTween.Sequence();
                    this._spineSequence.Join(_model.spine.transform.DOLocalMove(_spineStartPos, _aniInterval).SetEase(Ease.Linear));
                    this._spineSequence.Join(_model.spine.skeletonGraphic.DOFade(1 , _aniInterval));
                }
                else
                {
                    _model.spine.gameObject.SetActive(false);
                    _model.people.gameObject.SetActive(true);
                    _model.people.image.color = _spineColor;
                    _model.people.transform.localPosition = new Vector3(_peopleStartPos.x - 300, _peopleStartPos.y);
                    this._spineSequence = DOTween.Sequence();
                    this._spineSequence.Join(_model.people.transform.DOLocalMove(_peopleStartPos, _aniInterval));
                    this._spineSequence.Join(_model.people.image.DOFade(1 , _aniInterval));
                }

            });

            // The cancel button stays hidden until the 1500 timeout fires, then slides in from 300
            // units right while fading in.
            _model.btnCancel.gameObject.SetActive(false);
            _timeKey = TimeDriver.instance.setTimeOut(() =>
            {
                _model.btnCancel.gameObject.SetActive(true);
                // Cleared here so a later CheckTweener does not clear a timer that has already
                // fired.
                _timeKey = -1;
                _cancelCanvasGroup.alpha = 0;
                _model.btnCancel.transform.localPosition = new Vector3(_btnCancelStartPos.x + 300, _btnCancelStartPos.y);
                _btnCancelSequence = DOTween.Sequence();
                _btnCancelSequence.Join(_model.btnCancel.transform.DOLocalMove(_btnCancelStartPos, _aniInterval));
                _btnCancelSequence.Join(_cancelCanvasGroup.DOFade(1, _aniInterval));
            }, 1500);
        }

        /// <summary>
        /// Uses Spine only when the option has an NPC id above 0 and a play animation name.
        /// Otherwise it reports false immediately, and the static image is used instead.
        /// </summary>
        private void LoadSpine(Action<bool> callback)
        {
            this._optionConfig = GNPCBranchOptionConfig.getG(this._curOptionId);
            if (this._optionConfig.giftPackNpcId <= 0|| string.IsNullOrEmpty(this._optionConfig.giftPackSpineAnimName))
            {
                callback?.Invoke(false);
                return;
            }
            GGameNPCConfig npcConfig = GGameNPCConfig.getG(this._optionConfig.giftPackNpcId);
            this._model.spine.setOverFunc(() =>
            {
                callback?.Invoke(true);
                // Plays the gift-pack animation once on track 0.
                this._model.spine.skeletonGraphic.AnimationState.SetAnimation(0, this._optionConfig.giftPackSpineAnimName, false);
                //播放完后如果有静态动画
                this._model.spine.skeletonGraphic.AnimationState.Complete -= SpineComplete;
                if (!string.IsNullOrEmpty(this._optionConfig.giftPackstaticSpineAnim))
                {
                    this._model.spine.skeletonGraphic.AnimationState.Complete += SpineComplete;
                }
            });
            this._model.spine.load(npcConfig.path);
            // maxScale is read as percentages: [80, 120] gives a scale of (0.8, 1.2, 1). Fewer
            // than two entries keeps the scale at one.
            this._model.spine.transform.localScale = npcConfig.maxScale.Length < 2 ? Vector3.one : new Vector3(npcConfig.maxScale[0] * 0.01f, npcConfig.maxScale[1] * 0.01f, 1);
        }

        /// <summary>
        /// Unsubscribes itself, so only the first completion switches animations. It loops the
        /// static animation only if the skeleton actually has it.
        /// </summary>
        void SpineComplete(TrackEntry trackentry)
        {
            if (_model.spine.skeletonGraphic.Skeleton == null) return;
            this._model.spine.skeletonGraphic.AnimationState.Complete -= SpineComplete;
            if (!string.IsNullOrEmpty(this._optionConfig.giftPackstaticSpineAnim) && this._model.spine.skeletonGraphic.SkeletonData.FindAnimation(_optionConfig.giftPackstaticSpineAnim) != null)
            {
                this._model.spine.skeletonGraphic.AnimationState.SetAnimation(0, this._optionConfig.giftPackstaticSpineAnim, true);
            }
        }

        void FadeOutAni(Action callback)
        {
            CheckTweener();
            _canvasGroup.blocksRaycasts = false;
            // OnComplete restores raycasts and the active state before running the callback. The
            // cancel path's callback then calls Close.
            _tweener = _canvasGroup.DOFade(0, _aniInterval).OnComplete(() =>
            {
                _canvasGroup.blocksRaycasts = true;
                SetActive(true);
                callback?.Invoke();
            });

            // Mirrors the entrance for the visual chosen by _isSpine: a 300-unit slide left and a
            // fade to zero.
            if (_isSpine)
            {
                _spineSequence = DOTween.Sequence();
                _spineSequence.Join(_model.spine.transform.DOLocalMove(new Vector3(_spineStartPos.x - 300, _spineStartPos.y), _aniInterval));
                _spineSequence.Join(_model.spine.skeletonGraphic.DOFade(0, _aniInterval));
            }
            else
            {
                _spineSequence = DOTween.Sequence();
                _spineSequence.Join(_model.people.transform.DOLocalMove(new Vector3(_peopleStartPos.x - 300, _peopleStartPos.y), _aniInterval));
                _spineSequence.Join(_model.people.image.DOFade(0 , _aniInterval));
            }
        }

        void BtnCancelShow()
        {
        }

        void NpcShow()
        {
        }


        private void OnBtnBuyClick() {
            // Buys the activity entry by the config id, passing null as the second argument.
            this._opTool.buyOnce(this._opConfig.id,null);
        }
        
        private void OnBtnCancelClick() {
            // Close and the cancel handler run only after the fade-out completes.
            FadeOutAni(() =>
            {
                Close();
                this._cancelHandler?.Invoke();
            });
        }

        public void OnRefreshOperationActivity(int functionId)
        {
            // Ignores refreshes for any function other than 548, the one Open fetched its tool
            // from.
            if (functionId != 548) return;
            HasGiftPack = true;
            Close();
        }
    }
}
