/*
 * Holds a single funcId as a client offline work record and serializes, copies, compares and
 * prints it after the ClientOfflineWorkData base fields. The full byte form wraps the integer in
 * startReadObj/endReadObj bookkeeping while the simple form writes the bare value, so a stream
 * must be read in the same form it was written.
 */
using System.Runtime.CompilerServices;
using ShineEngine;
/// <summary>
/// 回复问卷
/// </summary>
public class MultiCoreQuestionnaireCWData:ClientOfflineWorkData
{
	public const int dataID=6442;
	
	///<summary>
	///方案id
	///</summary>
	public int funcId;
	
	public MultiCoreQuestionnaireCWData()
	{
		// Stores this class's type number in _dataID.
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "MultiCoreQuestionnaireCWData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _numField=stream.startReadObj();
		
		funcId=stream.readInt();
		
		stream.endReadObj(_numField);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _numField=stream.startWriteObj();
		
		stream.writeInt(funcId);
		
		stream.endWriteObj(_numField);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		funcId=stream.readInt();
		
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		stream.writeInt(funcId);
		
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		// For an argument of another type only the base copy has run, and funcId is left
		// unchanged.
		if (!(data is MultiCoreQuestionnaireCWData))
			return;
		
		MultiCoreQuestionnaireCWData mata=(MultiCoreQuestionnaireCWData)data;
		
		funcId=mata.funcId;
		
	}
	
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		if (!(data is MultiCoreQuestionnaireCWData))
			return;
		
		MultiCoreQuestionnaireCWData mata=(MultiCoreQuestionnaireCWData)data;
		
		funcId=mata.funcId;
		
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		// The cast relies on base.toDataEquals having returned true first.
		MultiCoreQuestionnaireCWData mata=(MultiCoreQuestionnaireCWData)data;
		
		if(funcId!=mata.funcId)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		;
	}
	
	public override void initDefault()
	{
		base.initDefault();
		
		
	}
	
	/** 释放 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Release resets funcId to zero for pooled reuse.
		funcId=0;
		
	}
}
