/*
 * Holds four nullable lists of ad configuration entries and implements the BaseData hooks for
 * binary reading and writing, shallow and deep copying, equality, a text dump and release. Every
 * hook walks the lists in one fixed order: composites, placements, campaigns, then flavors. This
 * differs from declaration order, and each reader depends on it matching its writer. Each list is
 * encoded as a presence flag, a length, then for each element a presence flag followed by the
 * element body, so a null list and null elements both survive a round trip. Full mode wraps the
 * body in an object mark and checks element types; simple mode reads elements with a plain cast.
 */
using ShineEngine;

/// <summary>
/// 广告配置数据(6205)
/// </summary>
public class AdsConfigData:BaseData
{
	/// <summary>
	/// 数据ID(6205)
	/// </summary>
	public const int dataID=6205;

	/// <summary>
	/// 所有渠道包列表
	/// </summary>
	public SList<AdInfoData> allFlavors;

	/// <summary>
	/// 所有广告组合列表
	/// </summary>
	public SList<AdInfoData> allCampaigns;

	/// <summary>
	/// 广告组合列表
	/// </summary>
	public SList<AdCompositeData> adCompositeDOS;

	/// <summary>
	/// 广告位列表
	/// </summary>
	public SList<AdPlacementData> adPlacementDOS;

