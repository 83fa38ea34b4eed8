/*
 * Shows the defeat screen for a mini-game level. On entry it reads a DefeatViewParam from the show
 * arguments and rechecks that the activity for the function id can still be joined. If it can, it
 * opens the retry panel. From that panel the player can retry by paying the level's resurrection
 * cost, give up, or buy a revive. OpenDefeatPane switches to the defeat panel, and clicking there
 * returns to the join UI. A player event listener closes this UI and the join UI when a
 * ReChallenge end arrives.
 */
using UnityEngine;
using ShineEngine;
using Shine;
using hotfix;
using static hotfix.MiniGameUtil;

/// <summary>
/// (auto gen)
/// </summary>
public class HMiniGameDefeatUI:HGameUIBase
{
    private UIModel_miniGameDefeatUI _model;

    /** 关卡 */
    private int _level;
    /** 功能id */
    private int _functionId;
    /** 继续挑战面板 */
    private MiniGameRetryPanel _retryPanel;
    /** 界面传入的参数 */
    private DefeatViewParam _defeatViewParam;

    /** 点击时间间隔 */
    private TimePassData _clickTimePassData = TimePassData.createForOver(100);
    /// <summary>
    /// Taken from HGameC.player once, when the UI object is built, and used by every handler
    /// afterwards.
    /// </summary>
    public HPlayer hme = HGameC.player;

    /// <summary>
    /// 创建模型
    /// </summary>
    protected override UIModel createModel()
    {
        return _model=new UIModel_miniGameDefeatUI();
    }

    /// <summary>
    /// 注册逻辑
    /// </summary>
    protected override void registLogics()
    {
        base.registLogics();
    }
    
    /// <summary>
    /// 构造方法
    /// </summary>
    protected override void init()
    {
        base.init();
        //消消乐结束
        registPlayerEventListener(729, OnThreeClearEnd);
        // The buttons below are bound directly on the retry sub-model rather than through this
        // wrapper.
        _retryPanel = new MiniGameRetryPanel(_model.retryPanel);
        _model.Button.click = OnButtonDefeatClick;
        _model.retryPanel.Button_retry.click = OnButtonRetryClick;
        _model.retryPanel.Button_giveUp.click = OnButtonGiveUpClick;
        _model.retryPanel.Button_revive.click = OnButtonRestoreClick;
    }

    /// <summary>
    /// 析构
    /// </summary>
    protected override void dispose()
    {
        base.dispose();
        _retryPanel.Dispose();
        // Nulled after Dispose so the disposed wrapper is not reused.
        _retryPanel = null;
    }
    
    public override bool escHide()
    {
        //不做任何处理
        return false;
    }

    protected override void onEnter()
    {
        base.onEnter();

        // If the arguments carry no DefeatViewParam, the field keeps whatever it held from an
        // earlier show.
        if (_showArgs != null && _showArgs.Length > 0 && _showArgs[0] is DefeatViewParam)
        {
            _defeatViewParam = (DefeatViewParam) _showArgs[0];
        }
        _functionId = _defeatViewParam.FunctionId;
        _level = _defeatViewParam.Level;
        int activityId = GActivityConfig.getIDByFunctionID(_functionId);
        // If the activity can no longer be joined, a tip shows and the mini-game quits with
        // HideMiniGame as the callback, and the retry panel is not opened.
        if (!hme.hactivity.checkCanJoinActivityForG(activityId))
        {
            HGameUI.getTips().showText(GTextEnum.Activity_end);
            hme.miniGame.QuitMiniGame(hme.miniGame.HideMiniGame);
            return;
        }
        OpenRetryPanel();
    }

    protected override void onExit()
    {
        base.onExit();
    }

    /** 点击关闭 */
    private void OnButtonDefeatClick()
    {
        hide();
        // Hides first, then reopens the join UI for the same function id.
        HGameUI.miniGameJoin.show(_functionId);
    }

