/*
 * Holds rows of the communityActivation table, made of three strings, an id and an int array, in a
 * static map keyed by id. Rows enter through setGDic as a whole map or through addGDic, which
 * merges and then drops the listed keys, and getGDic exposes the live map. Reads and writes follow
 * one fixed order: color, icon, id, name, section.
 */
using System;
using ShineEngine;

/// <summary>
/// communityActivation表配置
/// </summary>
public class GCommunityActivationConfig:BaseConfig
{
	/// <summary>
	/// color
	/// </summary>
	public string color;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// name
	/// </summary>
	public string name;

	/// <summary>
	/// section
	/// </summary>
	public int[] section;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GCommunityActivationConfig> _dic=new IntObjectMap<GCommunityActivationConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GCommunityActivationConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GCommunityActivationConfig> dic)
	{
		_dic.putAll(dic);

		// This table name selects this table's removal list from the header the config control
		// read.
		string[] keys=BaseC.config.getRemoveKeyArr("gCommunityActivation");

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
	public static IntObjectMap<GCommunityActivationConfig> getGDic()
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

		color=stream.readUTF();

		icon=stream.readUTF();

		id=stream.readInt();

		name=stream.readUTF();

		{
			int len1=stream.readLen();
			// An existing section array of the same length is overwritten in place rather than
			// replaced.
			if(section==null || section.Length!=len1)
				section=new int[len1];
			int[] arr1=section;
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

		stream.writeUTF(color);

		stream.writeUTF(icon);

		stream.writeInt(id);

		stream.writeUTF(name);

		// When section is null, this method writes nothing for it and calls nullObjError with the
		// field name.
		if(section!=null)
		{
			int[] arr1=section;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("section");
		}

		stream.endWriteObj(_off);
	}
}
