/*
 * Builds outgoing client requests, one HGameRequest subclass per action, each tagged with a
 * numeric data ID and carrying a few int or bool fields; one class also carries an IntList. A
 * caller uses the static create method, which asks BytesControl.createRequest for an instance by
 * that ID and then fills the fields from its arguments. Serialization writes the base part first
 * and then this class's fields inside a startWriteObj/endWriteObj pair, so the order of the write
 * calls is the wire layout. toWriteDataString renders the same fields as tabbed "name:value"
 * lines, and toRelease puts every field back to its default.
 */
using ShineEngine;

/// <summary>
/// 领取砸蛋小游戏奖励(int functionId,int rewardIndex)
/// </summary>
public class ReceiveSmashEggGainRewardRequest:HGameRequest
{
	/// <summary>
	/// 数据ID:15984
	/// </summary>
	public const int dataID=15984;
	
	/// <summary>
	/// 功能Id
	/// </summary>
	public int functionId;
	
	/// <summary>
	/// 所在任务索引
	/// </summary>
	public int rewardIndex;
	
	/// <summary>
	/// The constructor stores the same number as the dataID constant in _dataID, and create passes
	/// that number again to BytesControl.createRequest. All three places must be changed together.
	/// </summary>
	public ReceiveSmashEggGainRewardRequest()
	{
		_dataID=15984;
	}
	
	/// <summary>
	/// Only the base copy runs because both fields are ints, which assignment already duplicates;
	/// this request holds nothing by reference that would need its own copy.
	/// </summary>
	protected override void copyData()
	{
		base.copyData();
	}
	
	/// <summary>
	/// The name is a string literal, not derived from the type, so renaming the class leaves this
	/// text unchanged until it is edited by hand.
	/// </summary>
	public override string getDataClassName()
	{
		return "ReceiveSmashEggGainRewardRequest";
	}
	
	/// <summary>
	/// The base fields go out before the object bracket opens. The _pos returned by startWriteObj
	/// is handed back to endWriteObj so the stream closes the span it opened. The two ints are
	/// written as functionId then rewardIndex, and a reader must take them in that order.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		stream.writeInt(this.functionId);
		stream.writeInt(this.rewardIndex);
		stream.endWriteObj(_pos);
	}
	
	/// <summary>
	/// Each field becomes one line made of the current tabs, the name, a colon and the value; for
	/// functionId 3 and rewardIndex 1 the output is "functionId:3" and then "rewardIndex:1".
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("functionId");writer.sb.Append(':');writer.sb.Append(functionId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("rewardIndex");writer.sb.Append(':');writer.sb.Append(rewardIndex);writer.writeEnter();
	}
	
	/// <summary>
	/// Both ints go back to zero after the base release, so an instance that is used again starts
	/// with the same values as a freshly constructed one.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.functionId=0;
		this.rewardIndex=0;
	}
	
	/// <summary>
	/// The cast assumes BytesControl.createRequest returns this type for ID 15984. The arguments
	/// are stored exactly as given, with no range check on either value.
	/// </summary>
	public static ReceiveSmashEggGainRewardRequest create(int functionId,int rewardIndex)
	{
		ReceiveSmashEggGainRewardRequest re=(ReceiveSmashEggGainRewardRequest)BytesControl.createRequest(15984);
		re.functionId=functionId;
		re.rewardIndex=rewardIndex;
		return re;
	}
}

/// <summary>
/// 开始砸蛋小游戏(int functionID,int clickIndex)
/// </summary>
public class StartSmashEggRequest:HGameRequest
{
	/// <summary>
	/// 数据ID:15932
	/// </summary>
	public const int dataID=15932;
	
	/// <summary>
	/// 功能id
	/// </summary>
	public int functionID;
	
	/// <summary>
	/// 选择砸的位置
	/// </summary>
	public int clickIndex;
	
	/// <summary>
	/// Same ID pairing as the other requests: the constructor value and the create argument both
	/// repeat the dataID constant, here 15932.
	/// </summary>
	public StartSmashEggRequest()
	{
		_dataID=15932;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "StartSmashEggRequest";
	}
	
