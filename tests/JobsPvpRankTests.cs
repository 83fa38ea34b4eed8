using System;
using System.IO;
using Xunit;

/// <summary>
/// PK and the multiple PvP rank, run from the start as a player runs it (fresh save folder, the
/// start fed the player's commands, the server's answers read from bytes and run, see BoardGamesRun).
/// </summary>
public class JobsPvpRankTests
{
	/// <summary>From the login screen to the hall, its activities' entries slid in one by one.</summary>
	const string toHall="wait 10\nclick bottom_Button\nwait 1400\n";

	/// <summary>
	/// PK: joined, the server's match answer starts a short round; its end shows the result (a tie is a win) and its
	/// claim's answer shows the coins. The multiple PvP rank: its entry shows the constellations, one chosen offers its
	/// group, and the server's answer to the join shows the group's rank with the player's score.
	/// </summary>
	[Fact]
	public void PkRoundEndsWithItsRewardAndThePvpRankIsJoined()
	{
		string dir=Path.Combine(Path.GetTempPath(),"JobsPvpRankTests-"+Guid.NewGuid().ToString("N"));
		long end=DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()+30000L;
		string[] re=JobsBoardGamesTests.start(dir,toHall+"online\nentry activity_pk\nwait 30\nclick pkUI(Clone)/Button_join\nwait 10\n"
			+"answer 15715 i:62001 i:1 i:1 i:1 l:"+end+"\nwait 300\nlook pk\nclick pkUI(Clone)/Button_close\nwait 30\n"
			+"entry activity_pvpMultipleRank\nwait 300\nclick constelltionItem(Clone)/Button\nwait 120\nlook pvpMultipleRank\n"
			+"click select_Button_join\nwait 10\nanswer 15617 i:64001 i:64002\nwait 60\nlook pvpMultipleRank\n");
		//the round over: its result shown when the window opens again
		System.Threading.Thread.Sleep((int)Math.Max(0L,end+500L-DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()));
		string[] second=JobsBoardGamesTests.start(dir,toHall+"online\nentry activity_pk\nwait 30\nlook pk\nclick pkUI(Clone)/Button_Play\nwait 10\n"
			+"answer 15714 l:0 i:1 i:1\nwait 300\nscreens\n");

		string[] pvp=re[0].Split("answer PvpMultipleRankParticipationSubRankResultResponse");
		string[] claim=second[0].Split("answer PkGotRewardResultResponse");

		Assert.Contains("pkUI(Clone)/Button_PlayText text=\"Play\"",re[0]);
		Assert.Contains("select_Text_title text=\"Magic_school_choose4\"",pvp[0]);
		Assert.Contains("personalRank_Text_title text=\"PvpMultipleRank_64002\"",pvp[1]);
		Assert.Contains("organizationLock_Text_score text=\"0/10\"",pvp[1]);
		Assert.Contains("pkUI(Clone)/Text_title text=\"Pk_dse_5\"",claim[0]);
		Assert.Contains("Button_PlayText text=\"Text_claim\"",claim[0]);
		Assert.Matches("screens: .*awesomeItem .*pk ",claim[1]);
		Assert.Equal("",re[1]);
		Assert.Equal("",second[1]);
	}
}
