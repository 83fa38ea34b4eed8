using System;
using ShineEngine;

/// <summary>
/// nodeBuff表配置
/// </summary>
public class GNodeBuffConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// active last round
	/// </summary>
	public int activeLastRound;

	/// <summary>
	/// in active last round
	/// </summary>
	public int inActiveLastRound;

	/// <summary>
	/// not active show
	/// </summary>
	public bool notActiveShow;

	/// <summary>
	/// source
	/// </summary>
	public string source;

	/// <summary>
	/// spare mode
	/// </summary>
	public bool spareMode;

	/// <summary>
	/// spine names
	/// </summary>
	public string[] spineNames;

	/// <summary>
	/// start round
	/// </summary>
	public int startRound;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GNodeBuffConfig> _dic=new IntObjectMap<GNodeBuffConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GNodeBuffConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GNodeBuffConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GNodeBuffConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gNodeBuff");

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
	public static IntObjectMap<GNodeBuffConfig> getGDic()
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

		activeLastRound=stream.readInt();

		inActiveLastRound=stream.readInt();

		notActiveShow=stream.readBoolean();

		source=stream.readUTF();

		spareMode=stream.readBoolean();

		{
			int len1=stream.readLen();
			if(spineNames==null || spineNames.Length!=len1)
				spineNames=new string[len1];
			string[] arr1=spineNames;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		startRound=stream.readInt();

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

		stream.writeInt(activeLastRound);

		stream.writeInt(inActiveLastRound);

		stream.writeBoolean(notActiveShow);

		stream.writeUTF(source);

		stream.writeBoolean(spareMode);

		if(spineNames!=null)
		{
			string[] arr1=spineNames;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("spineNames");
		}

		stream.writeInt(startRound);

		stream.endWriteObj(_off);
	}
}
