/*
 * Holds rows of the luckSpinMainLv table keyed by id. toReadBytesFull and toWriteBytesFull move
 * each row's fields through a byte stream in one fixed order, and setGDic or addGDic install the
 * loaded rows in the static map that getGDic exposes.
 */
using System;
using ShineEngine;

/// <summary>
/// luckSpinMainLv表配置
/// </summary>
public class GLuckSpinMainLvConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// layer
	/// </summary>
	public int layer;

	/// <summary>
	/// main lv spin enter num
	/// </summary>
	public int mainLvSpinEnterNum;

	/// <summary>
	/// spin func id
	/// </summary>
	public int[] spinFuncId;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GLuckSpinMainLvConfig> _dic=new IntObjectMap<GLuckSpinMainLvConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GLuckSpinMainLvConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GLuckSpinMainLvConfig> dic)
	{
		// Entries from the patch overwrite rows with the same id first; then every id named in
		// this table's removal list is dropped, even one the patch just added.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gLuckSpinMainLv");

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
	public static IntObjectMap<GLuckSpinMainLvConfig> getGDic()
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

		layer=stream.readInt();

		mainLvSpinEnterNum=stream.readInt();

		{
			int len1=stream.readLen();
			// A length prefix comes before the array values; a new array is allocated only when
			// none exists or the count differs.
			if(spinFuncId==null || spinFuncId.Length!=len1)
				spinFuncId=new int[len1];
			int[] arr1=spinFuncId;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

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

		stream.writeInt(layer);

		stream.writeInt(mainLvSpinEnterNum);

		// spinFuncId is written last, as a length and then each value, matching where
		// toReadBytesFull reads it after mainLvSpinEnterNum.
		if(spinFuncId!=null)
		{
			int[] arr1=spinFuncId;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("spinFuncId");
		}

		stream.endWriteObj(_off);
	}
}
