/*
 * Stores storyInteractive rows in a static map keyed by id and moves each row's fields through the
 * byte streams in one fixed order. Rows are not looked up by id here. getGDic hands out the live
 * map itself, so callers see later addGDic merges and removals, and the new map after setGDic.
 */
using System;
using ShineEngine;

/// <summary>
/// storyInteractive表配置
/// </summary>
public class GStoryInteractiveConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// btn size
	/// </summary>
	public float[] btnSize;

	/// <summary>
	/// name
	/// </summary>
	public string name;

	/// <summary>
	/// play name
	/// </summary>
	public string playName;

	/// <summary>
	/// pos
	/// </summary>
	public float[] pos;

	/// <summary>
	/// step
	/// </summary>
	public int step;

	/// <summary>
	/// title
	/// </summary>
	public string title;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GStoryInteractiveConfig> _dic=new IntObjectMap<GStoryInteractiveConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GStoryInteractiveConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GStoryInteractiveConfig> dic)
	{
		_dic.putAll(dic);

		// Keys come as strings and go through Convert.ToInt32 after putAll, so a listed key is
		// dropped even if dic has just supplied it.
		string[] keys=BaseC.config.getRemoveKeyArr("gStoryInteractive");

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
	public static IntObjectMap<GStoryInteractiveConfig> getGDic()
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

		{
			int len1=stream.readLen();
			// btnSize and pos are reused when the stored length matches the incoming one, so
			// rereading an array of equal length overwrites it in place instead of allocating.
			if(btnSize==null || btnSize.Length!=len1)
				btnSize=new float[len1];
			float[] arr1=btnSize;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		name=stream.readUTF();

		playName=stream.readUTF();

		{
			int len1=stream.readLen();
			if(pos==null || pos.Length!=len1)
				pos=new float[len1];
			float[] arr1=pos;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		step=stream.readInt();

		title=stream.readUTF();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		// Fields are written in the same order that toReadBytesFull reads them. Reordering only
		// one side misaligns every later field.
		stream.writeInt(id);

		if(btnSize!=null)
		{
			float[] arr1=btnSize;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			// A null array gets no length or items written. nullObjError is called with the field
			// name, and writing then carries on with name.
			nullObjError("btnSize");
		}

		stream.writeUTF(name);

		stream.writeUTF(playName);

		if(pos!=null)
		{
			float[] arr1=pos;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("pos");
		}

		stream.writeInt(step);

		stream.writeUTF(title);

		stream.endWriteObj(_off);
	}
}
