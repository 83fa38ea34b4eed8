using System;
using System.IO;
using ShineEngine;
using Xunit;

/// <summary>The news of an update: each start in a context of its own, its saves in a folder of its own.</summary>
public class JobsWhatsNewTests
{
	/// <summary>
	/// A fresh player's hall pops no news; once an update has written a newer resource version (version.bin in
	/// the save folder, as the updater writes it), the next start's login pop (WinPop type 6, activity 27 open) shows
	/// the news; its right arrow turns to the reward page, its receive ends offline at the reconnect screen and online
	/// sends the claim and takes the receive button away (received), its close
	/// hides it, and the version seen is kept: the start after pops no news.
	/// </summary>
	[Fact]
	public void ANewResourceVersionPopsTheNewsInTheHallOnce()
	{
		string dir=Path.Combine(Path.GetTempPath(),"JobsWhatsNewTests-"+Guid.NewGuid().ToString("N"));
		const string hall="wait 10\nclick bottom_Button\nwait 1500\nscreens\n";
		string[] re=JobsBoardGamesTests.start(dir,hall);
		Assert.Contains("screens: gameOuter trophyTips buildSpeak sceneTips commonColumn",re[0]);

		VersionSaveData version=new VersionSaveData();
		version.initDefault();
		version.resourceVersion=1;
		version.version="1.0.1";
		BytesWriteStream w=new BytesWriteStream();
		version.writeBytesFull(w);
		File.WriteAllBytes(Path.Combine(dir,ResourceInfoControl.VersionFileName),w.getByteArray());

		re=JobsBoardGamesTests.start(dir,hall+"look whatsNew\nclick Button_right\nwait 30\nlook whatsNew\nclick sScroll/g1/Button\nwait 30\nscreens\n"
			+"click Button_reconnect\nwait 30\nonline\nclick sScroll/g1/Button\nwait 30\nlook whatsNew\nclick whatsNewUI(Clone)/Button_close\nwait 30\nscreens\n");
		Assert.Contains("screens: gameOuter trophyTips whatsNew buildSpeak sceneTips commonColumn",re[0]);
		Assert.Contains("whatsNewUI(Clone)/sScroll/g0/Text_word1 text=\"Whatsnew_desc_1\"",re[0]);
		Assert.Contains("whatsNewUI(Clone)/Button_left [tap]",re[0]);
		Assert.Contains("whatsNewUI(Clone)/sScroll/g1/Text_word text=\"BuildVersion1.0.1\"",re[0]);
		Assert.Contains("screens: gameOuter trophyTips error whatsNew",re[0]);
		string received=re[0].Substring(re[0].LastIndexOf("tapped UIRoot/whatsNewUI(Clone)/sScroll/g1/Button"));
		Assert.DoesNotContain("sScroll/g1/Button [tap]",received);
		Assert.Contains("sScroll/g1/Text_word text=\"BuildVersion1.0.1\"",received);
		Assert.Matches("tapped .*whatsNewUI\\(Clone\\)/Button_close\nscreens: gameOuter trophyTips buildSpeak sceneTips commonColumn",re[0]);
		Assert.Equal("",re[1]);

		re=JobsBoardGamesTests.start(dir,hall);
		Assert.Contains("screens: gameOuter trophyTips buildSpeak sceneTips commonColumn",re[0]);
		Assert.Equal("",re[1]);
	}
}
