using System;
using System.IO;
using System.Reflection;
using Xunit;

/// <summary>
/// The community's remaining views: the gifts from the chat tab, the chat help and the community's
/// info, run from the start fed the commands and the server's answers (JobsMailCommunityRun's and
/// JobsShopRun's "!resp", read from bytes through the game's own reading).
/// </summary>
public class JobsCommunityViewsTests
{
	/// <summary>JobsCommunityViewsRun.script(text) in a fresh context and a fresh save folder; what the start printed and the errors logged.</summary>
	static string script(string text)
	{
		string saved=Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",Path.Combine(Path.GetTempPath(),"JobsCommunityViewsTests-"+Guid.NewGuid().ToString("N")));

		try
		{
			Assembly self=new JobsBoardGamesTests.StartContext().LoadFromAssemblyPath(typeof(JobsCommunityViewsTests).Assembly.Location);
			return (string)self.GetType("JobsCommunityViewsRun").GetMethod("script").Invoke(null,new object[]{text});
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",saved);
		}
	}

	const string member="wait 10\nclick bottom_Button\nwait 60\n!inCommunity\nwait 190\n!online\n!communityButton\nwait 30\nclick closebtn\n!community\nwait 10\n";

	/// <summary>
	/// The gifts: a member online, with the server's pack list of the community's function (698, sent as
	/// FuncRefreshOperationsActivity1IDs), taps the chat tab's reward button: the community's gift shows; its buy, once
	/// the server checks it, ends unpaid at the store, shown at alert2.
	/// </summary>
	[Fact]
	public void TheChatsRewardButtonOpensTheCommunitysGiftWhoseBuyEndsUnpaid()
	{
		string output=script(member+"!resp 15335 i:698 n:1 i:69801 b:0\nclick rewardBtn\nwait 30\nscreens\nlook communityGift\nclick Button_buy\nwait 10\n!resp 15334 i:69801\nwait 30\nlook alert2\n");

		Assert.Matches("rewardBtn\nscreens: .*communityGift",output);
		Assert.Contains("communityGiftUI(Clone)/Text_title text=\"Community_getRewardTitle\"",output);
		Assert.Contains("alert2UI(Clone)/Text_word1 text=\"PurchasingUnavailable\"",output);
		Assert.DoesNotContain("errors:",output);
	}

	/// <summary>
	/// The info: a member opens the community's info from the info tab and quits there (confirmed at alert2):
	/// both community screens close; the server's exit (RefreshExitCommunity) leaves the player in no community, so
	/// the hall's community button gives the join and create screen again.
	/// </summary>
	[Fact]
	public void AMemberQuitsTheCommunityFromItsInfo()
	{
		string output=script(member+"click tabRoot/tab1\nwait 20\nclick Button_Info\nwait 20\nclick Button_quit\nwait 10\nclick twoBtn_Button_yes\nwait 20\nscreens\n"
			+"!resp 15581 l:1 l:1001\n!communityButton\nwait 30\nscreens\n");

		Assert.Matches("twoBtn_Button_yes\nscreens: (?!.*community).*\n",output);
		Assert.Matches("answered communityButton\nscreens: .*communityCreateJoin",output);
		Assert.DoesNotContain("errors:",output);
	}
}

/// <summary>The start fed a script; "!resp ID ..." is JobsShopRun's server message, "!name" JobsMailCommunityRun's answer.</summary>
public static class JobsCommunityViewsRun
{
	/// <summary>The start fed the script, one line a step; returns what it printed and the errors logged.</summary>
	public static string script(string text)
	{
		System.Collections.Generic.List<string> errors=new System.Collections.Generic.List<string>();
		UnityEngine.Application.logMessageReceived+=(message,stack,type)=>
		{
			if(type==UnityEngine.LogType.Error || type==UnityEngine.LogType.Exception)
				errors.Add(message+"\n"+stack);
		};
		StringWriter output=new StringWriter();
		Start.run(new StringReader(""),output,UnityEngine.Time.frameCount+1,true);
		var answers=new System.Collections.Generic.Dictionary<string,Action<string>>{{"!online",JobsMailCommunityRun.online},{"!inCommunity",JobsMailCommunityRun.inCommunity},{"!communityButton",JobsMailCommunityRun.communityButton},{"!community",JobsMailCommunityRun.community}};

		foreach(string line in text.Split('\n'))
		{
			if(line.StartsWith("!resp "))
				JobsShopRun.response(line.Substring(6).Split(' '));
			else if(answers.ContainsKey(line))
				answers[line]("");
			else
			{
				Start.command(line);
				continue;
			}

			output.WriteLine("answered "+line.Substring(1));
		}

		return output+(errors.Count>0 ? "errors: "+string.Join("\n",errors)+"\n" : "");
	}
}
