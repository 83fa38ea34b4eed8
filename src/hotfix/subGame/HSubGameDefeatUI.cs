/*
 * Shows the defeat panel of a sub-game level and offers to end the game or, when the level allows,
 * to skip it. onEnter takes a SubGameDefeatUIData from the show arguments and reads the function
 * id and level, which pick the level config. The end and skip buttons close the panel and call the
 * handlers that this data carries.
 */
using ShineEngine;
using StormUnity.View;
using Tripeaks;
using Tripeaks.Game.subGame;
using Tripeaks.Framework;
using Tripeaks.Framework.Animation;
using Tripeaks.Framework.Audio;
using Tripeaks.Hongkong;
using Tripeaks.Level;
using Tripeaks.Net;
using Tripeaks.Platform.Unity.manager;
using Tripeaks.Platform.Unity.view;
using Tripeaks.Platform.Unity.view.mainview;
using Tripeaks.Slots;
using Tripeaks.Slots.view;
using Tripeaks.Framework.Tool;
using UnityEngine;

using Tripeaks.Core.Extension;
using com.zaldevex.view;
using GamePlus.net;
using GamePlus.View;
using StormUnity.View.widget;
using DG.Tweening;
using Tripeaks.Core;
using Tripeaks.History;
using Tripeaks.Framework.ResourceLoader;
using Tripeaks.Framework.Language;
using Tripeaks.Framework.Chat;
using Tripeaks.Framework.Event;
using Tripeaks.Framework.Event.game;
using Tripeaks.Framework.Event.net;
using Tripeaks.Framework.Platform;
using Tripeaks.Framework.Utility;
using Tripeaks.LvUp;
using Tripeaks.Tinker;
using ProtoGame = Tripeaks.Tinker.ProtoGame;
using UnityEngine.Events;

/// <summary>
/// 直接结束游戏关卡界面
/// </summary>
public class HSubGameDefeatUI : HGameUIBase
{

    public HPlayer hme = HGameC.player;

    private UIModel_subGameDefeatUI _model;

    private TimePassData _clickTimePassData = TimePassData.createForOver(100);

    /// <summary>
    /// Set in onEnter from the show data; together with _functionId it is the key for the level
    /// config.
    /// </summary>
    private int _level;                     //当前关卡
    private int _functionId;                //当前功能id

    //传进来的界面数据
    private Hotfix.subGame.SubGameDefeatUIData _defeatViewParam;

    protected override UIModel createModel()
    {
        return _model = new UIModel_subGameDefeatUI();
    }

    protected override void registLogics()
    {
        base.registLogics();

    }

    protected override void init()
    {
        base.init();

        _model.Button.click = OnButtonDefeatClick;
        _model.Button_gemeEnd.click = OnButtonGameEndClick;
        _model.Button_gemeSkip.click = OnButtonGameSkipClick;
    }

    protected override void dispose()
    {
        base.dispose();

    }


    //esc是否关闭
    public override bool escHide()
    {
        // Escape does not close this panel, so the player must choose end or skip.
        return false;
    }

    protected override void onEnter()
    {
        base.onEnter();

        // If the first show argument has another type, _defeatViewParam keeps the value from the
        // previous showing; if it was never set, reading FunctionId below throws.
        if (_showArgs != null && _showArgs.Length > 0)
        {
            if (_showArgs[0] is Hotfix.subGame.SubGameDefeatUIData)
            {
                _defeatViewParam = (Hotfix.subGame.SubGameDefeatUIData)_showArgs[0];
            }
        }
        _functionId = _defeatViewParam.FunctionId;
        _level = _defeatViewParam.Level;


        // The skip button appears only when the level config for this function id and level has
        // canSkip.
        GSubGameLevelConfig result = GSubGameLevelConfig.getG(_functionId, _level);
        _model.Button_gemeSkip.setActive(result.canSkip);   //跳关按钮

        _model.Button_gemeEnd.setTextString(GTextEnum.EndGame);
        _model.Button_gemeSkip.setTextString(GTextEnum.Videogame_common_desc3);

        OpenDefeatPane(_level);

    }


    protected override void onExit()
    {
        base.onExit();
    }

    private void OnButtonDefeatClick()
    {

    }

    private void OnButtonGameEndClick()
    {
        // Ending waits for ExitSubGame; its callback hides the panel and then runs the caller's
        // end handler when one is set.
        hme.subGame.ExitSubGame(() =>
        {
            hide();

            //由外部传进来的处理结束的回调
            _defeatViewParam.EndLevelHandler?.Invoke();
        });

    }

    private void OnButtonGameSkipClick()
    {
        // Skipping hides the panel at once, without an exit call, and hands the skip to the
        // caller's handler.
        hide();

        //真正的跳关
        _defeatViewParam.SkipLevelHandler?.Invoke();
    }

    public void OpenDefeatPane(int level)
    {
        _model.defeatPanel.setActive(true);
        _model.Text_level.setText(GTextEnum.ThreeClear_level + " " + level);
    }
}
