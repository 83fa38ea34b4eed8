/*
 * Passes the pop-up counting flag on to a source-update check.
 */
using ShineEngine;
using TriPeaks;
using TriPeaks.Global;

/// <summary>
/// 活动弹窗-每周更新
/// </summary>
public class WinPopWhatsNew:WinPopBase
{
	public override void execute()
	{
		HGameC.playerUtil.CheckSourceUpdate(countIn);
	}
}
