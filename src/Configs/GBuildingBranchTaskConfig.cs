using System;
using ShineEngine;

/// <summary>
/// buildingBranchTask表配置
/// </summary>
public class GBuildingBranchTaskConfig:BaseConfig
{
	/// <summary>
	/// accept add coin limit
	/// </summary>
	public int acceptAddCoinLimit;

	/// <summary>
	/// accept reward id
	/// </summary>
	public int acceptRewardID;

	/// <summary>
	/// complete add coin limit
	/// </summary>
	public int completeAddCoinLimit;

	/// <summary>
	/// complete reward id
	/// </summary>
	public int completeRewardID;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// index
	/// </summary>
	public int index;

	/// <summary>
	/// level name
	/// </summary>
	public string levelName;

	/// <summary>
	/// show icon
	/// </summary>
	public string showIcon;

	/// <summary>
	/// unlock condition
	/// </summary>
	public int[] unlockCondition;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GBuildingBranchTaskConfig> _dic=new LongObjectMap<GBuildingBranchTaskConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GBuildingBranchTaskConfig getG(int id,int index)
	{
		return _dic.get((long)id<<32 | (uint)index);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GBuildingBranchTaskConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GBuildingBranchTaskConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBuildingBranchTask");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static LongObjectMap<GBuildingBranchTaskConfig> getGDic()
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

		acceptAddCoinLimit=stream.readInt();

		acceptRewardID=stream.readInt();

		completeAddCoinLimit=stream.readInt();

		completeRewardID=stream.readInt();

		id=stream.readInt();

		index=stream.readInt();

		levelName=stream.readUTF();

		showIcon=stream.readUTF();

		{
			int len1=stream.readLen();
			if(unlockCondition==null || unlockCondition.Length!=len1)
				unlockCondition=new int[len1];
			int[] arr1=unlockCondition;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(acceptAddCoinLimit);

		stream.writeInt(acceptRewardID);

		stream.writeInt(completeAddCoinLimit);

		stream.writeInt(completeRewardID);

		stream.writeInt(id);

		stream.writeInt(index);

		stream.writeUTF(levelName);

		stream.writeUTF(showIcon);

		if(unlockCondition!=null)
		{
			int[] arr1=unlockCondition;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("unlockCondition");
		}

		stream.endWriteObj(_off);
	}
}
