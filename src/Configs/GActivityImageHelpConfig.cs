using System;
using ShineEngine;

/// <summary>
/// activityImageHelp表配置
/// </summary>
public class GActivityImageHelpConfig:BaseConfig
{
	/// <summary>
	/// af id
	/// </summary>
	public int afId;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// index
	/// </summary>
	public int index;

	/// <summary>
	/// is activity
	/// </summary>
	public bool isActivity;

	/// <summary>
	/// is hide collect
	/// </summary>
	public bool isHideCollect;

	/// <summary>
	/// is native size
	/// </summary>
	public bool isNativeSize;

	/// <summary>
	/// is branch
	/// </summary>
	public bool is_branch;

	/// <summary>
	/// path
	/// </summary>
	public string path;

	/// <summary>
	/// text
	/// </summary>
	public string text;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GActivityImageHelpConfig> _dic=new IntObjectMap<GActivityImageHelpConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GActivityImageHelpConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GActivityImageHelpConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gActivityImageHelp");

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
	public static IntObjectMap<GActivityImageHelpConfig> getGDic()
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

		afId=stream.readInt();

		id=stream.readInt();

		index=stream.readInt();

		isActivity=stream.readBoolean();

		isHideCollect=stream.readBoolean();

		isNativeSize=stream.readBoolean();

		is_branch=stream.readBoolean();

		path=stream.readUTF();

		text=stream.readUTF();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(afId);

		stream.writeInt(id);

		stream.writeInt(index);

		stream.writeBoolean(isActivity);

		stream.writeBoolean(isHideCollect);

		stream.writeBoolean(isNativeSize);

		stream.writeBoolean(is_branch);

		stream.writeUTF(path);

		stream.writeUTF(text);

		stream.endWriteObj(_off);
	}
}