	/// <summary>
	/// functionID is written first and clickIndex second, each as a plain int, after the base part
	/// and inside the object bracket.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		stream.writeInt(this.functionID);
		stream.writeInt(this.clickIndex);
		stream.endWriteObj(_pos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		// The printed labels are the field names as spelled here, so this request shows
		// "functionID" with a capital D where its neighbours show "functionId".
		writer.writeTabs();writer.sb.Append("functionID");writer.sb.Append(':');writer.sb.Append(functionID);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("clickIndex");writer.sb.Append(':');writer.sb.Append(clickIndex);writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.functionID=0;
		this.clickIndex=0;
	}
	
	/// <summary>
	/// create(2, 5) gives a request whose body, after the base part, holds the ints 2 and 5 in that
	/// order.
	/// </summary>
	public static StartSmashEggRequest create(int functionID,int clickIndex)
	{
		StartSmashEggRequest re=(StartSmashEggRequest)BytesControl.createRequest(15932);
		re.functionID=functionID;
		re.clickIndex=clickIndex;
		return re;
	}
}

/// <summary>
/// 领取子域排行奖励(int functionId,int rewardIndex)
/// </summary>
public class ReceiveCloverSubRankGainScoreRewardRequest:HGameRequest
{
	/// <summary>
	/// 数据ID:15976
	/// </summary>
	public const int dataID=15976;
	
	/// <summary>
	/// functionId
	/// </summary>
	public int functionId;
	
	/// <summary>
	/// 领取的奖励的索引
	/// </summary>
	public int rewardIndex;
	
	public ReceiveCloverSubRankGainScoreRewardRequest()
	{
		_dataID=15976;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ReceiveCloverSubRankGainScoreRewardRequest";
	}
	
	/// <summary>
	/// Same layout as the other two-int reward requests: functionId first, rewardIndex second. Only
	/// the data ID 15976 tells this request apart from them on the wire.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		stream.writeInt(this.functionId);
		stream.writeInt(this.rewardIndex);
		stream.endWriteObj(_pos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("functionId");writer.sb.Append(':');writer.sb.Append(functionId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("rewardIndex");writer.sb.Append(':');writer.sb.Append(rewardIndex);writer.writeEnter();
	}
	
	/// <summary>
	/// Both ints are cleared to zero; this class holds no other state of its own.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.functionId=0;
		this.rewardIndex=0;
	}
	
	/// <summary>
	/// The two arguments are stored directly; no check is made here on either value.
	/// </summary>
	public static ReceiveCloverSubRankGainScoreRewardRequest create(int functionId,int rewardIndex)
	{
		ReceiveCloverSubRankGainScoreRewardRequest re=(ReceiveCloverSubRankGainScoreRewardRequest)BytesControl.createRequest(15976);
		re.functionId=functionId;
		re.rewardIndex=rewardIndex;
		return re;
	}
}

/// <summary>
/// 领取七巧板小游戏激活碎片奖励(int functionId,int riddleId,int debrisId)
/// </summary>
public class ReceiveTangramGameActivateDebrisRequest:HGameRequest
{
	/// <summary>
	/// 数据ID:15979
	/// </summary>
	public const int dataID=15979;
	
	/// <summary>
	/// 功能ID
	/// </summary>
	public int functionId;
	
	/// <summary>
	/// 谜面ID
	/// </summary>
	public int riddleId;
	
	/// <summary>
	/// 碎片Id
	/// </summary>
	public int debrisId;
	
	public ReceiveTangramGameActivateDebrisRequest()
	{
		_dataID=15979;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ReceiveTangramGameActivateDebrisRequest";
	}
	
	/// <summary>
	/// Three ints are written in the order functionId, riddleId, debrisId, the same order create
	/// takes its parameters.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		stream.writeInt(this.functionId);
		stream.writeInt(this.riddleId);
		stream.writeInt(this.debrisId);
		stream.endWriteObj(_pos);
	}
	
	/// <summary>
	/// One tabbed line per field, in the same order as the byte layout, e.g. "riddleId:4" and
	/// "debrisId:9".
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("functionId");writer.sb.Append(':');writer.sb.Append(functionId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("riddleId");writer.sb.Append(':');writer.sb.Append(riddleId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("debrisId");writer.sb.Append(':');writer.sb.Append(debrisId);writer.writeEnter();
	}
	
	/// <summary>
	/// All three ints return to zero after the base release.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.functionId=0;
		this.riddleId=0;
		this.debrisId=0;
	}
	
	/// <summary>
	/// create(1, 4, 9) stores functionId 1, riddleId 4 and debrisId 9 on an instance obtained for
	/// ID 15979.
	/// </summary>
	public static ReceiveTangramGameActivateDebrisRequest create(int functionId,int riddleId,int debrisId)
	{
		ReceiveTangramGameActivateDebrisRequest re=(ReceiveTangramGameActivateDebrisRequest)BytesControl.createRequest(15979);
		re.functionId=functionId;
		re.riddleId=riddleId;
		re.debrisId=debrisId;
		return re;
	}
}

