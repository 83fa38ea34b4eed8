/*
 * Shows the card-skin picker with a back/front tab switch, handing the actual display to a
 * FuncCardSkinShowTool built from the model's card item. The tab tool reports clicks to
 * ChangeSwitch, which records the choice in isFront and re-shows the tool on that side. The
 * role-skin and card-skin selection events both go to one callback, which refreshes the tool in
 * Both mode when the front tab is active and Idle mode otherwise. The tool is created in init and
 * released in dispose, so onEnter and onExit only show and hide it.
 */
using System;
using Tripeaks.Utils;
using GamePlus;
using HotFix_Project;
using ShineEngine;
using TriPeaks.Global;
using Tripeaks.ConstData;
using src.game.view.tool;
using TriPeaks.Config;
using TriPeaks.Tool;
using UnityEngine;
using UnityEngine.UI;

public class HFunctionGroupSetSkinUI:HGameUIBase
{
    public HPlayer hme=HGameC.player;

    private UIModel_functionGroupSetSkinUI _model;
    private GUITabLogicTool _uiTabLogicTool = new GUITabLogicTool();
    private FuncCardSkinShowTool cardSkinShowTool;
    /// <summary>
    /// True while the front tab (index 1) is selected; it picks the tab restored on enter and the
    /// refresh mode used after a skin selection.
    /// </summary>
    private bool isFront;

    public UIModel_functionGroupSetSkinUI getModel()
    {
        return _model;
    }
    
    protected override UIModel createModel()
    {
        return _model=new UIModel_functionGroupSetSkinUI();
    }
    
    protected override void initModelObject()
    {
        base.initModelObject();
        
    }
    
    protected override void init()
    {
        base.init();
         registPlayerEventListener(PlayerEventType.SELECT_ROLE_SKIN,SelectRoleSkinCallback);
         registPlayerEventListener(PlayerEventType.SELECT_CARD_SKIN,SelectRoleSkinCallback);
        // Each new instance starts on the back tab; later enters reuse whatever tab was last
        // chosen.
        isFront = false;
        cardSkinShowTool = new FuncCardSkinShowTool(_model.func_cardItem);
        cardSkinShowTool.initData();
        _uiTabLogicTool.init(_model.label_up, OnSwitch, null, true);

     }
    
    void OnSwitch(int index)
    {
        ChangeSwitch(index);
    }

    void SelectRoleSkinCallback(System.Object typeObj)
    {
        cardSkinShowTool.selectRoleSkinCallback(isFront?RoleSZConfigEnum.Both.getValue():RoleSZConfigEnum.Idle.getValue());
    }

    protected override void dispose()
    {
        base.dispose();
        
        _uiTabLogicTool.dispose();
        cardSkinShowTool.Dispose();
        cardSkinShowTool = null;
    }

    protected override void onEnter()
    {
        base.onEnter();
        cardSkinShowTool.showTab(isFront);
        // Index 1 is the front tab and 0 the back tab, matching how ChangeSwitch reads the index.
        _uiTabLogicTool.setTabAndOn(isFront ?1:0);

        RushLanguage();
        
        _model.mask_txt.setString(GTextEnum.Common_close_tips);
    }

    private void RushLanguage()
    {
        SetLabel("label_up/toggle0/blue/Text", GTextEnum.Text_back);
        SetLabel("label_up/toggle1/blue/Text", GTextEnum.Text_front);
        SetLabel("label_up1/toggle0/yellow/Text", GTextEnum.Text_back);
        SetLabel("label_up1/toggle1/yellow/Text", GTextEnum.Text_front);
    }
    
    void SetLabel(string path, string txt)
    {
        // Paths are looked up under the model's label object, so a path that does not match the
        // prefab hierarchy makes Find return null here.
        _model.label.transform.Find(path).GetComponent<Text>().text = txt;
    }
    
    private Vector3 frontVector2=new Vector3(-115,-1);
    private Vector3 backVector2=new Vector3(115,-1);
    private void ChangeSwitch(int index)
    {
        // Any index other than 1 is treated as the back tab.
        isFront = index == 1;

        cardSkinShowTool.showTab(isFront);
    }

    protected override void onExit()
    {
        _uiTabLogicTool.hide();
        base.onExit();
        cardSkinShowTool.Hide();
    }
}
