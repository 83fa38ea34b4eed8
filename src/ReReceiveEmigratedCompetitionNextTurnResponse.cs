/*
 * Decodes a next-turn response of functionId and one EmigratedCompetitionData object, and on
 * execute passes both to hme.emigratedCompetition.onNextTurnActivityResponse. The nested object is
 * read as a full data object and converted to the expected type when needed. toRelease drops it.
 */
using System.Collections.Concurrent;
using ShineEngine;

/// <summary>
/// 进入下一轮
/// </summary>
[Hotfix]
[Robot]
public class ReReceiveEmigratedCompetitionNextTurnResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public new const int dataID=15566;

	public int functionId;

	public EmigratedCompetitionData nextTurnData;

	public ReReceiveEmigratedCompetitionNextTurnResponse()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名(反射用)
	/// </summary>
	public override string getDataClassName()
	{
		return "ReReceiveEmigratedCompetitionNextTurnResponse";
	}

	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		functionId=(int)stream.readInt();
		
		BaseData _tempData;
		// The nested object is first read as a generic BaseData, so its concrete type is only
		// known afterwards.
		_tempData=stream.readDataFullNotNull();
		
		//do
		
		if(_tempData!=null)
		{
			// An object already of the expected type is kept as is. Otherwise a new
			// EmigratedCompetitionData is filled from it through shadowCopy, after
			// throwTypeReadError is called when its type is not a base of
			// EmigratedCompetitionData.
			if(_tempData is EmigratedCompetitionData)
			{
				nextTurnData=(EmigratedCompetitionData)_tempData;
			}
			else
			{
				nextTurnData=new EmigratedCompetitionData();
				if(!(_tempData.GetType().IsAssignableFrom(typeof(EmigratedCompetitionData))))
					stream.throwTypeReadError(typeof(EmigratedCompetitionData),_tempData.GetType());
				
				nextTurnData.shadowCopy(_tempData);
			}
		}
		else
		{
			// A null object leaves nextTurnData null, which execute passes on unchanged.
			nextTurnData=null;
		}
		
		//doEnd
		
		stream.endReadObj(_startPos);
	}

	/// <summary>
	/// 写入字符串形式
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(functionId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("nextTurnData");
		writer.sb.Append(':');
		if(nextTurnData!=null)
		{
			nextTurnData.writeDataString(writer);
		}
		else
		{
			// A null value prints as nextTurnData:EmigratedCompetitionData=null.
			writer.sb.Append("EmigratedCompetitionData=null");
		}
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.functionId = 0;
		this.nextTurnData = null;
	}

	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		
		hme.emigratedCompetition.onNextTurnActivityResponse(functionId, nextTurnData);
	}
}