/// <summary>
/// 领取七巧板小游戏奖励(int functionId,int rewardIndex)
/// </summary>
public class ReceiveTangramGameGainRewardRequest:HGameRequest
{
	/// <summary>
	/// 数据ID:15980
	/// </summary>
	public const int dataID=15980;
	
	/// <summary>
	/// 功能Id
	/// </summary>
	public int functionId;
	
	/// <summary>
	/// 所在任务索引
	/// </summary>
	public int rewardIndex;
	
	public ReceiveTangramGameGainRewardRequest()
	{
		_dataID=15980;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ReceiveTangramGameGainRewardRequest";
	}
	
	/// <summary>
	/// Same two-int layout as the smash-egg reward request; the data ID 15980 is what distinguishes
	/// the two.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		stream.writeInt(this.functionId);
		stream.writeInt(this.rewardIndex);
		stream.endWriteObj(_pos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("functionId");writer.sb.Append(':');writer.sb.Append(functionId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("rewardIndex");writer.sb.Append(':');writer.sb.Append(rewardIndex);writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.functionId=0;
		this.rewardIndex=0;
	}
	
	/// <summary>
	/// Arguments are stored as given; rewardIndex is not checked against any range here.
	/// </summary>
	public static ReceiveTangramGameGainRewardRequest create(int functionId,int rewardIndex)
	{
		ReceiveTangramGameGainRewardRequest re=(ReceiveTangramGameGainRewardRequest)BytesControl.createRequest(15980);
		re.functionId=functionId;
		re.rewardIndex=rewardIndex;
		return re;
	}
}

/// <summary>
/// 七巧板小游戏拼图(int functionId,int riddleId,IntList debrisIds,bool autoPuzzle)
/// </summary>
public class ReceiveTangramGamePuzzlePictureRequest:HGameRequest
{
	/// <summary>
	/// 数据ID:15981
	/// </summary>
	public const int dataID=15981;
	
	/// <summary>
	/// 功能Id
	/// </summary>
	public int functionId;
	
	/// <summary>
	/// 谜面id
	/// </summary>
	public int riddleId;
	
	/// <summary>
	/// 碎片列表
	/// </summary>
	public IntList debrisIds;
	
	/// <summary>
	/// 是否自动拼成功
	/// </summary>
	public bool autoPuzzle;
	
	public ReceiveTangramGamePuzzlePictureRequest()
	{
		_dataID=15981;
	}
	
	/// <summary>
	/// Replaces the list reference with a fresh IntList holding the same values, so this instance
	/// and the source no longer share one list object; without it, a change to either list would
	/// show up in both.
	/// </summary>
	protected override void copyData()
	{
		base.copyData();

		// Keeps the current list in a local before the field is overwritten with the new, empty
		// IntList.
		var mDebrisIds=this.debrisIds;
		if(mDebrisIds!=null)
		{
			var kDebrisIds=mDebrisIds;
			this.debrisIds=new IntList();
			IntList mDebrisIds2=this.debrisIds;
			// An empty source leaves the new list empty; the copy loop runs only when there are
			// values.
			if(!kDebrisIds.isEmpty())
			{
				// The loop is bounded by length() rather than the array's own Length, so only the
				// entries the list counts are read from the array returned by getValues.
				int[] vDebrisIds=kDebrisIds.getValues();
				for(int kDebrisIds2=0,lenDebrisIds=kDebrisIds.length();kDebrisIds2<lenDebrisIds;++kDebrisIds2)
				{
					int vDebrisIds2=(int)vDebrisIds[kDebrisIds2];
				
					mDebrisIds2.add(vDebrisIds2);
				
				}
			}
		}
		else
		{
			// A null list stays null and nullObjError is called with the field name instead of
			// copying anything.
			this.debrisIds=null;
			nullObjError("debrisIds");
		}
	}
	
