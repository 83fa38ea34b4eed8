/*
 * Shows a prompt that invites the player to join a community. The caller passes a title, an
 * activity id and an icon path through SetData before showing. onEnter writes the title into the
 * content text and falls back to the config's joinTipIcon when no icon was given. Join closes the
 * prompt, then if online logs the activity id and hands over to hme.community.OnCommunityClick.
 * onExit clears the title and icon so the next opening depends only on the next SetData.
 */
using System.Linq;
using GamePlus.Analysis;
using ShineEngine;

/// <summary>
/// 社区加入提示
/// </summary>
public class HCommunityJoinTipUI:HGameUIBase
{
	public HPlayer hme=HGameC.player;
	/// <summary> 加入活动id </summary>
	private int _joinActivityId;

	/// <summary> 社区配置表 </summary>
	private GCommunityConfig _communityConfig;

	private string _title;

	private string _iconPath;

	private UIModel_communityJoinTipUI _model;

	protected override UIModel createModel()
	{
		return _model=new UIModel_communityJoinTipUI();
	}

	protected override void init()
	{
		base.init();
		// First() needs at least one config entry. Only its joinTipIcon is used, as the fallback
		// icon.
		_communityConfig=GCommunityConfig.getGDic().First();
		_model.Button_close.click=this.hide;
		_model.Button_join.click=OnClickJoin;

	}

	protected override void onEnter()
	{
		base.onEnter();
		_model.Text_title.setString(_title);
		_model.Text_content.setString(string.Format(GTextEnum.Community_join_content,_title));
		if(string.IsNullOrEmpty(_iconPath))
		{
			_iconPath=_communityConfig.joinTipIcon;
		}

		_model.Image_left.load(_iconPath);
	}

	private void OnClickJoin()
	{
		// Hiding comes before the online check, so the prompt closes even when the join is
		// abandoned.
		hide();
		if(!hme.hsystem.checkOnline()) return;
		LogJoin();
		hme.community.OnCommunityClick();
	}

	protected override void onExit()
	{
		base.onExit();
		_iconPath=string.Empty;
		_title=string.Empty;
	}

	/// <summary>
	/// 设置社区名称
	/// </summary>
	/// <param name="title"></param>
	/// <returns></returns>
	public HCommunityJoinTipUI SetData(string title,int activityId,string iconPath)
	{
		_iconPath=iconPath;
		_title=title;
		_joinActivityId=activityId;
		return this;
	}

	protected override void onRefreshLanguage()
	{
		_model.Text_join.setString(GTextEnum.Community_join);
	}

	private void LogJoin()
	{
		EventTracker.Instance().Add("community_activity_id",_joinActivityId).LogEvent("community_join");
	}

	protected override void dispose()
	{
		base.dispose();
	}
}
