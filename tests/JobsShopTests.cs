using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs of the shop, offers and purchases, run from the start as a player runs them: a fresh save folder, the start fed
/// the player's commands. Each run has a context of its own (fresh static state, as a new process).
/// </summary>
public class JobsShopTests
{
	/// <summary>Loads the game, the stand-ins, the start and this assembly afresh; the rest is shared.</summary>
	class RunContext:AssemblyLoadContext
	{
		protected override Assembly Load(AssemblyName name)
		{
			if(name.Name!="Program" && name.Name!="Stubs" && name.Name!="Start" && name.Name!=typeof(JobsShopTests).Assembly.GetName().Name)
				return null;

			return LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory,name.Name+".dll"));
		}
	}

	/// <summary>JobsShopRun.method(args) in a fresh context whose saves go to folder.</summary>
	static object run(string folder,string method,params object[] args)
	{
		string saved=Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",folder);

		try
		{
			Assembly self=new RunContext().LoadFromAssemblyPath(typeof(JobsShopTests).Assembly.Location);
			return self.GetType("JobsShopRun").GetMethod(method).Invoke(null,args);
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",saved);
		}
	}

	static string folder()
	{
		return Path.Combine(Path.GetTempPath(),"JobsShopTests-"+Guid.NewGuid().ToString("N"));
	}

	/// <summary>
	/// Job 1: the currency column's gold button opens the shop, which lists its goods; a buy with money, offline, ends
	/// at the game's offline alert and grants nothing.
	/// </summary>
	[Fact]
	public void TheColumnsGoldButtonOpensTheShopAndABuyOfflineEndsAtTheOfflineAlert()
	{
		string[] re=(string[])run(folder(),"commands",JobsShopRun.toHall+"click Button_reconnect\nwait 5\nclick Node_gold_Button_gold\nwait 60\nscreens\nlook shop\n"
			+"click sScroll/g0/gold_gold1/Button\nwait 10\nscreens\nlook error\n");
		string output=re[0];

		Assert.Equal("",re[1]);
		Assert.Contains("tapped UIRoot/commonColumnUI(Clone)/Node_gold_Button_gold",output);
		Assert.Contains("screens: gameOuter shop",output);
		Assert.Contains("sScroll/g0/gold_gold1/gold_gold_Text_name text=\"1,200\"",output);
		Assert.Contains("sScroll/g3/gold_gold2/gold_gold_Text_name text=\"5,500\"",output);
		Assert.Matches("screens: gameOuter shop .*error",output);
		Assert.Contains("errorUI(Clone)/Text_word text=\"Break_net_tips\"",output);
		//nothing granted: the coins are as the hall left them
		Assert.Equal(re[2],re[3]);
	}
}

/// <summary>The start fed the player's commands; loaded by JobsShopTests into a context of its own.</summary>
public static class JobsShopRun
{
	/// <summary>The player's commands from the login screen to the hall.</summary>
	public const string toHall="wait 10\nclick bottom_Button\nwait 150\n";

	/// <summary>
	/// The start with the commands given. Returns what it printed, the errors logged, the coins in the hall and the
	/// coins at the end.
	/// </summary>
	public static string[] commands(string input)
	{
		List<string> errors=new List<string>();
		Application.logMessageReceived+=(text,stack,type)=>
		{
			if(type==UnityEngine.LogType.Error || type==UnityEngine.LogType.Exception)
				errors.Add(text);
		};

		StringWriter output=new StringWriter();
		string[] lines=input.Split('\n');
		string hallCoins=null;
		Start.run(new StringReader(""),output,Time.frameCount+1,true);

		foreach(string line in lines)
		{
			Start.command(line.Trim());

			if(hallCoins==null && Start.isInHall())
				hallCoins=coins();
		}

		return new[]{output.ToString(),string.Join("\n",errors),hallCoins,coins()};
	}

	static string coins()
	{
		return GameC.player.role.getCurrency(1).ToString();
	}
}
