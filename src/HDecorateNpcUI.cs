/*
 * Shows NPC portraits one at a time from a queue of decorate item configs. Entries arrive either
 * as the single config passed in the show arguments or through SetNpcData, which skips duplicates
 * and configs with npcId 0. ShowNpcDialog opens the screen only when something is queued, and the
 * Next button drives ShowNpc.
 */
using ShineEngine;
using UnityEngine;
using System.Linq;

public class HDecorateNpcUI : HGameUIBase
{
    private UIModel_decorateNpcUI _model;

    public HPlayer hme = HGameC.player;

    /// <summary>
    /// 需要显示的npc
    /// </summary>
    private SList<GDecorateItemConfig> npcConfigs = new SList<GDecorateItemConfig>();

    protected override UIModel createModel()
    {
        return _model = new UIModel_decorateNpcUI();
    }

    protected override void init()
    {
        base.init();
        _model.button_close.click = hide;
        _model.Button_next.click = ShowNpc;
    }

    protected override void onEnter()
    {
        base.onEnter();

        // The first argument is cast to GDecorateItemConfig without a type check. A config with
        // npcId 0 closes the screen at once and is not queued.
        if (_showArgs != null && _showArgs.Length > 0)
        {
            var config = (GDecorateItemConfig)_showArgs[0];
            if (config.npcId == 0)
            {
                hide();
                return;
            }

            // Appended after whatever is already queued, so entries added earlier through
            // SetNpcData are shown first.
            npcConfigs.add(config);
        }

        ShowNpc();
    }

    public void SetNpcData(SList<GDecorateItemConfig> showNpcConfig)
    {
        foreach (var _config in showNpcConfig)
        {
            // Configs already in the queue and configs without an NPC are skipped.
            if (!npcConfigs.Contains(_config) && _config.npcId > 0)
            {
                npcConfigs.add(_config);
            }
        }
    }

    public void ShowNpcDialog()
    {
        if(npcConfigs.length() > 0)
        {
            Open(false);
        }
    }

    /// <summary>
    /// Shows and removes the head of the queue, and each Next press advances one entry. An empty
    /// queue closes the screen. A missing NPC config removes that entry and closes the screen.
    /// </summary>
    private void ShowNpc()
    {
        if(npcConfigs.Count == 0)
        {
            hide();
            return;
        }

        var config = npcConfigs[0];
        var npcConfig = GNPCCharaterConfig.getG(config.npcId);
        if (npcConfig == null)
        {
            Ctrl.localLogError("表 NPCCharater 配置未找到 id: " + config.npcId + "  表 GDecorateItemConfig 配置id: " + config.id);
            npcConfigs.remove(0);
            hide();
            return;
        }

        // The shown entry is registered with DecorateControl before it is dropped from the queue.
        Singleton<DecorateControl>.Instance.AddNpcDialog(config);
        npcConfigs.remove(0);

        _model.Image_npc.load(npcConfig.halfIcon);
        _model.Text_name.setString(npcConfig.name);

        // Turning the firework effect off and then on restarts it for each NPC shown.
        _model.effect_yanhua.setActive(false);
        _model.effect_yanhua.setActive(true);
    }

    protected override void onRefreshLanguage()
    {
        _model.Text_con.setString(GTextEnum.Click_to_close);
        _model.Text_title.setString(GTextEnum.Decorate_npc_title);
    }

    protected override void onExit()
    {
        base.onExit();
    }

    protected override void dispose()
    {
        base.dispose();
    }
}
