using ShineEngine;

/// <summary>
/// 邮件部件
/// The mails are kept in the part data; mailNum counts them and newNum counts the unread ones. Changes raise
/// GameEventType.MailPartChanged; a claim also raises PlayerEvent.MAIL_REWARD_ONE and MAIL_REFRESH_ONE (the mail's
/// position), a delete MAIL_DELETE_ONE (its instanceID).
/// </summary>
public class MailPart:PlayerBasePart
{
	/** 数据 */
	private MailPartData _d;

	public override void setData(BaseData data)
	{
		base.setData(data);

		_d=(MailPartData)data;
	}

	protected override BaseData createPartData()
	{
		return new MailPartData();
	}

	/// <summary>
	/// 邮件列表
	/// </summary>
	public SList<MailData> getMailList()
	{
		return _d.mails;
	}

	/// <summary>
	/// 取全部邮件(重算数目并通知)
	/// </summary>
	public void getAllMails()
	{
		refreshNums();

		me.dispatch(GameEventType.MailPartChanged);
	}

	/// <summary>
	/// 重算邮件数与未读数
	/// </summary>
	private void refreshNums()
	{
		int newNum=0;
		SList<MailData> list=_d.mails;

		for(int i=0,len=list.size();i<len;++i)
		{
			MailData v=list.get(i);

			if(v!=null && !v.readed)
			{
				++newNum;
			}
		}

		_d.mailNum=list.size();
		_d.newNum=newNum;
	}

	/// <summary>
	/// 按序号找邮件的位置
	/// </summary>
	private int getMailPos(int index)
	{
		SList<MailData> list=_d.mails;

		for(int i=0,len=list.size();i<len;++i)
		{
			MailData v=list.get(i);

			if(v!=null && v.index==index)
				return i;
		}

		return -1;
	}

	/// <summary>
	/// 添加邮件后
	/// </summary>
	public virtual void onAddMailForG(MailData data)
	{

	}

	/// <summary>
	/// 邮件已读
	/// </summary>
	public void mailReaded(int index)
	{
		int pos=getMailPos(index);

		if(pos==-1)
			return;

		MailData data=_d.mails.get(pos);

		if(data.readed && !data.hasRedPoint)
			return;

		data.readed=true;
		data.hasRedPoint=false;

		refreshNums();

		me.dispatch(GameEventType.MailPartChanged);
	}

	/// <summary>
	/// 领取邮件附件
	/// </summary>
	public bool takeMail(int index)
	{
		int pos=getMailPos(index);

		if(pos==-1)
			return false;

		MailData data=_d.mails.get(pos);

		if(data.rewarded)
			return false;

		if(data.itemList!=null && !data.itemList.isEmpty())
		{
			if(!me.bag.addItems(data.itemList,0))
				return false;
		}

		data.rewarded=true;
		data.readed=true;
		data.hasRedPoint=false;

		refreshNums();

		me.dispatch(GameEventType.MailPartChanged);
		me.dispatch(PlayerEvent.MAIL_REWARD_ONE,pos);
		me.dispatch(PlayerEvent.MAIL_REFRESH_ONE,pos);

		return true;
	}

	/// <summary>
	/// 删除邮件
	/// </summary>
	public void deleteMail(int index)
	{
		int pos=getMailPos(index);

		if(pos==-1)
			return;

		MailData data=_d.mails.remove(pos);

		refreshNums();

		me.dispatch(GameEventType.MailPartChanged);
		me.dispatch(PlayerEvent.MAIL_DELETE_ONE,data.instanceID);
	}

	/// <summary>
	/// 红点数(有红点或未读的邮件数)
	/// </summary>
	public int getRedPointCount()
	{
		int re=0;
		SList<MailData> list=_d.mails;

		for(int i=0,len=list.size();i<len;++i)
		{
			MailData v=list.get(i);

			if(v!=null && (v.hasRedPoint || !v.readed))
			{
				++re;
			}
		}

		return re;
	}

	/// <summary>
	/// 邮件参数(按键,无为null)
	/// </summary>
	protected string[] getMailArgs(MailData data,string key)
	{
		if(data.argsMap==null)
			return null;

		return data.argsMap.get(key);
	}
}
