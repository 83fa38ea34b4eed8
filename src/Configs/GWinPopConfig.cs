using System;
using ShineEngine;

/// <summary>
/// winPop表配置
/// </summary>
public class GWinPopConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// count in
	/// </summary>
	public bool countIn;

	/// <summary>
	/// not pop
	/// </summary>
	public bool notPop;

	/// <summary>
	/// priority
	/// </summary>
	public int priority;

	/// <summary>
	/// type (the hall entry it pops in: PlayerUtil.winPopType)
	/// </summary>
	public int type;

	/// <summary>
	/// win pop type
	/// </summary>
	public int winPopType;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GWinPopConfig> _dic=new IntObjectMap<GWinPopConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GWinPopConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GWinPopConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gWinPop");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取大厅进入类型的弹窗(按id排)
	/// </summary>
	public static SList<GWinPopConfig> getListByType(int type)
	{
		SList<GWinPopConfig> re=new SList<GWinPopConfig>();

		IntList keys=_dic.getSortedKeyList();

		for(int i=0,len=keys.size();i<len;++i)
		{
			GWinPopConfig config=_dic.get(keys.get(i));

			if(config.type==type)
				re.add(config);
		}

		return re;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		id=stream.readInt();

		countIn=stream.readBoolean();

		notPop=stream.readBoolean();

		priority=stream.readInt();

		type=stream.readInt();

		winPopType=stream.readInt();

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

		stream.writeBoolean(countIn);

		stream.writeBoolean(notPop);

		stream.writeInt(priority);

		stream.writeInt(type);

		stream.writeInt(winPopType);

		stream.endWriteObj(_off);
	}
}
