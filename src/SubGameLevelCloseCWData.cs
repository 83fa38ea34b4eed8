/*
 * Adds funcId and an operate value to ClientOfflineWorkData, with each method running the base
 * step first and then handling funcId before operate. The full stream format puts the two ints in
 * a separate object frame after the base's bytes. The simple format writes them straight after the
 * base fields. The full and simple methods must therefore be paired and keep the same order.
 */
using ShineEngine;

public class SubGameLevelCloseCWData:ClientOfflineWorkData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6423;

	/// <summary>
	/// 玩法入口ID
	/// </summary>
	public int funcId;
	/// <summary>
	/// 操作类型
	/// </summary>
	public int operate;

	/** 构造函数 */
	public SubGameLevelCloseCWData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "SubGameLevelCloseCWData";
	}

	/** 从输入流读取(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// The len from startReadObj must be passed to endReadObj after operate is read, pairing
		// with startWriteObj/endWriteObj in toWriteBytesFull.
		int len=stream.startReadObj();

		funcId=stream.readInt();
		operate=stream.readInt();

		stream.endReadObj(len);
	}

	/** 写入到输出流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int pos=stream.startWriteObj();

		stream.writeInt(funcId);
		stream.writeInt(operate);

		stream.endWriteObj(pos);
	}

	/** 从输入流读取(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		funcId=stream.readInt();
		operate=stream.readInt();
	}

	/** 写入到输出流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeInt(funcId);
		stream.writeInt(operate);
	}

	/** 复制(潜拷贝)(服务器用) */
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);

		// The base copy has already run when a mismatched type makes this return early, so only
		// funcId and operate are left untouched.
		if(!(data is SubGameLevelCloseCWData))
			return;
		
		SubGameLevelCloseCWData mdata=(SubGameLevelCloseCWData)data;

		funcId=mdata.funcId;
		operate=mdata.operate;
	}

	/** 复制(深拷贝)(服务器用) */
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is SubGameLevelCloseCWData))
			return;
		
		SubGameLevelCloseCWData mdata=(SubGameLevelCloseCWData)data;

		funcId=mdata.funcId;
		operate=mdata.operate;
	}

	/** 数据是否一致(服务器用) */
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
		{
			return false;
		}

		// Reached only when the base fields match, and the cast needs a SubGameLevelCloseCWData.
		SubGameLevelCloseCWData mData=(SubGameLevelCloseCWData)data;

		if(funcId!=mData.funcId)
			return false;

		if(operate!=mData.operate)
			return false;

		return true;
	}

	/** 写入数据字符串(服务器用) */
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();writer.sb.Append("funcId");writer.sb.Append(':');writer.sb.Append(funcId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("operate");writer.sb.Append(':');writer.sb.Append(operate);writer.writeEnter();
	}

	/** 初始化初值 */
	public override void initDefault()
	{
		base.initDefault();
	}
	
	/** 回收到对象池 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		// After the base reset, a pooled instance starts with funcId 0 and operate 0.
		funcId=0;
		operate=0;
	}
}