	/// <summary>
	/// Stores the 6205 type ID in the inherited _dataID field. The four lists start as null and
	/// stay null until a read or copy fills them.
	/// </summary>
	public AdsConfigData()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// Returns a fixed string literal, so renaming the class does not change the name this reports.
	/// </summary>
	public override string getDataClassName()
	{
		return "AdsConfigData";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The mark returned here is handed to endReadObj at the end; all four lists must be read
		// between the two calls, in the same order toWriteBytesFull writes them.
		int mark=stream.startReadObj();

		// A false presence flag sets the field to null rather than to an empty list; a true flag
		// with length 0 gives an empty, non-null list.
		if(stream.readBoolean())
		{
			int len=stream.readLen();

			// An existing list instance is cleared and refilled in place, so any other reference
			// to the same list object sees the newly read contents.
			if((adCompositeDOS)!=null)
			{
				adCompositeDOS.clear();
				adCompositeDOS.ensureCapacity(len);
			}
			else
			{
				adCompositeDOS=new SList<AdCompositeData>();
			}

			SList<AdCompositeData> _dest=adCompositeDOS;

			// Counting down only makes the loop run len times; elements are appended in stream
			// order, so with len 3 the first element read ends up at index 0.
			for(int i=len-1;i>=0;--i)
			{
				AdCompositeData v;

				// A false element flag stores a null entry, which keeps later elements at their
				// original indexes.
				if(stream.readBoolean())
				{
					// A null result from the reader is also stored as a null entry.
					BaseData re=stream.readDataFullNotNull();

					if(re!=null)
					{
						// An AdCompositeData or subclass instance is used as is. Any other object
						// must be of a base type of AdCompositeData; then a new AdCompositeData
						// takes its fields through shadowCopy. Types outside that hierarchy go to
						// throwTypeReadError.
						if(re is AdCompositeData)
						{
							v=(AdCompositeData)re;
						}
						else
						{
							v=new AdCompositeData();

							if(!(re.GetType().IsAssignableFrom(typeof(AdCompositeData))))
							{
								stream.throwTypeReadError(typeof(AdCompositeData),re.GetType());
							}

							v.shadowCopy(re);
						}
					}
					else
					{
						v=null;
					}
				}
				else
				{
					v=null;
				}

				_dest.add(v);
			}
		}
		else
		{
			adCompositeDOS=null;
		}

		// Placements follow with the identical flag, length and per-element type-check pattern.
		if(stream.readBoolean())
		{
			int len=stream.readLen();

			if((adPlacementDOS)!=null)
			{
				adPlacementDOS.clear();
				adPlacementDOS.ensureCapacity(len);
			}
			else
			{
				adPlacementDOS=new SList<AdPlacementData>();
			}

			SList<AdPlacementData> _dest=adPlacementDOS;

			for(int i=len-1;i>=0;--i)
			{
				AdPlacementData v;

				if(stream.readBoolean())
				{
					BaseData re=stream.readDataFullNotNull();

					if(re!=null)
					{
						if(re is AdPlacementData)
						{
							v=(AdPlacementData)re;
						}
						else
						{
							v=new AdPlacementData();

							if(!(re.GetType().IsAssignableFrom(typeof(AdPlacementData))))
							{
								stream.throwTypeReadError(typeof(AdPlacementData),re.GetType());
							}

							v.shadowCopy(re);
						}
					}
					else
					{
						v=null;
					}
				}
				else
				{
					v=null;
				}

				_dest.add(v);
			}
		}
		else
		{
			adPlacementDOS=null;
		}

		// Campaigns are read next, using the same pattern with AdInfoData elements.
		if(stream.readBoolean())
		{
			int len=stream.readLen();

			if((allCampaigns)!=null)
			{
				allCampaigns.clear();
				allCampaigns.ensureCapacity(len);
			}
			else
			{
				allCampaigns=new SList<AdInfoData>();
			}

			SList<AdInfoData> _dest=allCampaigns;

			for(int i=len-1;i>=0;--i)
			{
				AdInfoData v;

				if(stream.readBoolean())
				{
					BaseData re=stream.readDataFullNotNull();

					if(re!=null)
					{
						if(re is AdInfoData)
						{
							v=(AdInfoData)re;
						}
						else
						{
							v=new AdInfoData();

							if(!(re.GetType().IsAssignableFrom(typeof(AdInfoData))))
							{
								stream.throwTypeReadError(typeof(AdInfoData),re.GetType());
							}

							v.shadowCopy(re);
						}
					}
					else
					{
						v=null;
					}
				}
				else
				{
					v=null;
				}

				_dest.add(v);
			}
		}
		else
		{
			allCampaigns=null;
		}

		// Flavors come last; they share the AdInfoData element type with campaigns.
		if(stream.readBoolean())
		{
			int len=stream.readLen();

			if((allFlavors)!=null)
			{
				allFlavors.clear();
				allFlavors.ensureCapacity(len);
			}
			else
			{
				allFlavors=new SList<AdInfoData>();
			}

			SList<AdInfoData> _dest=allFlavors;

			for(int i=len-1;i>=0;--i)
			{
				AdInfoData v;

				if(stream.readBoolean())
				{
					BaseData re=stream.readDataFullNotNull();

					if(re!=null)
					{
						if(re is AdInfoData)
						{
							v=(AdInfoData)re;
						}
						else
						{
							v=new AdInfoData();

							if(!(re.GetType().IsAssignableFrom(typeof(AdInfoData))))
							{
								stream.throwTypeReadError(typeof(AdInfoData),re.GetType());
							}

							v.shadowCopy(re);
						}
					}
					else
					{
						v=null;
					}
				}
				else
				{
					v=null;
				}

				_dest.add(v);
			}
		}
		else
		{
			allFlavors=null;
		}

		// Closes the object region opened by startReadObj.
		stream.endReadObj(mark);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// The object mark brackets the four lists, mirroring startReadObj and endReadObj in
		// toReadBytesFull.
		int mark=stream.startWriteObj();

		if(adCompositeDOS!=null)
		{
			stream.writeBoolean(true);
			// The length is written even for an empty list. The reader then sees len 0, builds an
			// empty non-null list and expects no element entries.
			stream.writeLen(adCompositeDOS.size());

			if(!adCompositeDOS.isEmpty())
			{
				// The loop is bounded by length() rather than by the size of the returned array.
				AdCompositeData[] values=adCompositeDOS.getValues();
				AdCompositeData v;

				for(int i1=0,len1=adCompositeDOS.length();i1<len1;++i1)
				{
					// A null element is written as a lone false flag with no body, which matches
					// the per-element flag the reader checks.
					if((v=values[i1])!=null)
					{
						stream.writeBoolean(true);
						stream.writeDataFullNotNull(v);
					}
					else
					{
						stream.writeBoolean(false);
					}
				}
			}
		}
		else
		{
			stream.writeBoolean(false);
		}

		// Placements are written second to match the read order.
		if(adPlacementDOS!=null)
		{
			stream.writeBoolean(true);
			stream.writeLen(adPlacementDOS.size());

			if(!adPlacementDOS.isEmpty())
			{
				AdPlacementData[] values=adPlacementDOS.getValues();
				AdPlacementData v;

				for(int i1=0,len1=adPlacementDOS.length();i1<len1;++i1)
				{
					if((v=values[i1])!=null)
					{
						stream.writeBoolean(true);
						stream.writeDataFullNotNull(v);
					}
					else
					{
						stream.writeBoolean(false);
					}
				}
			}
		}
		else
		{
			stream.writeBoolean(false);
		}

		// Campaigns are written third.
		if(allCampaigns!=null)
		{
			stream.writeBoolean(true);
			stream.writeLen(allCampaigns.size());

			if(!allCampaigns.isEmpty())
			{
				AdInfoData[] values=allCampaigns.getValues();
				AdInfoData v;

				for(int i1=0,len1=allCampaigns.length();i1<len1;++i1)
				{
					if((v=values[i1])!=null)
					{
						stream.writeBoolean(true);
						stream.writeDataFullNotNull(v);
					}
					else
					{
						stream.writeBoolean(false);
					}
				}
			}
		}
		else
		{
			stream.writeBoolean(false);
		}

		// Flavors are written last.
		if(allFlavors!=null)
		{
			stream.writeBoolean(true);
			stream.writeLen(allFlavors.size());

			if(!allFlavors.isEmpty())
			{
				AdInfoData[] values=allFlavors.getValues();
				AdInfoData v;

				for(int i1=0,len1=allFlavors.length();i1<len1;++i1)
				{
					if((v=values[i1])!=null)
					{
						stream.writeBoolean(true);
						stream.writeDataFullNotNull(v);
					}
					else
					{
						stream.writeBoolean(false);
					}
				}
			}
		}
		else
		{
			stream.writeBoolean(false);
		}

		stream.endWriteObj(mark);
	}

