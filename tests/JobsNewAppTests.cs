using System;
using System.IO;
using ShineEngine;
using Xunit;

/// <summary>The new app: a start in a context of its own, its saves in a folder of its own.</summary>
public class JobsNewAppTests
{
	/// <summary>
	/// Offline (no version answer) a fresh player's hall has no such pop. When the server's version answer names
	/// a least app version above the app's (0 here), the login's update check (WinPop type 8) opens the new app tips;
	/// as the least and the current version differ, the login's pop (WinPop type 28) then opens the new app screen:
	/// its download button asks the store, its background closes it, and the tips' store button opens the answer's URL.
	/// </summary>
	[Fact]
	public void TheServersAppVersionsPopTheNewAppScreens()
	{
		string[] re=JobsBoardGamesTests.start(folder(),"wait 10\nclick bottom_Button\nwait 150\nscreens\nwait 1650\nclick notifyUI(Clone)/Button_close\nwait 10\nscreens\n","NewAppRun");
		Assert.Contains("screens: gameOuter trophyTips buildSpeak sceneTips commonColumn\n",re[0]);
		Assert.DoesNotContain("newApp",re[0]);
		Assert.Equal("",re[1]);

		re=JobsBoardGamesTests.start(folder(),"version 1 2 http://store/new\nwait 10\nclick bottom_Button\nwait 150\nscreens\nwait 1700\nclick notifyUI(Clone)/Button_close\nwait 10\nscreens\nlook newApp\n"
			+"click Button_reconnect\nwait 10\nscreens\nclick bg_Button_close\nwait 10\nscreens\nlook newAppTips\nclick toStore\nurls\n","NewAppRun");
		Assert.Contains("screens: gameOuter trophyTips buildSpeak sceneTips newAppTips commonColumn\ntapped UIRoot/notifyUI(Clone)/Button_close\nscreens: gameOuter trophyTips buildSpeak sceneTips newAppTips newApp commonColumn\n",re[0]);
		Assert.Contains("newAppUI(Clone)/Button_reconnect [tap] text=\"DownLoad\"",re[0]);
		Assert.Contains("tapped UIRoot/newAppUI(Clone)/Button_reconnect\nscreens: gameOuter trophyTips buildSpeak sceneTips newAppTips newApp commonColumn\n"
			+"tapped UIRoot/newAppUI(Clone)/bg_Button_close\nscreens: gameOuter trophyTips buildSpeak sceneTips newAppTips commonColumn\n",re[0]);
		Assert.Contains("newAppTipsUI(Clone)/toStore [tap]",re[0]);
		Assert.Contains("tapped UIRoot/newAppTipsUI(Clone)/toStore\nopened: http://store/new\n",re[0]);
		Assert.Equal("checkNewApp 1 2",re[1]);
	}

	static string folder()
	{
		return Path.Combine(Path.GetTempPath(),"JobsNewAppTests-"+Guid.NewGuid().ToString("N"));
	}
}

/// <summary>BoardGamesRun.commands with the new app's own lines; loaded by JobsBoardGamesTests.start into a context of its own.</summary>
public static class NewAppRun
{
	/// <summary>
	/// BoardGamesRun.commands(script) and beside its lines "version LEAST CURRENT [URL]" (the server's version answer:
	/// the least and the current app version and the download URL, read from bytes as the login's answer is read and
	/// kept as its http login keeps it) and "urls" (prints the URLs the app opened).
	/// </summary>
	public static string[] commands(string script)
	{
		BoardGamesRun.own=(line,output)=>
		{
			if(line=="urls")
			{
				output.WriteLine("opened: "+string.Join(" ",UnityEngine.Application.openedURLs));
				return true;
			}
			if(!line.StartsWith("version "))
				return false;

			string[] a=line.Split(' ');
			BytesWriteStream w=new BytesWriteStream();
			w.writeInt(int.Parse(a[2]));
			w.writeInt(int.Parse(a[1]));
			w.writeInt(0);
			w.writeInt(0);
			w.writeUTF(a.Length>3 ? a[3] : "");
			ClientVersionData data=new ClientVersionData();
			data.readBytesSimple(new BytesReadStream(w.getByteArray()));
			MainC.mainLogin.setVersionData(data);
			return true;
		};

		return BoardGamesRun.commands(script);
	}
}
