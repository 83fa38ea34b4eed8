/*
 * Reacts to a server notice carrying an operations-activity tier id by starting a purchase when
 * the tier's config calls for it. No other client state changes for other currency types.
 */
using System;
using ShineEngine;

/// <summary>
/// 运营活动通知购买(s->c)
/// </summary>
public class FuncOperationsActivity1CheckSuccessResponse : HGameResponse
{
	public const int dataID=15334;

	///<summary>
	/// 档位id
	///</summary>
	public int id;

	public FuncOperationsActivity1CheckSuccessResponse()
	{
		_dataID=dataID;
	}

	/** 获取数据类名 */
	public override String getDataClassName()
	{
		return "FuncOperationsActivity1CheckSuccessResponse";
	}

	/** 读取字节流(完整版)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _e_=stream.startReadObj();
		id=stream.readInt();//Client接收服务器--档位id
		stream.endReadObj(_e_);
	}

	/// <summary>
	/// 写到数据流（debug用）
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs(); writer.sb.Append("id"); writer.sb.Append(':'); writer.sb.Append(id); writer.writeEnter();
	}

	/** 执行 */
	protected override void execute()
	{
		// The config is looked up by the received id. Only tiers whose shopCurrencyType is 2
		// record the id on the player's hbag and call HGameC.purchase.Purchase with the config's
		// productId and the extra arguments shown. In the callback, event 685 is dispatched with
		// result.Result only for function types 674, 688 or 689; for any other type the result is
		// ignored.
		GOperationsActivity1Config me=GOperationsActivity1Config.getG(id);
		if(me.shopCurrencyType==2)
		{
			HGameC.player.hbag.SetOperationsActivity1Id(id);
			HGameC.purchase.Purchase(me.productId,(result) => 
			{
				if(me.functionType==674 || me.functionType==688 || me.functionType==689)
				{
					HGameC.player.dispatch(685,result.Result);
				}
			},me.id,0,"",id,-1,"");
		}
	}

	/** 释放 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		id=0;
	}
}
