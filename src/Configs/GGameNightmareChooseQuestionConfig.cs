/*
 * Holds one row of a question table (an id, a result flag and a text) in a static id-keyed map and
 * moves rows to and from a byte stream. The loader either replaces the map with setGDic or merges
 * into it with addGDic, after which getG looks rows up by id. toReadBytesFull and toWriteBytesFull
 * must keep the same field order.
 */
using System;
using ShineEngine;

/// <summary>
/// gameNightmareChooseQuestion表配置
/// </summary>
public class GGameNightmareChooseQuestionConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// is result
	/// </summary>
	public bool isResult;

	/// <summary>
	/// text
	/// </summary>
	public string text;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GGameNightmareChooseQuestionConfig> _dic=new IntObjectMap<GGameNightmareChooseQuestionConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GGameNightmareChooseQuestionConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GGameNightmareChooseQuestionConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GGameNightmareChooseQuestionConfig> dic)
	{
		_dic.putAll(dic);

		// Removal keys are read after the merge, so a key present both here and in dic ends up
		// removed. Each key must parse as an int, or Convert.ToInt32 throws.
		string[] keys=BaseC.config.getRemoveKeyArr("gGameNightmareChooseQuestion");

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

		isResult=stream.readBoolean();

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

		stream.writeInt(id);

		stream.writeBoolean(isResult);

		stream.writeUTF(text);

		stream.endWriteObj(_off);
	}
}