	public override string getDataClassName()
	{
		return "ReceiveTangramGamePuzzlePictureRequest";
	}
	
	/// <summary>
	/// Layout after the base part: functionId, riddleId, then the list as a length followed by each
	/// int, then autoPuzzle as a bool. For debrisIds [7, 2] the list section is the length 2
	/// followed by the ints 7 and 2.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		stream.writeInt(this.functionId);
		stream.writeInt(this.riddleId);
		if(this.debrisIds!=null)
		{
			// The count from size() goes out before the values so a reader knows how many ints
			// follow; an empty list writes only the count 0 and no values.
			stream.writeLen(this.debrisIds.size());
			if(!this.debrisIds.isEmpty())
			{
				int[] v2=(int[])this.debrisIds.getValues();
				for(int k=0,len2=this.debrisIds.length();k<len2;++k)
				{
					int v1=(int)v2[k];
					stream.writeInt(v1);
				}
			}
		}
		else
		{
			// With a null list neither a length nor any values are written; nullObjError is called
			// and writing then goes on with autoPuzzle.
			nullObjError("debrisIds");
		}
		
		stream.writeBoolean(this.autoPuzzle);
		stream.endWriteObj(_pos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("functionId");writer.sb.Append(':');writer.sb.Append(functionId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("riddleId");writer.sb.Append(':');writer.sb.Append(riddleId);writer.writeEnter();
		// The list prints as "debrisIds:List<int>(n)" followed by a braced block with one
		// "index:value" line per entry; for [7, 2] that is "(2)", then "0:7" and "1:2" inside the
		// braces. A null list prints as "debrisIds:List<int>=null".
		writer.writeTabs();writer.sb.Append("debrisIds");writer.sb.Append(':');writer.sb.Append("List<int>");if(this.debrisIds!=null){IntList v2=this.debrisIds;int sizeDebrisIds=v2.size();writer.sb.Append('(');writer.sb.Append(sizeDebrisIds);writer.sb.Append(')');writer.writeEnter();writer.writeLeftBrace();for(int kDebrisIds=0;kDebrisIds<sizeDebrisIds;++kDebrisIds){int v1=(int)v2.get(kDebrisIds);writer.writeTabs();writer.sb.Append(kDebrisIds);writer.sb.Append(':');writer.sb.Append(v1);writer.writeEnter();}writer.writeRightBrace();}else {writer.sb.Append("=null");}writer.writeEnter();
		// autoPuzzle goes through StringBuilder.Append, so it prints as True or False.
		writer.writeTabs();writer.sb.Append("autoPuzzle");writer.sb.Append(':');writer.sb.Append(autoPuzzle);writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.functionId=0;
		this.riddleId=0;
		// The list is cleared but kept rather than set to null, so the instance still holds an
		// empty IntList afterwards. Since create stores the caller's list by reference, clearing
		// here empties that same list object.
		if(this.debrisIds!=null)
		{
			this.debrisIds.clear();
		}
		
		// false is the default autoPuzzle returns to, matching a freshly constructed instance.
		this.autoPuzzle=false;
	}
	
	public static ReceiveTangramGamePuzzlePictureRequest create(int functionId,int riddleId,IntList debrisIds,bool autoPuzzle)
	{
		ReceiveTangramGamePuzzlePictureRequest re=(ReceiveTangramGamePuzzlePictureRequest)BytesControl.createRequest(15981);
		re.functionId=functionId;
		re.riddleId=riddleId;
		// The caller's IntList is stored by reference, not copied, so changes the caller makes to
		// it before serialization show up in what is written.
		re.debrisIds=debrisIds;
		re.autoPuzzle=autoPuzzle;
		return re;
	}
}

/// <summary>
/// 购买体力(int funcId,int num)
/// </summary>
public class ThreeClearBuyEnergyRequest:HGameRequest
{
	/// <summary>
	/// 数据ID:16073
	/// </summary>
	public const int dataID=16073;
	
	/// <summary>
	/// 功能Id
	/// </summary>
	public int funcId;
	
	/// <summary>
	/// 购买体力数量
	/// </summary>
	public int num;
	
	public ThreeClearBuyEnergyRequest()
	{
		_dataID=16073;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ThreeClearBuyEnergyRequest";
	}
	