	/// <summary>
	/// Same layout as the full read but without the object mark. Elements come from
	/// readDataSimpleNotNull and are cast directly, so an element of the wrong type fails with an
	/// InvalidCastException instead of throwTypeReadError.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{

		if(stream.readBoolean())
		{
			int len=stream.readLen();

			if((adCompositeDOS)!=null)
			{
				adCompositeDOS.clear();
				adCompositeDOS.ensureCapacity(len);
			}
			else
			{
				adCompositeDOS=new SList<AdCompositeData>();
			}

			SList<AdCompositeData> _dest=adCompositeDOS;

			// Appends len entries in stream order; false flags become null entries.
			for(int i=len-1;i>=0;--i)
			{
				AdCompositeData v;

				if(stream.readBoolean())
				{
					v=(AdCompositeData)stream.readDataSimpleNotNull();
				}
				else
				{
					v=null;
				}

				_dest.add(v);
			}
		}
		else
		{
			adCompositeDOS=null;
		}

		if(stream.readBoolean())
		{
			int len=stream.readLen();

			if((adPlacementDOS)!=null)
			{
				adPlacementDOS.clear();
				adPlacementDOS.ensureCapacity(len);
			}
			else
			{
				adPlacementDOS=new SList<AdPlacementData>();
			}

			SList<AdPlacementData> _dest=adPlacementDOS;

			for(int i=len-1;i>=0;--i)
			{
				AdPlacementData v;

				if(stream.readBoolean())
				{
					v=(AdPlacementData)stream.readDataSimpleNotNull();
				}
				else
				{
					v=null;
				}

				_dest.add(v);
			}
		}
		else
		{
			adPlacementDOS=null;
		}

