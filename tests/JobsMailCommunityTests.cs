using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;
using TriPeaks.UI;

/// <summary>
/// The jobs (mail, community, ranks, daily things, settings and account) run from the start, fed the player's
/// commands; where a job needs the server's answer, the answer is read from bytes through the game's own reading and
/// executed on the player, then the screen is looked at. Each start runs in a context of its own (fresh static state,
/// as a new process).
/// </summary>
public class JobsMailCommunityTests
{
	/// <summary>JobsMailCommunityRun.method(args) in a fresh context, the saves in folder; returns what the start printed and the errors logged.</summary>
	static string run(string folder,string method,params object[] args)
	{
		string saved=Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",folder);

		try
		{
			Assembly self=new JobsBoardGamesTests.StartContext().LoadFromAssemblyPath(typeof(JobsMailCommunityTests).Assembly.Location);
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
	/// The login screen's set buttons: the music switch shows its close icon and keeps it on the next start; save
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

	const string toHall="wait 10\nclick bottom_Button\nwait 150\n";

	/// <summary>
	/// A new player's hall shows no mail button; a mail the server sends with the player's data shows it, the mail
	/// screen lists the mail with its title, text and coin reward; Receive offline does nothing (checkOnline asks silently),
	/// and the server's answer to take all the mails leaves none to claim, so the button goes.
	/// </summary>
	[Fact]
	public void AMailFromTheServerShowsTheMailButtonItsScreenListsItAndTakingItHidesTheButton()
	{
		string output=run(folder(),"script",toHall+"look gameOuter\n!mails\nlook gameOuter\nclick Button_email\nwait 30\nlook mail\nclick right_Button_receive\nwait 10\nscreens\n"
			+"!takeAllMails\nwait 10\nlook gameOuter\nclick mailUI(Clone)/Button_close\nwait 20\nscreens\n");

		//the hall looked at before the mail, with it, and after the take
		string[] looks=output.Split("UIRoot/gameOuterUI(Clone):\n");
		Assert.Equal(4,looks.Length);
		Assert.DoesNotContain("Button_email",looks[1]);
		Assert.Contains("gameOuterUI(Clone)/Button_email [tap]",looks[2]);
		Assert.Contains("g0/root_Text_title text=\"Mail_shortTitle_1\"",looks[2]);
		Assert.Contains("mailUI(Clone)/Text_word text=\"Mail_content_1\"",looks[2]);
		Assert.Contains("sScrollView_item/g0/Node_num_Text_time text=\"100\"",looks[2]);
		Assert.Contains("mailUI(Clone)/right_Button_receive [tap] text=\"Receive\"",looks[2]);
		Assert.Matches("tapped UIRoot/mailUI\\(Clone\\)/right_Button_receive\nscreens: .* mail ",looks[2]);
		Assert.DoesNotContain("Button_email",looks[3]);
		Assert.DoesNotContain("errors:",output);
	}

	/// <summary>
	/// The server's info code 12 (a new app must be had) opens the new-app tips; its GM button opens the
	/// contact mail from the game, the mail is sent, and the history of sent mails shows it.
	/// </summary>
	[Fact]
	public void TheNewAppTipsLeadToTheContactMailWhoseHistoryShowsTheMailSent()
	{
		string output=run(folder(),"script",toHall+"!infoCode 12\nwait 10\nscreens\nclick toGM\nwait 10\ntype InputField_msg where is my gold\nclick Button_send\nwait 10\n"
			+"click toGM\nwait 10\nlook emailGm\nclick Button_history\nwait 10\nlook historyEmail\n");

		Assert.Matches("screens: .*newAppTips",output);
		Assert.Contains("emailGmUI(Clone)/Button_history [tap]\n",output);
		Assert.Contains("historyEmailUI(Clone)/content/g0/Text_content text=\"where is my gold\"",output);
		Assert.DoesNotContain("errors:",output);
	}

	/// <summary>
	/// The daily things: the hall's clover button opens the clover lucky spin, whose spin offline shows the
	/// net-break screen; with the day started offline at login, the day's first login pops (after the shipped activities'
	/// hall entries have played) the notices' permission screen and then the monthly sign-in, which signs in at once; the server's sign-in answer keeps the day signed, and the
	/// notices are asked once (neither pops on the next hall entry).
	/// </summary>
	[Fact]
	public void TheFirstLoginPopsTheNoticesTheCloverSpinOpensAndOnlineTheMonthlySignInSigns()
	{
		string output=run(folder(),"script",toHall+"click spin_btnSpin\nwait 40\nscreens\nclick costBtnSpin\nwait 5\nscreens\n");
		Assert.Matches("tapped UIRoot/gameOuterUI\\(Clone\\)/spin_btnSpin\nscreens: .*luckSpinClover",output);
		Assert.Matches("tapped UIRoot/luckSpinCloverUI\\(Clone\\)/costBtnSpin\nscreens: .*error.*luckSpinClover",output);
		Assert.DoesNotContain("errors:",output);

		string online=run(folder(),"script","wait 10\nclick bottom_Button\nwait 60\n!online\nwait 1800\nscreens\nlook notify\n"
			+"click notifyUI(Clone)/Button_close\nwait 30\nscreens\nlook signIn\n!signIn\nwait 160\nclick signInUI(Clone)/Button_close\nwait 10\nscreens\n"
			+"!hallPops\nwait 30\nscreens\n");
		Assert.Matches("screens: .*notify",online);
		Assert.Contains("notifyUI(Clone)/Text_title text=\"Open_notify_title\"",online);
		Assert.Matches("notifyUI\\(Clone\\)/Button_close\nscreens: .*signIn",online);
		Assert.Contains("signInUI(Clone)/reward/signInRewardItem(Clone)/Text_day text=\"30\"",online);
		string after=online.Substring(online.IndexOf("answered signIn"));
		Assert.DoesNotMatch("screens: .*(signIn|notify)",after);
		Assert.DoesNotContain("errors:",online);
	}

	/// <summary>
	/// A returning player's data from the server (a return reward waiting, past the tutorial's first steps) pops
	/// the welcome-back letter after the day's other pop-ups, showing the reward; the hall's pop sequence waits
	/// while the letter is open.
	/// </summary>
	[Fact]
	public void AReturningPlayersDataFromTheServerPopsTheWelcomeBackLetterWithItsReward()
	{
		string output=run(folder(),"script","wait 10\nclick bottom_Button\nwait 60\n!online\n!returning\nwait 1800\nclick notifyUI(Clone)/Button_close\nwait 200\n"
			+"click signInUI(Clone)/Button_close\nwait 30\nscreens\nlook welcomBack\nwait 30\n!pops\n");

		Assert.Matches("screens: .*welcomBack",output);
		Assert.Contains("welcomBackUI(Clone)/sScrollView_item/g0/itemCommon2/downText text=\"x100\"",output);
		Assert.Contains("pops waiting: True",output);
		Assert.DoesNotContain("errors:",output);
	}

	/// <summary>
	/// The community: offline the hall's community button shows the net-break screen; online a player in no
	/// community gets the join and create screen, the server's list of communities shows there, a community of the list
	/// opens its join screen, and the create tab's badge is designed in the badges screen and saved.
	/// </summary>
	[Fact]
	public void OnlineAPlayerInNoCommunityListsCommunitiesToJoinAndDesignsTheBadgeOfOneToCreate()
	{
		string output=run(folder(),"script",toHall+"wait 50\nclick notifyUI(Clone)/Button_close\n!communityButton\nwait 10\nscreens\n"
			+"!online\n!communityButton\nwait 30\n!communityList\nwait 10\nlook communityCreateJoin\nclick sScrollView/g0/Button\nwait 20\nscreens\n"
			+"click communityJoinUI(Clone)/button_close\nwait 10\nclick tabRoot/tab1\nwait 20\nclick Button_Badges\nwait 20\nscreens\nclick icon/Button_left\nwait 5\n"
			+"look communityBadges\nclick Button_save\nwait 10\nscreens\n");

		Assert.Matches("answered communityButton\nscreens: .*error",output);
		Assert.Contains("HCommunityPreviewUILogic/sScrollView/g0/Text_Name text=\"Friends\"",output);
		Assert.Contains("HCommunityPreviewUILogic/sScrollView/g0/Text_Num text=\"3/30\"",output);
		Assert.Matches("g0/Button\nscreens: .*communityJoin",output);
		Assert.Matches("Button_Badges\nscreens: .*communityBadges",output);
		Assert.Contains("communityBadgesUI(Clone)/icon/Image_mid image=badge_icon_1",output);
		Assert.DoesNotMatch("screens: .*communityBadges",output.Substring(output.IndexOf("tapped UIRoot/communityBadgesUI(Clone)/Button_save")));
		Assert.DoesNotContain("errors:",output);
	}

	/// <summary>
	/// A member of a community (the player's data from the server) opens the community screen from the hall's
	/// button online, and the help a member sent since shows at once; with the server's community the info tab lists
	/// the members, the community's info screen and another member's player info open from there.
	/// </summary>
	[Fact]
	public void AMemberOpensTheCommunitySeesTheHelpSentAndItsMembersInfoAndPlayers()
	{
		string output=run(folder(),"script","wait 10\nclick bottom_Button\nwait 60\n!inCommunity\nwait 190\n!online\n"
			+"!communityButton\nwait 30\nscreens\nlook communityChatHelp\nclick closebtn\n!community\nwait 10\nclick tabRoot/tab1\nwait 20\nlook community\n"
			+"click Button_Info\nwait 20\nlook communityInfo\nclick communityInfoUI(Clone)/button_close\nwait 10\nclick g1/Button_head_other\nwait 20\nscreens\n");

		Assert.Matches("screens: .*community communityChatHelp",output);
		Assert.Contains("communityChatHelpUI(Clone)/scrollview/g0/Text_name text=\"Ann\"",output);
		Assert.Contains("HCommuntiyInfoUILogic/scrollview/g1/Text_name_other text=\"Ann\"",output);
		Assert.Contains("communityInfoUI(Clone)/Text_id text=\"ID 1001\"",output);
		Assert.Contains("communityInfoUI(Clone)/Text_tile text=\"Friends\"",output);
		Assert.Matches("Button_head_other\nscreens: .*communityPlayerInfo",output);
		Assert.DoesNotContain("errors:",output);
	}

	/// <summary>
	/// The visit: online, a member taps Ann's visit button in the info tab; the server's answer (sent as
	/// VisitCommunityHome, heard as ReVisitCommunityHome) opens Ann's home with her name and likes; a like adds one, and
	/// the close goes back to the community (the like sent as it closes).
	/// </summary>
	[Fact]
	public void AMemberVisitsAnotherMembersHomeAndLikesIt()
	{
		string output=run(folder(),"script","wait 10\nclick bottom_Button\nwait 60\n!inCommunity\nwait 190\n!online\n!communityButton\nwait 30\nclick closebtn\n!community\nwait 10\n"
			+"click tabRoot/tab1\nwait 20\nclick g1/Button_visit\nwait 10\n!visit\nwait 300\nscreens\nclick Button_like\nwait 5\nlook communityVisit\nclick communityVisitUI(Clone)/Button_close\nwait 300\nscreens\n");

		Assert.Matches("answered visit\nscreens: .*communityVisit",output);
		Assert.Contains("communityVisitUI(Clone)/Text_name text=\"Ann\"",output);
		Assert.Contains("communityVisitUI(Clone)/Text_like text=\"41\"",output);
		Assert.DoesNotMatch("Button_close\nscreens: .*communityVisit",output);
		Assert.DoesNotContain("errors:",output);
	}
}

/// <summary>The start fed the player's commands, and the server's answers; loaded by JobsMailCommunityTests into a context of its own.</summary>
public static class JobsMailCommunityRun
{
	static List<string> _errors;

	static StringWriter _output;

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

	/// <summary>
	/// The start fed a script, one line a step: a command of the start, or "!name args", the server's answer of that
	/// name (a method of this class) read from bytes and run on the player. Returns what it printed and the errors logged.
	/// </summary>
	public static string script(string text)
	{
		catchErrors();
		StringWriter output=_output=new StringWriter();
		Start.run(new StringReader(""),output,Time.frameCount+1,true);

		foreach(string line in text.Split('\n'))
		{
			if(!line.StartsWith("!"))
			{
				Start.command(line);
				continue;
			}

			string[] parts=line.Substring(1).Split(' ',2);
			typeof(JobsMailCommunityRun).GetMethod(parts[0],BindingFlags.NonPublic | BindingFlags.Static).Invoke(null,new object[]{parts.Length>1 ? parts[1] : ""});
			output.WriteLine("answered "+line.Substring(1));
		}

		return output+errors();
	}

	/// <summary>The server's answer as BaseServer.onReceive takes it (message id, then the full object) read and run on the player.</summary>
	static void answer(ShineEngine.BytesWriteStream w)
	{
		ShineEngine.BytesReadStream r=new ShineEngine.BytesReadStream(w.getByteArray());
		BaseResponse response=(BaseResponse)ShineEngine.BytesControl.createResponse(r.readInt());
		response.readFromStream(r);
		response.run();
	}

	/// <summary>The server's reconnect answer (InitClientResponse for the player in the game): the player is online.</summary>
	internal static void online(string args)
	{
		ShineEngine.BytesWriteStream w=new ShineEngine.BytesWriteStream();
		w.writeInt(InitClientResponse.dataID);
		int pos=w.startWriteObj();
		w.writeBoolean(false);
		w.endWriteObj(pos);
		answer(w);
	}

	/// <summary>The player's mails as the server sends them in the player's data (a mail of config 1 with 100 coins), read into the mail part.</summary>
	static void mails(string args)
	{
		HPlayer me=HGameC.player;
		HMailPartData sent=new HMailPartData();
		sent.initDefault();
		MailData mail=new MailData();
		mail.instanceID=1;
		mail.index=1;
		mail.id=1;
		mail.args=new string[0];
		mail.argsMap=new ShineEngine.SMap<string,string[]>();
		mail.time=me.getTimeMillis();
		mail.itemList=new ShineEngine.SList<ItemData>();
		mail.itemList.add(me.bag.createItem(1,100));
		sent.mails.add(mail);
		ShineEngine.BytesWriteStream w=new ShineEngine.BytesWriteStream();
		w.writeDataFullNotNull(sent);
		me.mail.setData(new ShineEngine.BytesReadStream(w.getByteArray()).readDataFullNotNull());
		me.mail.afterReadData();
	}

	/// <summary>The server's answer to taking all the mails.</summary>
	static void takeAllMails(string args)
	{
		ShineEngine.BytesWriteStream w=new ShineEngine.BytesWriteStream();
		w.writeInt(TakeAllMailSuccessResponse.dataID);
		w.endWriteObj(w.startWriteObj());
		answer(w);
	}

	/// <summary>The server's info code (SendInfoCodeResponse) args.</summary>
	static void infoCode(string args)
	{
		ShineEngine.BytesWriteStream w=new ShineEngine.BytesWriteStream();
		w.writeInt(SendInfoCodeResponse.dataID);
		int pos=w.startWriteObj();
		w.writeInt(int.Parse(args));
		w.writeUTF("");
		w.endWriteObj(pos);
		answer(w);
	}

	/// <summary>The server's answer to the sign-in (SignInResultResponse): signed in now, the first day of both counts.</summary>
	static void signIn(string args)
	{
		ShineEngine.BytesWriteStream w=new ShineEngine.BytesWriteStream();
		w.writeInt(SignInResultResponse.dataID);
		int pos=w.startWriteObj();
		w.writeLong(HGameC.player.getTimeMillis());
		w.writeInt(1);
		w.writeInt(1);
		w.endWriteObj(pos);
		answer(w);
	}

	/// <summary>The hall's pop-ups of a first login again (as the next login of a new day runs them).</summary>
	static void hallPops(string args)
	{
		PlayerUtil.winPopType=0;
		Tripeaks.Utils.WinManager.Instance.winPopByType(1);
	}

	/// <summary>The server's announcements (RefreshAnnounceResponse): one, valid now, its English text args.</summary>
	static void announce(string args)
	{
		AnnounceData data=new AnnounceData();
		data.id=1;
		data.startTime=0;
		data.endTime=long.MaxValue/2;
		data.platform="";
		data.annLanMaps=new ShineEngine.IntObjectMap<AnnLanData>();
		AnnLanData english=new AnnLanData();
		english.title="News";
		english.content=args;
		data.annLanMaps.put((int)SystemLanguage.English,english);

		ShineEngine.BytesWriteStream w=new ShineEngine.BytesWriteStream();
		w.writeInt(RefreshAnnounceResponse.dataID);
		int pos=w.startWriteObj();
		w.writeLen(1);
		w.writeDataFullNotNull(data);
		w.endWriteObj(pos);
		answer(w);
	}

	/// <summary>A part's data as the server sends it in the player's data (the part's own, changed), read into the part.</summary>
	static void fromServer(PlayerBasePart part,Action<ShineEngine.BaseData> change)
	{
		ShineEngine.BaseData data=part.makePartData();
		change(data);
		ShineEngine.BytesWriteStream w=new ShineEngine.BytesWriteStream();
		w.writeDataFullNotNull(data);
		part.setData(new ShineEngine.BytesReadStream(w.getByteArray()).readDataFullNotNull());
	}

	/// <summary>Whether the hall's pop sequence (HScenePart's switch actions) still waits on a pop, as printed.</summary>
	static void pops(string args)
	{
		_output.WriteLine("pops waiting: "+HGameC.player.hscene.hasSwitchAction());
	}

	/// <summary>A returning player's data as the server sends it: past the tutorial's first steps, a return reward (config 1) waiting.</summary>
	static void returning(string args)
	{
		HPlayer me=HGameC.player;
		fromServer(me.guide,d=>((GuidePartData)d).mainStep=5);
		fromServer(me.hsystem,d=>
		{
			ReturnRewardData reward=((HSystemPartData)d).returnReward;
			reward.hasReturnReward=true;
			reward.returnRewardID=1;
		});
	}

	/// <summary>The hall's community button (Node_community/Button, HGameOuterUI.OnCommunityClick), shown once the community function is open.</summary>
	internal static void communityButton(string args)
	{
		HGameC.player.community.OnCommunityClick();
	}

	/// <summary>A community as the server shows it in lists: id 1001, "Friends", 3 members.</summary>
	static CommunitySimpleData simpleCommunity()
	{
		CommunitySimpleData data=new CommunitySimpleData();
		data.initDefault();
		data.communityID=1001;
		data.name="Friends";
		data.curNum=3;
		return data;
	}

	/// <summary>The server's list of communities to join (ReGetCommunityListResponse): one.</summary>
	static void communityList(string args)
	{
		ShineEngine.BytesWriteStream w=new ShineEngine.BytesWriteStream();
		w.writeInt(ReGetCommunityListResponse.dataID);
		int pos=w.startWriteObj();
		w.writeLen(1);
		w.writeDataFullNotNull(simpleCommunity());
		w.endWriteObj(pos);
		answer(w);
	}

	/// <summary>The player's data as the server sends it for a member of community 1001.</summary>
	internal static void inCommunity(string args)
	{
		fromServer(HGameC.player.community,d=>
		{
			CommunityPartData data=(CommunityPartData)d;
			data.communityID=1001;
			//Ann has sent the player a ticket (item 1: coins) since the last visit
			CommunityHelpPlayersData helped=new CommunityHelpPlayersData();
			helped.initDefault();
			HRoleShowData ann=new HRoleShowData();
			ann.initDefault();
			ann.playerID=2002;
			ann.name="Ann";
			ann.frameID=1;
			helped.showData=ann;
			helped.itemID=1;
			helped.sendTime=HGameC.player.getTimeMillis();
			data.helpPlayerList.add(helped);
		});
	}

	/// <summary>The server's community 1001 (ReGetCommunityResponse): "Friends", level 1, the player and one more member (Ann), both of player level 3.</summary>
	internal static void community(string args)
	{
		HPlayer me=HGameC.player;
		CommunityData data=new CommunityData();
		data.initDefault();
		data.communityID=1001;
		data.name="Friends";
		data.notice="Play every day";
		data.isOpen=true;
		data.level=1;
		data.communityBadge.icon=2;
		data.communityBadge.border=1;
		data.communityBadge.decor=1;
		data.communityBadge.bgColor=1;
		long[] members={me.role.playerID,2002};

		foreach(long id in members)
		{
			CommunityMemberData member=new CommunityMemberData();
			member.initDefault();
			member.playerID=id;
			HRoleShowData show=new HRoleShowData();
			show.initDefault();
			show.playerID=id;
			show.frameID=1;
			show.name=id==2002 ? "Ann" : me.role.getPartData().name;
			show.levelLevel=3;
			member.socialData.showData=show;
			data.memberDataList.add(member);
		}

		ShineEngine.BytesWriteStream w=new ShineEngine.BytesWriteStream();
		w.writeInt(ReGetCommunityResponse.dataID);
		int pos=w.startWriteObj();
		w.writeDataFullNotNull(data);
		w.endWriteObj(pos);
		answer(w);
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
		answer(w);
	}
}
