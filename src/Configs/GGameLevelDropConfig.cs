/*
 * Holds one row of the gameLevelDrop table, with every row kept in a static map keyed by the int
 * id. setGDic swaps in a whole map, and addGDic merges a map and then removes the ids that
 * BaseC.config lists under gGameLevelDrop. getG and getGDic both read that same shared map. The
 * row is serialized as a fixed sequence of int arrays, one jagged array and scalar ints.
 * toReadBytesFull must consume the fields in exactly the order toWriteBytesFull emits them.
 */
using System;
using ShineEngine;

/// <summary>
/// gameLevelDrop表配置
/// </summary>
public class GGameLevelDropConfig:BaseConfig
{
	/// <summary>
	/// activity open day
	/// </summary>
	public int[] activityOpenDay;

	/// <summary>
	/// activity phase
	/// </summary>
	public int[] activityPhase;

	/// <summary>
	/// bet item prob
	/// </summary>
	public int[][] betItemProb;

	/// <summary>
	/// con suc count
	/// </summary>
	public int[] conSucCount;

	/// <summary>
	/// fisrt pass
	/// </summary>
	public int fisrtPass;

	/// <summary>
	/// function id
	/// </summary>
	public int functionId;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// item limit
	/// </summary>
	public int[] itemLimit;

	/// <summary>
	/// item random range
	/// </summary>
	public int[] itemRandomRange;

	/// <summary>
	/// login days
	/// </summary>
	public int[] loginDays;

	/// <summary>
	/// pay level
	/// </summary>
	public int payLevel;

	/// <summary>
	/// user type
	/// </summary>
	public int userType;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GGameLevelDropConfig> _dic=new IntObjectMap<GGameLevelDropConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GGameLevelDropConfig getG(int id)
	{
		// Looks up by the plain int id, with no packing of a second key.
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GGameLevelDropConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GGameLevelDropConfig> dic)
	{
		// Entries from dic win over existing entries with the same id, and the removals that
		// follow win over both.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gGameLevelDrop");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Each key is parsed with Convert.ToInt32, which throws on a non-numeric string before
			// the remaining keys are processed.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GGameLevelDropConfig> getGDic()
	{
		// The returned map is the shared instance, not a copy.
		return _dic;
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
			// Keeps the existing array when the stream count equals its length; otherwise it
			// allocates one of the new size. A count of 0 leaves a zero-length array.
			if(activityOpenDay==null || activityOpenDay.Length!=len1)
				activityOpenDay=new int[len1];
			int[] arr1=activityOpenDay;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(activityPhase==null || activityPhase.Length!=len1)
				activityPhase=new int[len1];
			int[] arr1=activityPhase;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			// Only the outer array can be reused. Every row is a freshly allocated int array whose
			// length is read from the stream separately. For example, an outer count of 2 followed
			// by row counts 3 and 1 gives two rows of lengths 3 and 1.
			if(betItemProb==null || betItemProb.Length!=len1)
				betItemProb=new int[len1][];
			int[][] arr1=betItemProb;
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
			if(conSucCount==null || conSucCount.Length!=len1)
				conSucCount=new int[len1];
			int[] arr1=conSucCount;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		// Scalar fields sit between the arrays in the stream, so moving any read here breaks the
		// match with the write order.
		fisrtPass=stream.readInt();

		functionId=stream.readInt();

		id=stream.readInt();

		{
			int len1=stream.readLen();
			if(itemLimit==null || itemLimit.Length!=len1)
				itemLimit=new int[len1];
			int[] arr1=itemLimit;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(itemRandomRange==null || itemRandomRange.Length!=len1)
				itemRandomRange=new int[len1];
			int[] arr1=itemRandomRange;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(loginDays==null || loginDays.Length!=len1)
				loginDays=new int[len1];
			int[] arr1=loginDays;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		payLevel=stream.readInt();

		userType=stream.readInt();

		// Closes the frame opened by startReadObj using the saved offset.
		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		if(activityOpenDay!=null)
		{
			int[] arr1=activityOpenDay;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("activityOpenDay");
		}

		if(activityPhase!=null)
		{
			int[] arr1=activityPhase;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("activityPhase");
		}

		if(betItemProb!=null)
		{
			int[][] arr1=betItemProb;
			// Writes the outer length and then, for each row, its own length followed by its
			// values. For example, [[1,2],[3]] becomes 2, 2, 1, 2, 1, 3.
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
					// A null row reports the same name, betItemProb, as a null outer array, and
					// writes nothing for that row.
					nullObjError("betItemProb");
				}
			}
		}
		else
		{
			nullObjError("betItemProb");
		}

		if(conSucCount!=null)
		{
			int[] arr1=conSucCount;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("conSucCount");
		}

		stream.writeInt(fisrtPass);

		stream.writeInt(functionId);

		stream.writeInt(id);

		// Same layout as the other int arrays: the length, then each value in index order.
		if(itemLimit!=null)
		{
			int[] arr1=itemLimit;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("itemLimit");
		}

		if(itemRandomRange!=null)
		{
			int[] arr1=itemRandomRange;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("itemRandomRange");
		}

		if(loginDays!=null)
		{
			int[] arr1=loginDays;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("loginDays");
		}

		stream.writeInt(payLevel);

		stream.writeInt(userType);

		// Pairs with the offset from startWriteObj at the top of the method.
		stream.endWriteObj(_off);
	}
}
