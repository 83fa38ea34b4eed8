using System;
using System.IO;
using System.Reflection;
using Xunit;

/// <summary>The settings and account screens: each start in a context of its own, its saves in a folder of its own.</summary>
public class JobsSettingsAccountTests
{
	/// <summary>TownRun.play in a fresh context and a fresh save folder: what the start printed, the errors logged.</summary>
	static string play(string commands)
	{
		string saved=Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",Path.Combine(Path.GetTempPath(),"JobsSettingsAccountTests-"+Guid.NewGuid().ToString("N")));

		try
		{
			Assembly self=new JobsBoardGamesTests.StartContext().LoadFromAssemblyPath(typeof(JobsSettingsAccountTests).Assembly.Location);
			return (string)self.GetType("TownRun").GetMethod("play").Invoke(null,new object[]{commands,null,"",""});
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",saved);
		}
	}

	/// <summary>
	/// On the login screen the save-progress button opens the Facebook screen, whose sign-in never succeeds (the
	/// login screen's failure path), and the contact button opens the contact mail; no error on the way.
	/// </summary>
	[Fact]
	public void TheLoginScreensSaveAndContactButtonsOpenTheirScreens()
	{
		string output=play("wait 10\nclick set_set\nclick bottom_Button_save\nwait 10\nlook connectFb\nclick btnFB\nwait 10\nscreens\nclick set_Button_gm\nwait 10\nscreens\n");
		Assert.Contains("connectFbUI(Clone)/btnFB [tap] text=\"Sign_fb\"",output);
		Assert.Contains("screens: login connectFb",output);
		Assert.Contains("screens: emailGm login connectFb",output);
		Assert.DoesNotContain("[error]",output);
		Assert.DoesNotContain("Exception",output);
	}
}
