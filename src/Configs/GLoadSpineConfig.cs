using System;
using ShineEngine;

/// <summary>
/// loadSpine表配置
/// </summary>
public class GLoadSpineConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// audio id
	/// </summary>
	public int audioId;

	/// <summary>
	/// enter close anim
	/// </summary>
	public string enterCloseAnim;

	/// <summary>
	/// enter idle anim
	/// </summary>
	public string enterIdleAnim;

	/// <summary>
	/// enter open anim
	/// </summary>
	public string enterOpenAnim;

	/// <summary>
	/// spine path
	/// </summary>
	public string spinePath;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GLoadSpineConfig> _dic=new IntObjectMap<GLoadSpineConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GLoadSpineConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GLoadSpineConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GLoadSpineConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gLoadSpine");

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

		audioId=stream.readInt();

		enterCloseAnim=stream.readUTF();

		enterIdleAnim=stream.readUTF();

		enterOpenAnim=stream.readUTF();

		spinePath=stream.readUTF();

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

		stream.writeInt(audioId);

		stream.writeUTF(enterCloseAnim);

		stream.writeUTF(enterIdleAnim);

		stream.writeUTF(enterOpenAnim);

		stream.writeUTF(spinePath);

		stream.endWriteObj(_off);
	}
}
