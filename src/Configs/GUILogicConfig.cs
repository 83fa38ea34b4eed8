/*
 * Keeps uiLogic rows in a static array indexed by id rather than in a map. It adds no fields
 * beyond UILogicConfig, so its stream methods only frame the base data.
 */
using System;
using ShineEngine;

/// <summary>
/// uiLogic表配置
/// </summary>
public class GUILogicConfig:UILogicConfig
{
	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static GUILogicConfig[] _dic=new GUILogicConfig[0];

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(GUILogicConfig[] dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(GUILogicConfig[] dic)
	{
		// arrayPutAll returns the array to keep, so the result is assigned back to the field.
		_dic=ObjectUtils.arrayPutAll(_dic,dic);

		string[] keys=BaseC.config.getRemoveKeyArr("guiLogic");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			int id=Convert.ToInt32(keys[i]);

			// Removal nulls the slot instead of shrinking the array, and ids outside 0..Length-1
			// are skipped.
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

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.endWriteObj(_off);
	}
}