    /** 界面按钮监听 */
    private void OnButtonRetryClick()
    {
        // Of the three retry-panel handlers, only this one stops during a tutorial.
        if (HGameC.tutorial.isTutorial())
        {
            return;
        }
        if (!_clickTimePassData.isOver())
        {
            return;
        }
        _clickTimePassData.reStart();
        
        if (!hme.hsystem.checkOnline())
        {
            hme.miniGame.QuitMiniGame(hme.miniGame.HideMiniGame);
            return;
        }
        
        int activityId = GActivityConfig.getIDByFunctionID(_functionId);
        if (!hme.hactivity.checkCanJoinActivityForG(activityId))
        {
            HGameUI.getTips().showText(GTextEnum.Activity_end);
            hme.miniGame.QuitMiniGame(hme.miniGame.HideMiniGame);
            return;
        }
        int realLevel = hme.miniGame.getRealLevel(_functionId);
        // The cost is looked up at the real level, while the revive log below uses getCurLevel.
        DIntData consume = GMiniGameLevelGiftConfig.getG(_functionId, realLevel).resurrectionCost;
        if(!((Player)me).role.hasCurrency(consume.key,consume.value))
        {
            // With too little currency, key 1 hides this UI and opens the shop, and any other key
            // shows a tip. Neither path sends a request.
            if (consume.key == 1)
            {
                hide();
                HGameUI.shop.Open();
            }
            else
            {
                HGameUI.getTips().showText(GTextEnum.Dreamflorist_not_enough_money);
            }
            
            return;
        }
        
        //记录打点
        if (consume.key == 1)
        {
            hme.miniGame.Log_retry_coin_cost(_functionId, consume.value);
        }
        
        //请求消除花费
        int curLevel = hme.miniGame.getCurLevel(_functionId);
        hme.threeClear.Log_sheep_revive(curLevel,0,consume,_functionId); 
        
        // Reached only when the player holds the cost. Retry ends the level with code 2, and
        // give-up uses code 1.
        hme.miniGame.LevelEndRequest(_functionId,2);
    }
    
    private void OnButtonGiveUpClick()
    {
        if (!_clickTimePassData.isOver())
        {
            return;
        }
        _clickTimePassData.reStart();
        
        if (!hme.hsystem.checkOnline())
        {
            hme.miniGame.QuitMiniGame(hme.miniGame.HideMiniGame);
            return;
        }
        int activityId = GActivityConfig.getIDByFunctionID(_functionId);
        if (!hme.hactivity.checkCanJoinActivityForG(activityId))
        {
            HGameUI.getTips().showText(GTextEnum.Activity_end);
            hme.miniGame.QuitMiniGame(hme.miniGame.HideMiniGame);
            return;
        }

        int curLevel = hme.miniGame.getCurLevel(_functionId);
        //记录打点
        hme.threeClear.Log_sheep_revive(curLevel,1,null,_functionId);//继续花费为空
        
        hme.miniGame.LevelEndRequest(_functionId,1);
    }
    
    private void OnButtonRestoreClick()
    {
        if (!_clickTimePassData.isOver())
        {
            return;
        }
        _clickTimePassData.reStart();
        if (!hme.hsystem.checkOnline())
        {
            hme.miniGame.QuitMiniGame(hme.miniGame.HideMiniGame);
            return;
        }

        // The config is chosen by function id and the defeat type from the param stored in
        // onEnter. The function id is passed to the purchase both as an int and as a string.
        GMiniGameRetryConfig config = GMiniGameRetryConfig.getG(_functionId, _defeatViewParam.DefeatType);
        HGameC.purchase.Purchase(config.reviveRmbShopId,null,_functionId, BuyLogFromType.TimeClear,"",-1,-1,$"{_functionId}");

        //记录打点
        int curLevel = hme.miniGame.getCurLevel(_functionId);
        // The log uses a cost built here with key 2 and the shop id as its value, not a config
        // cost.
        DIntData consume = new DIntData();
        consume.key = 2; 
        consume.value = config.reviveRmbShopId;
        hme.threeClear.Log_sheep_revive(curLevel,0,consume,_functionId);



    }
    
    /** 打开失败界面 */
    public void OpenDefeatPane(int level)
    {
        // Hides the retry panel before showing the defeat panel. The spine plays "chuxian" once on
        // track 0, and its Complete handler then loops "idle".
        _retryPanel.Close();
        _model.defeatPanel.setActive(true);
        _model.Text_tap.setString(GTextEnum.Click_to_close);
        _model.Text_level.setText($"{GTextEnum.ThreeClear_level} {level}");
        _model.spine.skeleton.AnimationState.SetAnimation(0, "chuxian", false).Complete+=
            (t) => { _model.spine.skeleton.AnimationState.SetAnimation(0, "idle", true); };
    }
    
    /** 打开继续挑战界面 */
    private void OpenRetryPanel()
    {
        // The reverse of OpenDefeatPane: it hides the defeat panel and opens the retry panel with
        // the stored param.
        _model.defeatPanel.setActive(false);
        _retryPanel.Open(_defeatViewParam);
    }
    
    /** 消消乐结束 */
    private void OnThreeClearEnd(object obj)
    {
        // Other end types are ignored here. ReChallenge hides both this UI and the join UI.
        EndMiniGameParam param = (EndMiniGameParam) obj;
        if (param.EndType == EndType.ReChallenge)
        {
            hide();
            HGameUI.miniGameJoin.hide();
        }
    }
}
