using System;
using System.IO;
using System.Reflection;
using Xunit;

/// <summary>
/// Events sent under one id and heard under another, joined: the community's answers (a community's view,
/// a member's data) and a badge saved refresh the screens that show them. The start runs fed the commands and the server's answers read from bytes (JobsMailCommunityRun's, and the
/// ones here).
/// </summary>
public class JobsMailCommunityMoreTests
{
	/// <summary>JobsMailCommunityMoreRun.script(text) in a fresh context and a fresh save folder; what the start printed and the errors logged.</summary>
	static string script(string text)
	{
		string saved=Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",Path.Combine(Path.GetTempPath(),"JobsMailCommunityMoreTests-"+Guid.NewGuid().ToString("N")));

		try
		{
			Assembly self=new JobsBoardGamesTests.StartContext().LoadFromAssemblyPath(typeof(JobsMailCommunityMoreTests).Assembly.Location);
			return (string)self.GetType("JobsMailCommunityMoreRun").GetMethod("script").Invoke(null,new object[]{text});
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",saved);
		}
	}

	/// <summary>
	/// A member opens another member's player info from the community's info tab; the server's data of that
	/// player (sent as CommunityOtherData, heard as ViewPlayerReFresh) fills it.
	/// </summary>
	[Fact]
	public void TheServersDataOfAMemberFillsThePlayerInfo()
	{
		string output=script("wait 10\nclick bottom_Button\nwait 60\n!inCommunity\nwait 190\n!online\n!communityButton\nwait 30\nclick closebtn\n!community\nwait 10\nclick tabRoot/tab1\nwait 20\n"
			+"click g1/Button_head_other\nwait 20\nlook communityPlayerInfo\n!viewPlayer\nwait 5\nlook communityPlayerInfo\n");

		string answered=output.Substring(output.IndexOf("answered viewPlayer"));
		Assert.Contains("communityPlayerInfoUI(Clone)/Text_name text=\"\"",output.Substring(0,output.Length-answered.Length));
		Assert.Contains("communityPlayerInfoUI(Clone)/Text_name text=\"Ann\"",answered);
		Assert.Contains("communityPlayerInfoUI(Clone)/Text_desc text=\"Hello\"",answered);
		Assert.Contains("communityPlayerInfoUI(Clone)/help text=\"4\"",answered);
		Assert.DoesNotContain("errors:",output);
	}

	/// <summary>
	/// The server's view of a community (sent as CommunityQueryDetail, heard as JoinCommunityInfoVCTV_COM) fills
	/// the join screen; a badge saved in the badges screen (sent as BadgeChange) shows on the create tab.
	/// </summary>
	[Fact]
	public void TheCommunitysViewFillsTheJoinScreenAndTheSavedBadgeShowsOnTheCreateTab()
	{
		string output=script("wait 10\nclick bottom_Button\nwait 150\n!online\n!communityButton\nwait 30\n!communityList\nwait 10\nclick sScrollView/g0/Button\nwait 20\n"
			+"!communityView\nwait 5\nlook communityJoin\nclick communityJoinUI(Clone)/button_close\nwait 10\nclick tabRoot/tab1\nwait 20\nlook communityCreateJoin\n"
			+"click Button_Badges\nwait 20\nclick icon/Button_right\nwait 5\nclick Button_save\nwait 10\nlook communityCreateJoin\n");

		Assert.Contains("communityJoinUI(Clone)/Text_tile text=\"Friends\"",output);
		Assert.Contains("communityJoinUI(Clone)/Text_capacity_val text=\"3/30\"",output);
		string saved=output.Substring(output.IndexOf("tapped UIRoot/communityBadgesUI(Clone)/Button_save"));
		Assert.Contains("HCommunityCreateUILogic/communityBadgesView/Image_icon image=badge_icon_2",output.Substring(0,output.Length-saved.Length));
		Assert.Contains("HCommunityCreateUILogic/communityBadgesView/Image_icon image=badge_icon_1",saved);
		Assert.DoesNotContain("errors:",output);
	}

	/// <summary>
	/// Online, the clover lucky spin's spin; the server's result (sent as GainMinigameReward, heard as
	/// SPIN_RESULT) turns the wheel to the prize won, and its reward shows.
	/// </summary>
	[Fact]
	public void TheCloverSpinsResultTurnsTheWheelAndShowsTheReward()
	{
		string output=script("wait 10\nclick bottom_Button\nwait 150\n!online\nclick spin_btnSpin\nwait 40\nclick costBtnSpin\nwait 5\nscreens\n!spinResult\nwait 600\nscreens\nlook awesomeItem\n");
		string answered=output.Substring(output.IndexOf("answered spinResult"));
		Assert.DoesNotMatch("screens: .*awesomeItem",output.Substring(0,output.Length-answered.Length));
		Assert.Matches("screens: .*awesomeItem",answered);
		Assert.DoesNotContain("errors:",output);
	}

	/// <summary>
	/// The activities' close events (41, as ActivityPart's switch tells the player): the piggy bank's help (pigInfo,
	/// from the piggy bank's info button) closes when the clock passes the piggy bank activity's (44) end time.
	/// </summary>
	[Fact]
	public void ThePiggyBanksHelpClosesWhenItsActivityEnds()
	{
		string output=script(JobsShopRun.toHall+"!connected\n!paid 1001\n"+JobsShopRun.entries+"entry activity_piggyBank\nwait 60\nclick Button_info\nwait 30\nscreens\n"
			+"!clock 2099-01-01T00:00:05Z\nwait 100\nscreens\n");

		string[] screens=output.Split("screens:");
		Assert.Equal(3,screens.Length);
		Assert.Contains(" pigInfo",screens[1]);
		Assert.DoesNotContain(" pigInfo",screens[2]);
		Assert.DoesNotContain("errors:",output);
	}
}