	/// <summary>
	/// funcId then num, both plain ints; num is sent as given, with no check here for zero or
	/// negative amounts.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		stream.writeInt(this.funcId);
		stream.writeInt(this.num);
		stream.endWriteObj(_pos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("funcId");writer.sb.Append(':');writer.sb.Append(funcId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("num");writer.sb.Append(':');writer.sb.Append(num);writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.funcId=0;
		this.num=0;
	}
	
	/// <summary>
	/// create(funcId, 5) stores 5 in num; the request object does not limit the amount.
	/// </summary>
	public static ThreeClearBuyEnergyRequest create(int funcId,int num)
	{
		ThreeClearBuyEnergyRequest re=(ThreeClearBuyEnergyRequest)BytesControl.createRequest(16073);
		re.funcId=funcId;
		re.num=num;
		return re;
	}
}

/// <summary>
/// 领取关卡奖励(int funcId,int nodeLevel)
/// </summary>
public class ThreeClearGotNodeRewardRequest:HGameRequest
{
	/// <summary>
	/// 数据ID:16069
	/// </summary>
	public const int dataID=16069;
	
	/// <summary>
	/// 领取第几档Boss的奖励与Boss等级无关
	/// </summary>
	public int nodeLevel;
	
	/// <summary>
	/// 功能Id
	/// </summary>
	public int funcId;
	
	public ThreeClearGotNodeRewardRequest()
	{
		_dataID=16069;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ThreeClearGotNodeRewardRequest";
	}
	
	/// <summary>
	/// The write order is funcId then nodeLevel, the reverse of the order the fields are declared.
	/// The write calls, not the declarations, fix the wire layout.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		stream.writeInt(this.funcId);
		stream.writeInt(this.nodeLevel);
		stream.endWriteObj(_pos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("funcId");writer.sb.Append(':');writer.sb.Append(funcId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("nodeLevel");writer.sb.Append(':');writer.sb.Append(nodeLevel);writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.funcId=0;
		this.nodeLevel=0;
	}
	
	/// <summary>
	/// The parameter order funcId, nodeLevel matches the write order, not the declaration order.
	/// </summary>
	public static ThreeClearGotNodeRewardRequest create(int funcId,int nodeLevel)
	{
		ThreeClearGotNodeRewardRequest re=(ThreeClearGotNodeRewardRequest)BytesControl.createRequest(16069);
		re.funcId=funcId;
		re.nodeLevel=nodeLevel;
		return re;
	}
}

/// <summary>
/// 请求关闭关卡(int funcId,int operate)
/// </summary>
public class ThreeClearLevelCloseRequest:HGameRequest
{
	/// <summary>
	/// 数据ID:16068
	/// </summary>
	public const int dataID=16068;
	
	/// <summary>
	/// 0关闭1发起关卡
	/// </summary>
	public int operate;
	
	/// <summary>
	/// 功能Id
	/// </summary>
	public int funcId;
	
	public ThreeClearLevelCloseRequest()
	{
		_dataID=16068;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ThreeClearLevelCloseRequest";
	}
	
	/// <summary>
	/// funcId is written before operate even though operate is declared first. operate is sent as
	/// any int; values other than the two the field describes are not rejected here.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		stream.writeInt(this.funcId);
		stream.writeInt(this.operate);
		stream.endWriteObj(_pos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("funcId");writer.sb.Append(':');writer.sb.Append(funcId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("operate");writer.sb.Append(':');writer.sb.Append(operate);writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.funcId=0;
		this.operate=0;
	}
	
	/// <summary>
	/// Arguments are stored as given, with no check on operate.
	/// </summary>
	public static ThreeClearLevelCloseRequest create(int funcId,int operate)
	{
		ThreeClearLevelCloseRequest re=(ThreeClearLevelCloseRequest)BytesControl.createRequest(16068);
		re.funcId=funcId;
		re.operate=operate;
		return re;
	}
}

/// <summary>
/// 体力不足时万智牌提示购买时点击下一步先刷新体力(int funcId)
/// </summary>
public class ThreeClearRefreshHpRequest:HGameRequest
{
	/// <summary>
	/// 数据ID:16075
	/// </summary>
	public const int dataID=16075;
	
	/// <summary>
	/// 功能Id
	/// </summary>
	public int funcId;
	
	public ThreeClearRefreshHpRequest()
	{
		_dataID=16075;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ThreeClearRefreshHpRequest";
	}
	
