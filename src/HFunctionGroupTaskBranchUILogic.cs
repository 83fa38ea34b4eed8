/*
 * A tab logic for the function group whose init, dispose, enter and exit only call the base
 * behaviour.
 */
using Tripeaks.Utils;
using GamePlus;
using HotFix_Project;
using ShineEngine;
using TriPeaks.Global;
using Tripeaks.ConstData;
using TriPeaks.Config;
using UnityEngine;

public class HFunctionGroupTaskBranchUILogic:GameUILogicBase
{
    public HPlayer hme=HGameC.player;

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
    }

    protected override void onExit()
    {
        base.onExit();
    }
}
