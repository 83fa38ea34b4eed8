/*
 * Runs the settings page inside the function group. It wires every settings button, toggles the
 * music, sound, vibration and outer-effect switches, builds the language dropdown and handles
 * activation-code entry. init does the one-time setup: click handlers, the input length limit, a
 * dropdown filled from the enabled language configs sorted by sortIndex, and a pointer-down
 * trigger on the dropdown. onEnter re-syncs every switch with its stored state, decides which
 * optional rows appear and restores a cached activation code. isVibrate stays false while the page
 * sets the language or refreshes itself, so those steps make no vibration; it turns true at the
 * end of onEnter so that later user picks vibrate.
 */
using Assets.PeltaLor.utils;
using ShineEngine;
using Tripeaks.Framework.Utility;
using TriPeaks.Global;
using TriPeaks.UI;
using Tripeaks.Utils;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using PeltaLor.manager;
using PeltaLor.Analysis;
using TriPeaks.DoTweenPlus;
using Assets.GamePlus.utils;

public class HFunctionGroupSetCommonUILogic : HGameUILogicBase
{
    private bool _isFbRequest;
    private UIModel_functionGroupSetCommonUILogic _model;
    public static HFunctionGroupSetCommonUILogic create()
    {
        var t = new HFunctionGroupSetCommonUILogic();
        t.construct(UIType.functionGroupSetCommonUILogic);
        return t;
    }
    protected override UIModel createModel()
    {
        return _model = new UIModel_functionGroupSetCommonUILogic();
    }
    protected override void initModelObject()
    {
        // False keeps the local transform under the common container, and the position is then
        // zeroed.
        _modelObject.transform.SetParent(HGameUI.functionGroup.getModel().commonUILogic.transform, false);
        _modelObject.transform.localPosition = Vector3.zero;
        base.initModelObject();
    }
    protected override void init()
    {
        base.init();
        // It is kept false here so that the dropDownClick call at the end of init selects the
        // saved language without vibrating.
        isVibrate = false;
        registPlayerEventListener(PlayerEventType.RefreshLanguage, onRefreshLanguage);
        registPlayerEventListener(PlayerEventType.AppPause, onApplicationPause);
        registPlayerEventListener(PlayerEventType.RedPointChanged, onRefreshRedPoint);
        _model.fan_btn.click = OnFanpage;
        _model.help_btn.click = OnHelp;
        _model.cardPlayback_btn.click = OnCardPlayback;
        _model.cancelAccount_btn.click = OnDelAccount;
        _model.ccpa.click = OnCcpa;
        _model.service_btn.click = OnTerm;
        _model.privacy_btn.click = OnPrivacy;
        _model.music_off_btn.click = OnMusic;
        _model.music_on_btn.click = OnMusic;
        _model.sound_off_btn.click = OnSound;
        _model.sound_on_btn.click = OnSound;
        _model.shock_off.click = OnShock;
        _model.shock_on.click = OnShock;
        _model.effect_off_btn.click = OnEffect;
        _model.effect_on_btn.click = OnEffect;
        _model.maker_btn.click = OnAbout;
        _model.contact_btn.click = OnRestore;
        _model.Button_Exchange.click = OnExchangeClick;
        _model.cmp.click = OnCmpClick;
        // The new value passed in is ignored; OnInputValueChanged reads the text back from the
        // field.
        _model.InputField.inputField.onValueChanged.AddListener((v) =>
        {
            OnInputValueChanged();
        });
        // The input limit equals the exact length that OnExchangeClick and OnInputValueChanged
        // require, so a full field is always a complete-length code.
        _model.InputField.inputField.characterLimit = GGlobal.activationCodeInputMaxLength;

        _model.language.setActive(false);
        // The list is emptied before it is refilled, so its entries come only from the pass below.
        _sortConfiglist.clear();
        
        _model.language.setActive(true);
        _model.language.dropdown.options.Clear();
        _model.language.dropdown.onValueChanged.AddListener(dropDownClick);

        
        int defaultIndex = 0;
        // The saved language id is matched against the sorted configs; if it is not among the
        // enabled ones, defaultIndex stays 0 and the first sorted language is selected.
        int lanID = MainC.save.getInt(SaveType.selectLanguage);
        foreach (GLanguageTypeConfig config in GLanguageTypeConfig.getGDic())
        {
            // Null and disabled configs are left out, so they never appear in the dropdown.
            if (config != null && !config.disable)
            {
                _sortConfiglist.add(config);
            }
        }
        _sortConfiglist.sort((v1, v2)=>
        {
            // Sorts ascending by sortIndex: for 3 and 1 the result is 2, which is positive, so the
            // entry with sortIndex 1 goes first.
            return v1.sortIndex - v2.sortIndex;
        });
        for (int i = 0; i < _sortConfiglist.length(); i++)
        {
            GLanguageTypeConfig config = _sortConfiglist.get(i);
            Dropdown.OptionData op = new Dropdown.OptionData();
            op.text = config.showText;
            _model.language.dropdown.options.Add(op);
            // defaultIndex is a position in the sorted list, not a config id. For example, saved
            // id 5 sitting third in the sorted list gives value 2.
            if (config.id == lanID)
                defaultIndex = i;
        }

        
        _model.language.dropdown.value = defaultIndex;
        // On pointer down, the first listener waits 500 and then looks for a Blocker child under
        // the model. If it finds one, it re-anchors it to the centre and sizes it to ImageMatch's
        // real width and height, so it covers the whole area.
        var evt = new EventTrigger.Entry{eventID = EventTriggerType.PointerDown};
        evt.callback.AddListener(data=> {
            setTimeOut(() => {
                var block = _model.transform.Find("Blocker") as RectTransform;
                if (block != null)
                {
                    block.anchorMax = new Vector2(0.5f, 0.5f);
                    block.anchorMin = new Vector2(0.5f, 0.5f);
                    block.sizeDelta = new Vector2(ImageMatch.realWidth, ImageMatch.realHeight);
                }
            }, 500);
            
        });
        //监听点击事件
        evt.callback.AddListener((data) => { OnDropDownClick((PointerEventData)data); });
        // An existing EventTrigger is reused, and one is added only when the dropdown has none.
        var trigger = _model.language.dropdown.gameObject.GetComponent<EventTrigger>();
        if (trigger == null)
            trigger = _model.language.dropdown.gameObject.AddComponent<EventTrigger>();
        trigger.triggers.Add(evt);
        // Called explicitly because assigning dropdown.value raises onValueChanged only when the
        // value actually changes, so index 0 on a fresh dropdown would otherwise never apply the
        // language.
        dropDownClick(defaultIndex);

        // The cancel-account button appears only on iOS or in the editor.
        _model.cancelAccount_btn.setActive(OsUtil.IsIos() || OsUtil.IsEditor());
    }

