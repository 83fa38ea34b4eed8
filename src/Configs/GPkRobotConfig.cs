using System;
using ShineEngine;

/// <summary>
/// pkRobot表配置
/// </summary>
public class GPkRobotConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// add score
	/// </summary>
	public DIntData addScore;

	/// <summary>
	/// add space time
	/// </summary>
	public long addSpaceTime;

	/// <summary>
	/// max score
	/// </summary>
	public int maxScore;

	/// <summary>
	/// robt rank id
	/// </summary>
	public int robtRankID;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GPkRobotConfig> _dic=new IntObjectMap<GPkRobotConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GPkRobotConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GPkRobotConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GPkRobotConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gPkRobot");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		id=stream.readInt();

		addScore=new DIntData();
		addScore.readBytesFull(stream);

		addSpaceTime=stream.readLong();

		maxScore=stream.readInt();

		robtRankID=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(id);

		if(addScore!=null)
		{
			addScore.writeBytesFull(stream);
		}
		else
		{
			nullObjError("addScore");
		}

		stream.writeLong(addSpaceTime);

		stream.writeInt(maxScore);

		stream.writeInt(robtRankID);

		stream.endWriteObj(_off);
	}
}
