/*
 * Displays the monopoly game-over panel: createModel stores the typed model that init, language
 * refresh and onEnter then fill, and the confirm button hides the panel.
 */
using Game;
using ShineEngine;

/// <summary>
/// 大富翁游戏结束界面
/// </summary>
public class HMonopolyNewGameEndUI:HGameUIBase
{
    private UIModel_monopolyNewGameEndUI _model;
    public HPlayer hme=HGameC.player;

    protected override UIModel createModel()
    {
        return _model=new UIModel_monopolyNewGameEndUI();
    }
    
    protected override void registLogics()
    {
        base.registLogics();
    
    }

    protected override void init()
    {
        base.init();
        
        _model.Button_confirm.click=hide;
    }
    
    protected override void onRefreshLanguage()
    {
        base.onRefreshLanguage();

        _model.Text_over.setString(GTextEnum.Monopoly_gameover);
    }
    

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();

        // The count comes from the first show argument, cast to int, so 3 displays "x3"; with no
        // arguments the count text is left as it was.
        if (_showArgs.Length>0)
        {
            var gameCount=(int)_showArgs[0];
            _model.Text_game_count.setString($"x{gameCount}");
        }
    }

    protected override void onExit()
    {
        base.onExit();
    }
}
