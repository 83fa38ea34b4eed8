/*
 * Stores fun-event item rows in a static map keyed by id. The map is replaced by setGDic or merged
 * by addGDic, which then deletes the keys on the removal list. getFunctionArg looks up a row
 * through getG and scans its functionArgs for a function id. Each nested int array is written as
 * an outer length, then each inner length followed by its values, and is read back in the same
 * shape.
 */
using System;
using ShineEngine;

/// <summary>
/// funEventItem表配置
/// </summary>
public class GFunEventItemConfig:BaseConfig
{
	/// <summary>
	/// action id
	/// </summary>
	public int actionId;

	/// <summary>
	/// can repeat
	/// </summary>
	public bool canRepeat;

	/// <summary>
	/// function args
	/// </summary>
	public int[] functionArgs;

	/// <summary>
	/// group index
	/// </summary>
	public int groupIndex;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// is in dlc
	/// </summary>
	public bool isInDlc;

	/// <summary>
	/// last time
	/// </summary>
	public int lastTIme;

	/// <summary>
	/// need auto show
	/// </summary>
	public bool needAutoShow;

	/// <summary>
	/// pre unlock args
	/// </summary>
	public int[][] preUnlockArgs;

	/// <summary>
	/// timeout time
	/// </summary>
	public int timeoutTime;

	/// <summary>
	/// trigger cd
	/// </summary>
	public int triggerCD;

	/// <summary>
	/// unlock args
	/// </summary>
	public int[][] unlockArgs;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GFunEventItemConfig> _dic=new IntObjectMap<GFunEventItemConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GFunEventItemConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GFunEventItemConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GFunEventItemConfig> dic)
	{
		// putAll overwrites existing rows that share an id with incoming ones, and the removal
		// keys are applied only after that.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gFunEventItem");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Each removal key is parsed as a decimal string with Convert.ToInt32.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GFunEventItemConfig> getGDic()
	{
		// This returns the stored map itself, so any change a caller makes to it changes the
		// lookups.
		return _dic;
	}

	/// <summary>
	/// 功能在活动事件参数里的序号(没有为-1)
	/// </summary>
	public static int getFunctionArg(int id,int funcId)
	{
		GFunEventItemConfig config=getG(id);

		// An unknown id gives -1, the same result as a function that is not listed.
		if(config==null)
			return -1;

		// The scan returns the first match. For functionArgs [38,47,412], funcId 47 gives 1 and
		// funcId 546 gives -1. An empty array always gives -1.
		for(int i=0;i<config.functionArgs.Length;++i)
		{
			if(config.functionArgs[i]==funcId)
				return i;
		}

		return -1;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// This offset must be handed to the endReadObj that closes this object.
		int _off=stream.startReadObj();

		// The read order must mirror the write order in toWriteBytesFull, or every later field
		// would be misread.
		actionId=stream.readInt();

		canRepeat=stream.readBoolean();

		{
			int len1=stream.readLen();
			// An existing array of the same length is reused and overwritten, so reading into the
			// same object again avoids a new allocation.
			if(functionArgs==null || functionArgs.Length!=len1)
				functionArgs=new int[len1];
			int[] arr1=functionArgs;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		groupIndex=stream.readInt();

		id=stream.readInt();

		isInDlc=stream.readBoolean();

		lastTIme=stream.readInt();

		needAutoShow=stream.readBoolean();

		{
			int len1=stream.readLen();
			// Only the outer array can be reused; each inner array is newly allocated, because its
			// length is read per row.
			if(preUnlockArgs==null || preUnlockArgs.Length!=len1)
				preUnlockArgs=new int[len1][];
			int[][] arr1=preUnlockArgs;
			for(int i1=0;i1<len1;++i1)
			{
				int[] val1;
				// Inner lengths are read one at a time, so rows can differ in length. For example,
				// [[1,2],[3]] appears in the stream as 2, 2, 1, 2, 1, 3.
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

		timeoutTime=stream.readInt();

		triggerCD=stream.readInt();

		{
			int len1=stream.readLen();
			if(unlockArgs==null || unlockArgs.Length!=len1)
				unlockArgs=new int[len1][];
			int[][] arr1=unlockArgs;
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

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// The base fields are written first, matching the order in which toReadBytesFull reads
		// them.
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(actionId);

		stream.writeBoolean(canRepeat);

		// A null array writes no length at all and is passed to nullObjError instead.
		if(functionArgs!=null)
		{
			int[] arr1=functionArgs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("functionArgs");
		}

		stream.writeInt(groupIndex);

		stream.writeInt(id);

		stream.writeBoolean(isInDlc);

		stream.writeInt(lastTIme);

		stream.writeBoolean(needAutoShow);

		if(preUnlockArgs!=null)
		{
			int[][] arr1=preUnlockArgs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
				// A null inner row is reported under the outer field's name, and no length is
				// written for it.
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
					nullObjError("preUnlockArgs");
				}
			}
		}
		else
		{
			nullObjError("preUnlockArgs");
		}

		stream.writeInt(timeoutTime);

		stream.writeInt(triggerCD);

		// unlockArgs uses the same outer-then-inner layout as preUnlockArgs, so the reader can
		// decode both the same way.
		if(unlockArgs!=null)
		{
			int[][] arr1=unlockArgs;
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
					nullObjError("unlockArgs");
				}
			}
		}
		else
		{
			nullObjError("unlockArgs");
		}

		stream.endWriteObj(_off);
	}
}