		if(stream.readBoolean())
		{
			int len=stream.readLen();

			if((allCampaigns)!=null)
			{
				allCampaigns.clear();
				allCampaigns.ensureCapacity(len);
			}
			else
			{
				allCampaigns=new SList<AdInfoData>();
			}

			SList<AdInfoData> _dest=allCampaigns;

			for(int i=len-1;i>=0;--i)
			{
				AdInfoData v;

				if(stream.readBoolean())
				{
					v=(AdInfoData)stream.readDataSimpleNotNull();
				}
				else
				{
					v=null;
				}

				_dest.add(v);
			}
		}
		else
		{
			allCampaigns=null;
		}

		if(stream.readBoolean())
		{
			int len=stream.readLen();

			if((allFlavors)!=null)
			{
				allFlavors.clear();
				allFlavors.ensureCapacity(len);
			}
			else
			{
				allFlavors=new SList<AdInfoData>();
			}

			SList<AdInfoData> _dest=allFlavors;

			for(int i=len-1;i>=0;--i)
			{
				AdInfoData v;

				if(stream.readBoolean())
				{
					v=(AdInfoData)stream.readDataSimpleNotNull();
				}
				else
				{
					v=null;
				}

				_dest.add(v);
			}
		}
		else
		{
			allFlavors=null;
		}
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Mirrors toReadBytesSimple: the same flags and lengths per list, with elements written
		// through writeDataSimpleNotNull and no object mark.
		if(adCompositeDOS!=null)
		{
			stream.writeBoolean(true);
			stream.writeLen(adCompositeDOS.size());

			if(!adCompositeDOS.isEmpty())
			{
				AdCompositeData[] values=adCompositeDOS.getValues();
				AdCompositeData v;

				for(int i1=0,len1=adCompositeDOS.length();i1<len1;++i1)
				{
					if((v=values[i1])!=null)
					{
						stream.writeBoolean(true);
						stream.writeDataSimpleNotNull(v);
					}
					else
					{
						stream.writeBoolean(false);
					}
				}
			}
		}
		else
		{
			stream.writeBoolean(false);
		}

		if(adPlacementDOS!=null)
		{
			stream.writeBoolean(true);
			stream.writeLen(adPlacementDOS.size());

			if(!adPlacementDOS.isEmpty())
			{
				AdPlacementData[] values=adPlacementDOS.getValues();
				AdPlacementData v;

				for(int i1=0,len1=adPlacementDOS.length();i1<len1;++i1)
				{
					if((v=values[i1])!=null)
					{
						stream.writeBoolean(true);
						stream.writeDataSimpleNotNull(v);
					}
					else
					{
						stream.writeBoolean(false);
					}
				}
			}
		}
		else
		{
			stream.writeBoolean(false);
		}

		if(allCampaigns!=null)
		{
			stream.writeBoolean(true);
			stream.writeLen(allCampaigns.size());

			if(!allCampaigns.isEmpty())
			{
				AdInfoData[] values=allCampaigns.getValues();
				AdInfoData v;

				for(int i1=0,len1=allCampaigns.length();i1<len1;++i1)
				{
					if((v=values[i1])!=null)
					{
						stream.writeBoolean(true);
						stream.writeDataSimpleNotNull(v);
					}
					else
					{
						stream.writeBoolean(false);
					}
				}
			}
		}
		else
		{
			stream.writeBoolean(false);
		}

