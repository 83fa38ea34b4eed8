using System;
using ShineEngine;

/// <summary>
/// npcBranchWeChat表配置
/// </summary>
public class GNPCBranchWeChatConfig:BaseConfig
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
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// is left
	/// </summary>
	public bool isLeft;

	/// <summary>
	/// npc id
	/// </summary>
	public int npcID;

	/// <summary>
	/// option id
	/// </summary>
	public int optionId;

	/// <summary>
	/// show favor
	/// </summary>
	public bool showFavor;

	/// <summary>
	/// word
	/// </summary>
	public string word;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GNPCBranchWeChatConfig> _dic=new LongObjectMap<GNPCBranchWeChatConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GNPCBranchWeChatConfig getG(int id,int index)
	{
		return _dic.get((long)id<<32 | (uint)index);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GNPCBranchWeChatConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GNPCBranchWeChatConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gnpcBranchWeChat");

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

		icon=stream.readUTF();

		isLeft=stream.readBoolean();

		npcID=stream.readInt();

		optionId=stream.readInt();

		showFavor=stream.readBoolean();

		word=stream.readUTF();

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

		stream.writeUTF(icon);

		stream.writeBoolean(isLeft);

		stream.writeInt(npcID);

		stream.writeInt(optionId);

		stream.writeBoolean(showFavor);

		stream.writeUTF(word);

		stream.endWriteObj(_off);
	}
}
