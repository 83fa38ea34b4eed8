/*
 * Decodes a player id and a map from int keys to BuildingData. Each decoded value is type-checked,
 * and a related type is copied into a BuildingData. Execute invokes no handler, so the decoded
 * data is reachable only through the fields. Release drops the map to null, so a later read builds
 * a new one.
 */
using ShineEngine;

/// <summary>
/// 获取玩家楼层列表返回
/// </summary>
public class ReGetPlayerFloorListResponse:HGameResponse
{
	public const int dataID=15353;

	/** 玩家ID */
	public long playerID;

	/** 楼层列表 */
	public IntObjectMap<BuildingData> floorMap;

	public ReGetPlayerFloorListResponse()
	{
		_dataID=15353;
	}

	protected override void execute()
	{
	}

	public override string getDataClassName()
	{
		return "ReGetPlayerFloorListResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off_=stream.startReadObj();

		playerID=stream.readLong();

		int floorMap_len=stream.readLen();

		if(this.floorMap!=null)
		{
			this.floorMap.clear();

			this.floorMap.ensureCapacity(floorMap_len);
		}
		else
		{
			// A new map is sized from the wire length up front. An existing map is cleared and
			// grown instead.
			this.floorMap=new IntObjectMap<BuildingData>(floorMap_len);
		}

		IntObjectMap<BuildingData> floorMap_objT=(IntObjectMap<BuildingData>)this.floorMap;

		// Each pass reads one int key and then one full data object. The counter only sets how
		// many pairs are read.
		for(int floorMap_i=floorMap_len-1;floorMap_i>=0;--floorMap_i)
		{
			int floorMap_objK=stream.readInt();

			BuildingData floorMap_objV;
			BaseData floorMap_objV_1=stream.readDataFullNotNull();
			if(floorMap_objV_1!=null)
			{
				// A BuildingData, or any subclass of it, is stored as is.
				if(floorMap_objV_1 is BuildingData)
				{
					floorMap_objV=(BuildingData)floorMap_objV_1;
				}
				else
				{
					floorMap_objV=new BuildingData();

					// At this point the decoded object is not a BuildingData. Only a base type of
					// BuildingData passes this test and has its fields shadow-copied into the new
					// instance. Any other type goes to throwTypeReadError.
					if(!floorMap_objV_1.GetType().IsAssignableFrom(typeof(BuildingData)))
					{
						stream.throwTypeReadError(typeof(BuildingData),floorMap_objV_1.GetType());
					}

					floorMap_objV.shadowCopy(floorMap_objV_1);
				}
			}
			else
			{
				// A null value is still stored under its key rather than skipped.
				floorMap_objV=null;
			}

			floorMap_objT.put(floorMap_objK,floorMap_objV);
		}

		stream.endReadObj(_off_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs(); writer.sb.Append("playerID"); writer.sb.Append(':'); writer.sb.Append(playerID); writer.writeEnter();
		// Prints key:value pairs from the raw arrays, skipping slots whose key equals
		// getFreeValue(). A null value is written as BuildingData=null.
		writer.writeTabs(); writer.sb.Append("floorMap"); writer.sb.Append(':'); writer.sb.Append("Map<int,BuildingData>"); if(this.floorMap!=null) {int floorMap_len=this.floorMap.size(); writer.sb.Append('('); writer.sb.Append(floorMap_len); writer.sb.Append(')'); writer.writeEnter(); writer.writeLeftBrace(); if(!this.floorMap.isEmpty()) {int floorMap_v=floorMap.getFreeValue(); int[] floorMap_ks=floorMap.getKeys(); BuildingData[] floorMap_vs=floorMap.getValues(); for(int floorMap_k=floorMap_ks.Length-1;floorMap_k>=0;--floorMap_k){int floorMap_k1=(int)floorMap_ks[floorMap_k]; if(floorMap_k1!=floorMap_v){BuildingData floorMap_v1=(BuildingData)floorMap_vs[floorMap_k]; writer.writeTabs(); writer.sb.Append(floorMap_k1); writer.sb.Append(':'); if(floorMap_v1!=null){floorMap_v1.writeDataString(writer);} else { writer.sb.Append("BuildingData=null");} writer.writeEnter();}}} writer.writeRightBrace();} else { writer.sb.Append("=null");} writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		playerID=0L;

		this.floorMap=null;
	}
}
