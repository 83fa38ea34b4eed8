using System;
using ShineEngine;

/// <summary>
/// functionBuilding表配置
/// </summary>
public class GFunctionBuildingConfig:BaseConfig
{
	/// <summary>
	/// function id
	/// </summary>
	public int functionId;

	/// <summary>
	/// build id
	/// </summary>
	public int buildID;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// pre build id
	/// </summary>
	public int preBuildID;

	/// <summary>
	/// room id
	/// </summary>
	public int roomID;

	/// <summary>
	/// type
	/// </summary>
	public int type;

	/// <summary>
	/// ui id
	/// </summary>
	public int uiID;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GFunctionBuildingConfig> _dic=new LongObjectMap<GFunctionBuildingConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GFunctionBuildingConfig getG(int functionId,int type)
	{
		return _dic.get((long)functionId<<32 | (uint)type);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GFunctionBuildingConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GFunctionBuildingConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gFunctionBuilding");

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

		functionId=stream.readInt();

		buildID=stream.readInt();

		icon=stream.readUTF();

		id=stream.readInt();

		preBuildID=stream.readInt();

		roomID=stream.readInt();

		type=stream.readInt();

		uiID=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(functionId);

		stream.writeInt(buildID);

		stream.writeUTF(icon);

		stream.writeInt(id);

		stream.writeInt(preBuildID);

		stream.writeInt(roomID);

		stream.writeInt(type);

		stream.writeInt(uiID);

		stream.endWriteObj(_off);
	}
}
