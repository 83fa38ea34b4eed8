using System;
using System.IO;
using Xunit;

/// <summary>The card skin bought with coins: each start in a context of its own, its saves in a folder of its own.</summary>
public class JobsCardSkinTests
{
	/// <summary>
	/// In the skin screen the locked card front Card_3 costs 100 coins: online its buy asks the server
	/// (UnLockRoleSkinRequest); the server's unlock (UnLockRoleSkinResponse) and selection (SelectRoleSkinResponse),
	/// read from bytes, show the won card and make it worn.
	/// </summary>
	[Fact]
	public void TheLockedCardSkinBoughtWithCoinsIsWorn()
	{
		string dir=Path.Combine(Path.GetTempPath(),"JobsCardSkinTests-"+Guid.NewGuid().ToString("N"));
		JobsBoardGamesTests.start(dir,JobsShopRun.toHall+"click Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\nclick Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\n"
			+"click endGameUI(Clone)/Button_receive\nwait 300\n","JobsShopRun");
		string[] re=JobsBoardGamesTests.start(dir,JobsShopRun.toHall+"click Button_open\nwait 30\nclick button_exchange\nwait 30\nclick label_up_Fronts\nwait 10\n!online\nclick g2/Button\nwait 30\nscreens\nlook alertCover\n"
			+"click alertCoverUI(Clone)/root_btn\nwait 30\nscreens\n!resp 15424 i:3 i:6142 i:12 i:3 l:0\nwait 100\nlook awesomeSkin\nclick awesomeSkinUI(Clone)/Button_receive\nwait 100\n!resp 15423 i:3 i:3\nwait 30\nscreens\nlook functionGroup\n","JobsShopRun");
		string output=re[0];
		Assert.Contains("alertCoverUI(Clone)/confirm_card_Image_item image=Card_3",output);
		Assert.Contains("alertCoverUI(Clone)/root_btn_item_Text text=\"100\"",output);
		Assert.Contains("awesomeSkinUI(Clone)/Image_item image=Card_3",output);
		Assert.Contains("screens: gameOuter functionGroup trophyTips buildSpeak sceneTips functionGroupSetSkin commonColumn\nUIRoot/functionGroupUI",output);
		Assert.Contains("HFunctionGroupUILogic/card image=Card_3",output);
		Assert.Equal("",re[1]);
	}
}
