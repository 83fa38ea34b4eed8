/*
 * Two server responses for the activity calendar's like feature are decoded here from a byte
 * stream into public fields, rendered as indented text for logging, and reset when the object goes
 * back to a pool. Each class holds its data ID both in a constant and in the constructor. Each
 * class reads its fields between startReadObj and endReadObj in a fixed order and clears the same
 * fields in toRelease. Both execute bodies are empty, so these responses pass data on only through
 * their fields.
 */
using ShineEngine;

public class ReReceiveActivityCalendarGiveLikeResponse:HGameResponse
{
	/// <summary>
	/// The constant and the _dataID set in the constructor hold the same value; changing one
	/// without the other makes the type's ID disagree with the ID of its instances.
	/// </summary>
	public const int dataID=15419;
	
	/// <summary>
	/// 功能ID
	/// </summary>
	public int functionId;
	
	/// <summary>
	/// 点赞成功后的处理action标志
	/// </summary>
	public bool handleFlag;
	
	/// <summary>
	/// 点赞的functionId
	/// </summary>
	public int handleFunctionId;
	
	public ReReceiveActivityCalendarGiveLikeResponse()
	{
		_dataID=15419;
	}
	
	public override string getDataClassName()
	{
		return "ReReceiveActivityCalendarGiveLikeResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// Fields are read as functionId, handleFlag, handleFunctionId; the stream carries no field
		// names, so this order must match the sender's layout.
		int _objLen=stream.startReadObj();
		
		this.functionId=stream.readInt();
		
		this.handleFlag=stream.readBoolean();
		
		this.handleFunctionId=stream.readInt();
		
		stream.endReadObj(_objLen);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(this.functionId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("handleFlag");
		writer.sb.Append(':');
		writer.sb.Append(this.handleFlag);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("handleFunctionId");
		writer.sb.Append(':');
		writer.sb.Append(this.handleFunctionId);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.functionId=0;
		
		this.handleFlag=false;
		
		this.handleFunctionId=0;
	}
	
	protected override void execute()
	{
	}
}

public class ReReceiveActivityCalendarGetLikeNumResponse:HGameResponse
{
	public const int dataID=15382;
	
	/// <summary>
	/// 功能ID
	/// </summary>
	public int functionId;
	
	/// <summary>
	/// 点赞数据
	/// </summary>
	public IntIntMap subFunctionIdLikeNumMap;
	
	public ReReceiveActivityCalendarGetLikeNumResponse()
	{
		_dataID=15382;
	}
	
	public override string getDataClassName()
	{
		return "ReReceiveActivityCalendarGetLikeNumResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		this.functionId=stream.readInt();
		
		{
			// The entry count comes first, then that many key/value int pairs. A map still held by
			// the instance is cleared and grown instead of reallocated. A count of zero gives an
			// empty map, not null.
			int _mapLen=stream.readLen();
			if(this.subFunctionIdLikeNumMap!=null)
			{
				this.subFunctionIdLikeNumMap.clear();
				this.subFunctionIdLikeNumMap.ensureCapacity(_mapLen);
			}
			else
			{
				this.subFunctionIdLikeNumMap=new IntIntMap(_mapLen);
			}
			IntIntMap _map=this.subFunctionIdLikeNumMap;
			// Counting down only sets how many pairs are read; entries are still taken in stream
			// order, and a repeated key overwrites the earlier value.
			for(int _i=_mapLen-1;_i>=0;--_i)
			{
				int _key;
				int _value;
				_key=stream.readInt();
				_value=stream.readInt();
				_map.put(_key,_value);
			}
		}
		
		

		stream.endReadObj(_objLen);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(this.functionId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("subFunctionIdLikeNumMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");
		if(this.subFunctionIdLikeNumMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(this.subFunctionIdLikeNumMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!this.subFunctionIdLikeNumMap.isEmpty())
			{
				int _freeValue=this.subFunctionIdLikeNumMap.getFreeValue();
				int[] _keys=this.subFunctionIdLikeNumMap.getKeys();
				int[] _values=this.subFunctionIdLikeNumMap.getValues();
				for(int _i=_keys.Length-1;_i>=0;--_i)
				{
					int _key=_keys[_i];
					if(_key!=_freeValue)
					{
						int _value=_values[_i];
						writer.writeTabs();
						
						writer.sb.Append(_key);
						writer.sb.Append(':');
						writer.sb.Append(_value);
						writer.writeEnter();
					}
				}
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.functionId=0;
		
		this.subFunctionIdLikeNumMap=null;
	}
	
	protected override void execute()
	{
	}
}
