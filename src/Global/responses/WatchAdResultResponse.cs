/*
 * Response carrying one AdResultData. toReadBytesFull reads it from an object frame; any other
 * data type is shallow-copied into a fresh AdResultData. execute hands the result to the player's
 * advertise part together with a new WatchAdFinishCWData. A null result does nothing, and release
 * drops the reference.
 */
using ShineEngine;

/// <summary>
/// 观看广告结果(服务器算出的广告结果:新冷却、次数、是否有效、奖励),交给广告部件完成广告
/// </summary>
public class WatchAdResultResponse:HGameResponse
{
	/// <summary>
	/// 消息id(id:15426)
	/// </summary>
	public const int dataID=15426;
	
	/// <summary>
	/// 广告结果
	/// </summary>
	public AdResultData result;
	
	public WatchAdResultResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "WatchAdResultResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		BaseData _resultT=stream.readDataFullNotNull();
		if(_resultT!=null)
		{
			if(_resultT is AdResultData)
			{
				this.result=(AdResultData)_resultT;
			}
			else
			{
				this.result=new AdResultData();
				if(!(_resultT.GetType().IsAssignableFrom(typeof(AdResultData))))
				{
					stream.throwTypeReadError(typeof(AdResultData),_resultT.GetType());
				}
				this.result.shadowCopy(_resultT);
			}
		}
		else
		{
			this.result=null;
		}
		
		stream.endReadObj(_objLen);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("result");
		writer.sb.Append(':');
		if(this.result!=null)
		{
			this.result.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("AdResultData=null");
		}
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.result=null;
	}
	
	protected override void execute()
	{
		if(result==null)
			return;
		
		// 服务器给的结果不带观看时的参数,按版位补上广告id
		WatchAdFinishCWData data=new WatchAdFinishCWData();
		// Only adId is set, from result.adType, so every other field of data keeps its default
		// when FinishAd reads it.
		data.adId=result.adType;
		hme.advertise.FinishAd(result,data);
	}
}
