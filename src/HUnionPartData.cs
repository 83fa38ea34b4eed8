/*
 * Extends UnionPartData with no fields of its own; its full byte form writes the base fields
 * first, then an empty versioned object block for this level.
 */
using System;
using ShineEngine;

/// <summary>
/// 公会自定义协议体(auto create)
/// </summary>
public class HUnionPartData:UnionPartData
{
	/// <summary>
	/// Hides the base class's dataID constant.
	/// </summary>
	public new const int dataID=13128;
	
	public HUnionPartData()
	{
		_dataID=13128;
	}
	
	public override String getDataClassName()
	{
		return "HUnionPartData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _version_=stream.startReadObj();
		
		stream.endReadObj(_version_);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _version_=stream.startWriteObj();
		
		stream.endWriteObj(_version_);
	}
}