	/// <summary>
	/// Only funcId is written, so the body is a single int inside the object bracket.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		stream.writeInt(this.funcId);
		stream.endWriteObj(_pos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("funcId");writer.sb.Append(':');writer.sb.Append(funcId);writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.funcId=0;
	}
	
	/// <summary>
	/// The single argument is stored as given on an instance obtained for ID 16075.
	/// </summary>
	public static ThreeClearRefreshHpRequest create(int funcId)
	{
		ThreeClearRefreshHpRequest re=(ThreeClearRefreshHpRequest)BytesControl.createRequest(16075);
		re.funcId=funcId;
		return re;
	}
}

/// <summary>
/// 版署动物园 领取奖励(int rewardIndex)
/// </summary>
public class ReceiveTriggerSlotRewardRequest:HGameRequest
{
	/// <summary>
	/// 数据ID:15977
	/// </summary>
	public const int dataID=15977;
	
	/// <summary>
	/// 领取的任务索引
	/// </summary>
	public int rewardIndex;
	
	public ReceiveTriggerSlotRewardRequest()
	{
		_dataID=15977;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ReceiveTriggerSlotRewardRequest";
	}
	
	/// <summary>
	/// Unlike the other reward requests in this file, the body carries no function id, only
	/// rewardIndex.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		stream.writeInt(this.rewardIndex);
		stream.endWriteObj(_pos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("rewardIndex");writer.sb.Append(':');writer.sb.Append(rewardIndex);writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.rewardIndex=0;
	}
	
	/// <summary>
	/// create(2) stores 2 in rewardIndex; nothing else is set.
	/// </summary>
	public static ReceiveTriggerSlotRewardRequest create(int rewardIndex)
	{
		ReceiveTriggerSlotRewardRequest re=(ReceiveTriggerSlotRewardRequest)BytesControl.createRequest(15977);
		re.rewardIndex=rewardIndex;
		return re;
	}
}

/// <summary>
/// 动物园单次转轮请求(int bet)
/// </summary>
public class TiggerSlotSpinRequest:HGameRequest
{
	/// <summary>
	/// 数据ID:15922
	/// </summary>
	public const int dataID=15922;
	
	/// <summary>
	/// 下注金额
	/// </summary>
	public int bet;
	
	public TiggerSlotSpinRequest()
	{
		_dataID=15922;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "TiggerSlotSpinRequest";
	}
	
	/// <summary>
	/// bet is written as a plain int; no check is made here for zero or negative amounts.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		stream.writeInt(this.bet);
		stream.endWriteObj(_pos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("bet");writer.sb.Append(':');writer.sb.Append(bet);writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.bet=0;
	}
	
	/// <summary>
	/// The bet argument is stored unchanged on an instance obtained for ID 15922.
	/// </summary>
	public static TiggerSlotSpinRequest create(int bet)
	{
		TiggerSlotSpinRequest re=(TiggerSlotSpinRequest)BytesControl.createRequest(15922);
		re.bet=bet;
		return re;
	}
}

/// <summary>
/// 购买持续保险箱钥匙数量(bool backTo1)
/// </summary>
public class BuyTowerTicketRequest:HGameRequest
{
	/// <summary>
	/// 数据ID:15823
	/// </summary>
	public const int dataID=15823;
	
	/// <summary>
	/// 是否回到第一个
	/// </summary>
	public bool backTo1;
	
	public BuyTowerTicketRequest()
	{
		_dataID=15823;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "BuyTowerTicketRequest";
	}
	
	/// <summary>
	/// The body is a single bool after the base part.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		stream.writeBoolean(this.backTo1);
		stream.endWriteObj(_pos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		// Prints "backTo1:True" or "backTo1:False".
		writer.writeTabs();writer.sb.Append("backTo1");writer.sb.Append(':');writer.sb.Append(backTo1);writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// false is the default backTo1 returns to on release.
		this.backTo1=false;
	}
	
	public static BuyTowerTicketRequest create(bool backTo1)
	{
		BuyTowerTicketRequest re=(BuyTowerTicketRequest)BytesControl.createRequest(15823);
		re.backTo1=backTo1;
		return re;
	}
}

/// <summary>
/// 领取持续保险箱奖励(int index)
/// </summary>
public class ReceiveRewardTowerRequest:HGameRequest
{
	/// <summary>
	/// 数据ID:15872
	/// </summary>
	public const int dataID=15872;
	
