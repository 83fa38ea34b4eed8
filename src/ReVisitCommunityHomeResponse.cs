/*
 * Decodes a visit to a community home: the visited role's social data, a map of decoration entries
 * keyed by int, and a like count, read in that fixed order. execute hands all three to the
 * CommunityControl singleton's S2C_VisitCommunityHome rather than to an hme module. The decoration
 * map is reused between reads while it still exists and is set to null on release. After any read
 * it is non-null, even when it is empty.
 */
using ShineEngine;

public class ReVisitCommunityHomeResponse : HGameResponse
{
	/** 部落角色社交数据 */
	public RoleSocialData roleSocial;
	/** 装修数据表Map */
	public IntObjectMap<DecorateData> decorateDoMap;
	/** 被点赞次数 */
	public int beLikeTimes;

	public const int dataID = 15579;

	public ReVisitCommunityHomeResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReVisitCommunityHomeResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _save_mark_=stream.startReadObj();

		// An exact RoleSocialData is kept, a base-type object is shadow-copied into a new one,
		// other types are reported through throwTypeReadError, and null stays null.
		BaseData roleSocialT=stream.readDataFullNotNull();
		if(roleSocialT!=null)
		{
			if(roleSocialT is RoleSocialData)
			{
				roleSocial=(RoleSocialData)roleSocialT;
			}
			else
			{
				roleSocial=new RoleSocialData();
				if(!(roleSocialT.GetType().IsAssignableFrom(typeof(RoleSocialData))))
				{
					stream.throwTypeReadError(typeof(RoleSocialData),roleSocialT.GetType());
				}
				roleSocial.shadowCopy(roleSocialT);
			}
		}
		else
		{
			roleSocial=null;
		}

		// Entry count; each entry is an int key followed by a DecorateData object.
		int _decorateDoMapLen=stream.readLen();

		if(decorateDoMap!=null)
		{
			decorateDoMap.clear();
			decorateDoMap.ensureCapacity(_decorateDoMapLen);
		}
		else
		{
			// A new map is sized to the entry count up front.
			decorateDoMap=new IntObjectMap<DecorateData>(_decorateDoMapLen);
		}
		
		IntObjectMap<DecorateData> decorateDoMap_values=this.decorateDoMap;
		
		// Runs len times; each value goes through the same type handling as roleSocial and may be
		// null when stored.
		for(int _decorateDoMapI=_decorateDoMapLen-1;_decorateDoMapI >= 0;--_decorateDoMapI)
		{
			int k=stream.readInt();
			DecorateData v;
			BaseData vT=stream.readDataFullNotNull();
			if(vT!=null)
			{
				if(vT is DecorateData)
				{
					v=(DecorateData)vT;
				}
				else
				{
					v=new DecorateData();
					if(!(vT.GetType().IsAssignableFrom(typeof(DecorateData))))
					{
						stream.throwTypeReadError(typeof(DecorateData),vT.GetType());
					}
					v.shadowCopy(vT);
				}
			}
			else
			{
				v=null;
			}
			
			decorateDoMap_values.put(k,v);
		}


		// beLikeTimes comes after every map entry, so any change to the map encoding shifts this
		// read.
		beLikeTimes=stream.readInt();

		stream.endReadObj(_save_mark_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("roleSocial");
		writer.sb.Append(':');
		if(roleSocial!=null)
		{
			roleSocial.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("RoleSocialData=null");
		}
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("decorateDoMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,DecorateData>");
		if(decorateDoMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(decorateDoMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!decorateDoMap.isEmpty())
			{
				// Slots whose key equals the map's free value are empty and are skipped.
				int decorateDoMap_free=decorateDoMap.getFreeValue();
				int[] decorateDoMap_k=decorateDoMap.getKeys();
				DecorateData[] decorateDoMap_v=decorateDoMap.getValues();
				
				// Walks the backing arrays from the last slot down, so entries print in reverse
				// slot order, not insertion order.
				for(int _decorateDoMapI=decorateDoMap_k.Length-1;_decorateDoMapI >= 0;--_decorateDoMapI)
				{
					int decorateDoMap_k2=decorateDoMap_k[_decorateDoMapI];
					
					if(decorateDoMap_k2!=decorateDoMap_free)
					{
						DecorateData decorateDoMap_v2=decorateDoMap_v[_decorateDoMapI];
						writer.writeTabs();
						writer.sb.Append(decorateDoMap_k2);
						writer.sb.Append(':');
						
						if(decorateDoMap_v2 != null)
						{
							decorateDoMap_v2.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("DecorateData=null");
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
		writer.sb.Append("beLikeTimes");
		writer.sb.Append(':');
		writer.sb.Append(beLikeTimes);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		roleSocial=null;
		decorateDoMap=null;
		beLikeTimes=(int)0;
	}

	protected override void execute()
	{
		Singleton<CommunityControl>.Instance.S2C_VisitCommunityHome(roleSocial,decorateDoMap,beLikeTimes);
	}
}
