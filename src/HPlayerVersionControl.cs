/*
 * Subclass of GPlayerVersionControl whose private registGFuncH adapts an HPlayer callback to
 * registGFunc by casting the argument.
 */
using System;
using Hotfix.Codec;
using HotfixCommonTools;
using ShineEngine;

public class HPlayerVersionControl : GPlayerVersionControl
{
    public override void init()
    {
        base.init();
    }

    private void registGFuncH(int version, Action<HPlayer> func)
    {
        registGFunc(version, k => { func.Invoke((HPlayer) k); });
    }
}
