/*
 * Extends ClientOfflineWorkData with funcId and nodeLevel, layering them after the base fields in
 * every operation. Read, write, copy, compare, dump and release all run the base step first, then
 * handle funcId and then nodeLevel. In the full format, the two ints sit in their own object frame
 * after the base's output. Reader and writer must therefore keep the base-first,
 * funcId-then-nodeLevel order.
 */
using ShineEngine;

public class SubGameGotNodeRewardCWData:ClientOfflineWorkData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6425;

	/// <summary>
	/// 玩法入口ID
	/// </summary>
	public int funcId;
	/// <summary>
	/// 当前节点等级
	/// </summary>
	public int nodeLevel;

	/** 构造函数 */
	public SubGameGotNodeRewardCWData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "SubGameGotNodeRewardCWData";
	}

	/** 从输入流读取(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// The frame opened here covers only funcId and nodeLevel. endReadObj gets this len back
		// once both have been read.
		int len=stream.startReadObj();

		funcId=stream.readInt();
		nodeLevel=stream.readInt();

		stream.endReadObj(len);
	}

	/** 写入到输出流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int pos=stream.startWriteObj();

		stream.writeInt(funcId);
		stream.writeInt(nodeLevel);

		stream.endWriteObj(pos);
	}

	/** 从输入流读取(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		funcId=stream.readInt();
		nodeLevel=stream.readInt();
	}

	/** 写入到输出流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeInt(funcId);
		stream.writeInt(nodeLevel);
	}

	/** 复制(潜拷贝)(服务器用) */
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);

		// Base fields are copied even when the argument is another type, because the type check
		// comes after base.toShadowCopy.
		if(!(data is SubGameGotNodeRewardCWData))
			return;
		
		SubGameGotNodeRewardCWData mdata=(SubGameGotNodeRewardCWData)data;

		funcId=mdata.funcId;
		nodeLevel=mdata.nodeLevel;
	}

	/** 复制(深拷贝)(服务器用) */
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is SubGameGotNodeRewardCWData))
			return;
		
		SubGameGotNodeRewardCWData mdata=(SubGameGotNodeRewardCWData)data;

		funcId=mdata.funcId;
		nodeLevel=mdata.nodeLevel;
	}

	/** 数据是否一致(服务器用) */
	protected override bool toDataEquals(BaseData data)
	{
		// Any base mismatch returns false without funcId or nodeLevel being compared.
		if(!base.toDataEquals(data))
		{
			return false;
		}

		SubGameGotNodeRewardCWData mData=(SubGameGotNodeRewardCWData)data;

		if(funcId!=mData.funcId)
			return false;

		if(nodeLevel!=mData.nodeLevel)
			return false;

		return true;
	}

	/** 写入数据字符串(服务器用) */
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();writer.sb.Append("funcId");writer.sb.Append(':');writer.sb.Append(funcId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("nodeLevel");writer.sb.Append(':');writer.sb.Append(nodeLevel);writer.writeEnter();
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

		// Both ints go to 0 after the base reset.
		funcId=0;
		nodeLevel=0;
	}
}
