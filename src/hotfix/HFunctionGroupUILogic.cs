using System;
using System.Linq;
using System.Text.RegularExpressions;
using Facebook.Unity;
using GamePlus.Analysis;
using GamePlus.support;
using hotfix;
using Newtonsoft.Json;
using ShineEngine;
using TriPeaks;
using Tripeaks.Utils;
using TriPeaks.UI;
using TriPeaks.Global;
using Assets.GamePlus.utils;
using EasyTouch = HedgehogTeam.EasyTouch.EasyTouch;
using UnityEngine;
using Debug = UnityEngine.Debug;
using EventLog = GamePlus.Analysis.EventLog;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace hotfix
{
    /// <summary>
    /// Profile panel. Event listeners and static SDK/touch handlers are attached in init and
    /// detached in dispose; the static ones must be removed there or they keep firing after this
    /// panel is gone.
    /// </summary>
    public class HFunctionGroupUILogic : HGameUILogicBase
    {
        public HPlayer hme = HGameC.player;
        UIModel_functionGroupUILogic _model;
        private SList<int> _ownedList;

        public UIModel_functionGroupUILogic getModel()
        {
            return this._model;
        }

        public static HFunctionGroupUILogic create()
        {
            var functionGroupUILogic = new HFunctionGroupUILogic();
            functionGroupUILogic.construct(58);
            return functionGroupUILogic;
        }

        protected override void initModelObject()
        {
            _modelObject.transform.SetParent(HGameUI.functionGroup.getModel().mainUILogic.transform, false);
            _modelObject.transform.localPosition = Vector3.zero;
            base.initModelObject();
        }

        protected override UIModel createModel()
        {
            return _model = new UIModel_functionGroupUILogic();
        }

        protected override void init()
        {
            base.init();
            // Every listener here and below is attached once per instance, so init must not run
            // twice on one instance.
            this.registPlayerEventListener(11, RedPointCallback);
            this.registPlayerEventListener(400, SelectRoleSkinCallback);
            this.registPlayerEventListener(434, BindPlatformFail);
            this.registPlayerEventListener(12, BindPlatformSuccess);
            this.registPlayerEventListener(10, RefreshName);
            _model.InputField.inputField.onValueChanged.AddListener(OnMsgValueChanged);
            _model.InputField.inputField.onValidateInput += ValidateLength;
            _model.InputField.inputField.onEndEdit.AddListener(SaveSignature);
            // EasyTouch's event is static and fires for taps anywhere; OnSimpleTap filters by the
            // picked element.
            HedgehogTeam.EasyTouch.EasyTouch.On_UIElementTouchUp += OnSimpleTap;

            _model.button_player_name.click = OnResetName;
            _model.button_playeid.click = OnId;
            _model.button_fb.click = OnFb;
            _model.button_change.click = this.OnProfile;
            _model.button_head.click = this.OnProfile;
            _model.button_exchange.click = OnShowCard;


            // These are static events as well, so dispose removes exactly these two handlers.
            FacebookSup.FbLogoutHandler += FbLogoutHandler;
            FacebookSup.OnFbLoginFail += FbLoginFail;
        }

        protected override void onEnter()
        {
            base.onEnter();
            WinManager.Instance.ResetCurWinArgs(); //先清除状态切换再到这里动态设置状态,刷新文本
            RefreshUserSkin();
            RefreshFuncSettingCardRedPoint();
            RefreshCard();
            RefreshUserInfo();
            ShowFbBtn();
            RefreshSignature();
        }

        protected override void onRefreshLanguage()
        {
            _model.text_fb.setString(GTextEnum.PrivacyPolicy);
            _model.text_card.setString(GTextEnum.Common_change);
            _model.text_head.setString(GTextEnum.Common_changeHeadIcon);
            _model.text_placeholder.setString(GTextEnum.Func_text_placeholder);
            bool fb = GGameUtils.PlatformIsPriority();
            _model.text_fb.setString(fb ? GTextEnum.Facebook_connected : GTextEnum.Facebook_disconnected);
        }

        /// <summary>
        /// Only red-point type 43 concerns this panel; all other types are ignored.
        /// </summary>
        void RedPointCallback(object obj)
        {
            var type = (int)obj;
            if (type == 43)
            {
                RefreshFuncSettingCardRedPoint();
            }
        }

        void RefreshFuncSettingCardRedPoint()
        {
            int count = HGameC.redPoint.get(43);
            _model.Image_red_card.gameObject.SetActive(count > 0);
        }
    

        void FbLogoutHandler()
        {
            ShowFbBtn();
            _isFbRequest = false;
        }

        private void FbLoginFail(string reson)
        {
            _isFbRequest = false;
        }

        private void BindPlatformSuccess()
        {
            _isFbRequest = false;
            ShowFbBtn();
        }

        private void BindPlatformFail()
        {
            _isFbRequest = false;
        }

        private bool _isFbRequest;

        /// <summary>
        /// An unknown platform string keeps the visitor icon and leaves the label text as it was. A
        /// visitor on Android gets the Facebook icon, because that is what the link button offers
        /// there.
        /// </summary>
        private void ShowFbBtn()
        {
            if (_model.transform != null)
            {
                string icon = ConstData.visitorIcon;
                switch (me.role.getPartData().platform)
                {
                    case "visitor":
                        if(OsUtil.IsAndroid())
                        {
                            icon = ConstData.fbIcon;
                        }else
                        {
                            icon = ConstData.visitorIcon;
                        }
                        _model.text_fb.setString(GTextEnum.Facebook_disconnected);
                        break;
                    case "facebook":
                        icon = ConstData.fbIcon;
                        _model.text_fb.setString(GTextEnum.Facebook_connected);
                        break;
                    case "apple":
                        icon = ConstData.appleIcon;
                        _model.text_fb.setString(GTextEnum.Facebook_connected);
                        break;
                    case "google":
                        icon = ConstData.googleIcon;
                        _model.text_fb.setString(GTextEnum.Facebook_connected);
                        break;
                    default:
                        break;
                }

                _model.image_fb.load(icon);
            }
        }


        void onTabClick(int index)
        {
        }

        protected override void dispose()
        {
            base.dispose();
            FacebookSup.FbLogoutHandler -= FbLogoutHandler;
            FacebookSup.OnFbLoginFail -= FbLoginFail;
            
            HedgehogTeam.EasyTouch.EasyTouch.On_UIElementTouchUp -= OnSimpleTap;
        }

        protected override void preHide()
        {
            base.preHide();
            _showArgs = null; //手动重置_showArgs，防止ui有隐藏逻辑的时候，直接隐藏被加载的ui
        }

        protected override void onExit()
        {
            base.onExit();
        }

        protected override void onResize()
        {
            base.onResize();
        }

        #region Events

        /**
     * 重置角色名
     **/

        void OnResetName()
        {
            HGameUI.toResetName.Open(false);
        }

        void OnShowCard()
        {
            HGameUI.functionGroupSetSkin.Open();
        }

        void OnProfile()
        {
            HGameUI.userPortrait.Open(true, true, true);
        }

        /// <summary>
        /// Needs to be online first. Linked accounts get a confirmation; on OK all windows close
        /// and the logout for that platform runs 1000 ms later. Cancel does nothing.
        /// </summary>
        void OnFb()
        {
            if (!hme.hsystem.checkOnline(true))
            {
                return;
            }
            switch (me.role.getPartData().platform)
            {
                case "visitor":
                    HGameUI.connectFb.show(false);
                    break;
                case "facebook":
                    string content1 = string.Format(GTextEnum.Fb_logout_hint, "Facebook");
                    HGameUI.alert2.ShowFbAlert(content1, GTextEnum.Okay, () =>
                    {
                        WinManager.Instance.CloseAll();
                        TimeDriver.instance.setTimeOut(() =>
                        {
                            HGameC.loginController.LogoutFacebook();
                        },1000);
                    }, () =>
                    {
                    });
                    break;
                case "apple":
                    string content2 = string.Format(GTextEnum.Fb_logout_hint, "Apple");
                    HGameUI.alert2.ShowFbAlert(content2, GTextEnum.Okay, () =>
                    {
                        WinManager.Instance.CloseAll();
                        TimeDriver.instance.setTimeOut(() =>
                        {
                            HGameC.loginController.LogoutApple();
                        },1000);
                    }, () =>
                    {
                    });
                    break;
                case "google":
                    string content5 = string.Format(GTextEnum.Fb_logout_hint, "Google");
                    HGameUI.alert2.ShowFbAlert(content5, GTextEnum.Okay, () =>
                    {
                        WinManager.Instance.CloseAll();
                        TimeDriver.instance.setTimeOut(() =>
                        {
                            HGameC.loginController.LogoutGoogle();
                        },1000);
                    }, () =>
                    {
                    });
                    break;
            }
        }

        #endregion

        void RefreshUserInfo()
        {
            _model.text_level.setString(this.hme.hrole.getNormalLeveLevel().ToString());
            _model.text_prosperity.setString(this.hme.building.getHPartData().curProsperityLv.ToString());
            _model.text_achievement.setString(CountAllFinished().ToString());

            RefreshRoomDesc();
        }

        /// <summary>
        /// A group counts once more than two of its achievements (three or more) are complete with
        /// the reward collected. Example: rewarded achievements 3, 2 and 5 in three groups give 2.
        /// </summary>
        int CountAllFinished()
        {
            int count = 0;
            var data = hme.achievement.getPartData();
            foreach (var groupConfig in GAchievementGroupConfig.getValidList())
            {
                int mTaskCount = 0;
                for (int i = 0, len = groupConfig.taskIDs.Length; i < len; i++)
                {
                    var id = groupConfig.achievementIDs[i];
                    if (data.completeDatas.contains(id))
                    {
                        var achievementEntity = data.completeDatas.get(id);
                        if (achievementEntity.hasGotReward)
                        {
                            mTaskCount++;
                        }
                    }
                }

                if (mTaskCount > 2)
                {
                    count++;
                }
            }

            return count;
        }


        /// <summary>
        /// Printable ASCII (33–126) weighs 1 and anything else, space included, weighs 2. At
        /// weighted length limit-1 only a weight-1 character still fits. Example: limit 30, current
        /// weight 29: 'a' gives 30, a CJK character would give 31 and is dropped, because returning
        /// '\0' rejects the character.
        /// </summary>
        char ValidateLength(string text, int charIndex, char charToValidate)
        {
            int len = 0;
            foreach (char c in text)
            {
                if (c >= 33 && c <= 126)
                {
                    len += 1;
                }
            }

            if (len + (text.Length - len) * 2 == GGlobal.playerSignatureLength - 1)
            {
                if (charToValidate < 33 || charToValidate > 126)
                {
                    return '\0';
                }
            }

            return (charToValidate);
        }

        void OnMsgValueChanged(string text)
        {
            int len = 0;
            foreach (char c in text)
            {
                if (c >= 33 && c <= 126)
                {
                    len += 1;
                }
            }

            // Weighted length, using the same rule as ValidateLength.
            int l = len + (text.Length - len) * 2;
            // The limit is in characters, so each weight-2 character takes one slot away. Example:
            // limit 30, 10 narrow and 5 wide characters: weight 20, character limit 25, so 10 more
            // narrow characters bring the weight to 30.
            _model.InputField.inputField.characterLimit = GGlobal.playerSignatureLength + len - text.Length;
            _model.Text_num.setString(l + "/" + GGlobal.playerSignatureLength);

            // Surrogate code units (such as emoji) are not allowed. Each one becomes '*', so one
            // emoji turns into "**".
            if (Regex.Match(text, @"\p{Cs}").Success)
            {
                HGameUI.getTips().showText(GTextEnum.Func_text_filters);
            }

            string inputText = Regex.Replace(text, @"\p{Cs}", "*");
            // Both tips can show for one edit. The filtered text is written back into the field
            // either way.
            if (BaseGameUtils.hasSensitiveWord(inputText))
            {
                HGameUI.getTips().showText(GTextEnum.Func_text_filters);
            }

            string result = BaseGameUtils.replaceSensitiveWord(inputText);
            // Setting the text can raise onValueChanged again. That second pass sees the already
            // replaced text, so it has no surrogates left.
            _model.InputField.inputField.text = result;
        }

        void RefreshUserSkin()
        {
            RefreshHead();
            RefreshName();
            var iDstring = GGameUtils.getPlayerGameID(me.role.playerID);
            _model.text_playeid.setString("ID:" + iDstring);
        }


        TimePassData _passData = TimePassData.createForOver(1000);

        /// <summary>
        /// Throttled to one copy per 1000 ms; taps in between are ignored with no tip shown.
        /// </summary>
        void OnId()
        {
            if (!_passData.isOver())
            {
                return;
            }

            _passData.reStart();
            HGameUI.getTips().showText(GTextEnum.Id_copy_suc);
            var iDstring = GGameUtils.getPlayerGameID(me.role.playerID);
            var userID = me.role.getPartData().userID;
            Debug.LogWarning("playerId " + iDstring);
            Debug.LogWarning("userID " + GGameUtils.getPlayerGameID(userID));
            NativeUtils.CopyText(iDstring);
        }


        /// <summary>
        /// Role-skin slot 3 feeds the front card and slot 4 the back card. When the selected back
        /// is the experience skin, the current room background's normal back is shown instead,
        /// unless the two ids are the same.
        /// </summary>
        private void RefreshCard()
        {
            var roleSelectSkinMap = this.hme.hrole.getHPartData().selectRoleSkinMap;
            var curlevel = this.hme.hrole.getCurLevelLevel2();
            var roomLevel = this.hme.hrole.getRealMapLevelLevel(curlevel);
            var bgResource = GMapLevelConfig.getG(HGameC.player.hrole.getNewAbnTestType(), roomLevel).bgResource;
            var bgId = GMapLevelBgConfig.getG(bgResource).normalSkinBackId;
            int experienceRoleSkinId = this.hme.hrole.GetExperienceRoleSkinId(4);
            int backSkinId = roleSelectSkinMap[4];
            if (backSkinId == experienceRoleSkinId && bgId != experienceRoleSkinId)
            {
                backSkinId = bgId;
            }

            GRoleSkinConfig frontConfig = GRoleSkinConfig.getG(3, roleSelectSkinMap[3]);
            GRoleSkinConfig backConfig = GRoleSkinConfig.getG(4, backSkinId);
            _model.card.load(frontConfig.iconPath);
            _model.backCard.load(backConfig.iconPath);
        }

        void SelectRoleSkinCallback()
        {
            RefreshCard();
            RefreshHead();
        }

        private void RefreshHead()
        {
            HGameC.playerUtil.SetHeadImg(_model.image_head.imageLoader, new UnityEngine.Vector2(300, 300));
        }

        /// <summary>
        /// Unchanged text, or text longer than the limit in plain characters, is not saved. The
        /// local value is updated before the offline work is queued, so the panel shows the new
        /// motto before the server has it.
        /// </summary>
        void SaveSignature(string text)
        {

            HRolePartData roleData = hme.hrole.getHPartData();
            if (roleData.signature.Equals(text) || text.Length > GGlobal.playerSignatureLength)
            {
                return;
            }
            roleData.signature = text;

            ModifySignatureCWData data = new ModifySignatureCWData();
            data.signature = roleData.signature;
            GameC.offline.addOfflineWork(data);
            SaveSignatureLog(text);
            Ctrl.localLog("保存个性签名");
        }

        void RefreshSignature()
        {
            HRolePartData roleData = hme.hrole.getHPartData();
            _model.InputField.inputField.text = roleData.signature;
        }

        /// <summary>
        /// Days since account creation, never less than 1, so an account created today shows 1.
        /// With no building task, the highest room id is used. A task with no rooms, or an unknown
        /// room, leaves the label as it was.
        /// </summary>
        void RefreshRoomDesc()
        {
            var createDate = HGameC.player.hsystem.getHPartData().createDate.getTimeMillis();
            long serverCreateDate = DateControl.getTimeMillis();
            int dis = Mathf.Max(1, TimeUtils.getDisBetweenDay(createDate, serverCreateDate));
            string des = string.Empty;
            int roomId = 0;
            if (BuildingTaskUtil.CurBuildingTasks.Count == 0)
            {
                // LastOrDefault gives 0 on an empty list; the null check below then stops the
                // update.
                roomId = GRoomCompletedConfig.getGDic().getSortedKeyList().LastOrDefault();
            }
            else
            {
                var curTask =
                    GBuildingTaskConfig.getG(BuildingTaskUtil.CurBuildingTasks[0].id);
                if(curTask == null || curTask.buildingID2s == null || curTask.buildingID2s.Length == 0)
                {
                    return;
                }
                roomId = curTask.buildingID2s[0];
            }

            var roomConfig = GRoomCompletedConfig.getG(roomId);
            if(roomConfig == null)
            {
                return;
            }
            des = roomConfig.roomName;
            _model.text_room_desc.setString(string.Format(GTextEnum.Func_room_desc, dis, des));
        }

        #region AnalysisLog

        private void ClickSignatureLog(string slogan)
        {
            EventTracker.Instance().Add("slogan", slogan).LogEvent("personal_slogan_open");
        }
        private void SaveSignatureLog(string slogan)
        {
            EventTracker.Instance().Add("slogan", slogan).LogEvent("personal_slogan_modify");
        }
        #endregion
        

        /// <summary>
        /// Only taps on the motto text are logged, with the motto as it currently reads.
        /// </summary>
        void OnSimpleTap(HedgehogTeam.EasyTouch.Gesture gesture)
        {
            if (gesture.pickedUIElement == _model.text_introduce.gameObject)
            {
                ClickSignatureLog(_model.InputField.inputField.text);
            }
        }

        void RefreshName()
        {
            _model.text_player_name.setString(GGameUtils.SubName(me.role.name));
        }
    }
}
