/*
 * Holds card-collect script rows in a static int-keyed map that has no single-row getter, so
 * callers go through getGDic, which returns the live map. setGDic adopts a map by reference.
 * addGDic merges a map in and then removes the keys listed under "gCardCollectScript". The read
 * and write methods handle length-prefixed int arrays, one DIntData array and plain ints in one
 * shared order, so any change to the layout must be made in both.
 */
using System;
using ShineEngine;

/// <summary>
/// cardCollectScript表配置
/// </summary>
public class GCardCollectScriptConfig:BaseConfig
{
	/// <summary>
	/// con suc count
	/// </summary>
	public int[] conSucCount;

	/// <summary>
	/// continue road
	/// </summary>
	public int continueRoad;

	/// <summary>
	/// daily pass count
	/// </summary>
	public int[] dailyPassCount;

	/// <summary>
	/// daily trigger count
	/// </summary>
	public int[] dailyTriggerCount;

	/// <summary>
	/// difficulty 5type
	/// </summary>
	public int difficulty_5type;

	/// <summary>
	/// eliminate desktop card num
	/// </summary>
	public int eliminateDesktopCardNum;

	/// <summary>
	/// gold add5 bet
	/// </summary>
	public int[] goldAdd5Bet;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// is level bet1
	/// </summary>
	public int isLevelBet1;

	/// <summary>
	/// last desktop card num
	/// </summary>
	public int lastDesktopCardNum;

	/// <summary>
	/// trigger type weight
	/// </summary>
	public int[] triggerTypeWeight;

	/// <summary>
	/// upper limit
	/// </summary>
	public DIntData[] upperLimit;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GCardCollectScriptConfig> _dic=new IntObjectMap<GCardCollectScriptConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GCardCollectScriptConfig> dic)
	{
		// The caller's map becomes the static map itself, so later merges modify it.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GCardCollectScriptConfig> dic)
	{
		// Removal runs after the merge, so dic {2,5} with remove list {"5"} leaves key 2 only.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gCardCollectScript");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Convert.ToInt32 parses each key, and a non-numeric entry throws before the remaining
			// keys are removed.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GCardCollectScriptConfig> getGDic()
	{
		// Returns the live map rather than a copy, so edits through it affect every reader.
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
			// An existing array of the same length is overwritten in place; otherwise a new array
			// of the read length replaces it, and a length of 0 yields an empty array.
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

		// continueRoad sits between the first two arrays, and this position must match the write
		// side.
		continueRoad=stream.readInt();

		{
			int len1=stream.readLen();
			if(dailyPassCount==null || dailyPassCount.Length!=len1)
				dailyPassCount=new int[len1];
			int[] arr1=dailyPassCount;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(dailyTriggerCount==null || dailyTriggerCount.Length!=len1)
				dailyTriggerCount=new int[len1];
			int[] arr1=dailyTriggerCount;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		difficulty_5type=stream.readInt();

		eliminateDesktopCardNum=stream.readInt();

		{
			int len1=stream.readLen();
			if(goldAdd5Bet==null || goldAdd5Bet.Length!=len1)
				goldAdd5Bet=new int[len1];
			int[] arr1=goldAdd5Bet;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		// id is read in the middle of the row, after goldAdd5Bet, not first, so its position must
		// be kept on both sides.
		id=stream.readInt();

		isLevelBet1=stream.readInt();

		lastDesktopCardNum=stream.readInt();

		{
			int len1=stream.readLen();
			if(triggerTypeWeight==null || triggerTypeWeight.Length!=len1)
				triggerTypeWeight=new int[len1];
			int[] arr1=triggerTypeWeight;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			// The array shell is reused when its length matches, but every element is a new
			// DIntData that reads its own fields.
			if(upperLimit==null || upperLimit.Length!=len1)
				upperLimit=new DIntData[len1];
			DIntData[] arr1=upperLimit;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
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
		// Base-class fields are written first, matching the read side.
		base.toWriteBytesFull(stream);

		// The offset from startWriteObj is passed to endWriteObj once every field is written.
		int _off=stream.startWriteObj();

		// A null array writes no length and goes to nullObjError with its field name; an empty
		// array writes a zero length.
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

		stream.writeInt(continueRoad);

		if(dailyPassCount!=null)
		{
			int[] arr1=dailyPassCount;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("dailyPassCount");
		}

		if(dailyTriggerCount!=null)
		{
			int[] arr1=dailyTriggerCount;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("dailyTriggerCount");
		}

		stream.writeInt(difficulty_5type);

		stream.writeInt(eliminateDesktopCardNum);

		if(goldAdd5Bet!=null)
		{
			int[] arr1=goldAdd5Bet;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("goldAdd5Bet");
		}

		// id is written in the same mid-row slot where toReadBytesFull reads it.
		stream.writeInt(id);

		stream.writeInt(isLevelBet1);

		stream.writeInt(lastDesktopCardNum);

		if(triggerTypeWeight!=null)
		{
			int[] arr1=triggerTypeWeight;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("triggerTypeWeight");
		}

		// Both a null array and a null element are reported under the name upperLimit.
		if(upperLimit!=null)
		{
			DIntData[] arr1=upperLimit;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				if(val1!=null)
				{
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("upperLimit");
				}
			}
		}
		else
		{
			nullObjError("upperLimit");
		}

		// Closes the object with the offset saved at the start of this method.
		stream.endWriteObj(_off);
	}
}
