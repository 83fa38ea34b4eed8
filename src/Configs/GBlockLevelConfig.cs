/*
 * Holds one blockLevel row per instance: scalar round counters and a set of int arrays. All rows
 * sit in a static map whose long key combines functionId and id, which getG rebuilds from its two
 * arguments. setGDic replaces that map, and addGDic merges into it before deleting the listed
 * keys, which are parsed as longs. The read and write methods move id, functionId, four arrays,
 * seven ints and five more arrays in one shared order, with each array prefixed by its length.
 */
using System;
using ShineEngine;

/// <summary>
/// blockLevel表配置
/// </summary>
public class GBlockLevelConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// function id
	/// </summary>
	public int functionId;

	/// <summary>
	/// blockid
	/// </summary>
	public int[] blockid;

	/// <summary>
	/// goal
	/// </summary>
	public int[] goal;

	/// <summary>
	/// map
	/// </summary>
	public int[] map;

	/// <summary>
	/// no type
	/// </summary>
	public int[] noType;

	/// <summary>
	/// refresh rounds
	/// </summary>
	public int refresh_rounds;

	/// <summary>
	/// round a
	/// </summary>
	public int roundA;

	/// <summary>
	/// round b
	/// </summary>
	public int roundB;

	/// <summary>
	/// round c
	/// </summary>
	public int roundC;

	/// <summary>
	/// round d
	/// </summary>
	public int roundD;

	/// <summary>
	/// round k c
	/// </summary>
	public int roundK_C;

	/// <summary>
	/// round k d
	/// </summary>
	public int roundK_D;

	/// <summary>
	/// stone per
	/// </summary>
	public int[] stone_per;

	/// <summary>
	/// stone type per
	/// </summary>
	public int[] stone_type_per;

	/// <summary>
	/// stoneid
	/// </summary>
	public int[] stoneid;

	/// <summary>
	/// tools
	/// </summary>
	public int[] tools;

	/// <summary>
	/// type a
	/// </summary>
	public int[] typeA;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GBlockLevelConfig> _dic=new LongObjectMap<GBlockLevelConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GBlockLevelConfig getG(int functionId,int id)
	{
		// functionId fills the high 32 bits and id the low 32; functionId 2 and id 7 give
		// 8589934592 | 7 = 8589934599. The uint cast stops a negative id from sign-extending over
		// the high half: id -1 contributes 4294967295 instead of a long -1.
		return _dic.get((long)functionId<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GBlockLevelConfig> dic)
	{
		// The map passed in is kept by reference and becomes the shared store that getG and
		// addGDic use.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GBlockLevelConfig> dic)
	{
		// Incoming rows overwrite equal combined keys before removals are applied, so a key
		// present in both ends up removed.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBlockLevel");

		// A null list means this update removes nothing.
		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal strings must hold the combined long key in decimal, such as "8589934599" for
			// functionId 2 and id 7, not the bare id. Convert.ToInt64 throws on text that is not a
			// number.
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		// id is read before functionId, the reverse of getG's argument order; the stream order is
		// what must stay fixed.
		id=stream.readInt();

		functionId=stream.readInt();

		{
			int len1=stream.readLen();
			// An existing array is reused only when its length equals the new count. Every slot is
			// then overwritten, so no old values remain.
			if(blockid==null || blockid.Length!=len1)
				blockid=new int[len1];
			int[] arr1=blockid;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(goal==null || goal.Length!=len1)
				goal=new int[len1];
			int[] arr1=goal;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(map==null || map.Length!=len1)
				map=new int[len1];
			int[] arr1=map;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(noType==null || noType.Length!=len1)
				noType=new int[len1];
			int[] arr1=noType;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		// Seven ints are read in a row here, between the noType array and the stone_per array.
		refresh_rounds=stream.readInt();

		roundA=stream.readInt();

		roundB=stream.readInt();

		roundC=stream.readInt();

		roundD=stream.readInt();

		roundK_C=stream.readInt();

		roundK_D=stream.readInt();

		{
			// The last five arrays share the same layout: a length prefix, then that many ints.
			int len1=stream.readLen();
			if(stone_per==null || stone_per.Length!=len1)
				stone_per=new int[len1];
			int[] arr1=stone_per;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(stone_type_per==null || stone_type_per.Length!=len1)
				stone_type_per=new int[len1];
			int[] arr1=stone_type_per;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(stoneid==null || stoneid.Length!=len1)
				stoneid=new int[len1];
			int[] arr1=stoneid;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(tools==null || tools.Length!=len1)
				tools=new int[len1];
			int[] arr1=tools;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(typeA==null || typeA.Length!=len1)
				typeA=new int[len1];
			int[] arr1=typeA;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		// The object span closes only after typeA, the last field, so any added field must be read
		// before this line.
		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		// Writes follow the read order exactly; id first, then functionId.
		stream.writeInt(id);

		stream.writeInt(functionId);

		// A present array writes its length and then every element as an int, which is what the
		// reader's length-then-loop pattern expects.
		if(blockid!=null)
		{
			int[] arr1=blockid;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			// For a null array the field name goes to nullObjError, and nothing for this array is
			// written at this point.
			nullObjError("blockid");
		}

		if(goal!=null)
		{
			int[] arr1=goal;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("goal");
		}

		if(map!=null)
		{
			int[] arr1=map;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("map");
		}

		if(noType!=null)
		{
			int[] arr1=noType;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("noType");
		}

		// The seven scalar ints go out in the same sequence they are read, from refresh_rounds to
		// roundK_D.
		stream.writeInt(refresh_rounds);

		stream.writeInt(roundA);

		stream.writeInt(roundB);

		stream.writeInt(roundC);

		stream.writeInt(roundD);

		stream.writeInt(roundK_C);

		stream.writeInt(roundK_D);

		if(stone_per!=null)
		{
			int[] arr1=stone_per;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("stone_per");
		}

		if(stone_type_per!=null)
		{
			int[] arr1=stone_type_per;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("stone_type_per");
		}

		if(stoneid!=null)
		{
			int[] arr1=stoneid;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("stoneid");
		}

		if(tools!=null)
		{
			int[] arr1=tools;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("tools");
		}

		if(typeA!=null)
		{
			int[] arr1=typeA;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("typeA");
		}

		// Closes the span opened by startWriteObj; it must come after typeA so the whole object
		// lies inside it.
		stream.endWriteObj(_off);
	}
}