	/// <summary>
	/// 领取第几个钥匙的奖励
	/// </summary>
	public int index;
	
	public ReceiveRewardTowerRequest()
	{
		_dataID=15872;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ReceiveRewardTowerRequest";
	}
	
	/// <summary>
	/// The body is the single int index after the base part.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		stream.writeInt(this.index);
		stream.endWriteObj(_pos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("index");writer.sb.Append(':');writer.sb.Append(index);writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.index=0;
	}
	
	/// <summary>
	/// The index is stored as given, with no range check.
	/// </summary>
	public static ReceiveRewardTowerRequest create(int index)
	{
		ReceiveRewardTowerRequest re=(ReceiveRewardTowerRequest)BytesControl.createRequest(15872);
		re.index=index;
		return re;
	}
}

/// <summary>
/// 领取指定功能的充宝箱所有奖励(int funcId)
/// </summary>
public class BuyAllTreasureRewardRequest:HGameRequest
{
	/// <summary>
	/// 数据ID:15938
	/// </summary>
	public const int dataID=15938;
	
	/// <summary>
	/// 领取所有奖励的功能功
	/// </summary>
	public int funcId;
	
	public BuyAllTreasureRewardRequest()
	{
		_dataID=15938;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "BuyAllTreasureRewardRequest";
	}
	
	/// <summary>
	/// The body is the single int funcId after the base part.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		stream.writeInt(this.funcId);
		stream.endWriteObj(_pos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("funcId");writer.sb.Append(':');writer.sb.Append(funcId);writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.funcId=0;
	}
	
	/// <summary>
	/// The function id is stored as given on an instance obtained for ID 15938.
	/// </summary>
	public static BuyAllTreasureRewardRequest create(int funcId)
	{
		BuyAllTreasureRewardRequest re=(BuyAllTreasureRewardRequest)BytesControl.createRequest(15938);
		re.funcId=funcId;
		return re;
	}
}

/// <summary>
/// 请求充宝箱标准奖励(int funcId,int rewardIndex,bool isVip)
/// </summary>
public class BuyTreasureRewardRequest:HGameRequest
{
	/// <summary>
	/// 数据ID:15939
	/// </summary>
	public const int dataID=15939;
	
	/// <summary>
	/// 领取奖励的功能Id
	/// </summary>
	public int funcId;
	
	/// <summary>
	/// 领取奖励的索引
	/// </summary>
	public int rewardIndex;
	
	/// <summary>
	/// 是否领取Vip奖励
	/// </summary>
	public bool isVip;
	
	public BuyTreasureRewardRequest()
	{
		_dataID=15939;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "BuyTreasureRewardRequest";
	}
	
	/// <summary>
	/// Order is funcId, rewardIndex, isVip: the two ints come before the bool.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		stream.writeInt(this.funcId);
		stream.writeInt(this.rewardIndex);
		stream.writeBoolean(this.isVip);
		stream.endWriteObj(_pos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("funcId");writer.sb.Append(':');writer.sb.Append(funcId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("rewardIndex");writer.sb.Append(':');writer.sb.Append(rewardIndex);writer.writeEnter();
		// isVip prints as True or False.
		writer.writeTabs();writer.sb.Append("isVip");writer.sb.Append(':');writer.sb.Append(isVip);writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.funcId=0;
		this.rewardIndex=0;
		this.isVip=false;
	}
	
	/// <summary>
	/// create(3, 0, true) yields a body of the ints 3 and 0 followed by a true bool.
	/// </summary>
	public static BuyTreasureRewardRequest create(int funcId,int rewardIndex,bool isVip)
	{
		BuyTreasureRewardRequest re=(BuyTreasureRewardRequest)BytesControl.createRequest(15939);
		re.funcId=funcId;
		re.rewardIndex=rewardIndex;
		re.isVip=isVip;
		return re;
	}
}

/// <summary>
/// 领取充宝箱奖励(bool isVip,int funcId,int rewardIndex)
/// </summary>
public class GetTreasureRewardRequest:HGameRequest
{
	/// <summary>
	/// 数据ID:15927
	/// </summary>
	public const int dataID=15927;
	
