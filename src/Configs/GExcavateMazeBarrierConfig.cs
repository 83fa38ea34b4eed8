/*
 * Holds rows of the excavateMazeBarrier table in a static map keyed by id. The map is either
 * replaced whole by setGDic or merged with an increment by addGDic. Each row serializes its fields
 * in one fixed order, and toReadBytesFull must consume them in exactly the order toWriteBytesFull
 * emits them.
 */
using System;
using ShineEngine;

/// <summary>
/// excavateMazeBarrier表配置
/// </summary>
public class GExcavateMazeBarrierConfig:BaseConfig
{
	/// <summary>
	/// arg
	/// </summary>
	public int[] arg;

	/// <summary>
	/// barrier type
	/// </summary>
	public int barrierType;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// icon2
	/// </summary>
	public string icon2;

	/// <summary>
	/// icon3
	/// </summary>
	public string icon3;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// sort
	/// </summary>
	public int sort;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GExcavateMazeBarrierConfig> _dic=new IntObjectMap<GExcavateMazeBarrierConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GExcavateMazeBarrierConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GExcavateMazeBarrierConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GExcavateMazeBarrierConfig> dic)
	{
		// Merging comes before removal, so a key that appears both in the increment and in the
		// remove list ends up absent.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gExcavateMazeBarrier");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Remove keys arrive as strings, and Convert.ToInt32 throws on text that is not an
			// integer, which stops the loop midway.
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

		{
			int len1=stream.readLen();
			// An existing array is reused when its length matches, so rereading overwrites it in
			// place; a length of 0 gives an empty array.
			if(arg==null || arg.Length!=len1)
				arg=new int[len1];
			int[] arr1=arg;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		barrierType=stream.readInt();

		icon=stream.readUTF();

		icon2=stream.readUTF();

		icon3=stream.readUTF();

		id=stream.readInt();

		sort=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		if(arg!=null)
		{
			int[] arr1=arg;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("arg");
		}

		stream.writeInt(barrierType);

		stream.writeUTF(icon);

		stream.writeUTF(icon2);

		stream.writeUTF(icon3);

		stream.writeInt(id);

		stream.writeInt(sort);

		stream.endWriteObj(_off);
	}
}
