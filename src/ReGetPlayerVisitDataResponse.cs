/*
 * Decodes the server's reply holding another player's visit data: contact info, highest floor, a
 * floor-to-building map, card front and back group ids, like count, achievement list and completed
 * card sets. execute refreshes the friend entry from contactData, passes every decoded value to
 * setVisitData, then hides the function group UI. Collections already on the instance are cleared
 * and refilled, not reallocated, and toWriteDataString prints every field, including collection
 * contents, for debugging.
 */
using System.Collections.Generic;
using ShineEngine;

/// <summary>
/// 拜访数据(返回)
/// </summary>
public class ReGetPlayerVisitDataResponse:HGameResponse
{
	public new const int dataID=15355;
	
	/// <summary>
	/// 集卡数据
	/// </summary>
	public IntSet completeSets;
	/// <summary>
	/// 编辑信息
	/// </summary>
	public ContactData contactData;
	/// <summary>
	/// 高层
	/// </summary>
	public int maxFloor;
	/// <summary>
	/// 开启中的楼层
	/// </summary>
	public IntObjectMap<BuildingData> floorMap;
	/// <summary>
	/// 被点赞次数
	/// </summary>
	public int likeTimes;
	/// <summary>
	/// 成就列表
	/// </summary>
	public SList<IntLongData> achievementList;
	/// <summary>
	/// 当前卡牌正面组ID
	/// </summary>
	public int cardFront = -1;
	/// <summary>
	/// 当前卡牌背面组ID
	/// </summary>
	public int cardBack = -1;
	
	public ReGetPlayerVisitDataResponse()
	{
		_dataID=dataID;
	}
	
	protected override void execute()
	{
		hme.hfriend.RefreshFriendInfo(contactData);
		hme.hfriend.setVisitData(contactData, cardFront, cardBack, likeTimes, achievementList, floorMap, maxFloor, completeSets);
		// The function group UI is hidden only after the visit data has been handed over.
		HGameUI.functionGroup.hide();
	}

	public override string getDataClassName()
	{
		return "ReGetPlayerVisitDataResponse";
	}

	/// <summary>
	/// The wire order is contactData, maxFloor, floorMap, cardFront, cardBack, likeTimes,
	/// achievementList, completeSets, which differs from the order the fields are declared in, and
	/// every read below must keep it.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		{
			//非null
			var v=stream.readDataFullNotNull();
			