		if(allFlavors!=null)
		{
			stream.writeBoolean(true);
			stream.writeLen(allFlavors.size());

			if(!allFlavors.isEmpty())
			{
				AdInfoData[] values=allFlavors.getValues();
				AdInfoData v;

				for(int i1=0,len1=allFlavors.length();i1<len1;++i1)
				{
					if((v=values[i1])!=null)
					{
						stream.writeBoolean(true);
						stream.writeDataSimpleNotNull(v);
					}
					else
					{
						stream.writeBoolean(false);
					}
				}
			}
		}
		else
		{
			stream.writeBoolean(false);
		}
	}

	protected override void toShadowCopy(BaseData data)
	{
		// Silently does nothing when the source is not an AdsConfigData.
		if(!(data is AdsConfigData))
			return;

		AdsConfigData mData=(AdsConfigData)data;

		// Only references are assigned, so both objects share the same list instances afterwards;
		// adding to or clearing a list through one object changes it for the other.
		adCompositeDOS=mData.adCompositeDOS;
		adPlacementDOS=mData.adPlacementDOS;
		allCampaigns=mData.allCampaigns;
		allFlavors=mData.allFlavors;
	}

	protected override void toCopy(BaseData data)
	{
		// Deep copy: the source must be an AdsConfigData, otherwise the call returns without
		// changing anything.
		if(!(data is AdsConfigData))
			return;

		AdsConfigData mData=(AdsConfigData)data;

		// A null source list makes the destination null. Otherwise an existing destination list is
		// cleared and reused, or a new one is created.
		if(mData.adCompositeDOS!=null)
		{
			if(adCompositeDOS!=null)
			{
				adCompositeDOS.clear();
				adCompositeDOS.ensureCapacity(mData.adCompositeDOS.size());
			}
			else
			{
				adCompositeDOS=new SList<AdCompositeData>();
			}

			SList<AdCompositeData> _dest=adCompositeDOS;

			// An empty source list leaves an empty, non-null destination list.
			if(!mData.adCompositeDOS.isEmpty())
			{
				AdCompositeData[] values=mData.adCompositeDOS.getValues();
				AdCompositeData v;

				for(int i1=0,len1=mData.adCompositeDOS.length();i1<len1;++i1)
				{
					if((v=values[i1])!=null)
					{
						// Each element is cloned and cast back, so the two objects share no
						// element instances; null entries stay null at the same index.
						_dest.add((AdCompositeData)v.clone());
					}
					else
					{
						_dest.add(null);
					}
				}
			}
		}
		else
		{
			adCompositeDOS=null;
		}

		if(mData.adPlacementDOS!=null)
		{
			if(adPlacementDOS!=null)
			{
				adPlacementDOS.clear();
				adPlacementDOS.ensureCapacity(mData.adPlacementDOS.size());
			}
			else
			{
				adPlacementDOS=new SList<AdPlacementData>();
			}

			SList<AdPlacementData> _dest=adPlacementDOS;

			if(!mData.adPlacementDOS.isEmpty())
			{
				AdPlacementData[] values=mData.adPlacementDOS.getValues();
				AdPlacementData v;

				for(int i1=0,len1=mData.adPlacementDOS.length();i1<len1;++i1)
				{
					if((v=values[i1])!=null)
					{
						_dest.add((AdPlacementData)v.clone());
					}
					else
					{
						_dest.add(null);
					}
				}
			}
		}
		else
		{
			adPlacementDOS=null;
		}

		if(mData.allCampaigns!=null)
		{
			if(allCampaigns!=null)
			{
				allCampaigns.clear();
				allCampaigns.ensureCapacity(mData.allCampaigns.size());
			}
			else
			{
				allCampaigns=new SList<AdInfoData>();
			}

			SList<AdInfoData> _dest=allCampaigns;

			if(!mData.allCampaigns.isEmpty())
			{
				AdInfoData[] values=mData.allCampaigns.getValues();
				AdInfoData v;

				for(int i1=0,len1=mData.allCampaigns.length();i1<len1;++i1)
				{
					if((v=values[i1])!=null)
					{
						_dest.add((AdInfoData)v.clone());
					}
					else
					{
						_dest.add(null);
					}
				}
			}
		}
		else
		{
			allCampaigns=null;
		}

		if(mData.allFlavors!=null)
		{
			if(allFlavors!=null)
			{
				allFlavors.clear();
				allFlavors.ensureCapacity(mData.allFlavors.size());
			}
			else
			{
				allFlavors=new SList<AdInfoData>();
			}

			SList<AdInfoData> _dest=allFlavors;

			if(!mData.allFlavors.isEmpty())
			{
				AdInfoData[] values=mData.allFlavors.getValues();
				AdInfoData v;

				for(int i1=0,len1=mData.allFlavors.length();i1<len1;++i1)
				{
					if((v=values[i1])!=null)
					{
						_dest.add((AdInfoData)v.clone());
					}
					else
					{
						_dest.add(null);
					}
				}
			}
		}
		else
		{
			allFlavors=null;
		}
	}

	protected override bool toDataEquals(BaseData data)
	{
		// The argument is cast without a check, so it must be an AdsConfigData.
		AdsConfigData mData=(AdsConfigData)data;

		// Two null lists count as equal and a null versus non-null pair does not. Otherwise sizes
		// must match and elements are compared by index, with null matching only null. For
		// example, [a,null] equals [a,null] but not [a,b].
		if(mData.adCompositeDOS!=null)
		{
			if(adCompositeDOS==null)
			{
				return false;
			}

			if(adCompositeDOS.size()!=mData.adCompositeDOS.size())
			{
				return false;
			}

			SList<AdCompositeData> v0=adCompositeDOS;
			SList<AdCompositeData> v1=mData.adCompositeDOS;

			// The bound comes from this list's size, which the size check above has already made
			// equal to the other list's size.
			for(int i0=v0.size(), i1=0;i1<i0;++i1)
			{
				AdCompositeData v0i=v0.get(i1);
				AdCompositeData v1i=v1.get(i1);

				if(v1i!=null)
				{
					if(v0i==null)
					{
						return false;
					}

					// Elements are compared with dataEquals on their contents, not by reference.
					if(!v0i.dataEquals(v1i))
					{
						return false;
					}
				}
				else if(v0i!=null)
				{
					return false;
				}
			}
		}
		else if(adCompositeDOS!=null)
		{
			return false;
		}

		// Placements are compared next, using the same null, size and per-element rules.
		if(mData.adPlacementDOS!=null)
		{
			if(adPlacementDOS==null)
			{
				return false;
			}

			if(adPlacementDOS.size()!=mData.adPlacementDOS.size())
			{
				return false;
			}

			SList<AdPlacementData> v0=adPlacementDOS;
			SList<AdPlacementData> v1=mData.adPlacementDOS;

			for(int i0=v0.size(), i1=0;i1<i0;++i1)
			{
				AdPlacementData v0i=v0.get(i1);
				AdPlacementData v1i=v1.get(i1);

				if(v1i!=null)
				{
					if(v0i==null)
					{
						return false;
					}

					if(!v0i.dataEquals(v1i))
					{
						return false;
					}
				}
				else if(v0i!=null)
				{
					return false;
				}
			}
		}
		else if(adPlacementDOS!=null)
		{
			return false;
		}

		// Campaigns are compared with the same rules.
		if(mData.allCampaigns!=null)
		{
			if(allCampaigns==null)
			{
				return false;
			}

			if(allCampaigns.size()!=mData.allCampaigns.size())
			{
				return false;
			}

			SList<AdInfoData> v0=allCampaigns;
			SList<AdInfoData> v1=mData.allCampaigns;

			for(int i0=v0.size(), i1=0;i1<i0;++i1)
			{
				AdInfoData v0i=v0.get(i1);
				AdInfoData v1i=v1.get(i1);

				if(v1i!=null)
				{
					if(v0i==null)
					{
						return false;
					}

					if(!v0i.dataEquals(v1i))
					{
						return false;
					}
				}
				else if(v0i!=null)
				{
					return false;
				}
			}
		}
		else if(allCampaigns!=null)
		{
			return false;
		}

		// Flavors are compared with the same rules.
		if(mData.allFlavors!=null)
		{
			if(allFlavors==null)
			{
				return false;
			}

			if(allFlavors.size()!=mData.allFlavors.size())
			{
				return false;
			}

			SList<AdInfoData> v0=allFlavors;
			SList<AdInfoData> v1=mData.allFlavors;

			for(int i0=v0.size(), i1=0;i1<i0;++i1)
			{
				AdInfoData v0i=v0.get(i1);
				AdInfoData v1i=v1.get(i1);

				if(v1i!=null)
				{
					if(v0i==null)
					{
						return false;
					}

					if(!v0i.dataEquals(v1i))
					{
						return false;
					}
				}
				else if(v0i!=null)
				{
					return false;
				}
			}
		}
		else if(allFlavors!=null)
		{
			return false;
		}
		// All four lists matched under the rules above.
		return true;
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		// Each list is printed as name:type, then either "=null" or "(count)" followed by a braced
		// block with one indexed line per element. A two-entry placement list with a null second
		// entry prints "adPlacementDOS:List<AdPlacementData>(2)", then "0:" followed by the
		// element's own dump, then "1:AdPlacementData=null".
		writer.writeTabs();
		writer.sb.Append("adCompositeDOS");
		writer.sb.Append(':');
		writer.sb.Append("List<AdCompositeData>");

		if(adCompositeDOS!=null)
		{
			SList<AdCompositeData> list=adCompositeDOS;
			int listLen=list.size();
			writer.sb.Append('(');
			writer.sb.Append(listLen);
			writer.sb.Append(')');
			writer.writeEnter();

			// The brace helpers wrap the element lines; writeTabs at the start of each line
			// indents them.
			writer.writeLeftBrace();

			for(int i=0;i<listLen;++i)
			{
				AdCompositeData v1=list.get(i);
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');

				if(v1!=null)
				{
					v1.writeDataString(writer);
				}
				else
				{
					// A null element is shown with its type name so the index position is still
					// visible.
					writer.sb.Append("AdCompositeData=null");
				}

				writer.writeEnter();
			}

			writer.writeRightBrace();
		}
		else
		{
			// A null list gets "=null" directly after its type name with no count or braces,
			// unlike an empty list, which prints "(0)" and an empty brace block.
			writer.sb.Append("=null");
		}

		writer.writeEnter();

		// Placements are dumped second, in the same order the binary methods use.
		writer.writeTabs();
		writer.sb.Append("adPlacementDOS");
		writer.sb.Append(':');
		writer.sb.Append("List<AdPlacementData>");

		if(adPlacementDOS!=null)
		{
			SList<AdPlacementData> list=adPlacementDOS;
			int listLen=list.size();
			writer.sb.Append('(');
			writer.sb.Append(listLen);
			writer.sb.Append(')');
			writer.writeEnter();

			writer.writeLeftBrace();

			for(int i=0;i<listLen;++i)
			{
				AdPlacementData v1=list.get(i);
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');

				if(v1!=null)
				{
					v1.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("AdPlacementData=null");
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

		// Campaigns are dumped third.
		writer.writeTabs();
		writer.sb.Append("allCampaigns");
		writer.sb.Append(':');
		writer.sb.Append("List<AdInfoData>");

		if(allCampaigns!=null)
		{
			SList<AdInfoData> list=allCampaigns;
			int listLen=list.size();
			writer.sb.Append('(');
			writer.sb.Append(listLen);
			writer.sb.Append(')');
			writer.writeEnter();

			writer.writeLeftBrace();

			for(int i=0;i<listLen;++i)
			{
				AdInfoData v1=list.get(i);
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');

				if(v1!=null)
				{
					v1.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("AdInfoData=null");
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

		// Flavors are dumped last.
		writer.writeTabs();
		writer.sb.Append("allFlavors");
		writer.sb.Append(':');
		writer.sb.Append("List<AdInfoData>");

		if(allFlavors!=null)
		{
			SList<AdInfoData> list=allFlavors;
			int listLen=list.size();
			writer.sb.Append('(');
			writer.sb.Append(listLen);
			writer.sb.Append(')');
			writer.writeEnter();

			writer.writeLeftBrace();

			for(int i=0;i<listLen;++i)
			{
				AdInfoData v1=list.get(i);
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');

				if(v1!=null)
				{
					v1.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("AdInfoData=null");
				}

				writer.writeEnter();
			}

			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}

		// Ends the flavors entry, which closes the dump.
		writer.writeEnter();
	}

	/// <summary>
	/// Leaves all four lists null; there are no defaults to set.
	/// </summary>
	public override void initDefault()
	{

	}

	/// <summary>
	/// Only drops the four references; the lists and their elements are neither cleared nor handed
	/// to the pool here, so another object sharing them through toShadowCopy keeps its contents.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		adCompositeDOS=null;
		adPlacementDOS=null;
		allCampaigns=null;
		allFlavors=null;
	}
}
