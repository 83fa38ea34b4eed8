/*
 * Player part that holds whether the whatsnew reward has been received and claims it.
 * receiveReward checks that activity 27 is open, that the reward is unclaimed and that the app
 * version meets the configured one. It then sends the request and marks the reward received
 * locally.
 */
using ShineEngine;
using GGame;
using TriPeaks;
using Board;
using Better.Linq;
using BoardStar;
using TripeaksStar;
using Tripeaks;
using DG.Tweening;
using BoardStarHotFix;
using GGame.Control;

/// <summary>
/// whatsnew功能
/// </summary>
public class WhatsnewPart:PlayerBasePart
{
	/** 角色自身 */
	public HPlayer hme;
	
	private WhatsnewPartData _d;
	
	public override void setMe(Player player)
	{
		base.setMe(player);
		hme=(HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		_d=(WhatsnewPartData)data;
	}
	
	/**获取数据*/
	public WhatsnewPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new WhatsnewPartData();
	}
	
	public override void init()
	{
	}
	
	public override void dispose()
	{
	}

	public override void afterReadData()
	{
	}

	public override void construct()
	{
	}

	protected override void beforeMakeData()
	{
	}
	
	public override void onFunctionOpen(int id)
	{
	}

	public override void onFunctionClose(int id)
	{
	}
	
	public void receiveReward()
	{
		if (!me.activity.isActivityOpen(27))
		{
			me.warnLog("whatsnew活动未开启");
			return;
		}

		if (_d.isReceive)
		{
			me.warnLog("领取whatsnew奖励时，已经领取过");
			return;
		}
		
		var _ = GWhatisnewConfig.getConfig();

		// 判断OTA与请求应用内版本号
		var isota = ResourceInfoControl.getVersion().appVersion;
		var idx = GetWhatsnewAppVersion();
		// e.g. app version 120 against a required 130 stops here with a warning; equal versions
		// pass.
		if (isota < idx)
		{
			me.warnLog("领取奖励时，版本号过低",isota, idx);
			return;
		}
		
		me.send(ReceiveWhatsnewRewardRequest.create());
		// Marked received right after sending, without waiting for a reply, so a second call is
		// rejected by the isReceive check.
		receiveComplete();
	}
	
	/// <summary>
	/// 取配置文件的计算好的version信息
	/// </summary>
	public int GetWhatsnewAppVersion()
	{
		// 校验版本
		return GWhatisnewConfig.getPlatformAppVersion(3);
	}

	public void receiveComplete()
	{
		_d.isReceive = true;
		HGameUI.whatsNew.SetReward();
	}
}
