/// <summary>
/// hotfix
/// </summary>
using ShineEngine;
using hotfix;

public class HCardInnerPlaybackUI : HGameUIBase
{
    private UIModel_cardInnerPlaybackUI _model;
    public HPlayer hme = HGameC.player;
    /// <summary>
    /// Shared record control from HGameC; the same instance supplies the serialized command list,
    /// the current command index and the CommandHandler event.
    /// </summary>
    private CardRecordControl _cardRecordControl = HGameC.cardRecord;

    #region override method
    /// <summary>
    /// 创建数据
    /// </summary>
    protected override UIModel createModel()
    {
        return _model = new UIModel_cardInnerPlaybackUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    /// <summary>
    /// 初始化逻辑
    /// </summary>
    protected override void init()
    {
        base.init();
    }
    
    /// <summary>
    /// 析构方法
    /// </summary>
    protected override void dispose()
    {
        base.dispose();
    }
    
    /// <summary>
    /// 当界面打开时
    /// </summary>
    protected override void onEnter()
    {
        base.onEnter();
        
        // The count is written once per open and is not refreshed by OnCommandHandler.
        _model.Text_commanCount.setString("命令数量："+_cardRecordControl.GetSerialization.commandDataList.Count);
        // Subscribing here and unsubscribing in onExit keeps one handler per open; without the
        // removal, each reopen would add another handler and every command would update the texts
        // again.
        _cardRecordControl.CommandHandler += OnCommandHandler;
    }
    
    /// <summary>
    /// 当界面关闭时
    /// </summary>
    protected override void onExit()
    {
        base.onExit();
        _cardRecordControl.CommandHandler -= OnCommandHandler;
    }
    #endregion
    
    #region self

    private void OnCommandHandler(CardInnerCommand cardInnerCommand)
    {
        // A null command is dropped and leaves the previous texts in place; the index shown comes
        // from the control, not from the command.
        if (cardInnerCommand == null)
            return;
        
        _model.Text_curComman.setString("当前命令：" + _cardRecordControl.GetCommandIndex);
        _model.Text_interval.setString("时间间隔："+cardInnerCommand.Delay);
        _model.Text_commonDesc.setString(cardInnerCommand.Description);
    }
    #endregion
}
