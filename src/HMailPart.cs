/*
 * Extends the mail part with red-point refreshes, an analytics event for PvP rank reward mail, and
 * bulk take and delete helpers. hasReward decides which bulk action is allowed: taking all needs
 * pending mail, and deleting all needs none. onTakeAllMail applies a bulk claim locally without a
 * server reply. It logs each claimed currency or item with a snap source, then marks every mail
 * read and rewarded.
 */
using ShineEngine;
using GamePlus.Analysis;
using src.hotfix.logUtils;

/// <summary>
/// 邮件部件(玩家数据)
/// </summary>
public class HMailPart:MailPart
{
	private HMailPartData _d;
	public HPlayer hme;

	public override void setMe(Player player)
	{
		base.setMe(player);
		hme=(HPlayer)player;
	}

	/** 设置数据 */
	public override void setData(BaseData data)
	{
		base.setData(data);
		_d=(HMailPartData)data;
	}

	public override void construct()
	{
		base.construct();
	}

	protected override void beforeMakeData()
	{
		base.beforeMakeData();
	}

	public override void init()
	{
		base.init();
	}

	public override void dispose()
	{
		base.dispose();
	}

	public override void afterReadData()
	{
		base.afterReadData();

		// Asks for all mails once the part data has been read.
		hme.mail.getAllMails();
	}

	public override void onFunctionOpen(int id)
	{
		base.onFunctionOpen(id);


	}

	public override void onFunctionClose(int id)
	{
		base.onFunctionClose(id);
	}

	/** 获取数据显示接口 */
	public HMailPartData getHPartData()
	{
		return _d;
	}

	/** 创建部件数据 */
	protected override BaseData createPartData() {return new HMailPartData();}

	public override void onAddMailForG(MailData data)
	{
		// The mail red point refreshes for every new mail, before the arguments are checked.
		GameC.redPoint.refreshOne(RedPointType.MailMain);

		//根据邮件没有则跳过
		if(data.argsMap==null)
			return;
		//邮件类型
		string[] strMailType=data.argsMap.get(MailUtil.ArgsEnum_mailType);
		if (strMailType != null && strMailType.Length > 0)
		{
			// A mail type that fails to parse becomes 0 and is not treated as a PvP rank reward.
			int.TryParse(strMailType[0],out var resType);

			if (resType == (int) MailType.PvpRankReward)
			{//pvp排行奖励打点
				EventTracker.Instance().Add("reward",ItemLogUtils.GetItemArrayByReward(data.itemList)).LogEventThinkData("pvp_multiple_rank_reward");
			}
		}
	}
	//--数据相关--//

	/// <summary>
	/// 是否显示快捷邮件红点
	/// </summary>
	public bool showQuickMail()
	{
		// A mail without items needs attention only while unread. A mail with items needs
		// attention while it is unread or its reward is unclaimed.
		SList<MailData> mailList = getMailList();

		if (mailList == null)
		{
			return false;
		}

		for (int i = 0; i < mailList.Count; i++)
		{
			MailData data = mailList.get(i);
			if (data != null)
			{
				if (data.itemList == null || data.itemList.Count == 0)
				{
					if (!data.readed)
					{
						return true;
					}
				}
				else
				{
					if (!data.readed || !data.rewarded)
					{
						return true;
					}
				}
			}
		}
		return false;
	}

	public bool takeAllMail()
	{
		if (hasReward())
		{
			me.send(TakeAllMailRequest.create());

			return true;
		}
		return false;
	}

	public bool deleteAllMail()
	{
		// Deleting is allowed only when hasReward finds nothing pending. The local list and
		// counters are cleared right away, without waiting for the server.
		if (!hasReward() )
		{
			me.send(DeleteAllMailRequest.create());

			_d.mailNum = 0;
			_d.newNum = 0;
			getMailList().clear();

			me.dispatch(GameEventType.MailPartChanged);
			
			return true;
		}
		return false;
	}

	public bool hasReward()
	{
		SList<MailData> mailList = getMailList();

		if (mailList == null)
		{
			return false;
		}

		bool hasReward = false;
		for (int i = 0; i < mailList.length(); i++)
		{
			MailData data = mailList.get(i);
			if (data != null)
			{
				// Any unread mail counts as pending, even one with no items. A read mail counts
				// only if it has unclaimed items.
				if (!data.readed || (!data.rewarded
				&& data.itemList !=null && data.itemList.length()>0 ))
				{
					hasReward = true;
					break;
				}
			}
		}
		return hasReward;
	}

	/// <summary>
	/// 服务器不需要返回邮件处理一键领取
	/// </summary>
	public void onTakeAllMail()
	{
		SList<MailData> mailList = getMailList();

		if (mailList == null)
		{
			return;
		}

		for (int i = 0; i < mailList.length(); i++)
		{
			MailData data = mailList.get(i);
			if (data != null)
			{
				//如果没领取
				if (!data.rewarded)
				{
					if (data.itemList != null)
					{
						string[] snapNum = getMailArgs(data, MailUtil.ArgsEnum_Snap);
						int eSnap;
						// A missing or unparsable snap argument leaves eSnap at 0 or below, so the
						// MailGather source is used instead.
						int.TryParse(snapNum?[0],out eSnap);
						if (eSnap <= 0)
							eSnap = (int)SnapEnum.MailGather;
						
						for (int j = 0; j < data.itemList.length(); j++)
						{
							ItemData itemData = data.itemList[j];
							GItemConfig itemConfig = GItemConfig.getG(itemData.id);
							// Items whose config has no use actions are skipped here and produce
							// no log call.
							if (itemConfig.useActions != null)
							{
								bool hasAction = false;
								for (int k = 0; k < itemConfig.useActions.Length; k++)
								{
									if (itemConfig.useActions[k].Length >= 3)
									{
										//邮件获取道具
										if (itemConfig.useActions[k][0] == ItemUseActionType.AddRes)
										{
											hasAction = true;
											if (itemConfig.useActions[k][1] == 1) //金币
											{
												// The amount is the per-item value times the item
												// count. For example, an action of 50 on 3 items
												// gives 150, which is logged together with the
												// current gold balance minus 150.
												int goldNum = itemConfig.useActions[k][2] * itemData.num;
												long goldCount= hme.hrole.getCurrency(1);
												HGameC.playerUtil.GetGold(goldNum, goldCount - goldNum, eSnap);
											}
											else if (itemConfig.useActions[k][1] == HCurrencyType.Gem)
											{
												int goldNum = itemConfig.useActions[k][2] * itemData.num;
												
												// The logged gem balance is the currency-10 balance
												// minus the amount added.
												long goldCount = hme.hrole.getCurrency(10) - goldNum;
												HGameC.playerUtil.GetClover(goldNum, goldCount, eSnap);
											}
										}
									}
								}

								// Items with use actions but no AddRes action are logged as plain
								// items.
								if (!hasAction)
								{
									HGameC.playerUtil.GetItems(itemData.id, itemData.num,eSnap);
								}
							}
						}
					}
				}
			}
		}
		
		// Runs after logging, and marks every mail read, rewarded and without a red point,
		// including mail that had no items.
		for (int i = 0; i < mailList.length(); i++)
		{
			MailData data = mailList.get(i);
			if (data != null)
			{
				data.hasRedPoint = false;
				data.readed = true;
				data.rewarded = true;
			}
		}

		hme.dispatch(GameEventType.MailPartGetRewardOK);
		hme.dispatch(GameEventType.MailPartChanged);
	}
}
