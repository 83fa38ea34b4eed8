using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using UnityEngine;
using Xunit;

/// <summary>
/// Issue 20's jobs (mail, community, ranks, daily things, settings and account) run from the start, fed the player's
/// commands; where a job needs the server's answer, the answer is read from bytes through the game's own reading and
/// executed on the player, then the screen is looked at. Each start runs in a context of its own (fresh static state,
/// as a new process).
/// </summary>
public class JobsMailCommunityTests
{
	/// <summary>Loads the game, the stand-ins, the start and this assembly afresh; the rest is shared.</summary>
	class StartContext:AssemblyLoadContext
	{
		protected override Assembly Load(AssemblyName name)
		{
			if(name.Name!="Program" && name.Name!="Stubs" && name.Name!="Start" && name.Name!=typeof(JobsMailCommunityTests).Assembly.GetName().Name)
				return null;

			return LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory,name.Name+".dll"));
		}
	}

	/// <summary>JobsMailCommunityRun.method(args) in a fresh context, the saves in folder; returns what the start printed and the errors logged.</summary>
	static string run(string folder,string method,params object[] args)
	{
		string saved=Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",folder);

		try
		{
			Assembly self=new StartContext().LoadFromAssemblyPath(typeof(JobsMailCommunityTests).Assembly.Location);
			return (string)self.GetType("JobsMailCommunityRun").GetMethod(method).Invoke(null,args);
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",saved);
		}
	}

	static string folder()
	{
		return Path.Combine(Path.GetTempPath(),"JobsMailCommunityTests-"+Guid.NewGuid().ToString("N"));
	}

	/// <summary>
	/// Job 5, the login screen's set buttons: the music switch shows its close icon and keeps it on the next start; save
	/// progress opens the sign-in screen whose Facebook and Google sign-ins fail (the Google failure's alert shown); the
	/// contact-us mail is typed and sent, and kept in the history of sent mails.
	/// </summary>
	[Fact]
	public void TheLoginScreensSetButtonsSwitchTheMusicOpenTheSignInsThatFailAndSendTheContactMail()
	{
		string dir=folder();
		string output=run(dir,"contactMail","wait 10\nclick set_set\nclick set_Button_music\nwait 5\nlook login\n"
			+"click bottom_Button_save\nwait 10\nscreens\nclick btnFB\nwait 10\nclick btnGoogle\nwait 10\nlook alert2\nclick Button_yes\nclick UIMask\nwait 10\n"
			+"click set_Button_gm\nwait 10\ntype InputField_msg my cards are stuck\nclick Button_send\nwait 10\nscreens\n");

		Assert.Contains("loginUI(Clone)/Button_musicClose [tap]",output);
		Assert.Matches("screens: login connectFb",output);
		Assert.Contains("Text_word1 text=\"GoogleSignError\"",output);
		Assert.Contains("tapped UIRoot/emailGmUI(Clone)/Button_send",output);
		Assert.DoesNotContain("errors:",output);
		Assert.Contains("history: my cards are stuck",output);

		string second=run(dir,"commands","wait 10\nclick set_set\nwait 5\nlook login\n");
		Assert.Contains("loginUI(Clone)/Button_musicClose [tap]",second);
		Assert.DoesNotContain("loginUI(Clone)/Button_soundClose",second);
	}
}

/// <summary>The start fed the player's commands, and the server's answers; loaded by JobsMailCommunityTests into a context of its own.</summary>
public static class JobsMailCommunityRun
{
	static List<string> _errors;

	static void catchErrors()
	{
		_errors=new List<string>();
		Application.logMessageReceived+=(text,stack,type)=>
		{
			if(type==UnityEngine.LogType.Error || type==UnityEngine.LogType.Exception)
				_errors.Add(text);
		};
	}

	/// <summary>The errors logged so far ("" for none).</summary>
	static string errors()
	{
		return _errors.Count>0 ? "errors: "+string.Join("\n",_errors)+"\n" : "";
	}

	/// <summary>The start with the commands given; returns what it printed and the errors logged.</summary>
	public static string commands(string input)
	{
		catchErrors();
		StringWriter output=new StringWriter();
		Start.run(new StringReader(input),output,Time.frameCount+1,true);
		return output+errors();
	}

	/// <summary>The commands, then the sent mails the history keeps (HistoryMailControl), newest first.</summary>
	public static string contactMail(string input)
	{
		string output=commands(input);

		foreach(HistoryMailData mail in HistoryMailControl.Instance.GetHistoryMailInfoList())
		{
			output+="history: "+mail.sendMailContent+"\n";
		}

		return output;
	}
}
