using System;
using ShineEngine;

/// <summary>
/// mapActivityBackground表配置
/// </summary>
public class GMapActivityBackgroundConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// bg resource
	/// </summary>
	public int bgResource;

	/// <summary>
	/// end time
	/// </summary>
	public string endTime;

	/// <summary>
	/// end time t
	/// </summary>
	public TimeExpression endTimeT;

	/// <summary>
	/// start time
	/// </summary>
	public string startTime;

	/// <summary>
	/// start time t
	/// </summary>
	public TimeExpression startTimeT;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GMapActivityBackgroundConfig> _dic=new IntObjectMap<GMapActivityBackgroundConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GMapActivityBackgroundConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GMapActivityBackgroundConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gMapActivityBackground");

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
	public static IntObjectMap<GMapActivityBackgroundConfig> getGDic()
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

		id=stream.readInt();

		bgResource=stream.readInt();

		endTime=stream.readUTF();

		startTime=stream.readUTF();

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

		stream.writeInt(bgResource);

		stream.writeUTF(endTime);

		stream.writeUTF(startTime);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读完后构造派生字段
	/// </summary>
	protected override void afterRead()
	{
		base.afterRead();

		endTimeT=new TimeExpression(endTime);
		startTimeT=new TimeExpression(startTime);
	}
}
