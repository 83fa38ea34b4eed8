using System;
using System.IO;
using Xunit;

/// <summary>The banquet: each start in a context of its own, its saves in a folder of its own.</summary>
public class JobsBanquetTests
{
	/// <summary>
	/// The banquet's hall entry (activity 476, its function 677) online enters the dinner party room, whose data
	/// activity 71303 made under 677, and the banquet screen shows its 10 tokens; its first task, done for one token,
	/// leaves 9 and the next task, still 9 after a second start.
	/// </summary>
	[Fact]
	public void TheBanquetEntryOnlineEntersTheRoom()
	{
		string dir=Path.Combine(Path.GetTempPath(),"JobsBanquetTests-"+Guid.NewGuid().ToString("N"));
		string[] re=JobsBoardGamesTests.start(dir,JobsShopRun.toHall+JobsShopRun.entries+"wait 100\nclick notifyUI(Clone)/Button_close\nonline\nentry activity_dinnerParty\nwait 300\nscreens\nlook banquet\nclick tasks/btnTask(Clone)/Button\nwait 30\nlook banquet\nclick banquetUI(Clone)/btnTaskOk_Free\nwait 300\nscreens\nlook banquet\n");
		Assert.Contains("screens: gameOuter trophyTips buildSpeak sceneTips banquet commonColumn\nUIRoot/banquetUI(Clone):",re[0]);
		Assert.Contains("banquetUI(Clone)/commonResourceColumn/Root/commonResourceColumnItem2(Clone)/Text_num text=\"10\"",re[0]);
		Assert.Contains("banquetUI(Clone)/txtTaskCurrency_Free text=\"1/1\"\n  UIRoot/banquetUI(Clone)/txtTaskTitle_Free text=\"banquetTask67701\"",re[0]);
		Assert.Contains("tapped UIRoot/banquetUI(Clone)/btnTaskOk_Free\nscreens: gameOuter trophyTips buildSpeak sceneTips banquet commonColumn",re[0]);
		Assert.Contains("banquetUI(Clone)/commonResourceColumn/Root/commonResourceColumnItem2(Clone)/Text_num text=\"9\"",re[0]);
		// The makeup model is a blank placeholder without its two materials: the only errors, art that is missing.
		Assert.Equal("庆功宴女主化妆材质mat_base不存在\n庆功宴女主化妆材质mat_top不存在",re[1]);
		string again=JobsBoardGamesTests.start(dir,JobsShopRun.toHall+JobsShopRun.entries+"wait 100\nonline\nentry activity_dinnerParty\nwait 300\nlook banquet\n")[0];
		Assert.Contains("banquetUI(Clone)/commonResourceColumn/Root/commonResourceColumnItem2(Clone)/Text_num text=\"9\"",again);
	}
}
