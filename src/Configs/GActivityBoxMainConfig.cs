using System;
using ShineEngine;

/// <summary>
/// activityBoxMain表配置
/// </summary>
public class GActivityBoxMainConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// box1
	/// </summary>
	public int box1;

	/// <summary>
	/// box2
	/// </summary>
	public int box2;

	/// <summary>
	/// box3
	/// </summary>
	public int box3;

	/// <summary>
	/// winst item num
	/// </summary>
	public int winstItemNum;

	/// <summary>
	/// winst num
	/// </summary>
	public int winstNum;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GActivityBoxMainConfig> _dic=new IntObjectMap<GActivityBoxMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GActivityBoxMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GActivityBoxMainConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GActivityBoxMainConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gActivityBoxMain");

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
	public static IntObjectMap<GActivityBoxMainConfig> getGDic()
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

		box1=stream.readInt();

		box2=stream.readInt();

		box3=stream.readInt();

		winstItemNum=stream.readInt();

		winstNum=stream.readInt();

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

		stream.writeInt(box1);

		stream.writeInt(box2);

		stream.writeInt(box3);

		stream.writeInt(winstItemNum);

		stream.writeInt(winstNum);

		stream.endWriteObj(_off);
	}
}
