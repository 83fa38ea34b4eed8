/*
 * Asks the outer game UI to check and fly its icons, but only while that UI is shown.
 */
using ShineEngine;
using hotfix.config;

/// <summary>
/// bingo飞icon
/// </summary>
public class WinPopIconFly:WinPopBase
{
    public override void execute()
    {
        if (HGameUI.gameOuter.isShow)
        {
            HGameUI.gameOuter.CheckIconsFly();
        }
    }
}
