/*
 * Holds one row of the makeupActions table and a static int-keyed map of all rows. A row mixes
 * float values, a list of move-path strings, a float rotation list, an int time and two strings.
 * Lookups and bulk map updates go through the static methods. The byte-stream read and write move
 * the nine fields in one fixed order. Floats and ints use different stream calls, so both sides
 * must also agree on each field's type.
 */
using System;
using ShineEngine;

/// <summary>
/// makeupActions表配置
/// </summary>
public class GMakeupActionsConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// is left right
	/// </summary>
	public float isLeftRight;

	/// <summary>
	/// is reverse
	/// </summary>
	public float isReverse;

	/// <summary>
	/// item move path
	/// </summary>
	public string[] itemMovePath;

	/// <summary>
	/// item path
	/// </summary>
	public string itemPath;

	/// <summary>
	/// item rotation
	/// </summary>
	public float[] itemRotation;

	/// <summary>
	/// item scale
	/// </summary>
	public float itemScale;

	/// <summary>
	/// keep time
	/// </summary>
	public int keepTime;

	/// <summary>
	/// texture
	/// </summary>
	public string texture;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GMakeupActionsConfig> _dic=new IntObjectMap<GMakeupActionsConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GMakeupActionsConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GMakeupActionsConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GMakeupActionsConfig> dic)
	{
		_dic.putAll(dic);

		// This table's removal list is fetched under the name gMakeupActions only after the merge,
		// so removals always win over merged rows.
		string[] keys=BaseC.config.getRemoveKeyArr("gMakeupActions");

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

		// Both flag-like fields are transferred with readFloat, matching writeFloat on the write
		// side, so callers receive float values rather than bools.
		isLeftRight=stream.readFloat();

		isReverse=stream.readFloat();

		{
			int len1=stream.readLen();
			// The path array is reused when its length matches the stream's count; a different
			// count replaces it with a fresh array.
			if(itemMovePath==null || itemMovePath.Length!=len1)
				itemMovePath=new string[len1];
			string[] arr1=itemMovePath;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		itemPath=stream.readUTF();

		{
			int len1=stream.readLen();
			// Rotation values are read one float per slot into the reused or freshly sized array,
			// so their count is whatever the stream's length prefix says.
			if(itemRotation==null || itemRotation.Length!=len1)
				itemRotation=new float[len1];
			float[] arr1=itemRotation;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		// The three trailing fields must keep this order and these types: itemScale as float,
		// keepTime as int, texture as string.
		itemScale=stream.readFloat();

		keepTime=stream.readInt();

		texture=stream.readUTF();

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

		stream.writeFloat(isLeftRight);

		stream.writeFloat(isReverse);

		// A null path list writes nothing for this field and reports the name through
		// nullObjError, and the following fields are still written.
		if(itemMovePath!=null)
		{
			string[] arr1=itemMovePath;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("itemMovePath");
		}

		stream.writeUTF(itemPath);

		// itemRotation gets the same null handling as itemMovePath: it writes a length prefix and
		// floats only when the array exists.
		if(itemRotation!=null)
		{
			float[] arr1=itemRotation;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("itemRotation");
		}

		stream.writeFloat(itemScale);

		stream.writeInt(keepTime);

		stream.writeUTF(texture);

		stream.endWriteObj(_off);
	}
}
