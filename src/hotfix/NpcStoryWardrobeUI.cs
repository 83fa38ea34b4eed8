/*
 * Runs a wardrobe-change showcase inside the NPC story dialog. Open plays a transition effect; in
 * its loading phase it picks a background from the first item's NPC character and loads a model
 * prefab whose own camera renders into a texture shown on clothesRawImage. When the transition
 * finishes, PlayExchangeWardrobeAni chains a change animation, a second pose and a return to idle
 * through the timeout delegates given to Init, with setTime holding the pending timer id. _isOpen
 * and _isClose make repeated Open or Close calls no-ops, and Close tears the model down behind
 * another transition.
 */
using System;
using EngineCore;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix
{
    public class NpcStoryWardrobeUI
    {
        private UIModel_npcStoryDialogUI _model;
        private const string replaceSkinModelPath = "prefabs/replaceSkin/replaceSkin.prefab";
        private GameObject skinModelObj = null;
        private RenderTexture renderTexture;
        private NpcWardRobeEntity m_RobeEntity;
        private ModelAnimator animation;
        private Camera skinCamera = null;
        private NpcAnimationEntity m_idleEntity;
        private Action _closeHandler;
        //时间驱动
        private Action<int> _clearTimeOutHandler;
        private Func<Action,int,int> _setTimeOutHandler;
        
        PostEffectData _postEffectData;
        private bool _isPlayEnd;
        private bool _isOpen;
        private bool _isClose;
        
        /// <summary>
        /// Must run before Open or Close, since every timer goes through the delegates stored here.
        /// The image closes the showcase only after the animation ends, while Skip closes it as
        /// soon as the model entity exists.
        /// </summary>
        public void Init(UIModel_npcStoryDialogUI model, Action closeHandler,Action<int> clearTimeOutHandler, Func<Action,int,int> setTimeOutHandler)
        {
            this._model = model;
            this._closeHandler = closeHandler;
            this._clearTimeOutHandler = clearTimeOutHandler;
            this._setTimeOutHandler = setTimeOutHandler;
            this._model.clothesRawImage.getPointer().onClick = ShowWardrobeBtnClick;
            this._model.Skip.click = ShowWardrobeClose;
        }

        /// <summary>
        /// This overload loads the model for the single id through ShowWardrobeAnimation, which
        /// assigns the animation and skinCamera that PlayExchangeWardrobeAni relies on.
        /// </summary>
        public void Open(int shopWardrobeId)
        {
            // _isOpen is cleared only in Close's transition callback, so any Open before that
            // finishes is ignored.
            if (_isOpen)
                return;
            _isOpen = true;
            _isClose = false;
            _isPlayEnd = false;
            // Lets the showcase image take clicks. Skip's button state is switched here and
            // switched back in the transition callback, after the change animation has started.
            _model.showWardrobe.gameObject.GetComponent<RawImage>().raycastTarget = true;
            GGameUtils.setGrayButton(_model.Skip, false, false);
            
            _postEffectData = new PostEffectData(UIControl.getUICamera(), true);
            // Background and model are set up in loadingAction and the animation starts only in
            // callback. PlayExchangeWardrobeAni uses the animation and skinCamera that
            // ShowWardrobeAnimation assigns.
            _postEffectData.loadingAction = () =>
            {
                //替换换装背景
                _model.showWardrobe.setActive(true);
                // npcCharaterID 1 selects the girl background; any other value selects the boy
                // background.
                if (GWardrobeItemConfig.getG(GWardrobeShopConfig.getG(shopWardrobeId).wardrobeItemId).npcCharaterID == 1)
                {
                    _model.showWardrobe.load(GGlobal.wardrobe_background_girl);
                }
                else
                {
                    _model.showWardrobe.load(GGlobal.wardrobe_background_boy);
                }
                var singleIds = new SList<int>();
                singleIds.add(shopWardrobeId);
                ShowWardrobeAnimation(singleIds);
                _postEffectData.setClose(null);
            };
            _postEffectData.callback = () =>
            {
                PlayExchangeWardrobeAni();
                GGameUtils.setGrayButton(_model.Skip, false, true);
            };
            PostEffectManager.Instance.PlayEffect(3, _postEffectData, null);
        }
        
        /// <summary>
        /// Same flow as the single-id overload, but the background comes from element 0, so the
        /// list must not be empty. Ids are then applied in order until the first non-positive one.
        /// </summary>
        public void Open(SList<int> shopWardrobeId)
        {
            if (_isOpen)
                return;
            _isOpen = true;
            _isClose = false;
            _isPlayEnd = false;
            _model.showWardrobe.gameObject.GetComponent<RawImage>().raycastTarget = true;
            GGameUtils.setGrayButton(_model.Skip, false, false);
            
            _postEffectData = new PostEffectData(UIControl.getUICamera(), true);
            _postEffectData.loadingAction = () =>
            {
                //替换换装背景
                _model.showWardrobe.setActive(true);
                if (GWardrobeItemConfig.getG(GWardrobeShopConfig.getG(shopWardrobeId[0]).wardrobeItemId).npcCharaterID == 1)
                {
                    _model.showWardrobe.load(GGlobal.wardrobe_background_girl);
                }
                else
                {
                    _model.showWardrobe.load(GGlobal.wardrobe_background_boy);
                }
                ShowWardrobeAnimation(shopWardrobeId);
                _postEffectData.setClose(null);
            };
            _postEffectData.callback = () =>
            {
                PlayExchangeWardrobeAni();
                GGameUtils.setGrayButton(_model.Skip, false, true);
            };
            PostEffectManager.Instance.PlayEffect(3, _postEffectData, null);
        }

        /// <summary>
        /// The pending animation timer is cancelled first so it cannot fire against a destroyed
        /// model. _closeHandler runs and _isOpen resets only when the transition callback fires.
        /// _isClose stays true until the next Open.
        /// </summary>
        public void Close()
        {
            if (_isClose)
                return;
            _isClose = true;
            if (setTime != -1)
            {
                _clearTimeOutHandler(setTime);
                setTime = -1;
            }
            _postEffectData = new PostEffectData(UIControl.getUICamera(), true);
            _postEffectData.loadingAction = () =>
            {
                // With m_RobeEntity null, both click handlers ignore input and the next load
                // builds a new entity. After DestroyImmediate, Unity's == null check on
                // skinModelObj is true, so the next load instantiates a fresh model and texture.
                m_RobeEntity = null;
                //移除展示换装的模特
                UnityEngine.Object.DestroyImmediate(skinModelObj);
                LoadControl.unloadOne(replaceSkinModelPath);
                RenderTexture.ReleaseTemporary(renderTexture);
                renderTexture = null;
                _model.showWardrobe.setActive(false);
                _postEffectData.setClose(null);
            };
            _postEffectData.callback = () =>
            {
                _closeHandler();
                _isOpen = false;
            };
            PostEffectManager.Instance.PlayEffect(3, _postEffectData, null);
        }

        /// <summary>
        /// Does nothing until the load callback has created the model entity.
        /// </summary>
        private void ShowWardrobeClose()
        {
            if (m_RobeEntity == null)
            {
                return;
            }
            
            Close();
        }

        /// <summary>
        /// Clicks on the image are ignored until OnExchangeWardrobeAniEnd has set _isPlayEnd.
        /// </summary>
        private void ShowWardrobeBtnClick()
        {
            if (m_RobeEntity == null)
            {
                return;
            }
            if (_isPlayEnd)
            {
                ShowWardrobeClose();
            }
        }

        /// <summary>
        /// Id of the pending timeout, -1 when none. Each path that schedules a timer clears the old
        /// id before storing the new one.
        /// </summary>
        private int setTime = -1;
        /// <summary>
        /// Loads the prefab asynchronously. Everything below, including the animation and idle
        /// entity, is assigned only when that load completes.
        /// </summary>
        private void ShowWardrobeAnimation(SList<int> shopWardrobeId)
        {
            LoadControl.loadOne(replaceSkinModelPath,
                () =>
                {
                    var resource = LoadControl.getResource(replaceSkinModelPath);
                    if (resource != null)
                    {
                        // Runs on first load or after Close destroyed the model; later calls reuse
                        // the model, camera and texture.
                        if (skinModelObj == null)
                        {
                            skinModelObj = UnityEngine.Object.Instantiate(resource as UnityEngine.Object) as GameObject;
                            skinModelObj.transform.position = skinModelObj.transform.position + new Vector3(15,0,0);
                            skinCamera = skinModelObj.transform.Find("Camera").GetComponent<Camera>();
                            // The temporary texture is handed back with ReleaseTemporary in Close.
                            renderTexture = RenderTexture.GetTemporary(1920, 1080, 1, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
                            skinCamera.targetTexture = renderTexture;
                            skinCamera.orthographicSize = 1.5f;
                            skinCamera.orthographicSize = 1f;
                        
                            // Matches the close framing PlayExchangeWardrobeAni sets at its start:
                            // size 1, position (0, 0.2, -3).
                            skinCamera.transform.localPosition =new Vector3(0f,0.2f,-3f);

                            _model.clothesRawImage.gameObject.GetComponent<RawImage>().texture = renderTexture;
                        }

                        // Stops at the first id that is 0 or negative, so [12, 0, 15] applies only
                        // 12.
                        for (int i = 0; i < shopWardrobeId.Count && shopWardrobeId[i] > 0; i++)
                        {
                            var configG = GWardrobeItemConfig.GetGToB(GWardrobeShopConfig.getG(shopWardrobeId[i]).wardrobeItemId
                                , HGameC.player.hrole.IsUseNewRole());
                            // The entity is created once, from the first applied item's
                            // npcCharaterID. Later ids only change its wardrobe id and reload the
                            // skin.
                            if (m_RobeEntity == null)
                            {
                                m_RobeEntity = new NpcWardRobeEntity(configG.npcCharaterID, skinModelObj.transform,true);
                                m_RobeEntity.LoadAsset();
                            }
                            // A positive toBTest takes the place of the item's own id.
                            m_RobeEntity.SetWardrobeId(configG.toBTest>0? configG.toBTest: configG.id, true);
                            m_RobeEntity.LoadSkin();
                        }
                        animation = m_RobeEntity.gameobject.GetOrAddComponent<ModelAnimator>();
                        // Kept in m_idleEntity so OnExchangeWardrobeAniEnd can replay the same
                        // idle animation.
                        m_idleEntity = new NpcAnimationEntity(1042,animation);
                        m_idleEntity.Play();
                    }
                });
        }

        /// <summary>
        /// Three stages run in order. First the change animation plays with close framing. After
        /// its animTime, converted to milliseconds, the second animation plays with wider, lower
        /// framing. After that one's animTime, idle resumes. For example, animTimes of 1.2 s and
        /// 0.8 s give timers of 1200 ms and 800 ms.
        /// </summary>
        public void PlayExchangeWardrobeAni()
        {
            var animationEntity = new NpcAnimationEntity(1019,animation);
            var m_idleEntity2 = new NpcAnimationEntity(1009,animation);
            
            // Cancels a chain still pending from an earlier call, so two chains never move the
            // camera at once.
            if (setTime != -1)
            {
                _clearTimeOutHandler(setTime);
                setTime = -1;
            }
            
            animationEntity.Play();
            skinCamera.orthographicSize = 1f;
            skinCamera.transform.localPosition =new Vector3(0f,0.2f,-3f);
            
            setTime = _setTimeOutHandler(() =>
            {
                m_idleEntity2.Play();
                skinCamera.orthographicSize = 1.5f;
                skinCamera.transform.localPosition =new Vector3(0f,-0.25f,-3f);
                // setTime still holds the timer that just fired; it is cleared and replaced by the
                // final stage's id.
                if (setTime != -1)
                {
                    _clearTimeOutHandler(setTime);
                    setTime = -1;
                }
                setTime = _setTimeOutHandler(() =>
                {
                    OnExchangeWardrobeAniEnd();
                }, (int)(m_idleEntity2.animConfig.animTime*1000));
            }, (int)(animationEntity.animConfig.animTime*1000));
        }

        /// <summary>
        /// Last stage of the chain: it enables closing from clothesRawImage and restores the idle
        /// animation.
        /// </summary>
        private void OnExchangeWardrobeAniEnd()
        {
            _isPlayEnd = true;
            m_idleEntity.Play();
        }
    }
}
