/*
 * A minimal popup that shows a fixed title and a tap-to-close hint, and hides when the close
 * button is clicked.
 */
using ShineEngine;

public class HAdventureBoxSearchUI:HGameUIBase
{
    /** 玩家 */
    public HPlayer hme = HGameC.player;

    UIModel_adventureBoxSearchUI _model;

    protected override UIModel createModel()
    {
        return _model=new UIModel_adventureBoxSearchUI();
    }

    protected override void init()
    {
        base.init();
        _model.Button_close.click = hide;
    }

    protected override void onEnter()
    {
        base.onEnter();
        _model.Text_title.setString( GTextEnum.Adventure_search_open);
        _model.Text_tap.setString(GTextEnum.Click_to_close);

    }
}
