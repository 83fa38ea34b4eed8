using System;
using ShineEngine;

/// <summary>
/// npcBranchSummay表配置
/// </summary>
public class GNPCBranchSummayConfig:BaseConfig
{
	/// <summary>
	/// index
	/// </summary>
	public int index;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// content
	/// </summary>
	public string content;

	/// <summary>
	/// favor
	/// </summary>
	public int favor;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GNPCBranchSummayConfig> _dic=new LongObjectMap<GNPCBranchSummayConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GNPCBranchSummayConfig getG(int id,int index)
	{
		return _dic.get((long)id<<32 | (uint)index);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GNPCBranchSummayConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GNPCBranchSummayConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gnpcBranchSummay");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		index=stream.readInt();

		id=stream.readInt();

		content=stream.readUTF();

		favor=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(index);

		stream.writeInt(id);

		stream.writeUTF(content);

		stream.writeInt(favor);

		stream.endWriteObj(_off);
	}
}
