/*
 * Holds one part of operations-activity state: a push timer value and an int-keyed map of
 * small-amount-one records. It converts that state to and from byte streams, copies it, compares
 * it and prints it. The full byte pair wraps the fields in a startReadObj/endReadObj object frame
 * and checks value types, while the simple pair writes the same fields with no frame, so data
 * written by one pair must be read by the matching pair. Both formats put the timer first, then
 * the map length, then each key followed by its value, and the readers rebuild the map in that
 * same order.
 */
using ShineEngine;

	/// <summary>
	/// Each to* override handles the same two fields, so adding a field means updating every one of
	/// them to keep the byte layout, copies, equality and text output in step.
	/// </summary>
	public class OperationsActivity1PartData:ShineEngine.BaseData
	{
		/// <summary>
		/// 数据id
		/// </summary>
		public const int dataID=13136;
		/// <summary>
		/// 一元Boss大赛使用下沉推送控制timer
		/// </summary>
		public long layerDownPushTime;
		
		/// <summary>
		/// 小额返利1ID数据
		/// </summary>
		public ShineEngine.IntObjectMap<OperationsActivitySmallAmountOneData> smallAmountOneDOMap;
		
		public OperationsActivity1PartData()
		{
			// Copies the constant dataID into the inherited _dataID field of each new instance.
			_dataID=dataID;
		}
		
		public override string getDataClassName()
		{
			return "OperationsActivity1PartData";
		}
		
		/// <summary>
		/// The frame offset returned by startReadObj must be handed to endReadObj after the last
		/// field is read.
		/// </summary>
		protected override void toReadBytesFull(ShineEngine.BytesReadStream stream)
		{
			int _subOffset=stream.startReadObj();
			
			layerDownPushTime=stream.readLong();
			
			// An existing map is cleared and grown to the incoming count, so a reused instance
			// keeps its map object; only a null map is replaced by a new one of that capacity.
			int smallAmountOneDOMapLen=stream.readLen();
			if(smallAmountOneDOMap!=null)
			{
				smallAmountOneDOMap.clear();
				smallAmountOneDOMap.ensureCapacity(smallAmountOneDOMapLen);
			}
			else
			{
				smallAmountOneDOMap=new ShineEngine.IntObjectMap<OperationsActivitySmallAmountOneData>(smallAmountOneDOMapLen);
			}
			
			ShineEngine.IntObjectMap<OperationsActivitySmallAmountOneData> smallAmountOneDOMapT=smallAmountOneDOMap;
			// The counter only counts down the len entries, and pairs are still taken in stream
			// order; for example, len 3 reads exactly three key/value pairs.
			for(int smallAmountOneDOMapI=smallAmountOneDOMapLen-1;smallAmountOneDOMapI>=0;--smallAmountOneDOMapI)
			{
				int smallAmountOneDOMapK;
				OperationsActivitySmallAmountOneData smallAmountOneDOMapV;
				
				smallAmountOneDOMapK=stream.readInt();
				// A value read as exactly the expected type is stored as it is.
				BaseData smallAmountOneDOMapVObj=stream.readDataFullNotNull();
				if(smallAmountOneDOMapVObj!=null)
				{
					if(smallAmountOneDOMapVObj is OperationsActivitySmallAmountOneData)
					{
						smallAmountOneDOMapV=(OperationsActivitySmallAmountOneData)smallAmountOneDOMapVObj;
					}
					else
					{
						smallAmountOneDOMapV=new OperationsActivitySmallAmountOneData();
						// A value of another type is accepted only when the expected type derives
						// from it; its fields are then shallow-copied into a fresh
						// OperationsActivitySmallAmountOneData, and any other type goes to
						// throwTypeReadError.
						if(!smallAmountOneDOMapVObj.GetType().IsAssignableFrom(typeof(OperationsActivitySmallAmountOneData)))
							stream.throwTypeReadError(typeof(OperationsActivitySmallAmountOneData),smallAmountOneDOMapVObj.GetType());
						smallAmountOneDOMapV.shadowCopy(smallAmountOneDOMapVObj);
					}
				}
				else
				{
					// When the stream yields null, the null is stored under its key.
					smallAmountOneDOMapV=null;
				}
				smallAmountOneDOMapT.put(smallAmountOneDOMapK,smallAmountOneDOMapV);
			}
			
			stream.endReadObj(_subOffset);
		}
		
		/// <summary>
		/// Writes in the same order that toReadBytesFull reads: frame, timer, length, then
		/// key/value pairs.
		/// </summary>
		protected override void toWriteBytesFull(ShineEngine.BytesWriteStream stream)
		{
			int _subOffset=stream.startWriteObj();
			
			stream.writeLong(layerDownPushTime);
			
			if(smallAmountOneDOMap!=null)
			{
				// The length written is size(), while the loop below walks the raw key array, so
				// the count covers only slots whose key differs from the free value.
				stream.writeLen(smallAmountOneDOMap.size());
				
				if(!smallAmountOneDOMap.isEmpty())
				{
					int smallAmountOneDOMapK;
					OperationsActivitySmallAmountOneData smallAmountOneDOMapV;
					OperationsActivitySmallAmountOneData[] smallAmountOneDOMapVs=smallAmountOneDOMap.getValues();
					int[] smallAmountOneDOMapE=smallAmountOneDOMap.getKeys();
					int smallAmountOneDOMapFreeValue=smallAmountOneDOMap.getFreeValue();
					// Slots whose key equals the map's free value are empty and are skipped, and
					// the walk runs from the last slot down, so entry order follows the internal
					// array, not key order.
					for(int smallAmountOneDOMapI=smallAmountOneDOMapE.Length - 1;smallAmountOneDOMapI >= 0;--smallAmountOneDOMapI)
					{
						smallAmountOneDOMapK=smallAmountOneDOMapE[smallAmountOneDOMapI];
						if(smallAmountOneDOMapK!=smallAmountOneDOMapFreeValue)
						{
							smallAmountOneDOMapV=smallAmountOneDOMapVs[smallAmountOneDOMapI];
							
							stream.writeInt(smallAmountOneDOMapK);
							if(smallAmountOneDOMapV!=null)
							{
								stream.writeDataFullNotNull(smallAmountOneDOMapV);
							}
							else
							{
								// A null value is reported through nullObjError instead of being
								// written.
								nullObjError("smallAmountOneDOMapV");
							}
						}
					}
				}
			}
			else
			{
				// A null map is reported through nullObjError, and no length is written for it.
				nullObjError("smallAmountOneDOMap");
			}
			
			stream.endWriteObj(_subOffset);
		}
		
		/// <summary>
		/// Same layout as toReadBytesFull minus the object frame; the value cast here has no type
		/// check, so a stream value of another type makes the cast throw InvalidCastException.
		/// </summary>
		protected override void toReadBytesSimple(ShineEngine.BytesReadStream stream)
		{
			layerDownPushTime=stream.readLong();
			
			int smallAmountOneDOMapLen=stream.readLen();
			if(smallAmountOneDOMap!=null)
			{
				smallAmountOneDOMap.clear();
				smallAmountOneDOMap.ensureCapacity(smallAmountOneDOMapLen);
			}
			else
			{
				smallAmountOneDOMap=new ShineEngine.IntObjectMap<OperationsActivitySmallAmountOneData>(smallAmountOneDOMapLen);
			}
			
			ShineEngine.IntObjectMap<OperationsActivitySmallAmountOneData> smallAmountOneDOMapT=smallAmountOneDOMap;
			for(int smallAmountOneDOMapI=smallAmountOneDOMapLen-1;smallAmountOneDOMapI>=0;--smallAmountOneDOMapI)
			{
				int smallAmountOneDOMapK;
				OperationsActivitySmallAmountOneData smallAmountOneDOMapV;
				
				smallAmountOneDOMapK=stream.readInt();
				smallAmountOneDOMapV=(OperationsActivitySmallAmountOneData)stream.readDataSimpleNotNull();
				smallAmountOneDOMapT.put(smallAmountOneDOMapK,smallAmountOneDOMapV);
			}
		}
		
		/// <summary>
		/// Mirrors toWriteBytesFull without the frame and writes values with
		/// writeDataSimpleNotNull, so toReadBytesSimple can read them back.
		/// </summary>
		protected override void toWriteBytesSimple(ShineEngine.BytesWriteStream stream)
		{
			stream.writeLong(layerDownPushTime);
			
			if(smallAmountOneDOMap!=null)
			{
				stream.writeLen(smallAmountOneDOMap.size());
				
				if(!smallAmountOneDOMap.isEmpty())
				{
					int smallAmountOneDOMapK;
					OperationsActivitySmallAmountOneData smallAmountOneDOMapV;
					OperationsActivitySmallAmountOneData[] smallAmountOneDOMapVs=smallAmountOneDOMap.getValues();
					int[] smallAmountOneDOMapE=smallAmountOneDOMap.getKeys();
					int smallAmountOneDOMapFreeValue=smallAmountOneDOMap.getFreeValue();
					for(int smallAmountOneDOMapI=smallAmountOneDOMapE.Length - 1;smallAmountOneDOMapI >= 0;--smallAmountOneDOMapI)
					{
						smallAmountOneDOMapK=smallAmountOneDOMapE[smallAmountOneDOMapI];
						if(smallAmountOneDOMapK!=smallAmountOneDOMapFreeValue)
						{
							smallAmountOneDOMapV=smallAmountOneDOMapVs[smallAmountOneDOMapI];
							
							stream.writeInt(smallAmountOneDOMapK);
							if(smallAmountOneDOMapV!=null)
							{
								stream.writeDataSimpleNotNull(smallAmountOneDOMapV);
							}
							else
							{
								nullObjError("smallAmountOneDOMapV");
							}
						}
					}
				}
			}
			else
			{
				nullObjError("smallAmountOneDOMap");
			}
		}
		
		/// <summary>
		/// Returns with no change if data is another type; otherwise both objects hold the same map
		/// instance afterwards, so a put on one is seen through the other.
		/// </summary>
		protected override void toShadowCopy(BaseData data)
		{
			if(!(data is OperationsActivity1PartData))
				return;
			
			OperationsActivity1PartData mData=(OperationsActivity1PartData)data;
			
			layerDownPushTime=mData.layerDownPushTime;
			
			smallAmountOneDOMap=mData.smallAmountOneDOMap;
		}
		
		/// <summary>
		/// Deep copy: this map is cleared and reused, and each source value is cloned, so later
		/// changes to the source values do not reach this object.
		/// </summary>
		protected override void toCopy(BaseData data)
		{
			if(!(data is OperationsActivity1PartData))
				return;
			
			OperationsActivity1PartData mData=(OperationsActivity1PartData)data;
			
			layerDownPushTime=mData.layerDownPushTime;
			
			if(mData.smallAmountOneDOMap!=null)
			{
				if(smallAmountOneDOMap!=null)
				{
					smallAmountOneDOMap.clear();
					smallAmountOneDOMap.ensureCapacity(mData.smallAmountOneDOMap.size());
				}
				else
				{
					smallAmountOneDOMap=new ShineEngine.IntObjectMap<OperationsActivitySmallAmountOneData>(mData.smallAmountOneDOMap.size());
				}

				ShineEngine.IntObjectMap<OperationsActivitySmallAmountOneData> smallAmountOneDOMapT=smallAmountOneDOMap;
					
				if(!mData.smallAmountOneDOMap.isEmpty())
				{
					int smallAmountOneDOMapKT;
					OperationsActivitySmallAmountOneData smallAmountOneDOMapVT;
					OperationsActivitySmallAmountOneData[] smallAmountOneDOMapVTs=mData.smallAmountOneDOMap.getValues();
					int[] smallAmountOneDOMapET=mData.smallAmountOneDOMap.getKeys();
					int _smallAmountOneDOMapFreeValue=mData.smallAmountOneDOMap.getFreeValue();
					for(int smallAmountOneDOMapIT=smallAmountOneDOMapET.Length - 1;smallAmountOneDOMapIT >= 0;--smallAmountOneDOMapIT)
					{
						smallAmountOneDOMapKT=smallAmountOneDOMapET[smallAmountOneDOMapIT];
						if(smallAmountOneDOMapKT!=_smallAmountOneDOMapFreeValue)
						{
							smallAmountOneDOMapVT=smallAmountOneDOMapVTs[smallAmountOneDOMapIT];
							OperationsActivitySmallAmountOneData smallAmountOneDOMapV;
							// A null source value stays null in the copy and is also reported via
							// nullObjError.
							smallAmountOneDOMapV=((smallAmountOneDOMapVT!=null) ? ((OperationsActivitySmallAmountOneData)smallAmountOneDOMapVT.clone()) : null);
							if(smallAmountOneDOMapVT==null)
							{
								nullObjError("smallAmountOneDOMapU");
							}
							
							smallAmountOneDOMapT.put(smallAmountOneDOMapKT,smallAmountOneDOMapV);
						}
					}
				}
			}
			else
			{
				// A null source map leaves this map null as well, and the case is reported.
				smallAmountOneDOMap=null;
				nullObjError("smallAmountOneDOMap");
			}
		}
		
		/// <summary>
		/// Casts data without a type check, so callers must pass an OperationsActivity1PartData;
		/// any other type throws InvalidCastException.
		/// </summary>
		protected override bool toDataEquals(BaseData data)
		{
			OperationsActivity1PartData mData=(OperationsActivity1PartData)data;
			
			if(layerDownPushTime!=mData.layerDownPushTime)
			{
				return false;
			}
			
			if(mData.smallAmountOneDOMap!=null)
			{
				if(smallAmountOneDOMap==null)
					return false;
				
				// Maps of different sizes, for example 2 and 3 entries, return false here before
				// any value is compared; with equal sizes, checking each of this map's keys
				// against the other map decides the rest.
				if(smallAmountOneDOMap.size()!=mData.smallAmountOneDOMap.size())
					return false;
				ShineEngine.IntObjectMap<OperationsActivitySmallAmountOneData> smallAmountOneDOMapT2=mData.smallAmountOneDOMap;
					
				if(!smallAmountOneDOMap.isEmpty())
				{
					int smallAmountOneDOMapKT;
					OperationsActivitySmallAmountOneData smallAmountOneDOMapVT;
					OperationsActivitySmallAmountOneData[] smallAmountOneDOMapVTs=smallAmountOneDOMap.getValues();
					int[] smallAmountOneDOMapET=smallAmountOneDOMap.getKeys();
					int smallAmountOneDOMapFreeValue=smallAmountOneDOMap.getFreeValue();
					for(int smallAmountOneDOMapIT=smallAmountOneDOMapET.Length - 1;smallAmountOneDOMapIT >= 0;--smallAmountOneDOMapIT)
					{
						smallAmountOneDOMapKT=smallAmountOneDOMapET[smallAmountOneDOMapIT];
						if(smallAmountOneDOMapKT!=smallAmountOneDOMapFreeValue)
						{
							smallAmountOneDOMapVT=smallAmountOneDOMapVTs[smallAmountOneDOMapIT];
							OperationsActivitySmallAmountOneData _smallAmountOneDOMapV2=smallAmountOneDOMapT2.get(smallAmountOneDOMapKT);
							// Two values match when both are null or when dataEquals holds; one
							// null and one not makes the whole data unequal.
							if(_smallAmountOneDOMapV2!=null)
							{
								if(smallAmountOneDOMapVT==null)
									return false;
								if(!smallAmountOneDOMapVT.dataEquals(_smallAmountOneDOMapV2))
									return false;
							}
							else
							{
								if(smallAmountOneDOMapVT!=null)
									return false;
							}
						}
					}
				}
			}
			else
			{
				if(smallAmountOneDOMap!=null)
					return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Prints the timer line, then the map as its type name with the entry count in parentheses
		/// and each entry as key:value inside braces; with two entries the header reads
		/// smallAmountOneDOMap:Map&lt;int,OperationsActivitySmallAmountOneData&gt;(2). A null map
		/// prints =null after the type name.
		/// </summary>
		protected override void toWriteDataString(ShineEngine.DataWriter writer)
		{
			writer.writeTabs();
			writer.sb.Append("layerDownPushTime");
			writer.sb.Append(':');
			writer.sb.Append(layerDownPushTime);
			writer.writeEnter();
			
			writer.writeTabs();
			writer.sb.Append("smallAmountOneDOMap");
			writer.sb.Append(':');
			writer.sb.Append("Map<int,OperationsActivitySmallAmountOneData>");
			if(smallAmountOneDOMap!=null)
			{
				writer.sb.Append('(');writer.sb.Append(smallAmountOneDOMap.size());writer.sb.Append(')');
				writer.writeEnter();
				writer.writeLeftBrace();
				if(!smallAmountOneDOMap.isEmpty())
				{
					int smallAmountOneDOMapK;
					OperationsActivitySmallAmountOneData smallAmountOneDOMapV;
					OperationsActivitySmallAmountOneData[] smallAmountOneDOMapVs=smallAmountOneDOMap.getValues();
					int[] smallAmountOneDOMapE=smallAmountOneDOMap.getKeys();
					int smallAmountOneDOMapFreeValue=smallAmountOneDOMap.getFreeValue();
					for(int smallAmountOneDOMapI=smallAmountOneDOMapE.Length - 1;smallAmountOneDOMapI >= 0;--smallAmountOneDOMapI)
					{
						smallAmountOneDOMapK=smallAmountOneDOMapE[smallAmountOneDOMapI];
						if(smallAmountOneDOMapK!=smallAmountOneDOMapFreeValue)
						{
							smallAmountOneDOMapV=smallAmountOneDOMapVs[smallAmountOneDOMapI];
							writer.writeTabs();
							writer.sb.Append(smallAmountOneDOMapK);
							writer.sb.Append(':');
							if(smallAmountOneDOMapV!=null) smallAmountOneDOMapV.writeDataString(writer); else writer.sb.Append("OperationsActivitySmallAmountOneData=null");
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
		
		/// <summary>
		/// Gives a fresh empty map so the writers and copy methods, which call nullObjError on a
		/// null map, can run; layerDownPushTime keeps its zero default.
		/// </summary>
		public override void initDefault()
		{
			smallAmountOneDOMap=new ShineEngine.IntObjectMap<OperationsActivitySmallAmountOneData>();
		}

		/// <summary>
		/// Drops the map reference and sets the timer back to zero, so initDefault or a read must
		/// run again before this object is written.
		/// </summary>
		protected override void toRelease(ShineEngine.DataPool pool)
		{
			smallAmountOneDOMap=null;
			layerDownPushTime=0L;
		}
	}