    private void onApplicationPause(object param)
    {
        // Only a false pause flag, meaning the app has come back to the foreground, schedules
        // NotifyRush, after a delay of 16.
        if (!(bool)param)
        {
            TimeDriver.instance.setTimeOut(NotifyRush, 16);
        }
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();
        // Vibration stays off while the switches are re-synced and is turned on at the end of this
        // method.
        isVibrate = false;
        onRefreshLanguage();
        SoundRush();
        MusicRush();
        NotifyRush();
        ShockRush();
        EffectRush();
        

        var visible = me.func.isFunctionOpen(381); // 激活码功能开关
        _model.ExchangeCodeAnchor.setActive(visible);
        // Asks for the player-fans red point to be recomputed; the fans dot itself is updated in
        // onRefreshRedPoint.
        GameC.redPoint.refreshOne(RedPointType.playerFans);
        isVibrate = true;
        // The card-playback row is shown by toggling the button's parent, and only for players of
        // the CardsPlayBack GM type.
        _model.cardPlayback_btn.transform.parent.gameObject.SetActive(HGameC.playerUtil.IsGmType(PlayerType.CardsPlayBack));
        // A code cached in PlayerPrefs is put back into the field only when it is non-empty.
        var cacheCode = PlayerPrefs.GetString("activationCode");
        if (cacheCode.Length > 0)
        {
            _model.InputField.setString(cacheCode);
        }
        
        // The consent button shows only when the SDK reports the user's geography as GDPR.
        _model.cmp.setActive(MaxSdkAndroid.GetSdkConfiguration().ConsentFlowUserGeography == MaxSdkBase.ConsentFlowUserGeography.Gdpr);
    }

    private void onRefreshRedPoint(object args)
    {
        int type = (int)args;
        // Any red-point type other than playerFans leaves the fans dot unchanged.
        if (type != RedPointType.playerFans)
            return;
        _model.fans_red.setActive(GameC.redPoint.has(RedPointType.playerFans));
    }

    protected override void onExit()
    {
        base.onExit();
    }
    #region 点击事件
    private void OnDropDownClick(PointerEventData eventData)
    {
        VibrationControl.play(VibrationType.Short);
    }
    
