/*
 * Decodes the reply to opening a DIY-collect gift box, including the server's full map of free-box
 * usage. It then stores that map on the local function data and dispatches an event carrying
 * funcId, success, boxId and rewardId. When the open succeeded and the box config's consumable key
 * is 10, execute first decides whether this open was paid and, if it was, logs the cost. The
 * fields are read in the order funcId, boxId, success, the map, then rewardId.
 */
using System;
using ShineEngine;

/// <summary>
/// 打开宝箱返回(关联:13606)
/// </summary>
public class DIYCollectOpenGiftResultResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=15606;
	
	/// <summary>
	/// 功能ID
	/// </summary>
	public int funcId;
	
	/// <summary>
	/// 宝箱Id
	/// </summary>
	public int boxId;
	
	/// <summary>
	/// 包裹Id map
	/// </summary>
	public IntObjectMap<IntLongData> freeBoxMap;
	
	/// <summary>
	/// 物品id
	/// </summary>
	public int rewardId;
	
	/// <summary>
	/// 是否成功
	/// </summary>
	public bool success;
	
	public DIYCollectOpenGiftResultResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "DIYCollectOpenGiftResultResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		funcId=stream.readInt();
		
		boxId=stream.readInt();
		
		success=stream.readBoolean();
		
		{
			// The map arrives as a length followed by that many key/value pairs. An existing map
			// is cleared and sized for len instead of being replaced, so the same object is
			// refilled on each read.
			int len=stream.readLen();
			
			if(freeBoxMap!=null)
			{
				freeBoxMap.clear();
				freeBoxMap.ensureCapacity(len);
			}
			else
			{
				freeBoxMap=new IntObjectMap<IntLongData>(len);
			}
			
			IntObjectMap<IntLongData> freeBoxMap_=freeBoxMap;
			
			int k2;
			
			for(int i=len-1;i>=0;--i)
			{
				IntLongData v1;
				
				k2=stream.readInt();
				
				// A value of another type is copied field by field into a new IntLongData through
				// shadowCopy. Unless its type is a base type of IntLongData, throwTypeReadError is
				// called first. A null value is stored as null under its key.
				BaseData v3=stream.readDataFullNotNull();
				
				if(v3!=null)
				{
					if(v3 is IntLongData)
					{
						v1=(IntLongData)v3;
					}
					else
					{
						v1=new IntLongData();
						
						if(!v3.GetType().IsAssignableFrom(typeof(IntLongData)))
						{
							stream.throwTypeReadError(typeof(IntLongData),v3.GetType());
						}
						
						v1.shadowCopy(v3);
					}
				}
				else
				{
					v1=null;
				}
				
				freeBoxMap_.put(k2,v1);
			}
		}
		
		rewardId=stream.readInt();
		
		stream.endReadObj(_startPos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("boxId");
		writer.sb.Append(':');
		writer.sb.Append(boxId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("success");
		writer.sb.Append(':');
		writer.sb.Append(success);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("freeBoxMap");
		writer.sb.Append(':');
		
		writer.sb.Append("Map<int,IntLongData>");
		
		if(freeBoxMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(freeBoxMap.size());
			writer.sb.Append(')');
			
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!freeBoxMap.isEmpty())
			{
				// Empty slots in the key table hold the map's free value, so only keys that differ
				// from it are printed. The table is walked from its end, so the output follows
				// table layout, not insertion order.
				int freeKey2=freeBoxMap.getFreeValue();
				int[] table;
				IntLongData[] values;
				IntLongData values2;
				int k2;
				
				table=freeBoxMap.getKeys();
				values=freeBoxMap.getValues();
				
				for(int i=table.Length-1;i>=0;--i)
				{
					if((k2=table[i])!=freeKey2)
					{
						values2=values[i];
						
						writer.writeTabs();
						writer.sb.Append(k2);
						writer.sb.Append(':');
						
						if(values2!=null)
						{
							values2.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("IntLongData=null");
						}
						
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
		
		writer.writeTabs();
		writer.sb.Append("rewardId");
		writer.sb.Append(':');
		writer.sb.Append(rewardId);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		funcId=0;
		boxId=0;
		success=false;
		freeBoxMap=null;
		rewardId=0;
	}
	
	protected override void execute()
	{
		// data comes from the function map by funcId and is used both inside the try and after it.
		DiyCollectData data = hme.diyCollect.getHPartData().funcDataMap.get(funcId);
		try
		{
			var cfg = GDiyCollectionBoxConfig.getG(boxId);
			if(success && cfg.consumables.key == 10)
			{
				// Free use is judged against the map still held locally, before it is replaced
				// below. With no entry, the open is free if freeNum is above 0; otherwise it is
				// free only if the recorded count get.key is below freeNum. Example: freeNum 3 and
				// get.key 3 make a paid open, which is logged.
				IntLongData get = data.freeBoxMap.get(cfg.id);
				bool isFree = false;
				if(null == get && cfg.freeNum > 0)
				{
					isFree = true;
				}
				else if(null != get && get.key < cfg.freeNum)
				{
					isFree = true;
				}
				
				if(!isFree)
				{
					hme.hrole.CloverCostLog("diycollection_openpack",cfg.consumables.value,((Player)hme).role.getCurrency( cfg.consumables.key));
				}
			}
		}
		catch(Exception e)
		{
			// An exception from the config lookup or the cost logging is only logged, so the map
			// update and the event below still run.
			Ctrl.localLogError(e);
		}

		// Replaces the local map with the server's copy whatever success is. This must follow the
		// free check above, which reads the old map.
		data.freeBoxMap = freeBoxMap;
		
		me.dispatch(GameEventType.LotteryDiyOpenGiftBox,new object[]{funcId,success,boxId,rewardId});
	}
}
