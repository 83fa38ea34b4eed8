/*
 * Decodes a refresh-order message into a function id and an int-keyed map of
 * DreamFloristOrderData. On execute it passes both to hme.dreamFlorist.OnRefreshOrderResponse.
 * toReadBytesFull fills the fields from the stream, toWriteDataString renders them as indented
 * text, and toRelease zeroes them. Reading reuses an existing map, while release drops the
 * reference.
 */
using System.Collections.Concurrent;
using ShineEngine;

/// <summary>
/// 订单刷新结果
/// </summary>
[Hotfix]
[Robot]
public class DreamFloristOrderRefreshResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public new const int dataID=15622;

	public int funcId;

	/// <summary>
	/// Filled by toReadBytesFull, where each key is followed by the order decoded right after it. A
	/// value is null when the stream yields no object.
	/// </summary>
	public IntObjectMap<DreamFloristOrderData> refreshOrder;

	public DreamFloristOrderRefreshResponse()
	{
		// Stamps the instance with this class's dataID constant, which hides the base one through
		// new.
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名(反射用)
	/// </summary>
	public override string getDataClassName()
	{
		return "DreamFloristOrderRefreshResponse";
	}

	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// The position returned here goes back to endReadObj after the last field. Every field
		// read sits between the two calls, in the order the sender wrote them.
		int _startPos=stream.startReadObj();
		
		funcId=(int)stream.readInt();
		
		// Entry count for the map. With 0 the loop runs no times and the map ends up empty but not
		// null.
		int _len=stream.readLen();
		
		// An existing map is cleared and grown to hold _len entries instead of being replaced, so
		// anything holding this map sees the new contents.
		if(refreshOrder!=null)
		{
			refreshOrder.clear();
			refreshOrder.ensureCapacity(_len);
		}
		else
		{
			refreshOrder=new IntObjectMap<DreamFloristOrderData>(_len);
		}
		
		IntObjectMap<DreamFloristOrderData> tempMap13=refreshOrder;
		
		// Counts down only to repeat _len times. Because i is not used, entries are taken in
		// stream order.
		for(int i=_len-1;i>=0;--i)
		{
			int k;
			DreamFloristOrderData v;
			
			BaseData _tempData;
			
			// Each entry is a key followed by a full data object, and the reads must keep that
			// order.
			k=stream.readInt();
			
			_tempData=stream.readDataFullNotNull();
			
			//do
			
			if(_tempData!=null)
			{
				// An object already of the expected type is used as is. Otherwise a new
				// DreamFloristOrderData is filled from it through shadowCopy, after
				// throwTypeReadError is called when its type is not a base of
				// DreamFloristOrderData.
				if(_tempData is DreamFloristOrderData)
				{
					v=(DreamFloristOrderData)_tempData;
				}
				else
				{
					v=new DreamFloristOrderData();
					if(!(_tempData.GetType().IsAssignableFrom(typeof(DreamFloristOrderData))))
						stream.throwTypeReadError(typeof(DreamFloristOrderData),_tempData.GetType());
					
					v.shadowCopy(_tempData);
				}
			}
			else
			{
				v=null;
			}
			
			//doEnd
			tempMap13.put(k,v);
		}
		
		stream.endReadObj(_startPos);
	}

	/// <summary>
	/// 写入字符串形式
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("refreshOrder");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,DreamFloristOrderData>");
		if(refreshOrder!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(refreshOrder.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!(refreshOrder.isEmpty()))
			{
				// Key slots equal to the free value are treated as unused and skipped below.
				int _freeValue=refreshOrder.getFreeValue();
				int[] tempKeys=refreshOrder.getKeys();
				DreamFloristOrderData[] tempValues=refreshOrder.getValues();
				DreamFloristOrderData v;
				
				// Walks the raw slot arrays from the end, so entries print in reversed slot order
				// rather than key order.
				for(int i=tempKeys.Length-1;i>=0;--i)
				{
					int k=tempKeys[i];
					
					if(k != _freeValue)
					{
						v=tempValues[i];
						
						writer.writeTabs();
						writer.sb.Append(k);
						writer.sb.Append(':');
						
						if(v!=null)
						{
							v.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("DreamFloristOrderData=null");
						}
						
						writer.writeEnter();
					}
				}
			}
			
			writer.writeRightBrace();
		}
		else
		{
			// A null map prints as refreshOrder:Map<int,DreamFloristOrderData>=null.
			writer.sb.Append("=null");
		}
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.funcId = 0;
		// The map is dropped rather than cleared, so the next toReadBytesFull builds a new one.
		this.refreshOrder = null;
	}

	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		// The map is handed over as the same object this message holds.
		hme.dreamFlorist.OnRefreshOrderResponse(funcId,refreshOrder);
	}
}
