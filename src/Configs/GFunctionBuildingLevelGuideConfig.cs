using System;
using ShineEngine;

/// <summary>
/// functionBuildingLevelGuide表配置
/// </summary>
public class GFunctionBuildingLevelGuideConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// building item index
	/// </summary>
	public int buildingItemIndex;

	/// <summary>
	/// index
	/// </summary>
	public int index;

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
	private static IntObjectMap<GFunctionBuildingLevelGuideConfig> _dic=new IntObjectMap<GFunctionBuildingLevelGuideConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GFunctionBuildingLevelGuideConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GFunctionBuildingLevelGuideConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gFunctionBuildingLevelGuide");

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
	public static IntObjectMap<GFunctionBuildingLevelGuideConfig> getGDic()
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

		buildingItemIndex=stream.readInt();

		index=stream.readInt();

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

		stream.writeInt(buildingItemIndex);

		stream.writeInt(index);

		stream.writeUTF(levelTitle);

		stream.writeUTF(path);

		stream.endWriteObj(_off);
	}
}
