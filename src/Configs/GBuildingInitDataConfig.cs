/*
 * Holds one row with an id, a type, a list of strings and two jagged int arrays, and keeps all
 * rows in a static map keyed by id. setGDic replaces the map, addGDic merges into it, and getG
 * reads a row by id. Each jagged field is serialized as an outer length, then each inner array's
 * own length and elements, so rows of different lengths fit in one field. toReadBytesFull must
 * consume the fields in the order toWriteBytesFull emits them: id, param_int_0, param_int_2,
 * param_string, type.
 */
using System;
using ShineEngine;

/// <summary>
/// buildingInitData表配置
/// </summary>
public class GBuildingInitDataConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// param int 0
	/// </summary>
	public int[][] param_int_0;

	/// <summary>
	/// param int 2
	/// </summary>
	public int[][] param_int_2;

	/// <summary>
	/// param string
	/// </summary>
	public string[] param_string;

	/// <summary>
	/// type
	/// </summary>
	public int type;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GBuildingInitDataConfig> _dic=new IntObjectMap<GBuildingInitDataConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GBuildingInitDataConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GBuildingInitDataConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GBuildingInitDataConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBuildingInitData");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Each removal key must parse as an Int32 id through Convert.ToInt32.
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

		{
			int len1=stream.readLen();
			// Only the outer array is reused when its length matches; every inner array is
			// allocated anew on each read. Example: the rows [1,2] and [3] arrive as 2, then
			// 2,1,2, then 1,3.
			if(param_int_0==null || param_int_0.Length!=len1)
				param_int_0=new int[len1][];
			int[][] arr1=param_int_0;
			for(int i1=0;i1<len1;++i1)
			{
				int[] val1;
				int len2=stream.readLen();
				int[] arr2=new int[len2];
				for(int i2=0;i2<len2;++i2)
				{
					int val2;
					val2=stream.readInt();
					arr2[i2]=val2;
				}
				val1=arr2;
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(param_int_2==null || param_int_2.Length!=len1)
				param_int_2=new int[len1][];
			int[][] arr1=param_int_2;
			for(int i1=0;i1<len1;++i1)
			{
				int[] val1;
				int len2=stream.readLen();
				int[] arr2=new int[len2];
				for(int i2=0;i2<len2;++i2)
				{
					int val2;
					val2=stream.readInt();
					arr2[i2]=val2;
				}
				val1=arr2;
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(param_string==null || param_string.Length!=len1)
				param_string=new string[len1];
			string[] arr1=param_string;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		type=stream.readInt();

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

		if(param_int_0!=null)
		{
			int[][] arr1=param_int_0;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
				// A null inner row writes no length or values. nullObjError receives only the
				// outer field name, so the report does not say which index was null.
				if(val1!=null)
				{
					int[] arr2=val1;
					stream.writeLen(arr2.Length);
					for(int i2=0,len2=arr2.Length;i2<len2;++i2)
					{
						int val2=arr2[i2];
						stream.writeInt(val2);
					}
				}
				else
				{
					nullObjError("param_int_0");
				}
			}
		}
		else
		{
			nullObjError("param_int_0");
		}

		if(param_int_2!=null)
		{
			int[][] arr1=param_int_2;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
				if(val1!=null)
				{
					int[] arr2=val1;
					stream.writeLen(arr2.Length);
					for(int i2=0,len2=arr2.Length;i2<len2;++i2)
					{
						int val2=arr2[i2];
						stream.writeInt(val2);
					}
				}
				else
				{
					nullObjError("param_int_2");
				}
			}
		}
		else
		{
			nullObjError("param_int_2");
		}

		// Strings are written one by one with writeUTF after the count, matching readUTF on the
		// read side.
		if(param_string!=null)
		{
			string[] arr1=param_string;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("param_string");
		}

		stream.writeInt(type);

		stream.endWriteObj(_off);
	}
}
