using System;
using System.IO;
using Xunit;

/// <summary>Events heard under one name and sent under another's: the listener hears the sender's id, run from the start.</summary>
public class JobsEventIdsTests
{
	/// <summary>
	/// The prosperity level-up: online with level 1's 10 points, the prosperity screen from the column levels up and
	/// shows the level's reward; once received, the screen (PlayerEvent.PROSPERITY_LEVEL, sent as
	/// GameEventType.ProspertyGift) stamps the level: its special gift is offered and the next level can be shown.
	/// </summary>
	[Fact]
	public void TheProsperityLevelUpRefreshesTheProsperityScreen()
	{
		string dir=Path.Combine(Path.GetTempPath(),"JobsEventIdsTests-"+Guid.NewGuid().ToString("N"));
		string[] re=JobsBoardGamesTests.start(dir,"wait 10\nclick bottom_Button\nwait 150\nonline\ncurrency 23 10\nclick Button_open\nwait 30\nclick button_exchange\nwait 30\nclick label_up_Fronts\nwait 10\n"
			+"click Button_prosperity\nwait 300\nscreens\nclick awesomeItemUI(Clone)/Button_receive\nwait 100\nlook prosperity\n");
		Assert.Matches("screens: gameOuter functionGroup awesomeItem .*prosperity",re[0]);
		string after=re[0].Substring(re[0].IndexOf("tapped UIRoot/awesomeItemUI(Clone)/Button_receive"));
		Assert.Contains("prosperityUI(Clone)/Prosperity_scroll/g0/Text_gift2 text=\"4.99\"",after);
		Assert.Contains("prosperityUI(Clone)/Button_right [tap]",after);
		Assert.DoesNotContain("Exception",re[1]);
	}
}
