/*
 * Decodes a golf activity message: a function id, one GolfOneData, and a map from int keys to
 * GolfOneData. They come in that order on the wire, even though the map field is declared first.
 * Each nested object goes through the same type check and shadow-copy fallback. The map reuses its
 * previous instance when one is present. The debug text prints the map's size and then each
 * occupied entry.
 */
using ShineEngine;

/** 活动数据返回 */
public class InitGolfResponse : HGameResponse
{
	/** 功能活动id */
	public int funcId;
	/** 当前活动数据(null未开启) */
	public ShineEngine.IntObjectMap<GolfOneData> functionDataMap;
	/// <summary>
	/// Read from the stream before functionDataMap, and null when the stream yields no object.
	/// </summary>
	public GolfOneData golfOneDO;
	
	public InitGolfResponse()
	{
		_dataID=InitGolfResponse.dataID;
	}
	
	public override string getDataClassName()
	{
		return "InitGolfResponse";
	}
		
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		funcId=stream.readInt();
		
		{
			// An object whose type is a base of GolfOneData is copied into a fresh GolfOneData;
			// any unrelated type triggers throwTypeReadError.
			BaseData v=stream.readDataFullNotNull();
			
			if(v!=null)
			{
				if(v is GolfOneData)
					golfOneDO=(GolfOneData)v;
				else
				{
					golfOneDO=new GolfOneData();
					
					if(!v.GetType().IsAssignableFrom(typeof(GolfOneData)))
						stream.throwTypeReadError(typeof(GolfOneData),v.GetType());
					
					golfOneDO.shadowCopy(v);
				}
			}
			else
			{
				golfOneDO=null;
			}
		}
		
		{
			int len=stream.readLen();
			
			// A reused map is cleared and given room for len entries; a new map is sized to len up
			// front.
			if(functionDataMap!=null)
			{
				functionDataMap.clear();
				functionDataMap.ensureCapacity(len);
			}
			else
			{
				functionDataMap=new IntObjectMap<GolfOneData>(len);
			}
			
			IntObjectMap<GolfOneData> v=functionDataMap;
			
			// Each of the len entries is an int key followed by a full object, read with the same
			// type checks as golfOneDO.
			for(int i=len-1;i>=0;--i)
			{
				int k;
				GolfOneData v2;
				
				k=stream.readInt();
				
				{
					BaseData v3=stream.readDataFullNotNull();
					
					if(v3!=null)
					{
						if(v3 is GolfOneData)
							v2=(GolfOneData)v3;
						else
						{
							v2=new GolfOneData();
							
							if(!v3.GetType().IsAssignableFrom(typeof(GolfOneData)))
								stream.throwTypeReadError(typeof(GolfOneData),v3.GetType());
							
							v2.shadowCopy(v3);
						}
					}
					else
					{
						v2=null;
					}
				}
				
				v.put(k,v2);
			}
		}
		
		stream.endReadObj(_objLen);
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
		writer.sb.Append("golfOneDO");
		writer.sb.Append(':');
		
		if(golfOneDO!=null)
		{
			golfOneDO.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("GolfOneData=null");
		}
		
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("functionDataMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,GolfOneData>");
		
		if(functionDataMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(functionDataMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			
			writer.writeLeftBrace();
			
			if(!functionDataMap.isEmpty())
			{
				// keys and values are parallel slot arrays indexed by the same i. A key equal to
				// the free value marks an empty slot, and its value is not read.
				int nence=functionDataMap.getFreeValue();
				int[] keys=functionDataMap.getKeys();
				GolfOneData[] values=functionDataMap.getValues();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					int val0=keys[i];
					
					if(val0!=nence)
					{
						GolfOneData val1=values[i];
						
						writer.writeTabs();
						writer.sb.Append(val0);
						writer.sb.Append(':');
						
						if(val1!=null)
						{
							val1.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("GolfOneData=null");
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
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		funcId=0;
		golfOneDO=null;
		functionDataMap=null;
	}
	
	protected override void execute()
	{
	}
	
	public const int dataID=15476;
}
