using System;
using ShineEngine;

/// <summary>
/// functionBuildingGuide表配置
/// </summary>
public class GFunctionBuildingGuideConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// building name
	/// </summary>
	public string buildingName;

	/// <summary>
	/// detail
	/// </summary>
	public string detail;

	/// <summary>
	/// detail title
	/// </summary>
	public string detailTitle;

	/// <summary>
	/// level title
	/// </summary>
	public string levelTitle;

	/// <summary>
	/// path
	/// </summary>
	public string path;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GFunctionBuildingGuideConfig> _dic=new IntObjectMap<GFunctionBuildingGuideConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GFunctionBuildingGuideConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GFunctionBuildingGuideConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GFunctionBuildingGuideConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gFunctionBuildingGuide");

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

		buildingName=stream.readUTF();

		detail=stream.readUTF();

		detailTitle=stream.readUTF();

		levelTitle=stream.readUTF();

		path=stream.readUTF();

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

		stream.writeUTF(buildingName);

		stream.writeUTF(detail);

		stream.writeUTF(detailTitle);

		stream.writeUTF(levelTitle);

		stream.writeUTF(path);

		stream.endWriteObj(_off);
	}
}