    private void dropDownClick(int index)
    {
        // The index points into _sortConfiglist, so it must match the order in which the dropdown
        // options were added in init.
        LanguageTypeConfig lanConfig = _sortConfiglist.get(index);
        if (isVibrate)
            VibrationControl.play(VibrationType.Short);
        GameC.main.selectLanguage(lanConfig.id);
        // The extra-info request carries only lanType; all of its text fields are sent empty.
        var infoData = new PlayerExtraInfoData();
        infoData.idfv = "";
        infoData.deviceModel = "";
        infoData.adCampaign = "";
        infoData.mediasource = "";
        infoData.firebaseToken = "";
        infoData.ip = "";
        infoData.deviceModel = "";
        infoData.advertiseId = "";
        infoData.lanType = lanConfig.id;
        SetExtraInfoRequest.create(infoData).send();
        // The analytics property is read from the saved selection, not from lanConfig.id.
        PeltaLor.manager.SdkMnager.thinkData.UserSet("story_language", MainC.save.getInt(SaveType.selectLanguage));
    }
    //设置Notification
    private void NotifyRush()
    {
        NativeUtils.IsPushNotificationOpen();
    }

    //About
    private void OnAbout()
    {
        HGameUI.aboutUs.show(0);
        EventTracker.Instance().LogEvent("set_out_about_us");
    }

    //Restore
    private void OnRestore()
    {
        HGameUI.emailGm.show(true);
        EventTracker.Instance().LogEvent("set_out_gm_email");
    }

    private void OnFanpage()
    {
        //fb粉丝页链接
        SdkMnager.Instance.OnFbPageClick();
        // The click time in milliseconds is stored before the fans red point is recomputed.
        HGameC.playerSave.setStringLong(ConstData.fbFansClickTime, me.getTimeMillis());
        GameC.redPoint.refreshOne(RedPointType.playerFans);
    }

    private void OnRate()
    {
        if (HGameC.playerUtil.IsGmType())
        {
            SdkMnager.FirebasePush.TestCrash();
            return;
        }
        HGameC.playerUtil.OpenSetRate();
    }

    private void OnAnn()
    {
        GetAnnounceRequest.create().send();
    }

    private void OnHelp()
    {
        HGameUI.gameHelp.show();
        EventTracker.Instance().LogEvent("set_out_help");
    }

    private void OnGm()
    {
        EventTracker.Instance().LogEvent("set_out_Notifiction");
        if (NativeUtils.IsPushNotificationOpen())
        {
            HGameC.playerUtil.OpenNotification();
        }
        else
        {
            if (OsUtil.IsAndroid())
            {
                NativeUtils.OpenSetNotification();
            }
            else
            {
                if (HGameC.playerSave.getBool(ConstData.FistOpenNotifyNative))
                {
                    NativeUtils.OpenSetNotification();
                }
                else
                {
                    HGameC.playerSave.setBool(ConstData.FistOpenNotifyNative, true);
                    NativeUtils.InitNotification();
                }
            }
        }
    }
    
    //音乐
    private void MusicRush()
    {
        // The on and off buttons are always opposites, so exactly one of them shows the current
        // music state.
        _model.music_off_btn.gameObject.SetActive(!MainC.audio.musicSwitch);
        _model.music_on_btn.gameObject.SetActive(MainC.audio.musicSwitch);
    }

    private void OnMusic()
    {
        GMainC.audio.playSoundByID(AudioEnum.UI_Click,true);
        bool musicSwitch = !MainC.audio.musicSwitch;//是否开启
        MainC.audio.musicSwitch = musicSwitch;
        MusicRush();
        
        // The event records the new state as the text True or False.
        EventTracker.Instance().Add("Status", musicSwitch.ToString()).LogEvent("set_out_music_switch");
    }

    //音效
    private void SoundRush()
    {
        _model.sound_off_btn.gameObject.SetActive(!MainC.audio.soundSwitch);
        _model.sound_on_btn.gameObject.SetActive(MainC.audio.soundSwitch);
    }

    private void OnSound()
    {
        bool soundSwitch = !MainC.audio.soundSwitch;//是否开启
        MainC.audio.soundSwitch = soundSwitch;
        SoundRush();
        GMainC.audio.playSoundByID(AudioEnum.UI_Click,true);
        EventTracker.Instance().Add("Status", soundSwitch.ToString()).LogEvent("set_out_Sound_switch");
    }

    //激活码
    private void OnExchangeClick()
    {
        //离线拦截
        if(CommonSetting.useOfflineGame && GameC.player.system.isOfflineRunning())
        {
            HGameUI.getTips().showText(GTextEnum.ActivitionCode_lostServer, default, TipsShowType.feedResultText1200);
            return;
        }

        string input = _model.InputField.getString();
        // The code length must match exactly; with a limit of 8, for example, a 7-character entry
        // is rejected here.
        if (input.Length != GGlobal.activationCodeInputMaxLength)
        {
            HGameUI.getTips().showText(GTextEnum.ActivitionCode_wrongCodeLength, default, TipsShowType.feedResultText1200);
            return;
        }
        var key = 381000.ToString();
        // The code is stored in the player save under a fixed key before the request is sent.
        HGameC.playerSave.setString(key, input);
        hme.activity.useActivationCode(input);
    }

