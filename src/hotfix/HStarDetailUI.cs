using DG.Tweening;
using ShineEngine;
using Spine;
using Spine.Unity;
using TriPeaks.UI;
using UnityEngine;

namespace hotfix
{
    /// <summary>
    /// Star-detail popup: plays a Spine animation, then places four labels on its bones. When a
    /// level text is passed, closing the popup enters the main level.
    /// </summary>
    public class HStarDetailUI : HGameUIBase
    {
        public HPlayer hme = HGameC.player;

        UIModel_starDetailUI _model;
        private int timeId = -1;
        private bool isCanClick;
        private TrackEntry entry;
        private GStarDetailConfig starDetailConfig;
        private SkeletonDataAsset skeletonDataAsset;
        private int starDetailId;
        private bool isEnterLevel;
        private string levelText;

        protected override UIModel createModel()
        {
            return _model = new UIModel_starDetailUI();
        }

        protected override void registLogics()
        {
            base.registLogics();
        }

        protected override void init()
        {
            base.init();
            _model.Image.click = Close;

            this.registPlayerEventListener(78, onRefreshLanguage);
        }

        protected override void onEnter()
        {
            base.onEnter();

            // Argument [0] is the config id, 1 by default. The mere presence of argument [1] turns
            // on entering the level when the popup closes.
            int id = 1;
            isEnterLevel = false;
            if (_showArgs != null)
            {
                if (_showArgs.Length >= 1)
                {
                    id = (int)_showArgs[0];
                }

                if (_showArgs.Length >= 2)
                {
                    isEnterLevel = true;
                    levelText = (string)_showArgs[1];
                }
            }

            // Labels stay hidden at scale zero until the animation completes and sets their size.
            _model.Image_info_1.transform.localScale = Vector3.zero;
            _model.Image_info_2.transform.localScale = Vector3.zero;
            _model.Image_info_3.transform.localScale = Vector3.zero;
            _model.Text.transform.localScale = Vector3.zero;

            // The same id reuses the skeleton that is already loaded. A new id unloads the
            // previous Spine asset before loading the next one.
            if (id == starDetailId)
            {
                var anim = _model.anim.transform.GetComponent<SkeletonAnimation>();
                if (starDetailConfig == null)
                {
                    starDetailConfig = GStarDetailConfig.getG(id);
                }

                PlayEffect(anim, starDetailConfig.animationName);
            }
            else
            {
                if (starDetailConfig != null)
                {
                    LoadControl.unloadOne(starDetailConfig.spinePath);
                }
                starDetailConfig = GStarDetailConfig.getG(id);
                LoadControl.loadOne(starDetailConfig.spinePath, () =>
                {
                    skeletonDataAsset = (SkeletonDataAsset)LoadControl.getResource(starDetailConfig.spinePath);
                    var anim = _model.anim.transform.GetComponent<SkeletonAnimation>();
                    anim.skeletonDataAsset = skeletonDataAsset;
                    anim.Initialize(true);
                    // Drawn one sorting step above this UI's layer so the mesh shows over the
                    // panel.
                    anim.GetComponent<MeshRenderer>().sortingOrder = _config.layer + 1;
                    PlayEffect(anim, starDetailConfig.animationName);
                });
            }

            // This is set before the asynchronous load finishes, so re-entering with the same id
            // meanwhile takes the reuse branch.
            starDetailId = id;
        }

        private void PlayEffect(SkeletonAnimation anim, string animName)
        {
            isCanClick = false;
            // The close hint is hidden at once and fades back in after 1200 ms, which is also when
            // clicking is allowed again.
            _model.Text1.text.DOFade(0, 0.01f);
            onRefreshLanguage();
            anim.ClearState();
            entry = anim.state.SetAnimation(0, animName, false);
            Bone bone = anim.skeleton.FindBone("z1");
            // Bone z1 drives Text, z2 Image_info_1, z3 Image_info_3 and z4 Image_info_2; each gets
            // a uniform scale from the bone's ScaleX. Without z1, all four labels keep their
            // layout positions at scale one.
            entry.Complete += (m) =>
            {
                if (bone != null)
                {
                    _model.Text.transform.position = bone.GetWorldPosition(_model.anim.transform);
                    _model.Text.transform.rotation = bone.GetQuaternion();
                    _model.Text.transform.localScale = new Vector3(bone.ScaleX, bone.ScaleX);

                    Bone bone1 = anim.skeleton.FindBone("z2");
                    _model.Image_info_1.transform.position = bone1.GetWorldPosition(_model.anim.transform);
                    _model.Image_info_1.transform.rotation = bone1.GetQuaternion();
                    _model.Image_info_1.transform.localScale = new Vector3(bone1.ScaleX, bone1.ScaleX);

                    Bone bone3 = anim.skeleton.FindBone("z3");
                    _model.Image_info_3.transform.position = bone3.GetWorldPosition(_model.anim.transform);
                    _model.Image_info_3.transform.rotation = bone3.GetQuaternion();
                    _model.Image_info_3.transform.localScale = new Vector3(bone3.ScaleX, bone3.ScaleX);

                    Bone bone2 = anim.skeleton.FindBone("z4");
                    _model.Image_info_2.transform.position = bone2.GetWorldPosition(_model.anim.transform);
                    _model.Image_info_2.transform.rotation = bone2.GetQuaternion();
                    _model.Image_info_2.transform.localScale = new Vector3(bone2.ScaleX, bone2.ScaleX);
                }
                else
                {
                    _model.Text.transform.localScale = Vector3.one;
                    _model.Image_info_1.transform.localScale = Vector3.one;
                    _model.Image_info_2.transform.localScale = Vector3.one;
                    _model.Image_info_3.transform.localScale = Vector3.one;
                }
            };
            ClearTimeId();
            timeId = setTimeOut(() =>
            {
                _model.Text1.text.DOFade(1, 0.5f);
                isCanClick = true;
            }, 1200);
        }

        /// <summary>
        /// -1 means no timer is held.
        /// </summary>
        private void ClearTimeId()
        {
            if (timeId >= 0)
            {
                clearTimeOut(timeId);
                timeId = -1;
            }
        }

        /// <summary>
        /// Needs starDetailConfig to be set; it is also bound to player event 78.
        /// </summary>
        void onRefreshLanguage()
        {
            _model.Image_info_1.setString(starDetailConfig.desc1);
            _model.Image_info_2.setString(starDetailConfig.desc2);
            _model.Image_info_3.setString(starDetailConfig.desc3);
            _model.Text.setString(GTextEnum.LetGo);
            _model.Text1.setString(GTextEnum.Click_to_close);
            if (isEnterLevel)
            {
                // When entering a level, the passed text replaces the close hint.
                _model.Text1.setString(levelText);
            }
        }

        void Close()
        {
            if (!isCanClick)
            {
                return;
            }
            ClearTimeId();
            hide();
            _model.anim.transform.GetComponent<SkeletonAnimation>().state.ClearTracks();
            if (isEnterLevel)
            {
                // Position 2 is set before the level is entered.
                PlayerUtil.enter_level_position = 2;
                hme.hrole.enterMainLevel();
            }
        }

        protected override void onExit()
        {
            base.onExit();
            ClearTimeId();
        }

        protected override void onResize()
        {
            base.onResize();
        }

        protected override void dispose()
        {
            base.dispose();
            if (starDetailConfig != null)
            {
                LoadControl.unloadOne(starDetailConfig.spinePath);
            }
            // Resetting the id makes the next entry load the asset again, even for the same id.
            starDetailId = -1;
            starDetailConfig = null;
            skeletonDataAsset = null;
        }
    }
}