			if(v!=null)
			{
				if(v is ContactData)
				{
					contactData=(ContactData)v;
				}
				else
				{
					contactData=new ContactData();
					// A decoded object of another class is accepted only if its type is a base of
					// ContactData. Its fields are then shadow-copied into a new ContactData;
					// otherwise throwTypeReadError reports the mismatch.
					if(!v.GetType().IsAssignableFrom(typeof(ContactData)))
					{
						stream.throwTypeReadError(typeof(ContactData),v.GetType());
					}
					contactData.shadowCopy(v);
				}
			}
			else
			{
				contactData=null;
			}
		}
		maxFloor=stream.readInt();
		{
			// Each collection is preceded by its element count from readLen, and a count of 0
			// leaves an empty but non-null collection.
			int len=stream.readLen();
			// An existing map is emptied and grown to hold len entries so its storage is reused;
			// otherwise one is allocated with that capacity.
			if(floorMap!=null)
			{
				floorMap.clear();
				floorMap.ensureCapacity(len);
			}
			else
			{
				floorMap=new IntObjectMap<BuildingData>(len);
			}
			
			var floorMapT=floorMap;
			
			// The loop runs len times counting down, but the counter is never used as an index, so
			// entries are taken in the order they appear in the stream.
			for(int i=len-1;i>=0;--i)
			{
				// Each entry is an int key followed immediately by its BuildingData object.
				int k;k=stream.readInt();
				BuildingData v;
				var v2=stream.readDataFullNotNull();
				
				if(v2!=null)
				{
					if(v2 is BuildingData)
					{
						v=(BuildingData)v2;
					}
					else
					{
						// Same fallback as for contactData: an object of a base type is
						// shadow-copied into a fresh BuildingData.
						v=new BuildingData();
						if(!v2.GetType().IsAssignableFrom(typeof(BuildingData)))
						{
							stream.throwTypeReadError(typeof(BuildingData),v2.GetType());
						}
						v.shadowCopy(v2);
					}
				}
				else
				{
					v=null;
				}
				
				floorMapT.put(k,v);
			}
		}
		cardFront=stream.readInt();
		cardBack=stream.readInt();
		likeTimes=stream.readInt();
		{
			int len=stream.readLen();
			if(achievementList!=null)
			{
				achievementList.clear();
				achievementList.ensureCapacity(len);
			}
			else
			{
				achievementList=new SList<IntLongData>();
			}
			
			var achievementListT=achievementList;
			
			for(int i=len-1;i>=0;--i)
			{
				IntLongData v;
				var v2=stream.readDataFullNotNull();
				
				if(v2!=null)
				{
					if(v2 is IntLongData)
					{
						v=(IntLongData)v2;
					}
					else
					{
						v=new IntLongData();
						if(!v2.GetType().IsAssignableFrom(typeof(IntLongData)))
						{
							stream.throwTypeReadError(typeof(IntLongData),v2.GetType());
						}
						v.shadowCopy(v2);
					}
				}
				else
				{
					v=null;
				}
				
				// Achievements are appended in stream order, and a null decoded element is
				// appended as null.
				achievementListT.add(v);
			}
		}
		{
			int len=stream.readLen();
			if(completeSets!=null)
			{
				completeSets.clear();
				completeSets.ensureCapacity(len);
			}
			else
			{
				completeSets=new IntSet();
			}
			
			var completeSetsT=completeSets;
			
			// Each set element is a bare int with no object header, unlike the map and list
			// entries.
			for(int i=len-1;i>=0;--i)
			{
				int v;v=stream.readInt();
				completeSetsT.add(v);
			}
		}
		
		stream.endReadObj(_startPos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("contactData");
		writer.sb.Append(':');
		if(contactData!=null)
		{
			contactData.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("ContactData=null");
		}
		
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("maxFloor");
		writer.sb.Append(':');
		writer.sb.Append(maxFloor);
		
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("floorMap");
		writer.sb.Append(':');
		// The header prints the type label and then the size in parentheses; for example, two
		// floors give "Map<int,BuildingData>(2)" followed by a braced block.
		writer.sb.Append("Map<int,BuildingData>");
		
		if(floorMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(floorMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!floorMap.isEmpty())
			{
				// Slots whose key equals getFreeValue are skipped, so only occupied entries of the
				// raw key array are printed.
				int ak=floorMap.getFreeValue();
				
				int[] k=floorMap.getKeys();
				BuildingData[] v=floorMap.getValues();
				
				// The raw key and value arrays are walked from the end, so entries print in
				// reverse slot order, not insertion order.
				for(int i=k.Length-1;i>=0;--i)
				{
					int k2=k[i];
					
					if(k2!=ak)
					{
						BuildingData v2=v[i];
						
						writer.writeTabs();
						writer.sb.Append(k2);
						writer.sb.Append(':');
						if(v2!=null)
						{
							v2.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("BuildingData=null");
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
		writer.sb.Append("cardFront");
		writer.sb.Append(':');
		writer.sb.Append(cardFront);
		
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("cardBack");
		writer.sb.Append(':');
		writer.sb.Append(cardBack);
		
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("likeTimes");
		writer.sb.Append(':');
		writer.sb.Append(likeTimes);
		
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("achievementList");
		writer.sb.Append(':');
		writer.sb.Append("List<IntLongData>");
		
		if(achievementList!=null)
		{
			var achievementListT=achievementList;
			int achievementListLen=achievementListT.size();
			writer.sb.Append('(');
			writer.sb.Append(achievementListLen);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i=0;i<achievementListLen;++i)
			{
				var v=achievementListT.get(i);
				
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				if(v!=null)
				{
					v.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("IntLongData=null");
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
		writer.writeTabs();
		writer.sb.Append("completeSets");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		
		if(completeSets!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(completeSets.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!completeSets.isEmpty())
			{
				// As with floorMap, raw set slots equal to the free value are skipped.
				int v2=completeSets.getFreeValue();
				
				int[] values=completeSets.getKeys();
				
				for(int i=values.Length-1;i>=0;--i)
				{
					int v=values[i];
					
					if(v!=v2)
					{
						writer.writeTabs();
						writer.sb.Append(v);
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
	/// Every field is reset and the collections are set to null, so a pooled instance holds no
	/// references to the previous player's data and the next read allocates new collections.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		contactData=null;
		maxFloor=0;
		floorMap=null;
		cardFront=0;
		cardBack=0;
		likeTimes=0;
		achievementList=null;
		completeSets = null;
	}
}
