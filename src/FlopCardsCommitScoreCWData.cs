/** 客户端离线工作数据(FlopCardsCommitScoreCW) */
public class FlopCardsCommitScoreCWData:ClientOfflineWorkData
{
	/** 功能ID */
	public int functionId;

	/** 分数 */
	public int score;

	/** 首轮关卡ID */
	public int levelId;
	
	/// <summary>
	/// Type identifier for this class; the constructor stores it into the inherited _dataID.
	/// </summary>
	public const int dataID=6304;

	public FlopCardsCommitScoreCWData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName(){return "FlopCardsCommitScoreCWData";}

	/** 读取字节流(完整版) */
	protected override void toReadBytesFull(ShineEngine.BytesReadStream stream)
	{
		// The base class reads its own fields first; this class's three ints follow inside a
		// separate startReadObj/endReadObj pair, so the stream holds the base block and then
		// functionId, score and levelId.
		base.toReadBytesFull(stream);

		int _off_=stream.startReadObj();

		functionId=stream.readInt();
		score=stream.readInt();
		levelId=stream.readInt();

		stream.endReadObj(_off_);
	}

	/** 写入字节流(完整版) */
	protected override void toWriteBytesFull(ShineEngine.BytesWriteStream stream)
	{
		// Mirrors the read: the base block first, then the same three ints in the same order
		// within their own wrapper.
		base.toWriteBytesFull(stream);

		int _off_=stream.startWriteObj();

		stream.writeInt(functionId);
		stream.writeInt(score);
		stream.writeInt(levelId);

		stream.endWriteObj(_off_);
	}

	/** 读取字节流(简版) */
	protected override void toReadBytesSimple(ShineEngine.BytesReadStream stream)
	{
		// In the simple form the base fields come first, then the three ints with no wrapper.
		base.toReadBytesSimple(stream);

		functionId=stream.readInt();
		score=stream.readInt();
		levelId=stream.readInt();
	}

	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(ShineEngine.BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeInt(functionId);
		stream.writeInt(score);
		stream.writeInt(levelId);
	}

	/** 复制(潜拷贝)(参数不可为空) */
	protected override void toShadowCopy(ShineEngine.BaseData data)
	{
		// base.toShadowCopy runs before the type check, so whatever it copies is copied even when
		// the source is another type, while the three ints here stay unchanged.
		base.toShadowCopy(data);
		
		if(!(data is FlopCardsCommitScoreCWData))
			return;
		
		FlopCardsCommitScoreCWData mData=(FlopCardsCommitScoreCWData)data;
		
		functionId=mData.functionId;
		score=mData.score;
		levelId=mData.levelId;
	}

	/** 复制(深拷贝)(参数不可为空) */
	protected override void toCopy(ShineEngine.BaseData data)
	{
		base.toCopy(data);
		
		if(!(data is FlopCardsCommitScoreCWData))
			return;
		
		FlopCardsCommitScoreCWData mData=(FlopCardsCommitScoreCWData)data;
		
		functionId=mData.functionId;
		score=mData.score;
		levelId=mData.levelId;
	}

	/** 该类型数据与自身类型数据做比较，返回是否相等(参数不可为空，类型需要一致) */
	protected override bool toDataEquals(ShineEngine.BaseData data)
	{
		// Base equality is checked first, and a mismatch there returns before the cast.
		if(!base.toDataEquals(data))
			return false;
		
		FlopCardsCommitScoreCWData mData=(FlopCardsCommitScoreCWData)data;
		
		if(this.functionId!=mData.functionId)
		{
			return false;
		}
		
		if(this.score!=mData.score)
		{
			return false;
		}
		
		if(this.levelId!=mData.levelId)
		{
			return false;
		}
		
		return true;
	}

	/** 转文本输出 */
	protected override void toWriteDataString(ShineEngine.DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(functionId);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("score");
		writer.sb.Append(':');
		writer.sb.Append(score);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("levelId");
		writer.sb.Append(':');
		writer.sb.Append(levelId);
		writer.writeEnter();
	}

	/** 构造函数默认值 */
	public override void initDefault()
	{
		base.initDefault();
	}
	
	/** 池化回收 */
	protected override void toRelease(ShineEngine.DataPool pool)
	{
		base.toRelease(pool);
		
		// After the base cleanup, the three ints go back to zero for pooled reuse.
		functionId=0;
		score=0;
		levelId=0;
	}
}
