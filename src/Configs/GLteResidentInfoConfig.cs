using System;
using ShineEngine;

/// <summary>
/// lteResidentInfo表配置
/// </summary>
public class GLteResidentInfoConfig:BaseConfig
{
	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// name
	/// </summary>
	public string name;

	/// <summary>
	/// room id
	/// </summary>
	public int roomId;

	/// <summary>
	/// 全部配置(按id排)
	/// </summary>
	private static SList<GLteResidentInfoConfig> _list=new SList<GLteResidentInfoConfig>();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GLteResidentInfoConfig> _dic=new IntObjectMap<GLteResidentInfoConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GLteResidentInfoConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GLteResidentInfoConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GLteResidentInfoConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gLteResidentInfo");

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
	public static IntObjectMap<GLteResidentInfoConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		_list=_dic.getValueList();
		_list.sort((a,b)=>a.id.CompareTo(b.id));
	}

	/// <summary>
	/// 获取全部配置(按id排)
	/// </summary>
	public static SList<GLteResidentInfoConfig> getList()
	{
		return _list;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		icon=stream.readUTF();

		id=stream.readInt();

		name=stream.readUTF();

		roomId=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(icon);

		stream.writeInt(id);

		stream.writeUTF(name);

		stream.writeInt(roomId);

		stream.endWriteObj(_off);
	}
}
