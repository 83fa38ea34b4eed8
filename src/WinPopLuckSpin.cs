/*
 * Plays the clover spin effect on the outer game UI when it is shown, passing countIn through.
 */
using ShineEngine;
using hotfix.config;

/// <summary>
/// luckySpin飞icon
/// </summary>
public class WinPopLuckSpin:WinPopBase
{
    public override void execute()
    {
        if (HGameUI.gameOuter.isShow)
        {
            HGameUI.gameOuter.ShowCloverSpinEffect(this.countIn);
        }
    }
}