    private void OnInputValueChanged()
    {
        var input = _model.InputField.getString();
        var isFull = input.Length == GGlobal.activationCodeInputMaxLength;
        // Keeps the exchange button grey until the text reaches the exact required length.
        GGameUtils.setGrayButton(_model.Button_Exchange, !isFull, isFull);
        
    }

    private bool isVibrate = false;

    //Shock
    private void OnShock()
    {
        // The new state is saved, then applied to VibrationControl, and only then shown on the
        // buttons.
        bool vibrateSwitch = !HGameC.playerSave.getBool(ConstData.vibrateSwich);
        HGameC.playerSave.setBool(ConstData.vibrateSwich, vibrateSwitch);
        VibrationControl.enable(vibrateSwitch);
        ShockRush();
        GMainC.audio.playSoundByID(AudioEnum.UI_Click,true);
        EventTracker.Instance().Add("Status", vibrateSwitch.ToString()).LogEvent("set_out_shock_switch");
    }

    private void ShockRush()
    {
        // When no player exists the buttons are left as they are, because the switch lives in the
        // player save.
        if(PlayerUtil.IsPlayerExist())
        {
            bool vibrateSwitch = HGameC.playerSave.getBool(ConstData.vibrateSwich);
            _model.shock_off.gameObject.SetActive(!vibrateSwitch);
            _model.shock_on.gameObject.SetActive(vibrateSwitch);
        }
    }

    //Effect
    private void OnEffect()
    {
        bool gameOuterEffectSwitch = !HGameC.playerSave.getBool(ConstData.gameOuterEffectSwitch);
        HGameC.playerSave.setBool(ConstData.gameOuterEffectSwitch, gameOuterEffectSwitch);
        EffectRush();
        GMainC.audio.playSoundByID(AudioEnum.UI_Click,true);
    }

    private void EffectRush()
    {
        // ShowSnow(true) is called on every refresh, whatever the stored switch says.
        HGameUI.gameOuter.ShowSnow(true);
        if (GGlobal.isShowSnowEffect)
        {
            _model.effect.setActive(true);
            bool gameOuterEffectSwitch = HGameC.playerSave.getBool(ConstData.gameOuterEffectSwitch);
            // Here a true stored flag shows effect_off_btn and hides effect_on_btn, the reverse of
            // the music and sound rows.
            _model.effect_off_btn.setActive(gameOuterEffectSwitch);
            _model.effect_on_btn.setActive(!gameOuterEffectSwitch);
        }
        else
        {
            _model.effect.setActive(false);
        }
    }

    //DelAccount
    private void OnDelAccount()
    {
        //离线时拦截
        if(!hme.hsystem.checkOnline(true))
            return;
        HGameUI.cancelAccount.show();
    }

    private void OnCardPlayback()
    {
        HGameUI.cardOuterPlayback.Open(false);
    }

    //Term
    private void OnTerm()
    {
        // The terms page is opened after a 300 delay rather than during the click.
        TimeDriver.instance.setTimeOut(() =>
        {
            Application.OpenURL(GGlobal.termsOfUse);
        }, 300);
    }

    //Privacy
    private void OnPrivacy()
    {
        TimeDriver.instance.setTimeOut(() =>
        {
            Application.OpenURL(GGlobal.privacyPolicy);
        }, 300);
    }
    
    private void OnCcpa()
    {
        HGameUI.ccpa.Open(false);
    }
    private void OnCmpClick()
    {
        MaxSdkBase.CmpService.ShowCmpForExistingUser(error =>
        {

        });
    }
    #endregion
    #region 数据
    private void onRefreshLanguage()
    {
        _model.fan_txt.setString(GTextEnum.FbFanPage);
        _model.help_txt.setString(GTextEnum.Help);
        _model.maker_txt.setString(GTextEnum.AboutUs);
        _model.contact_txt.setString(GTextEnum.EmailUs);
        _model.cancelAccount_txt.setString(GTextEnum.CancelAccount);
        _model.privacy_txt.setString(GTextEnum.PrivacyPolicy);
        _model.service_txt.setString(GTextEnum.TermsOfService);
        // The version text comes from getVersionStr(false) and is refreshed along with the
        // language texts.
        _model.version_txt.setString(hme.hsystem.getVersionStr(false));
    }

    private TimePassData _passData = TimePassData.createForOver(1000);
    private SList<GLanguageTypeConfig> _sortConfiglist = new SList<GLanguageTypeConfig>();
    public HPlayer hme = HGameC.player;

    #endregion
}
