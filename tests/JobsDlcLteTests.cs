using System;
using System.IO;
using Xunit;

/// <summary>The DLC's new area and the limited-time town's stars: each start in a context of its own, its saves in a folder of its own.</summary>
public class JobsDlcLteTests
{
	static string folder()
	{
		return Path.Combine(Path.GetTempPath(),"JobsDlcLteTests-"+Guid.NewGuid().ToString("N"));
	}

	/// <summary>
	/// Online, the limited-time town entered with its currency (30) left over asks the server to turn it into
	/// stars; the server's answer shows the exchange (lteToStar), its ok closes it. The DLC's check point bought with a
	/// clover online: the server's unlock answer shows the new area (dlcNewarea); closed, it plays the room's unlock
	/// effect, and the DLC button then enters the DLC: its heart offers a ticket (dlcBuyTicket) whose buy ends unpaid,
	/// and its quick task opens the skin choice (dlcBuySkin), whose check completes the task.
	/// </summary>
	[Fact]
	public void TheTownsCurrencyTurnsToStarsAndTheDlcIsUnlockedEnteredAndBuilt()
	{
		string[] re=JobsBoardGamesTests.start(folder(),"wait 10\nclick bottom_Button\nwait 1800\nclick notifyUI(Clone)/Button_close\nonline\ncurrency 30 10\nclick Button_lte\nwait 200\n"
			+"currency 10 5\nanswer 15662 i:10 i:5\nwait 30\nscreens\nlook lteToStar\nclick lteToStarUI(Clone)/Button_ok\nwait 30\nscreens\n");
		Assert.Contains("screens: gameOuter trophyTips buildSpeak sceneTips lteToStar commonColumn",re[0]);
		Assert.Contains("lteToStarUI(Clone)/Text_lte text=\"x10\"",re[0]);
		Assert.Contains("lteToStarUI(Clone)/Text_star text=\"x5\"",re[0]);
		Assert.Matches("tapped UIRoot/lteToStarUI\\(Clone\\)/Button_ok\nscreens: gameOuter trophyTips buildSpeak sceneTips commonColumn",re[0]);
		Assert.Equal("",re[1]);

		re=JobsBoardGamesTests.start(folder(),"wait 10\nclick bottom_Button\nwait 150\nonline\ncurrency 10 1\nclick bottomGroup_Node_dlc/Button\nwait 30\n"
			+"sleep 500\nclick btn_buy\nwait 10\nanswer 15450 i:1\nwait 30\nscreens\nlook dlcNewarea\nclick dlcNewareaUI(Clone)/btn\nwait 200\n"
			+"click bottomGroup_Node_dlc/Button\nwait 200\nclick dlc_btnHeart\nwait 30\nlook dlcBuyTicket\nclick twoBtn_Button_yes\nwait 30\n"
			+"look alert2\nclick alert2UI(Clone)/Button_yes\nwait 30\nclick Node_quickTask\nwait 60\nclick Button_ok\nwait 100\nlook dlcBuySkin\n"
			+"click bottom_item/1\nwait 30\nclick bottom_Button_check\nwait 200\nscreens\n");
		Assert.Contains("screens: gameOuter trophyTips buildSpeak sceneTips dlcNewarea commonColumn",re[0]);
		Assert.Contains("dlcNewareaUI(Clone)/dlc_name text=\"dlc_1\"",re[0]);
		Assert.Contains("dlcNewareaUI(Clone)/dlc_icon image=dlc_1_skin1_big",re[0]);
		Assert.Contains("dlcBuyTicketUI(Clone)/icon image=dlc_1_ticket",re[0]);
		Assert.Contains("alert2UI(Clone)/Text_word1 text=\"PurchasingUnavailable\"",re[0]);
		Assert.Contains("dlcBuySkinUI(Clone)/bottom_tips_skin_Image_name text=\"dlcRoom1_table\"",re[0]);
		Assert.Contains("screens: gameOuter awesomeItem trophyTips buildSpeak sceneTips commonColumn",re[0]);
		Assert.Equal("",re[1]);
	}
}
