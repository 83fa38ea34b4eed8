/*
 * Holds one row of the gameBigTicketScript table, plus a static int-keyed map of every loaded row.
 * Loading either replaces the map through setGDic or merges into it through addGDic. addGDic then
 * deletes the keys that BaseC.config lists for this table. getGDic hands out that same map
 * instance, so callers see later merges and removals. toReadBytesFull and toWriteBytesFull handle
 * the fields in the same order inside one startObj/endObj frame, and the two orders must stay
 * identical for a written row to read back.
 */
using System;
using ShineEngine;

/// <summary>
/// gameBigTicketScript表配置
/// </summary>
public class GGameBigTicketScriptConfig:BaseConfig
{
	/// <summary>
	/// con suc count
	/// </summary>
	public int[] conSucCount;

	/// <summary>
	/// daily pass count
	/// </summary>
	public int[] dailyPassCount;

	/// <summary>
	/// difficulty 5type
	/// </summary>
	public int difficulty_5type;

	/// <summary>
	/// fisrt pass
	/// </summary>
	public int fisrtPass;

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
	/// login days
	/// </summary>
	public int[] loginDays;

	/// <summary>
	/// pay level
	/// </summary>
	public int payLevel;

	/// <summary>
	/// rewards
	/// </summary>
	public DIntData[] rewards;

	/// <summary>
	/// star count
	/// </summary>
	public int[] starCount;

	/// <summary>
	/// ticket count
	/// </summary>
	public int[] ticketCount;

	/// <summary>
	/// upper limit
	/// </summary>
	public DIntData[] upperLimit;

	/// <summary>
	/// user type
	/// </summary>
	public int userType;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GGameBigTicketScriptConfig> _dic=new IntObjectMap<GGameBigTicketScriptConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GGameBigTicketScriptConfig> dic)
	{
		// Takes the caller's map by reference rather than copying it, so later addGDic calls
		// change that same object.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GGameBigTicketScriptConfig> dic)
	{
		// Entries in dic overwrite existing entries with the same id before any removal runs. An
		// id that is both added here and listed for removal therefore ends up absent.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gGameBigTicketScript");

		// When there is no removal list, only the merge takes effect.
		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys arrive as strings. Convert.ToInt32 throws on text that is not a decimal
			// int; the merge above has already been applied and any keys after that one are not
			// removed.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GGameBigTicketScriptConfig> getGDic()
	{
		// Returns the live map, not a copy, so changes made through it alter every later lookup.
		return _dic;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// The offset returned by startReadObj must be handed to endReadObj at the end to close
		// this row's frame.
		int _off=stream.startReadObj();

		{
			// Reuses the existing array only when its length equals the count read from the
			// stream. For example, an old array of length 3 and a count of 3 keep the array and
			// overwrite its three slots. A count of 0 yields a zero-length array, never null.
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

		difficulty_5type=stream.readInt();

		fisrtPass=stream.readInt();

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

		id=stream.readInt();

		isLevelBet1=stream.readInt();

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

		{
			int len1=stream.readLen();
			// The outer array follows the same reuse rule, but every element is a newly
			// constructed DIntData filled by its own readBytesFull.
			if(rewards==null || rewards.Length!=len1)
				rewards=new DIntData[len1];
			DIntData[] arr1=rewards;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(starCount==null || starCount.Length!=len1)
				starCount=new int[len1];
			int[] arr1=starCount;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(ticketCount==null || ticketCount.Length!=len1)
				ticketCount=new int[len1];
			int[] arr1=ticketCount;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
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

		// userType is the last field read, matching its place as the last field written.
		userType=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		// Each array field is written as its length followed by its elements, the layout the
		// reader expects. For a null array, this branch calls nullObjError and writes nothing to
		// the stream for that field.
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

		stream.writeInt(difficulty_5type);

		stream.writeInt(fisrtPass);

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

		stream.writeInt(id);

		stream.writeInt(isLevelBet1);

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

		if(rewards!=null)
		{
			DIntData[] arr1=rewards;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				// A null element and a null rewards array both report the same field name, so the
				// message alone does not say which one occurred.
				if(val1!=null)
				{
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("rewards");
				}
			}
		}
		else
		{
			nullObjError("rewards");
		}

		if(starCount!=null)
		{
			int[] arr1=starCount;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("starCount");
		}

		if(ticketCount!=null)
		{
			int[] arr1=ticketCount;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("ticketCount");
		}

		if(upperLimit!=null)
		{
			DIntData[] arr1=upperLimit;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				// The same rule applies as for rewards: each non-null element writes its own frame
				// through writeBytesFull.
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

		stream.writeInt(userType);

		// Pairs with the offset taken from startWriteObj at the top of the method.
		stream.endWriteObj(_off);
	}
}
