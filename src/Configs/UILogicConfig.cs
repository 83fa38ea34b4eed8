using System;
using ShineEngine;

/// <summary>
/// uiLogic表配置
/// </summary>
public class UILogicConfig:BaseConfig
{
	/// <summary>
	/// make type
	/// </summary>
	public int makeType;

	/// <summary>
	/// name
	/// </summary>
	public string name;

	/// <summary>
	/// package name
	/// </summary>
	public string packageName;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static UILogicConfig[] _dic=new UILogicConfig[0];

	/// <summary>
	/// 获取
	/// </summary>
	public static UILogicConfig get(int id)
	{
		if(id<0 || id>=_dic.Length)
			return null;

		return _dic[id];
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setDic(UILogicConfig[] dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addDic(UILogicConfig[] dic)
	{
		_dic=ObjectUtils.arrayPutAll(_dic,dic);

		string[] keys=BaseC.config.getRemoveKeyArr("uiLogic");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			int id=Convert.ToInt32(keys[i]);

			if(id>=0 && id<_dic.Length)
				_dic[id]=null;
		}
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		makeType=stream.readInt();

		name=stream.readUTF();

		packageName=stream.readUTF();

		id=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(makeType);

		stream.writeUTF(name);

		stream.writeUTF(packageName);

		stream.writeInt(id);

		stream.endWriteObj(_off);
	}
}
