/*
 * Decodes a radar scan reply: a win flag and an optional list of optional HRadarRoleSocialData
 * entries. execute hands only the list to the RadarActivityManager singleton's
 * OnRadarScanResponse; result is not passed on. The list is null there when the sender marked it
 * absent.
 */
using ShineEngine;

/// <summary>
/// 回复响应
/// </summary>
public class ReplyRadarResponse:HGameResponse
{
	/**数据类型ID**/
	public const int dataID=15416;
	/**是否中奖**/
	public bool result;
	/**雷达战报**/
	public SList<HRadarRoleSocialData> hRadarRoleShowDOS=new SList<HRadarRoleSocialData>();
	public ReplyRadarResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ReplyRadarResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		result=stream.readBoolean();
		
		// A leading boolean says whether the list is present. If it is false, hRadarRoleShowDOS
		// becomes null rather than empty.
		if(stream.readBoolean())
		{
			int _len1=stream.readLen();
			
			// An existing list is cleared and reused. After toRelease the list is null, so the
			// read allocates a new one.
			if(hRadarRoleShowDOS!=null)
			{
				hRadarRoleShowDOS.clear();
				hRadarRoleShowDOS.ensureCapacity(_len1);
			}
			else
			{
				hRadarRoleShowDOS=new SList<HRadarRoleSocialData>();
			}
			
			SList<HRadarRoleSocialData> _list1=hRadarRoleShowDOS;
			HRadarRoleSocialData _v1;
			
			// The index runs from _len1-1 down to 0 only as a counter, and entries are appended in
			// stream order. For example, a length of 3 gives three appends, with the first one
			// read landing at index 0.
			for(int _i1=_len1 - 1;_i1 >= 0;--_i1)
			{
				// Each entry has its own presence flag. An absent entry, or a null object, is
				// still appended as null, so the list size equals the length read.
				if(stream.readBoolean())
				{
					BaseData _vo1=stream.readDataFullNotNull();
					
					if(_vo1!=null)
					{
						if(_vo1 is HRadarRoleSocialData)
						{
							_v1=(HRadarRoleSocialData)_vo1;
						}
						else
						{
							_v1=new HRadarRoleSocialData();
							
							// A base type of HRadarRoleSocialData is copied into a fresh instance
							// by shadowCopy; other types are first passed to
							// stream.throwTypeReadError.
							if(!_vo1.GetType().IsAssignableFrom(typeof(HRadarRoleSocialData)))
							{
								stream.throwTypeReadError(typeof(HRadarRoleSocialData),_vo1.GetType());
							}
							
							_v1.shadowCopy(_vo1);
						}
					}
					else
					{
						_v1=null;
					}
				}
				else
				{
					_v1=null;
				}
				
				_list1.add(_v1);
			}
		}
		else
		{
			hRadarRoleShowDOS=null;
		}
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("result");
		writer.sb.Append(':');
		writer.sb.Append(result);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("hRadarRoleShowDOS");
		writer.sb.Append(':');
		writer.sb.Append("List<HRadarRoleSocialData>");
		
		if(hRadarRoleShowDOS!=null)
		{
			SList<HRadarRoleSocialData> _list1=hRadarRoleShowDOS;
			int _len1=_list1.size();
			writer.sb.Append('(');
			writer.sb.Append(_len1);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int _i1=0;_i1 < _len1;++_i1)
			{
				HRadarRoleSocialData _v1=_list1.get(_i1);
				
				writer.writeTabs();
				writer.sb.Append(_i1);
				writer.sb.Append(':');
				
				// Null entries are kept in the list, so each one is printed as a marker under its
				// index.
				if(_v1!=null)
				{
					_v1.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("HRadarRoleSocialData=null");
				}
				
				writer.writeEnter();
			}
			
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		
		writer.writeEnter();
	}
	
	protected override void execute()
	{
		Singleton<RadarActivityManager>.Instance.OnRadarScanResponse(hRadarRoleShowDOS);
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		result=false;
		hRadarRoleShowDOS=null;
	}
}
