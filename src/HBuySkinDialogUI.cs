/*
 * Dialog that shows the text passed as the first show argument next to an NPC spine animation. On
 * each entry the NPC plays "kaixin" once and then loops "Idle".
 */
using ShineEngine;
using Spine;
using Spine.Unity;

public class HBuySkinDialogUI : HGameUIBase
{
    public HPlayer hme = HGameC.player;

    private GBuildingMainConfig buildingConfig;
    private UIModel_buySkinDialogUI _model;

    protected override UIModel createModel()
    {
        return _model = new UIModel_buySkinDialogUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();
        // The cast needs the first show argument to be a string; any other type throws here.
        string word = (string)_showArgs[0];
        _model.Text_word.setString(word);

        var anim = _model.Image_npc.transform.GetComponent<SkeletonAnimation>();
        // The Complete handler is attached to the track entry returned by this call, so after one
        // play of "kaixin" the NPC switches to a looping "Idle".
        anim.state.SetAnimation(0, "kaixin", false).Complete  += (TrackEntry en) =>
        {
            anim.state.SetAnimation(0, "Idle", true);
        };
    }

    protected override void onExit()
    {
        base.onExit();
    }

    protected override void onResize()
    {
        base.onResize();
    }
}