	/// <summary>
	/// 是否VIP
	/// </summary>
	public bool isVip;
	
	/// <summary>
	/// 释放功能id
	/// </summary>
	public int funcId;
	
	/// <summary>
	/// 释放索引
	/// </summary>
	public int rewardIndex;
	
	public GetTreasureRewardRequest()
	{
		_dataID=15927;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "GetTreasureRewardRequest";
	}
	
	/// <summary>
	/// The byte order is funcId, rewardIndex, isVip, the same order create takes its arguments,
	/// though isVip is declared first among the fields.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		stream.writeInt(this.funcId);
		stream.writeInt(this.rewardIndex);
		stream.writeBoolean(this.isVip);
		stream.endWriteObj(_pos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("funcId");writer.sb.Append(':');writer.sb.Append(funcId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("rewardIndex");writer.sb.Append(':');writer.sb.Append(rewardIndex);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("isVip");writer.sb.Append(':');writer.sb.Append(isVip);writer.writeEnter();
	}
	
	/// <summary>
	/// Both ints return to zero and isVip to false.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.funcId=0;
		this.rewardIndex=0;
		this.isVip=false;
	}
	
	/// <summary>
	/// Parameters follow the byte order (funcId, rewardIndex, isVip), not the field declaration
	/// order.
	/// </summary>
	public static GetTreasureRewardRequest create(int funcId,int rewardIndex,bool isVip)
	{
		GetTreasureRewardRequest re=(GetTreasureRewardRequest)BytesControl.createRequest(15927);
		re.funcId=funcId;
		re.rewardIndex=rewardIndex;
		re.isVip=isVip;
		return re;
	}
}

/// <summary>
/// 请求领取更新奖励(空协议)
/// </summary>
public class ReceiveWhatsnewRewardRequest:HGameRequest
{
	/// <summary>
	/// 数据ID:15874
	/// </summary>
	public const int dataID=15874;
	
	public ReceiveWhatsnewRewardRequest()
	{
		_dataID=15874;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ReceiveWhatsnewRewardRequest";
	}
	
	/// <summary>
	/// With no fields, the bracket opened by startWriteObj is closed at once, so the body holds
	/// only the base part and an empty object span.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		stream.endWriteObj(_pos);
	}

	
	/// <summary>
	/// create takes no arguments; the data ID alone identifies the request. The class overrides
	/// neither toWriteDataString nor toRelease, so only the base versions of those run.
	/// </summary>
	public static ReceiveWhatsnewRewardRequest create()
	{
		ReceiveWhatsnewRewardRequest re=(ReceiveWhatsnewRewardRequest)BytesControl.createRequest(15874);
		return re;
	}
}

/// <summary>
/// 领取连胜排行榜奖励(int functionId,int rewardIndex)
/// </summary>
public class ReceiveWinningStreakRankGainRewardRequest:HGameRequest
{
	/// <summary>
	/// 数据ID:15975
	/// </summary>
	public const int dataID=15975;
	
	/// <summary>
	/// 功能Id
	/// </summary>
	public int functionId;
	
	/// <summary>
	/// 所在任务索引
	/// </summary>
	public int rewardIndex;
	
	public ReceiveWinningStreakRankGainRewardRequest()
	{
		_dataID=15975;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ReceiveWinningStreakRankGainRewardRequest";
	}
	
	/// <summary>
	/// Same two-int layout as the other reward requests: functionId then rewardIndex, distinguished
	/// by data ID 15975.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		stream.writeInt(this.functionId);
		stream.writeInt(this.rewardIndex);
		stream.endWriteObj(_pos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("functionId");writer.sb.Append(':');writer.sb.Append(functionId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("rewardIndex");writer.sb.Append(':');writer.sb.Append(rewardIndex);writer.writeEnter();
	}
	
	/// <summary>
	/// Both ints return to zero after the base release.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.functionId=0;
		this.rewardIndex=0;
	}
	
	/// <summary>
	/// The arguments are stored as given, with no check on either value.
	/// </summary>
	public static ReceiveWinningStreakRankGainRewardRequest create(int functionId,int rewardIndex)
	{
		ReceiveWinningStreakRankGainRewardRequest re=(ReceiveWinningStreakRankGainRewardRequest)BytesControl.createRequest(15975);
		re.functionId=functionId;
		re.rewardIndex=rewardIndex;
		return re;
	}
}
