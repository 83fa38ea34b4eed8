/*
 * Decodes a list of brief community records and broadcasts it through hme.dispatch under
 * CommunityGetSimpleList. toReadBytesFull reads a count and then that many polymorphic records,
 * reusing an existing list when one is present. toWriteDataString prints the count and each
 * indexed entry, and toRelease drops the list reference.
 */
using ShineEngine;

/// <summary>
/// 响应(重新获取一组社团的简要信息)
/// </summary>
public class ReGetCommunityListResponse:HGameResponse
{
	public const int dataID=15570;

	/** 简要列表 */
	public SList<CommunitySimpleData> communitySimpleList;

	public ReGetCommunityListResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReGetCommunityListResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _startPos=stream.startReadObj();
		
		// The element count comes before the elements; a count of zero leaves an empty list that
		// is still dispatched.
		int _len2=stream.readLen();
		
		// A list left over from an earlier read is cleared and resized in place. After toRelease
		// the field is null, so the next read builds a new list.
		if(communitySimpleList!=null)
		{
			communitySimpleList.clear();
			communitySimpleList.ensureCapacity(_len2);
		}
		else
		{
			communitySimpleList=new SList<CommunitySimpleData>();
		}
		
		SList<CommunitySimpleData> _list2=this.communitySimpleList;
		// The loop counts down only so that it runs _len2 times. Each record is appended, so the
		// list order matches the stream order: with a count of 3, the first, second and third
		// reads land at indices 0, 1 and 2.
		for(int _i2=_len2-1;_i2>=0;--_i2)
		{
			CommunitySimpleData _v2;
			
			{
				BaseData _fObj=stream.readDataFullNotNull();
				
				if(_fObj!=null)
				{
					if(_fObj is CommunitySimpleData)
					{
						_v2=(CommunitySimpleData)_fObj;
					}
					else
					{
						_v2=new CommunitySimpleData();
										
						if(!_fObj.GetType().IsAssignableFrom(typeof(CommunitySimpleData)))
						{
							stream.throwTypeReadError(typeof(CommunitySimpleData),_fObj.GetType());
						}
										
						_v2.shadowCopy(_fObj);
					}
				}
				else
				{
					// A null entry is still appended, so the list keeps one slot for each record
					// read.
					_v2=null;
				}
			};
			
			_list2.add(_v2);
		}
		
		stream.endReadObj(_startPos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("communitySimpleList");
		writer.sb.Append(':');
		// The debug layout is the type label, then the count in parentheses, then one
		// "index:value" line per element inside braces. When there is no list, it prints "=null"
		// instead.
		writer.sb.Append("List<CommunitySimpleData>");
		if(communitySimpleList!=null)
		{
			SList<CommunitySimpleData> _list2=this.communitySimpleList;
			int _len2=_list2.size();
			writer.sb.Append('(');
			writer.sb.Append(_len2);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			CommunitySimpleData _v2;
			
			for(int _i2=0;_i2<_len2;++_i2)
			{
				_v2=_list2.get(_i2);
				
				writer.writeTabs();
				writer.sb.Append(_i2);
				writer.sb.Append(':');
				if(_v2!=null)
				{
					_v2.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("CommunitySimpleData=null");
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

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		communitySimpleList=null;
	}

	protected override void execute()
	{
		hme.dispatch(EventName.CommunityGetSimpleList, this.communitySimpleList);
	}
}
