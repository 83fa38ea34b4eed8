using ShineEngine;
using UnityEngine;

/// <summary>
/// 登录前流程控制(游戏层):登录文本,app更新
/// </summary>
public class GMainLoginControl:MainLoginControl
{
	/// <summary>
	/// 提示:必须下载新app(登录文本ID)
	/// </summary>
	public const int _Alert_GetNewAppMust=117;
	/// <summary>
	/// 提示:必须更新资源(登录文本ID)
	/// </summary>
	public const int _Alert_GetNewResourceMust=122;

	/// <summary>
	/// 加载进度:登录前资源加载完毕,等待玩家在登录界面开始
	/// </summary>
	public const int LoadProgress_LoginReady=116;

	/// <summary>
	/// 是否播放过开场动画的存储键
	/// </summary>
	public string playCGId="login_playCG";

	/// <summary>
	/// 登录文本
	/// </summary>
	public LanguageRegisterTool languageRegisterTool=new LanguageRegisterTool();

	public override void init()
	{
		base.init();

		// A saved value of 0 or less means no language was chosen, so CommonSetting.languageType
		// is used instead.
		int language=MainC.save.getInt(LanguageRegisterTool.LanguageSaveKey);

		languageRegisterTool.setLanguage(language>0 ? language : CommonSetting.languageType);
	}

	/// <summary>
	/// 登录前加载完毕时显示登录界面(玩家点开始后inputUserOver)
	/// </summary>
	protected override void onLoadProgress(int step)
	{
		if(step==LoadProgress_LoginReady)
		{
			GameC.ui.getUIByID((int)HUIConstDefine.UILogin).show();
		}
	}

	/// <summary>
	/// 登录加载完毕后,下一帧在加载界面后进入大厅(先让登录到大厅的场景切换走完;大厅建好后收起加载界面)
	/// </summary>
	protected override void onLoginLoadOver()
	{
		TimeDriver.instance.callLater(()=>
		{
			HGameC.scene.FromGameToHall();
		});
	}

	/// <summary>
	/// 本地app版本
	/// </summary>
	public int getLocalAppVersion()
	{
		return ResourceInfoControl.getPackVersionData().appVersion;
	}

	/// <summary>
	/// 是否有更新的app
	/// </summary>
	public bool IsAppNeedUpdate()
	{
		ClientVersionData data=getVersionData();

		// Without server version data, no update is reported.
		if(data==null)
			return false;

		// Example: currentAppVersion 5 with a local version of 4 gives true; equal versions give
		// false.
		return data.currentAppVersion>getLocalAppVersion();
	}

	/// <summary>
	/// 是否必须更新app(本地版本低于最低版本)
	/// </summary>
	public bool isAppMustUpdate()
	{
		ClientVersionData data=getVersionData();

		if(data==null)
			return false;

		// Example: leastAppVersion 5 with a local version of 4 gives true; a local version of 5 or
		// higher gives false.
		return data.leastAppVersion>getLocalAppVersion();
	}

	/// <summary>
	/// 去下载新app
	/// </summary>
	public void toDownloadNewApp()
	{
		ClientVersionData data=getVersionData();

		if(data==null || string.IsNullOrEmpty(data.appDownloadURL))
		{
			Ctrl.warnLog("没有新app下载地址");
			return;
		}

		Application.OpenURL(data.appDownloadURL);
	}
}