/// <summary>The start fed a script (JobsMailCommunityRun's steps), with the answers here too; loaded by JobsMailCommunityMoreTests into a context of its own.</summary>
public static class JobsMailCommunityMoreRun
{
	/// <summary>The start fed the script, one line a step: a command, or "!name", the server's answer of that name (here or JobsMailCommunityRun's).</summary>
	public static string script(string text)
	{
		System.Collections.Generic.List<string> errors=new System.Collections.Generic.List<string>();
		UnityEngine.Application.logMessageReceived+=(message,stack,type)=>
		{
			if(type==UnityEngine.LogType.Error || type==UnityEngine.LogType.Exception)
				errors.Add(message);
		};
		StringWriter output=new StringWriter();
		Start.run(new StringReader(""),output,UnityEngine.Time.frameCount+1,true);
		BindingFlags flags=BindingFlags.NonPublic | BindingFlags.Static;

		foreach(string line in text.Split('\n'))
		{
			if(line.StartsWith("entry "))
			{
				BoardGamesRun.entry(output,line.Substring(6));
				continue;
			}

			if(!line.StartsWith("!"))
			{
				Start.command(line);
				continue;
			}

			string[] parts=line.Substring(1).Split(' ',2);
			string name=parts[0];
			MethodInfo answer=typeof(JobsMailCommunityMoreRun).GetMethod(name,flags) ?? typeof(JobsMailCommunityRun).GetMethod(name,flags);
			answer.Invoke(null,new object[]{parts.Length>1 ? parts[1] : ""});
			output.WriteLine("answered "+name);
		}

		return output+(errors.Count>0 ? "errors: "+string.Join("\n",errors)+"\n" : "");
	}

	/// <summary>Connected (the system part's online flag), as JobsShopRun's "!online".</summary>
	static void connected(string args)
	{
		GameC.player.system.setOnline(true);
	}

	/// <summary>The server's confirmation of a paid order of the good args (JobsShopRun.paid).</summary>
	static void paid(string args)
	{
		JobsShopRun.paid(int.Parse(args));
	}

	/// <summary>The clock set to the time args (as the server's time sets it), for the activities' checks of their times.</summary>
	internal static void clock(string args)
	{
		ShineEngine.DateControl.setCurrentTime(DateTimeOffset.Parse(args).ToUnixTimeMilliseconds());
	}

	/// <summary>The server's result of the clover spin (RefreshSpinLotterySpinNumResponse): function 60045, the first spin of the day, prize 2 won.</summary>
	static void spinResult(string args)
	{
		ShineEngine.BytesWriteStream w=new ShineEngine.BytesWriteStream();
		w.writeInt(RefreshSpinLotterySpinNumResponse.dataID);
		int pos=w.startWriteObj();
		w.writeInt(60045);
		w.writeInt(1);
		w.writeInt(2);
		w.writeInt(1);
		w.endWriteObj(pos);
		ShineEngine.BytesReadStream r=new ShineEngine.BytesReadStream(w.getByteArray());
		BaseResponse response=(BaseResponse)ShineEngine.BytesControl.createResponse(r.readInt());
		response.readFromStream(r);
		response.run();
	}

	/// <summary>The server's data of player 2002 (ReViewPlayerResponse): Ann, level 3, her signature, her cards, 4 helps, in community "Friends".</summary>
	static void viewPlayer(string args)
	{
		ViewPlayerData data=new ViewPlayerData();
		data.initDefault();
		HRoleShowData ann=new HRoleShowData();
		ann.initDefault();
		ann.playerID=2002;
		ann.name="Ann";
		ann.frameID=1;
		ann.levelLevel=3;
		ann.portraitID=1;
		data.roleSocial.showData=ann;
		data.signature="Hello";
		data.communityID=1001;
		data.communityName="Friends";
		data.helpTimes=4;
		data.completeAchieveNum=2;
		data.cardFront=1;
		data.cardBack=1;
		data.createData.initByTimeMillis(HGameC.player.getTimeMillis());

		ShineEngine.BytesWriteStream w=new ShineEngine.BytesWriteStream();
		w.writeInt(ReViewPlayerResponse.dataID);
		int pos=w.startWriteObj();
		w.writeDataFullNotNull(data);
		w.endWriteObj(pos);
		ShineEngine.BytesReadStream r=new ShineEngine.BytesReadStream(w.getByteArray());
		BaseResponse response=(BaseResponse)ShineEngine.BytesControl.createResponse(r.readInt());
		response.readFromStream(r);
		response.run();
	}

	/// <summary>The server's view of community 1001 (ReViewCommunityResponse): "Friends", open, 3 members, level 2.</summary>
	static void communityView(string args)
	{
		CommunityViewData data=new CommunityViewData();
		data.initDefault();
		data.communityID=1001;
		data.name="Friends";
		data.notice="Play every day";
		data.isOpen=true;
		data.curNum=3;
		data.communityLevel=2;
		data.communityBadge.icon=2;
		data.communityBadge.border=1;
		data.communityBadge.decor=1;
		data.communityBadge.bgColor=1;

		ShineEngine.BytesWriteStream w=new ShineEngine.BytesWriteStream();
		w.writeInt(ReViewCommunityResponse.dataID);
		int pos=w.startWriteObj();
		w.writeDataFullNotNull(data);
		w.endWriteObj(pos);
		ShineEngine.BytesReadStream r=new ShineEngine.BytesReadStream(w.getByteArray());
		BaseResponse response=(BaseResponse)ShineEngine.BytesControl.createResponse(r.readInt());
		response.readFromStream(r);
		response.run();
	}
}
