using System;
using System.IO;
using System.Reflection;
using Xunit;

/// <summary>
/// Issue 20 job 2, the visit: a member visits another member's home from the community's info tab, run from the start
/// fed the commands and the server's answers (JobsMailCommunityRun's, and the visit's here, read from bytes through the
/// game's own reading).
/// </summary>
public class JobsCommunityVisitTests
{
	/// <summary>JobsCommunityVisitRun.script(text) in a fresh context and a fresh save folder; what the start printed and the errors logged.</summary>
	static string script(string text)
	{
		string saved=Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",Path.Combine(Path.GetTempPath(),"JobsCommunityVisitTests-"+Guid.NewGuid().ToString("N")));

		try
		{
			Assembly self=new JobsBoardGamesTests.StartContext().LoadFromAssemblyPath(typeof(JobsCommunityVisitTests).Assembly.Location);
			return (string)self.GetType("JobsCommunityVisitRun").GetMethod("script").Invoke(null,new object[]{text});
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",saved);
		}
	}

	/// <summary>
	/// Job 2, the visit: online, a member taps Ann's visit button in the info tab; the server's answer (sent as
	/// VisitCommunityHome, heard as ReVisitCommunityHome) opens Ann's home with her name and likes; a like adds one, and
	/// the close goes back to the community (the like sent as it closes).
	/// </summary>
	[Fact]
	public void AMemberVisitsAnotherMembersHomeAndLikesIt()
	{
		string output=script("wait 10\nclick bottom_Button\nwait 60\n!inCommunity\nwait 190\n!online\n!communityButton\nwait 30\nclick closebtn\n!community\nwait 10\n"
			+"click tabRoot/tab1\nwait 20\nclick g1/Button_visit\nwait 10\n!visit\nwait 300\nscreens\nclick Button_like\nwait 5\nlook communityVisit\nclick communityVisitUI(Clone)/Button_close\nwait 300\nscreens\n");

		Assert.Matches("answered visit\nscreens: .*communityVisit",output);
		Assert.Contains("communityVisitUI(Clone)/Text_name text=\"Ann\"",output);
		Assert.Contains("communityVisitUI(Clone)/Text_like text=\"41\"",output);
		Assert.DoesNotMatch("Button_close\nscreens: .*communityVisit",output);
		Assert.DoesNotContain("errors:",output);
	}
}

/// <summary>The start fed a script (JobsMailCommunityRun's steps), with the visit's answer here; loaded by JobsCommunityVisitTests into a context of its own.</summary>
public static class JobsCommunityVisitRun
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
			if(!line.StartsWith("!"))
			{
				Start.command(line);
				continue;
			}

			string[] parts=line.Substring(1).Split(' ',2);
			string name=parts[0];
			MethodInfo answer=typeof(JobsCommunityVisitRun).GetMethod(name,flags) ?? typeof(JobsMailCommunityRun).GetMethod(name,flags);
			answer.Invoke(null,new object[]{parts.Length>1 ? parts[1] : ""});
			output.WriteLine("answered "+name);
		}

		return output+(errors.Count>0 ? "errors: "+string.Join("\n",errors)+"\n" : "");
	}

	/// <summary>The server's answer to the visit of player 2002 (ReVisitCommunityHomeResponse): Ann, level 3, her home of one empty decoration, liked 40 times.</summary>
	static void visit(string args)
	{
		RoleSocialData social=new RoleSocialData();
		social.initDefault();
		HRoleShowData ann=new HRoleShowData();
		ann.initDefault();
		ann.playerID=2002;
		ann.name="Ann";
		ann.frameID=1;
		ann.levelLevel=3;
		social.showData=ann;
		DecorateData home=new DecorateData();
		home.initDefault();

		ShineEngine.BytesWriteStream w=new ShineEngine.BytesWriteStream();
		w.writeInt(ReVisitCommunityHomeResponse.dataID);
		int pos=w.startWriteObj();
		w.writeDataFullNotNull(social);
		w.writeLen(1);
		w.writeInt(1);
		w.writeDataFullNotNull(home);
		w.writeInt(40);
		w.endWriteObj(pos);
		ShineEngine.BytesReadStream r=new ShineEngine.BytesReadStream(w.getByteArray());
		BaseResponse response=(BaseResponse)ShineEngine.BytesControl.createResponse(r.readInt());
		response.readFromStream(r);
		response.run();
	}
}
