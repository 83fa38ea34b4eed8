using System;
using System.IO;
using Xunit;

/// <summary>
/// The treasure hunt claim, run from the start as a player runs it (JobsCollectEventsOnlineTests' runner); the server's
/// answer read from bytes through the game's own reading and run.
/// </summary>
public class JobsTreasureHuntClaimTests
{
	/// <summary>
	/// Treasure hunt 60066 at progress 20 pops on the next start; its BtnOk joins, the first tier's cell (10 of 20
	/// reached) sends the claim. The server's answer (RefreshTreasureOneDataResponse: the hunt's data with tier 0
	/// claimed) is kept: on the next start the hunt shows that tier claimed, no longer tappable.
	/// </summary>
	[Fact]
	public void TreasureHuntTierClaimedByTheServersAnswer()
	{
		string f=Path.Combine(Path.GetTempPath(),"JobsTreasureHuntClaimTests-"+Guid.NewGuid().ToString("N"));
		JobsCollectEventsOnlineTests.start(f,"wait 10\nclick bottom_Button\nwait 150\nhunt 60066\npause\n");
		string[] re=JobsCollectEventsOnlineTests.start(f,"wait 10\nclick bottom_Button\nwait 60\nonline\nwait 1800\nclick BtnOk\nwait 30\n"
			+"click bottom_Scroll_skins/g1/normal\nwait 30\nlook activityTreasureHunt\nanswer 15490 i:60066 O:TreasureHuntData;taskProcess=20;rewards=0\nwait 30\npause\n");
		string[] again=JobsCollectEventsOnlineTests.start(f,"wait 10\nclick bottom_Button\nwait 60\nonline\nwait 1800\nscreens\nlook activityTreasureHunt\n");

		Assert.Contains("bottom_Scroll_skins/g1/normal [tap]",re[0]);
		Assert.Contains("activityTreasureHunt",again[0]);
		Assert.DoesNotContain("bottom_Scroll_skins/g1/normal [tap]",again[0]);
		Assert.Contains("bottom_Scroll_skins/g1/normal_Image_bg image=huodongkaiqi_ui_bg_kuang_01",again[0]);
		Assert.Contains("bottom_Scroll_skins/g2/normal [tap]",again[0]);
		Assert.Equal("",re[1]+again[1]);
	}
}
