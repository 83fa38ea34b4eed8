/*
 * Holds one row of the airBalloonMain table and a static map of all loaded rows keyed by id, which
 * setGDic replaces, addGDic merges into and getG reads. Rows are written and read in the same
 * fixed order: id, addRateStep, maxHp, winningNumPools, winningRewadPools. Each int array is sent
 * as a length followed by its values, and the two stream methods must stay in step for a read to
 * rebuild what was written.
 */
using System;
using ShineEngine;

/// <summary>
/// airBalloonMain表配置
/// </summary>
public class GAirBalloonMainConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// add rate step
	/// </summary>
	public int[] addRateStep;

	/// <summary>
	/// max hp
	/// </summary>
	public int maxHp;

	/// <summary>
	/// winning num pools
	/// </summary>
	public int[] winningNumPools;

	/// <summary>
	/// winning rewad pools
	/// </summary>
	public int[] winningRewadPools;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GAirBalloonMainConfig> _dic=new IntObjectMap<GAirBalloonMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GAirBalloonMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GAirBalloonMainConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GAirBalloonMainConfig> dic)
	{
		// Incoming rows are added before the removal list is applied, so a removal key wins over a
		// row with the same id in dic.
		_dic.putAll(dic);

		// A null list means there is nothing to remove; each string must parse as an int, or
		// Convert.ToInt32 throws.
		string[] keys=BaseC.config.getRemoveKeyArr("gAirBalloonMain");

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

		{
			int len1=stream.readLen();
			// The current array is kept when it already has len1 slots and is filled element by
			// element. Any other length, including the first read when the field is null, gets a
			// new array, so a zero length yields an empty array rather than null.
			if(addRateStep==null || addRateStep.Length!=len1)
				addRateStep=new int[len1];
			int[] arr1=addRateStep;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		maxHp=stream.readInt();

		{
			int len1=stream.readLen();
			if(winningNumPools==null || winningNumPools.Length!=len1)
				winningNumPools=new int[len1];
			int[] arr1=winningNumPools;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(winningRewadPools==null || winningRewadPools.Length!=len1)
				winningRewadPools=new int[len1];
			int[] arr1=winningRewadPools;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		// Called with the offset from startReadObj, pairing the two calls around this row's
		// fields.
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

		// Each array writes its length and then its values, so {5,10} becomes 2, 5, 10; for a null
		// array nothing is written, and it is passed to nullObjError.
		if(addRateStep!=null)
		{
			int[] arr1=addRateStep;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("addRateStep");
		}

		stream.writeInt(maxHp);

		if(winningNumPools!=null)
		{
			int[] arr1=winningNumPools;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("winningNumPools");
		}

		if(winningRewadPools!=null)
		{
			int[] arr1=winningRewadPools;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("winningRewadPools");
		}

		stream.endWriteObj(_off);
	}
}
