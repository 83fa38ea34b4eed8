/*
 * Applies a server update of an operations-activity tier's buy count and last buy time. execute
 * resolves the tier's config and picks the tool by the config's functionType. It refreshes the
 * tool and raises ActOperation1Refresh. Then it either raises ActOpera1SelfMessage or re-checks
 * the subsections and show interval, in that order.
 */
using System;
using ShineEngine;

/// <summary>
/// 刷新运营活动1次数以及间隔(s->c)
/// </summary>
public class FuncRefreshOperationsActivity1Response : HGameResponse
{
	public const int dataID=15336;

	///<summary>
	/// 业务id
	///</summary>
	public int id;

	///<summary>
	/// 购买次数
	///</summary>
	public int buyTimes;

	///<summary>
	/// 上次购买时间
	///</summary>
	public long lastBuyTime;

	public FuncRefreshOperationsActivity1Response()
	{
		_dataID=dataID;
	}

	/** 获取数据类名 */
	public override String getDataClassName()
	{
		return "FuncRefreshOperationsActivity1Response";
	}

	/** 读取字节流(完整版)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _e_=stream.startReadObj();
		id=stream.readInt();//Client接收服务器--业务id
		buyTimes=stream.readInt();//Client接收服务器--购买次数
		// lastBuyTime is a 64-bit value read with readLong after the two ints.
		lastBuyTime=stream.readLong();//Client接收服务器--上次购买时间
		stream.endReadObj(_e_);
	}

	/// <summary>
	/// 写到数据流（debug用）
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs(); writer.sb.Append("id"); writer.sb.Append(':'); writer.sb.Append(id); writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("buyTimes"); writer.sb.Append(':'); writer.sb.Append(buyTimes); writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("lastBuyTime"); writer.sb.Append(':'); writer.sb.Append(lastBuyTime); writer.writeEnter();
	}

	/** 执行 */
	protected override void execute()
	{
		GOperationsActivity1Config cfg=GOperationsActivity1Config.getG(id);
		int tp=cfg.functionType;
		// The tool is keyed by the config's functionType, not by the received id. This assumes
		// getG and getOperationsActivity1Tool both return an object, since neither result is
		// checked.
		OperationsActivity1Tool tool=hme.hfunc.getOperationsActivity1Tool(tp);
		tool.refresh(id,buyTimes,lastBuyTime);
		// The event carries the activity id that getIDByFunctionID maps from the function type,
		// not the received tier id.
		me.dispatch(GameEventType.ActOperation1Refresh,GActivityConfig.getIDByFunctionID(tp));
		// When CheckTimesIsNotZero returns false, only the self-message event is sent and the
		// subsection and interval check is skipped.
		if(!tool.CheckTimesIsNotZero())
		{
			me.dispatch(GameEventType.ActOpera1SelfMessage);
			return;
		}
		tool.OnCheckSubsectionAndRefreshShowInterval();
	}

	/** 释放 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		id=0;
		buyTimes=0;
		lastBuyTime=0;
	}
}
