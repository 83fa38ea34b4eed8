using System;
using ShineEngine;

/// <summary>
/// dlcBuilding表配置
/// </summary>
public class GDlcBuildingConfig:BaseConfig
{
	/// <summary>
	/// action id
	/// </summary>
	public int actionId;

	/// <summary>
	/// build id
	/// </summary>
	public int buildId;

	/// <summary>
	/// bundle hotfix info id
	/// </summary>
	public int bundleHotfixInfoID;

	/// <summary>
	/// cost star
	/// </summary>
	public long costStar;

	/// <summary>
	/// finish lv
	/// </summary>
	public int finishLv;

	/// <summary>
	/// free trial
	/// </summary>
	public bool freeTrial;

	/// <summary>
	/// free trial grace time
	/// </summary>
	public int freeTrialGraceTime;

	/// <summary>
	/// free trial time
	/// </summary>
	public int freeTrialTime;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// item num
	/// </summary>
	public int itemNum;

	/// <summary>
	/// list icon
	/// </summary>
	public string listIcon;

	/// <summary>
	/// name
	/// </summary>
	public string name;

	/// <summary>
	/// reward
	/// </summary>
	public int reward;

	/// <summary>
	/// rmb shop id
	/// </summary>
	public int rmbShopId;

	/// <summary>
	/// show reward id
	/// </summary>
	public int showRewardId;

	/// <summary>
	/// skin1 big icon
	/// </summary>
	public string skin1_BigIcon;

	/// <summary>
	/// skin1 small icon
	/// </summary>
	public string skin1_SmallIcon;

	/// <summary>
	/// skin2 big icon
	/// </summary>
	public string skin2_BigIcon;

	/// <summary>
	/// skin2 small icon
	/// </summary>
	public string skin2_SmallIcon;

	/// <summary>
	/// skin3 big icon
	/// </summary>
	public string skin3_BigIcon;

	/// <summary>
	/// skin3 small icon
	/// </summary>
	public string skin3_SmallIcon;

	/// <summary>
	/// start lv
	/// </summary>
	public int startLv;

	/// <summary>
	/// start task
	/// </summary>
	public int startTask;

	/// <summary>
	/// ticket icon
	/// </summary>
	public string ticketIcon;

	/// <summary>
	/// ticket shop id
	/// </summary>
	public int ticketShopId;

	/// <summary>
	/// ticket shop num
	/// </summary>
	public int ticketShopNum;

	/// <summary>
	/// unlock lv
	/// </summary>
	public int unlockLv;

	/// <summary>
	/// unlock ticket
	/// </summary>
	public int unlockTicket;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GDlcBuildingConfig> _dic=new IntObjectMap<GDlcBuildingConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GDlcBuildingConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GDlcBuildingConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GDlcBuildingConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gDlcBuilding");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GDlcBuildingConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		actionId=stream.readInt();

		buildId=stream.readInt();

		bundleHotfixInfoID=stream.readInt();

		costStar=stream.readLong();

		finishLv=stream.readInt();

		freeTrial=stream.readBoolean();

		freeTrialGraceTime=stream.readInt();

		freeTrialTime=stream.readInt();

		id=stream.readInt();

		itemNum=stream.readInt();

		listIcon=stream.readUTF();

		name=stream.readUTF();

		reward=stream.readInt();

		rmbShopId=stream.readInt();

		showRewardId=stream.readInt();

		skin1_BigIcon=stream.readUTF();

		skin1_SmallIcon=stream.readUTF();

		skin2_BigIcon=stream.readUTF();

		skin2_SmallIcon=stream.readUTF();

		skin3_BigIcon=stream.readUTF();

		skin3_SmallIcon=stream.readUTF();

		startLv=stream.readInt();

		startTask=stream.readInt();

		ticketIcon=stream.readUTF();

		ticketShopId=stream.readInt();

		ticketShopNum=stream.readInt();

		unlockLv=stream.readInt();

		unlockTicket=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(actionId);

		stream.writeInt(buildId);

		stream.writeInt(bundleHotfixInfoID);

		stream.writeLong(costStar);

		stream.writeInt(finishLv);

		stream.writeBoolean(freeTrial);

		stream.writeInt(freeTrialGraceTime);

		stream.writeInt(freeTrialTime);

		stream.writeInt(id);

		stream.writeInt(itemNum);

		stream.writeUTF(listIcon);

		stream.writeUTF(name);

		stream.writeInt(reward);

		stream.writeInt(rmbShopId);

		stream.writeInt(showRewardId);

		stream.writeUTF(skin1_BigIcon);

		stream.writeUTF(skin1_SmallIcon);

		stream.writeUTF(skin2_BigIcon);

		stream.writeUTF(skin2_SmallIcon);

		stream.writeUTF(skin3_BigIcon);

		stream.writeUTF(skin3_SmallIcon);

		stream.writeInt(startLv);

		stream.writeInt(startTask);

		stream.writeUTF(ticketIcon);

		stream.writeInt(ticketShopId);

		stream.writeInt(ticketShopNum);

		stream.writeInt(unlockLv);

		stream.writeInt(unlockTicket);

		stream.endWriteObj(_off);
	}
}
